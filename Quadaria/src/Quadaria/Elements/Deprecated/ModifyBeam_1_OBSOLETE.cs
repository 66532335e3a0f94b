/*
 * Hidden Grasshopper component that keeps the old element-modification layout of one list of
 * elements plus optional Bending, Active, Height and Thickness lists, and one element output.
 * SolveInstance reads no input and sets no output; it only posts an error pointing users to the
 * newer component.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;

using Quadaria.Elements;
using Quadaria.Elements.Deprecated;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Elements;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Results;
using Quadaria.Properties;

namespace Quadaria.Elements.Deprecated
{
  ///<summary>
  /// Quadaria component which modifies element properties.
  /// </summary> 
  public class ModifyBeam_1_OBSOLETE : GH_Component
  {
    /// <summary>
    /// constructor
    /// </summary>
    public ModifyBeam_1_OBSOLETE()
      : base("Modify Element depricated! (quadaria)", "Modify Elem",
         "Modifies element properties.",
         "Quadaria", "Model")
    { }


    /// <summary>
    /// Both boolean defaults are true, so each of the Bending and Active inputs defaults to true.
    /// </summary>
    private static bool default_active = true;
    private static bool default_bending = true;
    /// <summary>
    /// -1 falls below the "&gt;0" condition described for the Height and Thickness inputs.
    /// </summary>
    private static double default_value = -1;

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Element(), "Element", "Elem",
                  "Element to modify.", GH_ParamAccess.list);
      pManager.AddBooleanParameter("Bending", "Bending",
                  "If true element has bending stiffness.", GH_ParamAccess.list, default_active);
      // Params.Input indices follow the order of the Add calls, so each index points at the
      // parameter registered just before it.
      Params.Input[1].Optional = true;
      pManager.AddBooleanParameter("Active", "Active",
                  "If true element is active in structure.", GH_ParamAccess.list, default_bending);
      Params.Input[2].Optional = true;
      pManager.AddNumberParameter("Height[cm]", "Height",
                  "Height [cm] of cross-section to given value in centimeter if >0.", GH_ParamAccess.list, default_value);
      Params.Input[3].Optional = true;
      pManager.AddNumberParameter("Thickness[cm]", "Thickness",
                  "thickness [cm] of walls of cross-section if >0.", GH_ParamAccess.list, default_value);
      Params.Input[4].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Element(), "Element", "Elem", "Modified element");
    }

    /// <summary>
    /// Handles the actual logic
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Posted at error level; because nothing is assigned through DA, the output stays empty.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
    }

    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{1a641d9c-922b-4dbf-8f3b-84ea4eef0393}"); }
    }

    /// <summary>
    /// Hidden exposure keeps the component out of the Grasshopper toolbar.
    /// </summary>
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get { return Quadaria.Properties.Resources.ModifyBeam; }
    }
  }
}
