/*
 * Switcher component that returns shell results as vectors in one of two modes: principal stress
 * directions or principal force directions. Besides the model pass-through, it declares a Points
 * output for the anchor points of the vector fields. RegisterEvaluationUnits builds the two
 * sub-components and lets each register its evaluation units. SolveInstance forwards the call to
 * the sub-component whose name matches the selected unit.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;


namespace Quadaria.GHopper.Results.Deprecated
{
  //SubComponents:
  // SubComponent_PrincipalStressDirs_1
  // SubComponent_PrincipalForcesDirs_1
  public class Component_ShellVectorResults_1_OBSOLETE : GH_SwitcherComponent
  {
    /// <summary>
    /// Built in RegisterEvaluationUnits and searched in insertion order during SolveInstance.
    /// </summary>
    List<SubComponent> subcomponents_ = new List<SubComponent>();

    public Component_ShellVectorResults_1_OBSOLETE()
    : base(
    "Result Vectors on Shells (Quadaria3D)", "ShellVecResults",
    "Returns results as vectors. The considered loadcase is that set at the nearest upstream ModelView-component.",
    CategoryName.name(), SubCategoryName.results())
    {
      Hidden = true; // sets the initial state of the component to hidden
    }

    public override string UnitMenuName => "Type of Result:";

    /// <summary>
    /// Grasshopper uses this GUID to recognise the component in saved documents, so it must not be
    /// changed.
    /// </summary>
    public override Guid ComponentGuid => new Guid("{1FE205F7-0F10-4BB7-8832-745780FD6A20}");

    public override GH_Exposure Exposure => GH_Exposure.hidden;

  protected override System.Drawing.Bitmap Icon => Properties.Resources.PrincipalShellStressStrains;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Analyzed model", "Model",
        "Model with calculated displacements", GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model", "Analyzed model");
      pManager.RegisterParam(new Param_Point(), "Points", "P",
        "List of the anchor points of the principal resultant forces vector fields.");
    }

    protected override void
      RegisterEvaluationUnits(
        EvaluationUnitManager mngr)
    {
      // Only these two modes exist, so only their names can match a selected unit.
      subcomponents_.Add(new SubComponent_PrincipalStressDirs_1_OBSOLETE(this));
      subcomponents_.Add(new SubComponent_PrincipalForcesDirs_1_OBSOLETE(this));

      foreach (SubComponent subcomponent in subcomponents_)
      {
        subcomponent.registerEvaluationUnits(mngr);
      }
    }

    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      // Each sub-component is notified after the base load handling has finished.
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
      // A null unit skips dispatch entirely and leaves the outputs unset; only a non-null unit
      // whose name matches no sub-component leads to the exception.
      if (unit != null)
      {
        foreach (SubComponent subcomponent in subcomponents_)
        {
          if (unit.Name.Equals(subcomponent.name()))
          {
            subcomponent.SolveInstance(DA, out string errStr, out var messageLevel);
            // A non-empty error text is raised at the sub-component's chosen level, with a note
            // about exported models appended.
            if (errStr != string.Empty)
              AddRuntimeMessage(messageLevel, errStr + " May cause errors in exported models.");
            return;
          }
        }
        throw new Exception("Invalid sub-component");
      }
    }
  }
}
