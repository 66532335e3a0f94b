/*
 * A hidden Grasshopper component that builds one FemMaterial per solve. Its inputs are element
 * ids, Young's modulus, shear modulus, specific weight, thermal expansion coefficient, yield
 * strength and a name. Registered input defaults take fixed numbers in CrossConv's units, convert
 * them to base units and display them in Conv's units. SolveInstance converts every number it
 * reads from Conv's units to base units before passing it to FemMaterial. A failure while building
 * the material posts an error and sets no output. A shear modulus outside E/3..E/2 only posts a
 * warning, and the material is still output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace Quadaria.Materials.Deprecated {
    /// <summary>
    /// Component to set material properties of an element.
    /// </summary>
    public class Component_MaterialProps_3_OBSOLETE : GH_Component {
        /// <summary>
        /// Registered default for ElemIds, and the single id used when GetDataList returns nothing.
        /// </summary>
        private static string default_beamId = "";

        #region constructors
        public Component_MaterialProps_3_OBSOLETE ()
          : base("Material Properties depricated! (quadaria)",
                "MatProps",
                "Sets the characteristic parameters of a material.",
                "Quadaria",
                "Material") { }
        #endregion constructors

        #region methods
        /// <summary>
        /// Each input is made optional right after it is added, through Params.Input[n] where n is
        /// its registration position. Adding or reordering inputs means updating those indexes.
        /// </summary>
        protected override void RegisterInputParams (GH_InputParamManager pManager) {
            Utilities.UnitsConversionFactory conv = Utilities.UnitsConversionFactories.Conv();
            Utilities.UnitConversion e0 = conv.kN_cm2();
            Utilities.UnitConversion r0 = conv.kN_m3();
            Utilities.UnitConversion adT = conv._dT();
            Utilities.UnitsConversionFactory convCross = Utilities.UnitsConversionFactories.CrossConv();
            Utilities.UnitConversion fI = convCross.kN_cm2();
            Utilities.UnitConversion rF = convCross.kN_m3();
            Utilities.UnitConversion adF = convCross._dT();

            pManager.AddTextParameter("ElemIds", "ElemIds", "List of identifiers of elements to attach the material to", GH_ParamAccess.list, default_beamId);
            Params.Input[0].Optional = true;

            // The default is 21000 read in CrossConv's kN/cm² unit, converted to base units and
            // then shown in Conv's unit. The defaults for G, gamma, alphaT and fy follow the same
            // pattern.
            pManager.AddNumberParameter(String.Format("Young's Modulus {0}", e0.unitB), "E", String.Format("Young's Modulus {0} of the material if > 0.", e0.unitB), GH_ParamAccess.item, e0.toUnit(fI.toBase(21000)));
            Params.Input[1].Optional = true;

            pManager.AddNumberParameter(String.Format("Shear Modulus {0}", e0.unitB), "G", String.Format("Shear Modulus {0} of the material of > 0.", e0.unitB), GH_ParamAccess.item, e0.toUnit(fI.toBase(8076)));
            Params.Input[2].Optional = true;

            pManager.AddNumberParameter(String.Format("specific weight {0}", r0.unitB), "gamma", String.Format("Specific weight {0} of material.", r0.unitB), GH_ParamAccess.item, r0.toUnit(rF.toBase(78.5)));
            Params.Input[3].Optional = true;

            pManager.AddNumberParameter(String.Format("alphaT {0}", adT.unitB), "alphaT", String.Format("Coefficient of thermal expansion {0} of the material.", adT.unitB), GH_ParamAccess.item, adT.toUnit(adF.toBase(0.00001)));
            Params.Input[4].Optional = true;

            pManager.AddNumberParameter(String.Format("fy {0}", e0.unitB), "fy", String.Format("Yield strength {0} of the material.", e0.unitB), GH_ParamAccess.item, e0.toUnit(fI.toBase(23.5)));
            Params.Input[5].Optional = true;

            pManager.AddTextParameter("Name", "Name", "Name of the material.", GH_ParamAccess.item, "S235");
            Params.Input[6].Optional = true;
        }

        protected override void RegisterOutputParams (GH_OutputParamManager pManager) {
            pManager.RegisterParam(new Quadaria.Materials.Param_FemMaterial(),
                            "Material",
                            "Mat",
                            "Material of a cross section-");
        }

        protected override void SolveInstance (IGH_DataAccess DA) {
            Utilities.UnitsConversionFactory convKNcm2Pa = 
                Utilities.UnitsConversionFactories.Conv();
            Utilities.UnitConversion e0 = convKNcm2Pa.kN_cm2();
            Utilities.UnitConversion r0 = convKNcm2Pa.kN_m3();
            Utilities.UnitConversion adT = convKNcm2Pa._dT();

            // ids elements to be included
            List<GH_String> ids = new List<GH_String>();
            // GetDataList returns false when the input yields no data, and then one default id is
            // used.
            if (!DA.GetDataList(0, ids))
                ids.Add(new GH_String(default_beamId));
      
            GH_String name = new GH_String("S235");
            DA.GetData(6, ref name);

            // Each number follows three steps: a fallback in display units, an overwrite by
            // GetData when the input supplies a value, and toBase so FemMaterial receives base
            // units. Because the inputs have registered defaults, these local fallbacks apply only
            // when GetData returns nothing.
            double E = e0.toUnit(21000);
            DA.GetData(1, ref E);
            E = e0.toBase(E);

            double G = e0.toUnit(8076);
            DA.GetData(2, ref G);
            G = e0.toBase(G);

            double rho = r0.toUnit(78.5);
            DA.GetData(3, ref rho);
            rho = r0.toBase(rho);

            double alpha = adT.toUnit(0.00001);
            DA.GetData(4, ref alpha);
            alpha = adT.toBase(alpha);

            double fy = e0.toUnit(23.5);
            DA.GetData(5, ref fy);
            fy = e0.toBase(fy);

            Quadaria.Materials.FemMaterial m = null;

            // Both the constructor and AddBeamId run inside the try. Any exception posts an error
            // tagged with the solve iteration, and the method returns before SetData, so the
            // output stays empty for this iteration.
            try
      {
                m = new Quadaria.Materials.FemMaterial("",
                                            name.Value,
                                            E,
                                            G,
                                            rho,
                                            fy,
                                            alpha);

                foreach (GH_String id in ids)
                    m.AddBeamId(id.Value);
      }
            catch (Exception e)
      {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, string.Format("Material #{0} {1}", DA.Iteration, e.Message));
                return;
            }

            // Compares base-unit values. For example, E=21000 and G=8076 give bounds 7000 and
            // 10500, so there is no warning, while G=12000 would exceed 10500 and warn. The
            // material is output either way.
            if (G > E * 0.5 || G < E / 3)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, string.Format("Material #{0} : For isotropic materials G must be larger than E/3 and smaller than E/2. If this condition is not fulfilled the material behaves very strange. It may lead to an unstable structure.", DA.Iteration));

            // output
            DA.SetData(0, new GH_FemMaterial(m));
        }

        /// <summary>
        /// Grasshopper matches saved components to this class by this GUID.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{DCCCBAEF-E310-4108-A994-10E13A303000}"); }
        }

        /// <summary>
        /// Hidden removes the component from the toolbar while existing definitions can still load
        /// it.
        /// </summary>
        public override GH_Exposure Exposure {
            get {
                return GH_Exposure.hidden;
            }
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon {
            get {
                return Quadaria.Properties.Resources.QuadariaIcon_MaterialProperties;
            }
        }
        #endregion methods
    }
}
