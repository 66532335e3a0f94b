using System;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.GUI;
using Grasshopper.Kernel.Types;

namespace Quadaria.Materials.Deprecated
{
    /// <summary>
    /// This component allows to construct a beam material
    /// </summary>
    public class Component_MaterialProps_1_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public Component_MaterialProps_1_OBSOLETE()
          : base("Material Properties depricated! (quadaria)", "MatProps", "Sets the physical properties of a material.",
              "Quadaria", "Material")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Inputs stay registered, but SolveInstance never reads them. Every solve ends with
            // the error message below.
            pManager.AddTextParameter("Name", "Name", "Name of the material.", GH_ParamAccess.list, "S235");
            Params.Input[0].Optional = true;

            pManager.AddNumberParameter("Young's Modulus [kN/cm2]", "E", "Young's Modulus [kN/cm2] of the material if > 0.", 
                                        GH_ParamAccess.list, 2.1);
            Params.Input[1].Optional = true;

            pManager.AddNumberParameter("Shear Modulus [kN/cm2]", "G", "Shear Modulus [kN/cm2] of the material of > 0.", 
                                        GH_ParamAccess.list, 0.8076);
            Params.Input[2].Optional = true;

            pManager.AddNumberParameter("specific weight [kN/m3]", "gamma", "Specific weight [kN/m3] of material.", 
                                        GH_ParamAccess.list, 78.5);
            Params.Input[3].Optional = true;

            pManager.AddNumberParameter("fy [kN/cm2]", "fy", "Yield strength [kN/cm2] of the material.", 
                                        GH_ParamAccess.list, 0.00235);
            Params.Input[4].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat", "Material of a cross section-");
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object is used to retrieve from inputs and store in outputs.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // This is the only thing a solve does. No output is set, so Mat always stays empty.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
        }

        /// <summary>
        /// A unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Grasshopper identifies the component by this GUID in saved definitions. If it
            // changes, existing files no longer resolve to this class.
            get { return new Guid("{1F1C671A-F299-4B37-A6BC-2752FBD20091}"); }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden keeps the component off the ribbon and obscured keeps it out of search.
                // Instances already placed in a definition still load.
                return GH_Exposure.hidden | GH_Exposure.obscured;
            }
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            get
            {
                return Properties.Resources.QuadariaIcon_MaterialProperties;
            }
        }
    }
}
