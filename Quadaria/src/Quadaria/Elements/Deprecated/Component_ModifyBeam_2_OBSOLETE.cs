/*
 * Grasshopper component, hidden from the toolbar, that takes one element plus optional overrides
 * and outputs a modified copy. RegisterInputParams declares nine input plugs in a fixed order, and
 * SolveInstance reads them back by the same indices 0 to 8, so adding or reordering a plug means
 * changing both methods. Lengths and the normal force are converted to base units only when a
 * value is actually read. The values are then written onto the object returned by Clone, and
 * buckling lengths are applied only when that object is a straight-line element.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;

using Quadaria.Elements.Deprecated;

namespace Quadaria.Elements.Deprecated
{
    public class Component_ModifyBeam_2_OBSOLETE : GH_Component
    {

        public Component_ModifyBeam_2_OBSOLETE()
            : base("Modify Element (quadaria)", "Modify Elem", "Modifies element properties.", "Quadaria", "Model")
        {
        }
        /// <summary>
        /// These defaults are shared by plug registration and SolveInstance; the negative ones fall
        /// outside the 'if &gt; 0' range named in the plug descriptions.
        /// </summary>
        static bool default_active = true;
        static bool default_bending = true;
        static double default_value = -1;
        static bool default_con_buckling = true;
        static double default_bkl_y = -1;
        static double default_bkl_z = -1;
        static double default_nII = 0;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The conversions here only feed unit labels into plug names and descriptions; the
            // actual value conversion is repeated in SolveInstance.
            UnitsConversionFactory convF = UnitsConversionFactories.Conv();
            UnitConversion convLen = convF.cm();
            UnitConversion convLen2 = convF.m();
            UnitConversion convForce = convF.kN();

            // Plug 0 is the only required input. Each later plug is marked optional through
            // Params.Input at its index, so those indices must follow the order of the Add calls.
            pManager.AddParameter(new Param_Element(), "Element", "Elem",
                "Element to modify.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Bending", "Bending",
                "If true element has bending stiffness. Otherwise it is a truss.",
                GH_ParamAccess.item, default_active);
            Params.Input[1].Optional = true;
            pManager.AddBooleanParameter("Active", "Active", "If true element is active in structure.",
                GH_ParamAccess.item, default_bending);
            Params.Input[2].Optional = true;
            pManager.AddNumberParameter("Height[cm]", "Height",
                "Height " + convLen.unitB + " of cross-section to given value in centimeter if >0.",
                GH_ParamAccess.item, default_value);
            Params.Input[3].Optional = true;
            pManager.AddNumberParameter("Thickness[cm]", "Thickness",
                "Thickness " + convLen.unitB + " of walls of cross-section if >0.",
                GH_ParamAccess.item, default_value);
            Params.Input[4].Optional = true;
            pManager.AddBooleanParameter("Consider Buckling", "Buckling",
                "If true cross section optimization of the element is done considering buckling. " +
                "Deactivating buckling can be useful for simulating slender elements which you want " +
                "to pretension in reality but not in the numerical model.",
                GH_ParamAccess.item, default_con_buckling);
            Params.Input[5].Optional = true;
            pManager.AddNumberParameter("Buckling Length Y" + convLen2.unitB,
                "BklLenY", "Buckling length " + convLen2.unitB + " of element in local Y-direction if > 0.",
                GH_ParamAccess.item, default_value);
            Params.Input[6].Optional = true;
            pManager.AddNumberParameter("Buckling Length Z" + convLen2.unitB, "BklLenZ",
                "Buckling length " + convLen2.unitB + " of element in local Z-direction if > 0.", GH_ParamAccess.item, default_value);
            Params.Input[7].Optional = true;
            pManager.AddNumberParameter("NII" + convForce.unitB, "NII",
                "Normal force " + convForce.unitB + " that induces second order theory effects. " +
                "In case of trusses or beams it is an axial normal force, in case of shells an isotropic in-plane force state.",
                GH_ParamAccess.item, default_nII);
            Params.Input[8].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Element(), "Element", "Elem", "Modified element");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitsConversionFactory convF = UnitsConversionFactories.Conv();
            UnitConversion convLen = convF.cm();
            UnitConversion convLen2 = convF.m();
            UnitConversion convForce = convF.kN();

            GH_Element elem = null;
            // Without an element, nothing is output for this iteration.
            if (!DA.GetData(0, ref elem)) return;

            // Boolean inputs start from their defaults, and the default stays in place when
            // GetData finds no data.
            GH_Boolean bend_stiff = new GH_Boolean(default_bending);
            DA.GetData(1, ref bend_stiff);

            GH_Boolean active = new GH_Boolean(default_active);
            DA.GetData(2, ref active);

            double height = default_value;
            // Height and thickness arrive in the plug's length unit and go through toBase only
            // when GetData succeeds; otherwise the -1 default is kept unconverted.
            if (DA.GetData(3, ref height))
            {
                height = convLen.toBase(height);
            }

            double thick = default_value;
            if (DA.GetData(4, ref thick))
            {
                thick = convLen.toBase(thick);
            }

            GH_Boolean con_buckling = new GH_Boolean(default_con_buckling);
            DA.GetData(5, ref con_buckling);

            // Buckling lengths use the meter-based conversion and the normal force uses the
            // kN-based one, matching the units shown in their plug names.
            double bkl_y = default_bkl_y;
            if (DA.GetData(6, ref bkl_y))
                bkl_y = convLen2.toBase(bkl_y);

            double bkl_z = default_bkl_z;
            if (DA.GetData(7, ref bkl_z))
                bkl_z = convLen2.toBase(bkl_z);

            double nII = default_nII;
            if (DA.GetData(8, ref nII))
                nII = convForce.toBase(nII);

            // Changes go onto the object returned by Clone rather than onto elem.Value, and the
            // result is wrapped in a new GH_Element for output.
            GrassElement new_elem = (GrassElement)elem.Value.Clone();

            new_elem.is_active = active.Value;
            new_elem.bending_stiff = bend_stiff.Value;

            // Values are stored exactly as read, negative markers included; nothing here checks
            // the '> 0' condition given in the descriptions.
            new_elem.modified_height = height;
            new_elem.modified_thick = thick;
            new_elem.canBuckle = con_buckling.Value;

            new_elem.nII = nII;

            // Only straight-line elements take buckling lengths; for any other element type, bkl_y
            // and bkl_z are read and converted but left unused.
            GrassElementStraightLine lin_elem = new_elem as GrassElementStraightLine;
            if (lin_elem != null)
            {
                lin_elem.buckling_length_y = bkl_y;
                lin_elem.buckling_length_z = bkl_z;
            }

            DA.SetData(0, new GH_Element(new_elem));
        }

        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this GUID, so it has to
        /// stay constant.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{80DDAB94-FD4B-4E26-AF8B-AB7758D480E4}"); }
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the component off the toolbar while definitions that already
            // contain it can still load it.
            get { return Grasshopper.Kernel.GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resources.ModifyBeam; }
        }
    }
}
