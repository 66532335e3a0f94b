/*
 * Registers a hidden Grasshopper component that takes beams, three trapezoid dimensions in
 * centimetres, a family name and a type name, and returns beams. Every input except Beam is
 * optional and has a default. Solving reads nothing and only adds a warning that the component is
 * a dummy, so the output is never filled.
 */
using Grasshopper.Kernel;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.Elements;
using Quadaria.Utilities;
using System;
using System.Drawing;
using System.Linq;

namespace Quadaria.GHopper.CrossSections.Deprecated {
  public class Component_Beam_Trapezoid_0_OBSOLETE: GH_Component {
    /// <summary>
    /// Defaults for Height, Upper Width and Lower Width, in that order: 10, 5 and 5 cm. Each is
    /// picked by its index when the matching number parameter is registered, so reordering the
    /// array changes which input gets which default.
    /// </summary>
    private static double[] default_values = new double[] { 10, 5, 5 };

    public Component_Beam_Trapezoid_0_OBSOLETE()
      : base("Trapezoid-Beam deprecated! (Quadaria3D)"
            , "Trapezoid-Beam"
            , "Modifies the profile of beams."
            , Quadaria.GHopper.Utilities.CategoryName.name()
            , Quadaria.GHopper.Utilities.SubCategoryName.crosec()) { }

    /// <summary>
    /// Fixed identifier that Grasshopper uses to match this component type in saved documents.
    /// </summary>
    public override Guid ComponentGuid
      => new Guid("{19B4DF78-1610-49FD-A0A2-A2A68AB7323B}");
    /// <summary>
    /// Hidden exposure keeps the component off the toolbar panels.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override Bitmap Internal_Icon_24x24 => Properties.Resources.TrapezoidalProfileBeam;

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
      pManager.AddParameter(
        new Param_Element(), "Beam", "Beam",
        "beam to modify.",
        GH_ParamAccess.list);

      pManager.AddNumberParameter(
        "Height[cm]", "Height", "Height [cm] of cross-section.",
        GH_ParamAccess.list, default_values[0]);
      // Params.Input follows registration order, so index 1 is Height. The same pattern marks
      // indices 2 to 5 optional below.
      this.Params.Input[1].Optional = true;

      pManager.AddNumberParameter(
        "Upper Flange Width[cm]", "Upper Width",
        "Width [cm] of upper flange.",
        GH_ParamAccess.list,
        default_values[1]);
      this.Params.Input[2].Optional = true;

      pManager.AddNumberParameter(
        "Lower Flange Width[cm]", "Lower Width",
        "Width [cm] of lower flange.",
        GH_ParamAccess.list,
        default_values[2]);
      this.Params.Input[3].Optional = true;

      // Empty-string defaults for Family and Name mean an unconnected input still supplies one
      // empty item.
      pManager.AddTextParameter(
        "Family name of cross section", "Family",
        "Family name of cross section: defines a group of cross sections for " +
        "cross section optimization.",
        GH_ParamAccess.list, String.Empty);
      this.Params.Input[4].Optional = true;

      pManager.AddTextParameter(
        "Type name of cross section", "Name",
        "The type name serves to identify a cross section uniquely upon " +
        "selection from a cross section table.",
        GH_ParamAccess.list, String.Empty);
      this.Params.Input[5].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
      => pManager.RegisterParam(
        new Param_Element(), "Beam", "Beam", "Modified beam");

    /// <summary>
    /// Only posts the warning. None of the dimension inputs are read.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA) {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning
        , "This component does not exist any more. What you see is"
        + " a dummy-component that does not produce any output.");
    }
  }
}
