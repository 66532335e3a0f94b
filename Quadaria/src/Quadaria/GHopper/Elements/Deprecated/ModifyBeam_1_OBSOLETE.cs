/*
 * Hidden Grasshopper component that keeps an element-modifier input and output layout: an element
 * list, the Bending and Active flags, and height and thickness in centimetres, producing an
 * element. Its solve step reads none of these inputs and sets no output. Every run only raises a
 * warning that points the user to a newer component.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Utilities;
using Quadaria.Elements;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;

namespace Quadaria.GHopper.Elements.Deprecated
{
  public class ModifyBeam_1_OBSOLETE : GH_Component
  {
    // default value for every input parameter that doesn't have one:
    static bool default_active = true;
    /// <summary>
    /// Both boolean inputs are registered with a default of true.
    /// </summary>
    static bool default_bending = true;
    /// <summary>
    /// The default of -1 lies outside the "&gt;0" range that the height and thickness descriptions
    /// name.
    /// </summary>
    static double default_value = -1;
    public ModifyBeam_1_OBSOLETE()
      : base("Modify Element deprecated! (Quadaria3D)", "Modify Elem", "Modifies element properties.",
               CategoryName.name(),
               SubCategoryName.model())
    {

    }

    public override Guid ComponentGuid { get { return new Guid("{1a641d9c-922b-4dbf-8f3b-84ea4eef0393}"); } }

    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

    protected override System.Drawing.Bitmap Internal_Icon_24x24 => Properties.Resources.ModifyBeam;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // Index 0 is the only input not marked optional.
      pManager.AddParameter(new Param_Element(), "Element", "Elem", "Element to modify.", GH_ParamAccess.list);
      pManager.AddBooleanParameter("Bending", "Bending", "If true element has bending stiffness.", GH_ParamAccess.list, default_active);
      // Params.Input[1] refers to the parameter added just above, so each Optional line must
      // follow its own Add call.
      Params.Input[1].Optional = true;
      pManager.AddBooleanParameter("Active", "Active", "If true element is active in structure.", GH_ParamAccess.list, default_bending);
      Params.Input[2].Optional = true;
      pManager.AddNumberParameter("Height[cm]", "Height", "Height [cm] of cross-section to given value in centimeter if >0.", GH_ParamAccess.list, default_value);
      Params.Input[3].Optional = true;
      pManager.AddNumberParameter("Thickness[cm]", "Thickness", "thickness [cm] of walls of cross-section if >0.", GH_ParamAccess.list, default_value);
      Params.Input[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Element(), "Element", "Elem", "Modified element");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Runs on every solve without reading inputs, so the Elem output stays empty.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
    }
  }
}
