/*
 * Grasshopper component that shows up only as a hidden placeholder under the Quadaria "Model"
 * category. It still registers beam, point and output parameters, so existing wires and parameter
 * slots keep their shape. SolveInstance does nothing but raise an error message, so none of the
 * outputs is ever filled.
 */
using System;
using Grasshopper.Kernel;
using Quadaria.FEBridge;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.Elements;

namespace Quadaria.Elements.Deprecated
{
  public class DisassembleBeam_0_OBSOLETE : GH_Component
  {
    #region component members
    /// <summary>
    /// Name, nickname, description, tab and panel shown in the Grasshopper UI.
    /// </summary>
    public DisassembleBeam_0_OBSOLETE() : base("Disassemble Beam depricated! (quadaria)", "Disassemble",
      "Decomposes beams into their components.",
      "Quadaria", "Model") { }
    #endregion
    #region inputs and outputs
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Element(),
        "Beam", "Beam", "beam to disassemble.", GH_ParamAccess.list);
      pManager.AddPointParameter("Point", "Pt", "Input nodes of the " + 
        "model so that beams whose nodes are only given by indexes can be " +
        "converted to curves", GH_ParamAccess.list);
      // The point list may be left unconnected. This must come after the parameter has been added,
      // since Input[1] exists only then.
      Params.Input[1].Optional = true;
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // Seven outputs in the order beam, id, axis, cross section, material, active flag and
      // bending flag. They stay registered even though nothing is written to them.
      pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Beam");
      pManager.Register_StringParam("Beam identifier", "Beam Id", "Identifier of beam");
      pManager.Register_CurveParam("Axis of beam", "Axis", "Axis of beam");
      pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Cross section of beam");
      pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat", "Material of beam");
      pManager.Register_BooleanParam("Beam is active", "is active", "True if the beam is active.");
      pManager.Register_BooleanParam("Bending", "Bending", "True if beam has bending stiffness. Otherwise it is a truss.");
    }
    #endregion
    #region solver
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Only posts an error. No DA.SetData call is made, so downstream components receive nothing.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer " +
        "version is available. Please use that. What you " +
         "see is a dummy-component that does not produce any output.");
    }
    #endregion
    #region misc
    public override Guid ComponentGuid
    {
      // Grasshopper identifies this component type in saved definitions by this fixed GUID, so it
      // must not change.
      get { return new Guid("{A0B5AEF3-AECA-4ED6-A5E2-95A92C870932}"); }
    }
    public override GH_Exposure Exposure
    {
      // Hidden exposure keeps the component out of the toolbar while documents that contain it
      // still load.
      get { return GH_Exposure.hidden; }
    }
    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get
      {
        return global::Quadaria.Properties.Resources.QuadariaIcon_DissambleBeam;
      }
    }
    #endregion
  }
}
