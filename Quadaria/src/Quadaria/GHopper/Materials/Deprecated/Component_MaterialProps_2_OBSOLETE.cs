/*
 * Declares four material-properties components that differ in the inputs they register and in how
 * they build defaults, but behave the same when solved. Each one registers an element-identifier
 * input, optional numeric inputs for stiffness, weight and strength, a Name input defaulting to
 * "S235", and a single material output. Component_MaterialProps_3_OBSOLETE, _4 and _5 add a
 * thermal-expansion input and take their labels and defaults from UnitsConversionFactory, so the
 * units shown and the starting values follow whatever conversions it returns. In every class,
 * SolveInstance reads no input and writes no output; it only posts an error message directing
 * users to a newer component.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Materials;
using Quadaria.GHopper.Utilities;

namespace Quadaria.GHopper.Materials.Deprecated
{
    public class Component_MaterialProps_2_OBSOLETE: GH_Component
    {
        /// <summary>
        /// An empty string is the default for the element-identifier input, so with nothing
        /// connected that input carries a single empty identifier.
        /// </summary>
        private static string default_beamId = string.Empty;

        #region Constructors

        public Component_MaterialProps_2_OBSOLETE()
            : base(
                "Material Properties deprecated! (Quadaria3D)",
                "MatProps",
                "Sets the characteristic parameters of a material.",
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
            // List access lets one run take several identifiers at once, whereas every input that
            // follows takes a single item.
            pManager.AddTextParameter(
                "Elem Id",
                "Elem Id",
                "List of identifiers of elements to attach the material to",
                GH_ParamAccess.list,
                default_beamId
            );
            Params.Input[0].Optional = true;

            // The default evaluates to 21000.0 / (100 * 100) = 2.1, the same value the list-based
            // variant computes with / 10000.
            pManager.AddNumberParameter(
                "Young's Modulus [kN/cm2]",
                "E", // nickname
                "Young's Modulus [kN/cm2] of the material if > 0.",
                GH_ParamAccess.item,
                21000.0 / (100 * 100)
            );
            Params.Input[1].Optional = true;

            // The default evaluates to 8076.0 / 1000 / 10 = 0.8076.
            pManager.AddNumberParameter(
                "Shear Modulus [kN/cm2]",
                "G", // nickname
                "Shear Modulus [kN/cm2] of the material of > 0.",
                GH_ParamAccess.item,
                8076.0 / 1000 / 10
            );
            Params.Input[2].Optional = true;

            pManager.AddNumberParameter(
                "specific weight [kN/m3]",
                "gamma", // nickname
                "Specific weight [kN/m3] of material.",
                GH_ParamAccess.item,
                78.5
            );
            Params.Input[3].Optional = true;

            // The default evaluates to 23.5 / (100 * 100) = 0.00235.
            pManager.AddNumberParameter(
                "fy [kN/cm2]",
                "fy",
                "Yield strength [kN/cm2] of the material.",
                GH_ParamAccess.item,
                23.5 / (100 * 100)
            );
            Params.Input[4].Optional = true;

            // Name is registered last, so here it is input 5, while the list-based variant in the
            // other file puts it at index 0.
            pManager.AddTextParameter(
                "Name",
                "Name",
                "Name of the material.",
                GH_ParamAccess.item,
                "S235"
            );
            Params.Input[5].Optional = true;
        }

        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager
        )
        {
            pManager.RegisterParam(
                new Param_FemMaterial(), "Material", "Mat",
                "Material of a cross section-"
            );
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Every solve ends here: no DA.GetData or DA.SetData call is made, so the Mat output
            // stays empty whatever the inputs hold.
            AddRuntimeMessage(
                GH_RuntimeMessageLevel.Error,
                "For this component a newer version is available." 
                + " Please use that."
                + " Outdated Quadaria-components may show strange behavior."
            );
        }
        #endregion Methods

        #region Properties

        protected override System.Drawing.Bitmap Internal_Icon_24x24
            => Quadaria.Properties.Resources.MaterialProperties;

        /// <summary>
        /// Saved definitions identify this component by its GUID, so the GUID must not change.
        /// </summary>
        public override System.Guid ComponentGuid
            => new Guid("{CF76E816-A583-4463-801F-DFC015625638}");

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar while documents that already contain
        /// it can still load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        #endregion Properties
    }

    /// <summary>
    /// Keeps the item-access inputs and inserts a thermal-expansion coefficient, for seven inputs
    /// in total, and derives labels and defaults from unit conversions.
    /// </summary>
    public class Component_MaterialProps_3_OBSOLETE: GH_Component
    {
        static string default_beamId = String.Empty;

        #region Constructors

        public Component_MaterialProps_3_OBSOLETE()
            : base(
                "Material Properties deprecated! (Quadaria3D)",
                "MatProps",
                "Sets the characteristic parameters of a material.",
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
            // The conversions returned by the named methods provide unitB for the labels and
            // toUnit for the displayed default; those looked up by key string provide toBase for
            // the literal default values.
            Quadaria.Utilities.UnitsConversionFactory cnv =
            Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion kN_cm2 = cnv.kN_cm2();
            Quadaria.Utilities.UnitConversion kN_m3 = cnv.kN_m3();
            Quadaria.Utilities.UnitConversion _dT = cnv._dT();
            // U_kN_cm2, U_kN_m3 and dT are used only to bring the literal defaults into base
            // units; the labels never use them.
            Quadaria.Utilities.UnitConversion U_kN_cm2 = cnv["kN/cm2"];
            Quadaria.Utilities.UnitConversion U_kN_m3 = cnv["kN/m3"];
            Quadaria.Utilities.UnitConversion dT = cnv["1/C°"];

            pManager.AddTextParameter(
                "ElemIds",
                "ElemIds",
                "List of identifiers of elements to attach the material to",
                GH_ParamAccess.list,
                default_beamId
            );
            Params.Input[0].Optional = true;

            // The default converts 21000.0 from the unit stored under the key "kN/cm2" into base
            // units, then into kN_cm2's unit; if both refer to the same unit, the default stays
            // 21000.0.
            pManager.AddNumberParameter(
                "Young's Modulus " + kN_cm2.unitB,
                "E", // nickname
                "Young's Modulus " + kN_cm2.unitB + " of the material if > 0.",
                GH_ParamAccess.item,
                kN_cm2.toUnit(U_kN_cm2.toBase(21000.0))
            );
            Params.Input[1].Optional = true;

            pManager.AddNumberParameter(
                "Shear Modulus " + kN_cm2.unitB,
                "G", // nickname
                "Shear Modulus " + kN_cm2.unitB + " of the material of > 0.",
                GH_ParamAccess.item,
                kN_cm2.toUnit(U_kN_cm2.toBase(8076.0))
            );
            Params.Input[2].Optional = true;

            // The default follows the same path for 78.5 through the "kN/m3" key, and because
            // kN_m3.unitB also appears in the name, the label changes with whatever kN_m3 returns.
            pManager.AddNumberParameter(
                "specific weight " + kN_m3.unitB,
                "gamma", // nickname
                "Specific weight " + kN_m3.unitB + " of material.",
                GH_ParamAccess.item,
                kN_m3.toUnit(U_kN_m3.toBase(78.5))
            );
            Params.Input[3].Optional = true;

            // 12e-6 is converted to base through the conversion keyed "1/C°" and then into _dT's
            // unit.
            pManager.AddNumberParameter(
                "alphaT " + _dT.unitB,
                "alphaT",
                "Coefficient of thermal expansion " + _dT.unitB
                     + " of the material.",
                GH_ParamAccess.item,
                _dT.toUnit(dT.toBase(12e-6))
            );
            Params.Input[4].Optional = true;

            pManager.AddNumberParameter(
                "fy " + kN_cm2.unitB,
                "fy",
                "Yield strength " + kN_cm2.unitB + " of the material.",
                GH_ParamAccess.item,
                kN_cm2.toUnit(U_kN_cm2.toBase(23.5))
            );
            // Because alphaT is inserted at index 4, fy and Name each sit one position later than
            // in Component_MaterialProps_2_OBSOLETE.
            Params.Input[5].Optional = true;

            pManager.AddTextParameter(
                "Name",
                "Name",
                "Name of the material.",
                GH_ParamAccess.item,
                "S235"
            );
            Params.Input[6].Optional = true;
        }

        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager
        )
        {
            pManager.RegisterParam(
                new Param_FemMaterial(), "Material", "Mat",
                "Material of a cross section-"
            );
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // As in the class above, none of the seven inputs is read and the output is never set.
            AddRuntimeMessage(
                GH_RuntimeMessageLevel.Error,
                "For this component a newer version is available." 
                + " Please use that."
                + " Outdated Quadaria3d-components may show strange behavior."
            );
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// This class overrides Icon, while Component_MaterialProps_2_OBSOLETE overrides
        /// Internal_Icon_24x24; both return the MaterialProperties image.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
            => Quadaria.Properties.Resources.MaterialProperties;

        /// <summary>
        /// Each class in this file has its own GUID, which keeps saved documents able to tell the
        /// variants apart when they load.
        /// </summary>
        public override System.Guid ComponentGuid
            => new Guid("{DCCCBAEF-E310-4108-A994-10E13A303000}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        #endregion Properties
    }

    /// <summary>
    /// Registers the same seven inputs as Component_MaterialProps_3_OBSOLETE, except that the
    /// element identifier takes a single item instead of a list; its display name also drops the
    /// word "deprecated".
    /// </summary>
    public class Component_MaterialProps_4_OBSOLETE: GH_Component
    {
        static string default_beamId = String.Empty;

        #region Constructors

        public Component_MaterialProps_4_OBSOLETE()
            : base(
                "Material Properties (Quadaria3D)",
                "MatProps",
                "Sets the characteristic parameters of a material.",
                CategoryName.name(),
                SubCategoryName.material()
            )
        {
        }

        #endregion Constructors

        #region Methods

        protected override void RegisterInputParams(
            GH_InputParamManager pManager
        )
        {
            Quadaria.Utilities.UnitsConversionFactory cnv =
            Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion kN_cm2 = cnv.kN_cm2();
            Quadaria.Utilities.UnitConversion kN_m3 = cnv.kN_m3();
            Quadaria.Utilities.UnitConversion _dT = cnv._dT();

            Quadaria.Utilities.UnitConversion U_kN_cm2 = cnv["kN/cm2"];
            Quadaria.Utilities.UnitConversion U_kN_m3 = cnv["kN/m3"];
            Quadaria.Utilities.UnitConversion dT = cnv["1/C°"];

            // With item access, a list wired into this input makes the component run once for each
            // identifier.
            pManager.AddTextParameter(
                "ElemId",
                "ElemId",
                "Identifier of element to attach the material to.",
                GH_ParamAccess.item,
                default_beamId
            );
            // The empty default_beamId means an unconnected component still runs once, with one
            // empty identifier.
            Params.Input[0].Optional = true;

            pManager.AddNumberParameter(
                "Young's Modulus " + kN_cm2.unitB,
                "E", // nickname
                "Young's Modulus " + kN_cm2.unitB + " of the material if > 0.",
                GH_ParamAccess.item,
                kN_cm2.toUnit(U_kN_cm2.toBase(21000.0))
            );
            Params.Input[1].Optional = true;

            pManager.AddNumberParameter(
                "Shear Modulus " + kN_cm2.unitB,
                "G", // nickname
                "Shear Modulus " + kN_cm2.unitB + " of the material of > 0.",
                GH_ParamAccess.item,
                kN_cm2.toUnit(U_kN_cm2.toBase(8076.0))
            );
            Params.Input[2].Optional = true;

            pManager.AddNumberParameter(
                "specific weight " + kN_m3.unitB,
                "gamma", // nickname
                "Specific weight " + kN_m3.unitB + " of material.",
                GH_ParamAccess.item,
                kN_m3.toUnit(U_kN_m3.toBase(78.5))
            );
            Params.Input[3].Optional = true;

            pManager.AddNumberParameter(
                "alphaT " + _dT.unitB,
                "alphaT",
                "Coefficient of thermal expansion " + _dT.unitB
                     + " of the material.",
                GH_ParamAccess.item,
                _dT.toUnit(dT.toBase(12e-6))
            );
            Params.Input[4].Optional = true;

            pManager.AddNumberParameter(
                "fy " + kN_cm2.unitB,
                "fy",
                "Yield strength " + kN_cm2.unitB + " of the material.",
                GH_ParamAccess.item,
                kN_cm2.toUnit(U_kN_cm2.toBase(23.5))
            );
            Params.Input[5].Optional = true;

            pManager.AddTextParameter(
                "Name",
                "Name",
                "Name of the material.",
                GH_ParamAccess.item,
                "S235"
            );
            Params.Input[6].Optional = true;
        }

        protected override void RegisterOutputParams(
            GH_OutputParamManager pManager
        )
        {
            pManager.RegisterParam(
                new Param_FemMaterial(), "Material", "Mat",
                "Material of a cross section-"
            );
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AddRuntimeMessage(
                GH_RuntimeMessageLevel.Error,
                "For this component a newer version is available." 
                + " Please use that."
                + " Outdated Quadaria3d-components may show strange behavior."
            );
        }

        #endregion Methods

        #region Properties

        protected override System.Drawing.Bitmap Icon
            => Quadaria.Properties.Resources.MaterialProperties;

        public override System.Guid ComponentGuid
            => new Guid("{CB7FE14F-30B6-4F7A-830C-56824A7F6C10}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        #endregion Properties
    }

    /// <summary>
    /// Replaces the text identifier with a generic list input and hides its preview; the remaining
    /// six inputs match Component_MaterialProps_4_OBSOLETE apart from label wording.
    /// </summary>
    public class Component_MaterialProps_5_OBSOLETE: GH_Component
    {
        #region Constructors

        public Component_MaterialProps_5_OBSOLETE()
            : base(
                "Material Properties (Quadaria3D)",
                "MatProps",
                "Sets the characteristic parameters of a material.",
                CategoryName.name(),
                SubCategoryName.material()
            )
        {
            // Hidden switches off this instance's geometry preview.
            Hidden = true;
        }

        #endregion Constructors

        #region Methods

        protected override void RegisterInputParams(
            GH_Component.GH_InputParamManager pManager
        )
        {
            Quadaria.Utilities.UnitsConversionFactory cnv =
            Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion kN_cm2 = cnv.kN_cm2();
            Quadaria.Utilities.UnitConversion kN_m3 = cnv.kN_m3();
            Quadaria.Utilities.UnitConversion _dT = cnv._dT();

            Quadaria.Utilities.UnitConversion U_kN_cm2 = cnv["kN/cm2"];
            Quadaria.Utilities.UnitConversion U_kN_m3 = cnv["kN/m3"];
            Quadaria.Utilities.UnitConversion dT = cnv["1/C°"];

            // A generic parameter accepts any data type and is given no default, so with nothing
            // connected the input is empty rather than holding an empty identifier.
            pManager.AddGenericParameter(
                "Elements|Identifiers",
                "Elems|Ids",
                "Identifiers of beams of beams with identifiers to attach " 
                     + "a material to.",
                GH_ParamAccess.list
            );
            Params.Input[0].Optional = true;

            // Unlike the earlier classes, the description drops the "if > 0" wording; the default
            // is built the same way as in the other conversion-based classes.
            pManager.AddNumberParameter(
                "Young's Modulus " + kN_cm2.unitB,
                "E", // nickname
                "Young's Modulus " + kN_cm2.unitB + " of the material.",
                GH_ParamAccess.item,
                kN_cm2.toUnit(U_kN_cm2.toBase(21000.0))
            );
            Params.Input[1].Optional = true;

            pManager.AddNumberParameter(
                "Shear modulus " + kN_cm2.unitB,
                "G", // nickname
                "Shear Modulus " + kN_cm2.unitB + " of the material.",
                GH_ParamAccess.item,
                kN_cm2.toUnit(U_kN_cm2.toBase(8076.0))
            );
            Params.Input[2].Optional = true;

            pManager.AddNumberParameter(
                "Specific weight " + kN_m3.unitB,
                "gamma", // nickname
                "Specific weight " + kN_m3.unitB + " of material.",
                GH_ParamAccess.item,
                kN_m3.toUnit(U_kN_m3.toBase(78.5))
            );
            Params.Input[3].Optional = true;

            pManager.AddNumberParameter(
                "Coefficient of thermal expansion " + _dT.unitB,
                "alphaT",
                "Coefficient of thermal expansion " + _dT.unitB 
                     + " of the material.",
                GH_ParamAccess.item,
                _dT.toUnit(dT.toBase(12e-6))
            );
            Params.Input[4].Optional = true;

            pManager.AddNumberParameter(
                "Yield strength " + kN_cm2.unitB,
                "fy",
                "Yield strength " + kN_cm2.unitB + " of the material.",
                GH_ParamAccess.item,
                kN_cm2.toUnit(U_kN_cm2.toBase(23.5))
            );
            Params.Input[5].Optional = true;

            pManager.AddTextParameter(
                "Name",
                "Name",
                "Name of the material.",
                GH_ParamAccess.item,
                "S235"
            );
            Params.Input[6].Optional = true;
        }

        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager
        )
        {
            pManager.RegisterParam(
                new Param_FemMaterial(), "Material", "Mat",
                "Material of an element"
            );
        }

        /// <summary>
        /// As in the other classes, the inputs registered above are never read and no material is
        /// produced.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AddRuntimeMessage(
                GH_RuntimeMessageLevel.Error,
                "For this component a newer version is available." 
                + " Please use that."
                + " Outdated Quadaria3d-components may show strange behavior."
            );
        }

        #endregion Methods

        #region Properties

        protected override System.Drawing.Bitmap Icon
            => Quadaria.Properties.Resources.MaterialProperties;

        public override System.Guid ComponentGuid
            => new Guid("{C04CD374-FE21-4627-9DF5-9E3BC066A4DD}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        #endregion Properties
    }
}
