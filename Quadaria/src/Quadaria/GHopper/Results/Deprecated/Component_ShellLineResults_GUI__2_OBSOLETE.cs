/*
 * Switcher component that lets the user pick one of four shell line-result types from the "Type of
 * Result:" menu. Its own parameters are only a model input and a model output. The sub-components
 * created in RegisterEvaluationUnits register their evaluation units themselves. SolveInstance
 * hands the work to the sub-component whose name equals the selected unit's name and relays that
 * sub-component's error text as a runtime message.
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
  // SubComponent_IsoLines_GUI_3  // <- difference to original version
  // SubComponent_PrincipalMomentLines_GUI_3
  // SubComponent_PrincipalStressLines_GUI_3
  public class Component_ShellLineResults_GUI__2_OBSOLETE 
    : GH_SwitcherComponent
  {
    /// <summary>
    /// Populated in RegisterEvaluationUnits; SolveInstance walks this list in order and stops at
    /// the first sub-component whose name matches.
    /// </summary>
    List<SubComponent> subcomponents_ = new List<
      SubComponent>();

    public Component_ShellLineResults_GUI__2_OBSOLETE()
    : base(
    "Line Results on Shells (Quadaria3D)", 
      "ShellLineResults",
    "Returns results as lines painted on the shell mesh. The considered loadcase is that set at the nearest upstream ModelView-component.",
    CategoryName.name(), SubCategoryName.results()) {}

    public override string UnitMenuName => "Type of Result:";

    /// <summary>
    /// Saved definitions refer to the component by this GUID, so it has to remain stable.
    /// </summary>
    public override Guid ComponentGuid =>new Guid("{D22F9EBB-E359-456F-AD92-77B8673BFF97}");

    public override GH_Exposure Exposure => GH_Exposure.hidden;

  protected override System.Drawing.Bitmap Icon => Properties.Resources.ShellForceFlowLines;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Analyzed model", "Model", 
                      "Model with calculated displacements", GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model",
                       "Analyzed model");
    }

    protected override void
      RegisterEvaluationUnits(
        EvaluationUnitManager mngr)
    {
      // Each sub-component receives this component as its owner.
      subcomponents_.Add(new SubComponent_ForceFlowLines_GUI_3_OBSOLETE(this));
      subcomponents_.Add(new SubComponent_IsoLines_GUI_3_OBSOLETE(this));
      subcomponents_.Add(new SubComponent_PrincipalMomentLines_GUI_3_OBSOLETE(this));
      subcomponents_.Add(new SubComponent_PrincipalStressLines_GUI_3_OBSOLETE(this));

      // Each sub-component adds its own evaluation units, which form the entries of the
      // result-type menu.
      foreach (SubComponent subcomponent in subcomponents_)
      {
        subcomponent.registerEvaluationUnits(mngr);
      }
    }

    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      // Sub-components are notified after the base class has handled the load.
      foreach(SubComponent subCompponent in subcomponents_)
      {
        subCompponent.OnComponentLoaded();
      }
    }

    protected override void
      SolveInstance(
        IGH_DataAccess DA,
        EvaluationUnit unit)
    {
      // A null unit means no mode is selected, so the method returns without setting outputs.
      if (unit == null)
        return;

      foreach (SubComponent subcomponent in subcomponents_)
      {
        if (unit.Name.Equals(subcomponent.name()))
        {
          // The sub-component writes the outputs through DA itself and reports problems through
          // errStr and messageLevel.
          subcomponent.SolveInstance(DA, out string errStr, out var messageLevel);
          if (errStr != string.Empty)
            AddRuntimeMessage(messageLevel, errStr + " May cause errors in exported models.");
          return;
        }
      }

      // Thrown only if the selected unit's name matches no entry in the list.
      throw new Exception("Invalid sub-component");
    }
  }
}
