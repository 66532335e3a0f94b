/*
 * Declares a material-properties component with one material output and five optional list inputs,
 * each with a default: name, Young's modulus, shear modulus, specific weight and yield strength.
 * SolveInstance reads none of these inputs and sets no output; every solve only posts an error
 * message pointing users to a newer component.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.Materials;
using Quadaria.GHopper.Utilities;

namespace Quadaria.GHopper.Materials.Deprecated
{
    public class Component_MaterialProps_1_OBSOLETE: GH_Component
    {
        #region Constructors

        public Component_MaterialProps_1_OBSOLETE()
            : base(
                "Material Properties deprecated! (Quadaria3D)",
                "MatProps",
                "Sets the physical properties of a material.",
                CategoryName.name(),
                SubCategoryName.material()
            )
        {
        }

        #endregion Constructors

        #region Methods

        protected override void RegisterInputParams(
            GH_Component.GH_InputParamManager pManager
        )
        {
            pManager.AddTextParameter(
                "Name",
                "Name",
                "Name of the material.",
                GH_ParamAccess.list,
                "S235"
            );
            // Each Optional call targets the parameter that was just added by index, so a
            // registration and its index must move together if inputs are reordered.
            Params.Input[0].Optional = true;

            // The default evaluates to 21000.0 / 10000 = 2.1.
            pManager.AddNumberParameter(
                "Young's Modulus [kN/cm2]",
                "E",
                "Young's Modulus [kN/cm2] of the material if > 0.",
                GH_ParamAccess.list,
                21000.0 / 10000
            );
            Params.Input[1].Optional = true;

            // The default evaluates to 8076.0 / 1000 / 10 = 0.8076.
            pManager.AddNumberParameter(
                "Shear Modulus [kN/cm2]",
                "G",
                "Shear Modulus [kN/cm2] of the material of > 0.",
                GH_ParamAccess.list,
                8076.0 / 1000 / 10
            );
            Params.Input[2].Optional = true;

            pManager.AddNumberParameter(
                "specific weight [kN/m3]",
                "gamma",
                "Specific weight [kN/m3] of material.",
                GH_ParamAccess.list,
                78.5
            );
            Params.Input[3].Optional = true;

            // The default evaluates to 23.5 / 10000 = 0.00235.
            pManager.AddNumberParameter(
                "fy [kN/cm2]",
                "fy",
                "Yield strength [kN/cm2] of the material.",
                GH_ParamAccess.list,
                23.5 / 10000
            );
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager
        )
        {
            pManager.RegisterParam(
                new Param_FemMaterial(),
                "Material", "Mat",
                "Material of a cross section-"
            );
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // An error-level message turns the component red on the canvas, and because nothing is
            // written to DA, downstream components receive no material.
            AddRuntimeMessage(
                GH_RuntimeMessageLevel.Error,
                "For this component a newer version is available." 
                + " Please use that."
                + " Outdated Quadaria3d-components may show strange behavior."
            );
        }

        #endregion Methods

        #region Properties

        protected override System.Drawing.Bitmap Internal_Icon_24x24
            => Quadaria.Properties.Resources.MaterialProperties;

        /// <summary>
        /// Saved definitions locate this component through this GUID, so changing it would stop
        /// those files from resolving it.
        /// </summary>
        public override System.Guid ComponentGuid
            => new Guid("{1F1C671A-F299-4B37-A6BC-2752FBD20091}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        #endregion Properties
    }
}
