/*
 * A hidden switcher component that offers several load types behind one node. Each type is an
 * evaluation unit owned by a SubComponent. RegisterEvaluationUnits builds the sub-component list
 * and lets each entry register its unit, and OnComponentLoaded forwards to every sub-component.
 * SolveInstance hands the data access to the sub-component whose name() equals the selected unit's
 * name. Through SetNewGuid, the component can report the Guid of Component_Load instead of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;

using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Loads.Deprecated
{
  public class Component_Load_10_OBSO
    : GH_SwitcherComponent
    , IObsoleteComponent
  {
    /// <summary>
    /// Order matters because SolveInstance runs only the first entry whose name() matches the
    /// selected unit.
    /// </summary>
    private readonly List<SubComponent> subcomponents_ = new List<SubComponent>();

    /// <summary>
    /// This field is kept in a mutable field rather than returned as a constant, so that SetNewGuid
    /// can replace it.
    /// </summary>
    private Guid _guid
      = new Guid("B6038FDF-FD8E-4D79-B857-BB909169CD80");

    public Component_Load_10_OBSO()
      : base(" " + Properties.Resources._Loads_Quadaria3D_,
             Properties.Resources._Loads,
             Properties.Resources._CreatesAllTypesOfLoadsForAStructuralModel,
             CategoryName.name(),
             SubCategoryName.load())
    {
      Hidden = true;
    }

    public override string UnitMenuName
    {
      get { return "Type of Load:"; }
    }

    public void AdjustNewComponent
      (GH_Component oldComponent
      , GH_Component newComponent)
    {
    }

    public void SetNewGuid()
    {
      // After this call, ComponentGuid reports the Guid of a newly built Component_Load rather
      // than this class's own value.
      _guid = (new Component_Load()).ComponentGuid;
    }

    public override Guid ComponentGuid   { get { return _guid; } }
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    protected override Bitmap Icon       { get { return Properties.Resources.Force; } }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Load(),
                             Properties.Resources._Load,
                             Properties.Resources._Load,
                             Properties.Resources._LoadForAStructuralModel);
    }

    protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
    {
      subcomponents_.Add(new SubComponent_Gravity(this));

      subcomponents_.Add(new SubComponent_PointLoad_10_OBSOLETE(this));

      subcomponents_.Add(new SubComponent_PointDisplacement(this));

      subcomponents_.Add(new SubComponent_Strain(this));
      subcomponents_.Add(new SubComponent_Temperature(this));      
      
      // Both instances share the class but differ in the IsConstant flag. Their name() values must
      // differ, or the first one would capture every dispatch.
      subcomponents_.Add(new SubComponent_MeshLoad_10_OBSOLETE(this, true));
      subcomponents_.Add(new SubComponent_MeshLoad_10_OBSOLETE(this, false));

      foreach (var sc in subcomponents_)
      {
        sc.registerEvaluationUnits(mngr);
      }
    }

    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();

      foreach (var sc in subcomponents_)
      {
        sc.OnComponentLoaded();
      }
    }

    protected override void SolveInstance
      (IGH_DataAccess DA
      , EvaluationUnit unit)
    {
      // With no unit selected, nothing is computed and no output is set.
      if (unit == null)
        return;

      foreach (var sc in subcomponents_)
      {
        if (!unit.Name.Equals(sc.name()))
          continue;

        sc.SolveInstance
          (DA
          , out string msg
          , out GH_RuntimeMessageLevel level);

        // A non-empty message is raised at the level the sub-component chose, with a suffix added,
        // so "X." becomes "X. May cause errors in exported models."
        if (msg != string.Empty)
          AddRuntimeMessage(level,
            msg + " May cause errors in exported models.");

        return;
      }

      // This is reached only when no sub-component's name() equals the unit's name.
      throw new Exception("Invalid sub-component");
    }
  }
}
