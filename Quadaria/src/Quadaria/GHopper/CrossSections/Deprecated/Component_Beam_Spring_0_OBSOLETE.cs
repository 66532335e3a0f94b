/*
 * Registers a hidden Grasshopper component that takes beams, translational and rotational spring
 * stiffness vectors, a family name and a spring name, and returns beams. Its solve step ignores
 * every input and only adds a warning that it is a dummy, so nothing reaches the output.
 */
using Grasshopper.Kernel;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.Utilities;
using System;
using System.Drawing;

namespace Quadaria.GHopper.CrossSections.Deprecated {
  public class Component_Beam_Spring_0_OBSOLETE: GH_Component {
    public Component_Beam_Spring_0_OBSOLETE()
      : base("Spring-Beam deprecated! (Quadaria3D)"
            , "Spring-Beam"
            , "Modifies the profile of beams to that of springs."
            , Quadaria.GHopper.Utilities.CategoryName.name()
            , Quadaria.GHopper.Utilities.SubCategoryName.crosec()) { }

    /// <summary>
    /// Fixed identifier that Grasshopper uses to find this component type in saved documents, so it
    /// must stay unchanged.
    /// </summary>
    public override Guid ComponentGuid
      => new Guid("{EF85096F-FA29-4FCC-ACE4-B7E9EAC10511}");
    /// <summary>
    /// Hidden exposure keeps the component off the toolbar panels.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override Bitmap Internal_Icon_24x24 => Properties.Resources.SpringBeam;

    protected override void RegisterInputParams(
      GH_Component.GH_InputParamManager pManager) {

      pManager.AddParameter(
        new Param_Element(), "Beam", "Beam", "Beam to modify.",
        GH_ParamAccess.list);

      pManager.AddVectorParameter("C-translation [kN/m]", "Ct",
        "Vector of translational spring stiffness in local directions.",
        GH_ParamAccess.list);
      // Input indices follow registration order, so Input[1] is the Ct vector registered just
      // above. Marking it optional lets the solution run when it is left unconnected.
      this.Params.Input[1].Optional = true;

      pManager.AddVectorParameter("C-rotation [kNm/rad]", "Cr",
        "Vector of rotational spring stiffness about local directions.",
        GH_ParamAccess.list);
      this.Params.Input[2].Optional = true;

      // Family and Name carry an empty string as persistent data, so an unconnected input still
      // holds one empty item.
      pManager.AddTextParameter("Family name of the spring", "Family",
        "Family name of spring.",
        GH_ParamAccess.list, String.Empty);
      this.Params.Input[3].Optional = true;

      pManager.AddTextParameter("Name of the spring", "Name",
        "The name of the spring can be displayed via ModelView.",
        GH_ParamAccess.list, String.Empty);
      this.Params.Input[4].Optional = true;
    }

    protected override void RegisterOutputParams(
      GH_Component.GH_OutputParamManager pManager)
      => pManager.RegisterParam(
        new Param_Element(), "Beam", "Beam", "Modified beam");

    /// <summary>
    /// Only posts the warning. The spring inputs are never read and the Beam output stays empty.
    /// </summary>
    protected override void SolveInstance(
      IGH_DataAccess DA) {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning
        , "This component does not exist any more. What you see is"
        + " a dummy-component that does not produce any output.");
    }
  }
}
