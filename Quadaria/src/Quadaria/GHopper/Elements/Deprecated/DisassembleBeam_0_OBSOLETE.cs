/*
 * Registers a hidden Disassemble Beam component with a Beam input, an optional point list and
 * seven outputs. Its solve reads no input and sets no output, and it only posts an error that
 * points to a newer version.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Materials;
using Quadaria.Geometry;
using Rhino.Geometry;
using System;
using Quadaria.GHopper.Utilities;

namespace Quadaria.GHopper.Elements.Deprecated
{
    public class DisassembleBeam_0_OBSOLETE : GH_Component
    {
        public DisassembleBeam_0_OBSOLETE()
          : base("Disassemble Beam deprecated! (Quadaria3D)", "Disassemble",
                 "Decomposes beams into their components.",
                 CategoryName.name(), SubCategoryName.model())
        {
        }

        /// <summary>
        /// Grasshopper matches saved components by this GUID, so it must stay fixed for existing
        /// definitions to find this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{A0B5AEF3-AECA-4ED6-A5E2-95A92C870932}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            get
            {
                return Properties.Resources.DissambleBeam;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Beam comes first and Points second here, which is why the optional flag is set on
            // Params.Input[1].
            pManager.AddParameter(new Param_Element(), "Beam", "Beam",
              "beam to disassemble.", GH_ParamAccess.item);
            pManager.AddPointParameter("Point", "Pt", "Input nodes of the model so that beams whose nodes are only given by indexes can be converted to curves", GH_ParamAccess.list);
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
          // These outputs are registered but never filled, so they stay empty on every solve.
          pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Beam");
          pManager.Register_StringParam("Beam identifier", "Beam Id", "Identifier of beam");
          pManager.Register_CurveParam("Axis of beam", "Axis", "Axis of beam");
          pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec",
            "Cross section of beam");
          pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat",
            "Material of beam");
          pManager.Register_BooleanParam("Beam is active", "is active",
            "True if the beam is active.");
          pManager.Register_BooleanParam("Bending", "Bending",
            "True if beam has bending stiffness. Otherwise it is a truss.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // An error-level message is added on every solve, and no input is read.
            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. What you see is a dummy-component that does not produce any output.");
        }
    }
}
