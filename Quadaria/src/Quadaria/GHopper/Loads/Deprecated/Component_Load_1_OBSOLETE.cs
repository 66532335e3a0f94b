/*
 * A hidden switcher component that offers gravity, point, imperfection, pretension, temperature,
 * uniform line and mesh loads behind one node, each provided by a SubComponent. Each sub-component
 * registers its own evaluation unit and receives the loaded notification after the base class has
 * handled it. SolveInstance runs the sub-component whose name() equals the selected unit's name
 * and relays its message to the component.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Loads.Deprecated
{
  public class Component_Load_1_OBSOLETE : GH_SwitcherComponent
  {
    private List<SubComponent> subcomponents_ = new List<SubComponent>();

    public Component_Load_1_OBSOLETE()
      : base("Loads (Quadaria3D)",
             "Loads",
             "Creates all types of loads for a structural model.",
             CategoryName.name(),
             SubCategoryName.load())
    {
      Hidden = true;
    }

    public override string UnitMenuName { get { return "Type of Load:"; } }
    public override Guid ComponentGuid { get { return new Guid("{F486B891-3CFB-47DE-87CB-FB5AB1DFF99B}"); } }
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    protected override Bitmap Icon { get { return Properties.Resources.Force; } }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Load(),
                             "Load",
                             "Load",
                             "Load for a structural model.");
    }

    protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
    {
      // List order decides dispatch, because SolveInstance stops at the first sub-component whose
      // name() matches.
      subcomponents_.Add(new SubComponent_Gravity(this));
      subcomponents_.Add(new SubComponent_PointLoad(this));

      subcomponents_.Add(new SubComponent_Imperfection_Depr_3(this));
      subcomponents_.Add(new SubComponent_Pretension_Depr_3(this));
      subcomponents_.Add(new SubComponent_Temperature_Depr_3(this));
      subcomponents_.Add(new SubComponent_UniformLineLoad_Depr_3(this));
      subcomponents_.Add(new SubComponent_MeshLoad_Deprecated_2(this));
      
      foreach (var sc in subcomponents_)
      {
        sc.registerEvaluationUnits(mngr);
      }

      return;
    }

    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();

      // Sub-components are notified only after the base class has finished its own loading.
      foreach (var sc in subcomponents_)
      {
        sc.OnComponentLoaded();
      }
    }

    protected override void SolveInstance(IGH_DataAccess DA,
                                          GHopper.Utilities.UIWidgets.EvaluationUnit unit)
    {
      // With no unit selected, the method sets no output and raises no message.
      if (unit != null)
      {
        foreach (var sc in subcomponents_)
        {
          if (unit.Name.Equals(sc.name()))
          {
            String msg; GH_RuntimeMessageLevel level;
            sc.SolveInstance(DA, out msg, out level);
            // An empty message means the sub-component had nothing to report; any other text gets
            // the export warning appended.
            if (msg != String.Empty)
            {
              AddRuntimeMessage(level, msg +
                " May cause errors in exported models.");
            }
            return;
          }
        }

        // This is thrown only when a unit is selected but its name matches no registered
        // sub-component.
        throw new Exception("Invalid sub-component");
      }
    }
  }
}
