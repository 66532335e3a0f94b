using System;
using System.Drawing;
using System.Runtime;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.Results;
using Quadaria.Utilities;
using Quadaria.Materials;
using GH_IO.Serialization;

namespace Quadaria.Materials.GUI
{
    /// <summary>
    /// Provides a GH-Component giving the user the chance to
    /// determine the material properties of one or several beams.
    /// </summary>
    public class Component_MaterialProps : GH_Component
    {
        public Component_MaterialProps()
            : base("Material Properties (quadaria)",  // name
                   "MatProps",                       // nickname
                   "Sets the characteristic parameters of a material.",  // rubric
                   "Quadaria", // category
                   "Material")  // detail
        { Hidden = true;  }

        /// <summary>
        /// Registers the input ports of the component:
        /// [1] a list of beams that get attached to the material (optional),
        /// [2] Moduli of Elasticity,
        /// [3] Moduli of Shear,
        /// [4] specific weights,
        /// [5] coefficients of thermal expansion,
        /// [6] yield strength  (optional),
        /// [7] name of the material  (optional)
        /// </summary>
        /// <param name="pManager"></param>
        protected override
        void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Conv gives the user's display units and CrossConv the reference units the defaults
            // are written in. A default like 21000 kN/cm² is converted into base units and then
            // shown in display units.
            UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            UnitConversion kN_cm2 = conv.kN_cm2();
            UnitConversion kN_m3 = conv.kN_m3();
            UnitConversion dT = conv._dT();

            UnitsConversionFactory crossconv = UnitsConversionFactories.CrossConv();
            UnitConversion cr_kN_cm2 = crossconv.kN_cm2();
            UnitConversion cr_kN_m3 = crossconv.kN_m3();
            UnitConversion cr_dT = crossconv._dT();

            pManager.AddGenericParameter(
                "Elements|Identifiers", "Elems|Ids",
                "Identifiers of beams of beams with identifiers to attach a material to.",
                GH_ParamAccess.list);
            // With nothing connected, one empty identifier is attached instead.
            Params.Input[0].Optional = true;

            pManager.AddNumberParameter(
                "Young's Modulus " + kN_cm2.unitB, "E",
                    "Young's Modulus " + kN_cm2.unitB + " of the material.",
                    GH_ParamAccess.item, kN_cm2.toUnit(cr_kN_cm2.toBase(21000)));  // E-Modulus
            Params.Input[1].Optional = true;

            pManager.AddNumberParameter(
                "Shear modulus " + kN_cm2.unitB, "G",
                "Shear Modulus " + kN_cm2.unitB + " of the material.",
                GH_ParamAccess.item, kN_cm2.toUnit(cr_kN_cm2.toBase(8076)));  // shear modulus
            Params.Input[2].Optional = true;

            pManager.AddNumberParameter(
                "Specific weight " + kN_m3.unitB, "gamma",
                "Specific weight " + kN_m3.unitB + " of material.",
                GH_ParamAccess.item, kN_m3.toUnit(cr_kN_m3.toBase(78.5)));   // spec. weight (wheight)
            Params.Input[3].Optional = true;

            pManager.AddNumberParameter(
                "Coefficient of thermal expansion " + dT.unitB, "alphaT",
                "Coefficient of thermal expansion " + dT.unitB + " of the material.",
                GH_ParamAccess.item, dT.toUnit(cr_dT.toBase(0.00001)));  // expan. coef.
            Params.Input[4].Optional = true;

            pManager.AddNumberParameter(
                "Yield strength " + kN_cm2.unitB, "fy",
                "Yield strength " + kN_cm2.unitB + " of the material.",
                GH_ParamAccess.item, kN_cm2.toUnit(cr_kN_cm2.toBase(23.5)));  // yield strength
            Params.Input[5].Optional = true;

            pManager.AddTextParameter(
                "Name", "Name",
                "Name of the material.",
                GH_ParamAccess.item, "S235");  // name
            Params.Input[6].Optional = true;
        }


        /// <summary>
        /// Registers the output ports of the component.
        /// </summary>
        /// <param name="pManager"></param>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        { pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat", "Material of an element"); }


        /// <summary>
        /// Loads the input ports' content and
        /// sets the ouput ports' content.
        /// </summary>
        /// <param name="DA">Provides access to the data.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            UnitConversion kN_cm2 = conv.kN_cm2();
            UnitConversion kN_m3 = conv.kN_m3();
            UnitConversion dT = conv._dT();

            UnitsConversionFactory crossconv = UnitsConversionFactories.CrossConv();
            UnitConversion cr_kN_cm2 = crossconv.kN_cm2();
            UnitConversion cr_kN_m3 = crossconv.kN_m3();
            UnitConversion cr_dT = crossconv._dT();

            // elements :::::

            // read element identifiers
            List<string> elem_ids = new List<string>();
            string err_msg = "";
            List<IGH_Goo> goo_ids = new List<IGH_Goo>();
            // Ids that are read are validated; any error message stops the solve before a material
            // is built.
            if (DA.GetDataList(0, goo_ids))
                Quadaria.Utilities.Utils.readElementIDs(goo_ids, out elem_ids, out err_msg);
            else
                elem_ids.Add("");

            if (err_msg != "")
            { AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, err_msg); return; }

            // materials :::::

            // read name of the material
            GH_String name = new GH_String("S235");
            DA.GetData(6, ref name);

            // read the moduli of elasticity and shear
            double E = kN_cm2.toUnit(cr_kN_cm2.toBase(21000));
            DA.GetData(1, ref E);
            // All inputs are converted to base units before the material is built and before the G
            // range check.
            E = kN_cm2.toBase(E);

            double G = kN_cm2.toUnit(cr_kN_cm2.toBase(8076));
            DA.GetData(2, ref G);
            G = kN_cm2.toBase(G);

            // read the specific weight
            double wheight = kN_m3.toUnit(cr_kN_m3.toBase(78.5));
            DA.GetData(3, ref wheight);
            wheight = kN_m3.toBase(wheight);

            // read the coefficient of temperal expansion
            double alphaT = dT.toUnit(cr_dT.toBase(0.00001));
            DA.GetData(4, ref alphaT);
            alphaT = dT.toBase(alphaT);

            // read the material's yield stress
            double fy = kN_cm2.toUnit(cr_kN_cm2.toBase(23.5));
            DA.GetData(5, ref fy);
            fy = kN_cm2.toBase(fy);

            FemMaterial fm = null;
            // Failures in construction or id attachment are reported as errors tagged with the
            // iteration index, and no output is set.
            try 
            {
                fm = new FemMaterial(
                    "", 
                    name.Value, 
                    E: E, 
                    Gs: G, 
                    wheight: wheight, 
                    fy: fy, 
                    alfaT: alphaT);

                foreach (string elId in elem_ids)
                    fm.AddBeamId(elId);
            }
            catch (Exception ex)
            {
                AddRuntimeMessage(
                    Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, 
                    "Material #" + DA.Iteration + " " + ex.Message);
                return;
            }

            // make sure the shear modulus is larger than E/3 and smaller than E/2:
            if (G > E * 0.5 || G < E / 3.0)
            {
                string msg = "Material #" + DA.Iteration
                        + " : For isotropic materials G must be larger than E/3"
                        + " and smaller than E/2. If this condition is not fulfilled the material"
                        + " behaves very strange. It may lead to an unstable structure.";
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
            }

            // produce a GH_FemMaterial
            DA.SetData(0, new GH_FemMaterial(fm));
        }


        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        { get { return Quadaria.Properties.Resources.QuadariaIcon_MaterialProperties; } }


        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{C04CD374-FE21-4627-9DF5-9E3BC066A4DD}"); } }


        /// <summary>
        /// Exposure in the Component tab.
        /// </summary>
        public override GH_Exposure Exposure
        { get { return GH_Exposure.primary; } }
    }
}
