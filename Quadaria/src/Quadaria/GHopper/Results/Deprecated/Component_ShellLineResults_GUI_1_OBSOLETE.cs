/*
 * Switcher component offering four line-result modes for shells, chosen from the "Type of Result:"
 * menu. RegisterEvaluationUnits creates one sub-component per mode and lets each register its own
 * evaluation units with the manager. At solve time, the unit selected by the user is matched by
 * name against the sub-components, and the first match computes the outputs. Load notifications
 * are forwarded to every sub-component.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Results.Deprecated
{
  //SubComponents:
  // SubComponent_ForceFlowLines_GUI_3
  // SubComponent_IsoLines
  // SubComponent_PrincipalMomentLines_GUI_3
  // SubComponent_PrincipalStressLines_GUI_3
  public class Component_ShellLineResults_GUI_1_OBSOLETE 
    : GH_SwitcherComponent
  {
    /// <summary>
    /// Filled in RegisterEvaluationUnits; list order is the order in which SolveInstance searches
    /// for a name match.
    /// </summary>
    List<SubComponent> subcomponents_ = new List<
      SubComponent>();

    public Component_ShellLineResults_GUI_1_OBSOLETE()
    : base(
    "Line Results on Shells (Quadaria3D)", "ShellLineResults",
    "Returns results as lines painted on the shell mesh. The considered loadcase is that set at the nearest upstream ModelView-component.",
    CategoryName.name(), SubCategoryName.results())
    {
    }

    public override string UnitMenuName => "Type of Result:";

    /// <summary>
    /// This GUID identifies the component in saved files and must not change.
    /// </summary>
    public override Guid ComponentGuid => new Guid("{098A9CE9-433B-49D1-A328-3731078448D5}");

    public override GH_Exposure Exposure => GH_Exposure.hidden;

  protected override System.Drawing.Bitmap Icon => Properties.Resources.ShellForceFlowLines;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Analyzed model", "Model",
        "Model with calculated displacements", GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model", "Analyzed model");
    }

    protected override void
      RegisterEvaluationUnits(
        EvaluationUnitManager mngr)
    {
      subcomponents_.Add(new SubComponent_ForceFlowLines_GUI_3_OBSOLETE(this));
      subcomponents_.Add(new SubComponent_IsoLines_1_OBSOLETE(this));
      subcomponents_.Add(new SubComponent_PrincipalMomentLines_GUI_3_OBSOLETE(this));
      subcomponents_.Add(new SubComponent_PrincipalStressLines_GUI_3_OBSOLETE(this));

      foreach (var subcomponent in subcomponents_)
      {
        subcomponent.registerEvaluationUnits(mngr);
      }
    }

    /// <summary>
    /// The base call runs first, then each sub-component receives the notification in list order.
    /// </summary>
    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      foreach (var subCompnent in subcomponents_)
      {
        subCompnent.OnComponentLoaded();
      }
    }

    protected override void SolveInstance(
      IGH_DataAccess DA,
      EvaluationUnit unit)
    {
      // With no selected unit, nothing is output and no message is raised.
      if (unit == null)
        return;

      foreach (var subcomponent in subcomponents_)
      {
        if (unit.Name.Equals(subcomponent.name()))
        {
          subcomponent.SolveInstance(DA, out string errStr, out var messageLevel);
          // Any non-empty error text is shown at the level the sub-component chose, with a note
          // about exported models appended.
          if (errStr != string.Empty)
            AddRuntimeMessage(messageLevel, errStr + " May cause errors in exported models.");
          return;
        }
      }

      // Reached only when the selected unit's name matches no sub-component.
      throw new Exception("Invalid sub-component");
    }
  }
}
