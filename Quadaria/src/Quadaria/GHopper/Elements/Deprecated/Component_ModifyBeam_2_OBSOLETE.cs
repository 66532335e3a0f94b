/*
 * Grasshopper component that takes a structural element, applies new flags, cross-section sizes,
 * buckling settings and a second-order normal force to a clone of it, and outputs that clone.
 * Inputs registered in RegisterInputParams are read back in SolveInstance by the same indices.
 * Numeric inputs are converted from centimetres, metres or kilonewtons to base units only when
 * data is actually read. Straight-line elements also receive the two buckling lengths.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;

namespace Quadaria.GHopper.Elements.Deprecated
{
    public class Component_ModifyBeam_2_OBSOLETE : GH_Component
    {
        public Component_ModifyBeam_2_OBSOLETE() : base("Modify Element (Quadaria3D)", "Modify Elem", "Modifies element properties.", Quadaria.GHopper.Utilities.CategoryName.name(), Quadaria.GHopper.Utilities.SubCategoryName.model()) { }

        /// <summary>
        /// Identifies this component in saved definitions, so existing files only resolve to it
        /// while this value stays unchanged.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("{80DDAB94-FD4B-4E26-AF8B-AB7758D480E4}"); } }
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while definitions that already use
        /// it can still load.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon { get { return Quadaria.Properties.Resources.ModifyBeam; } }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // These conversion objects are used here only for their unitB labels in parameter
            // names and descriptions.
            Quadaria.Utilities.UnitsConversionFactory conv = Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion fL = conv.cm();
            Quadaria.Utilities.UnitConversion lUnit = conv.m();
            Quadaria.Utilities.UnitConversion forUnit = conv.kN();

            pManager.AddParameter(new Param_Element(), "Element", "Elem", "Element to modify.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Bending", "Bending", "If true element has bending stiffness. Otherwise it is a truss.", GH_ParamAccess.item, default_bending);
            // Optional flags are set by input index, so they depend on the registration order
            // above, which must also match the GetData indices in SolveInstance.
            this.Params.Input[1].Optional = true;
            pManager.AddBooleanParameter("Active", "Active", "If true element is active in structure.", GH_ParamAccess.item, default_active);
            this.Params.Input[2].Optional = true;
            pManager.AddNumberParameter("Height[cm]", "Height", $"Height {fL.unitB} of cross-section to given value in centimeter if >0.", GH_ParamAccess.item, default_value);
            this.Params.Input[3].Optional = true;
            pManager.AddNumberParameter("Thickness[cm]", "Thickness", $"Thickness {fL.unitB} of walls of cross-section if >0.", GH_ParamAccess.item, default_value);
            this.Params.Input[4].Optional = true;
            pManager.AddBooleanParameter("Consider Buckling", "Buckling", "If true cross section optimization of the element is done considering buckling. Deactivating buckling can be useful for simulating slender elements which you want to pretension in reality but not in the numerical model.", GH_ParamAccess.item, default_con_buckling);
            this.Params.Input[5].Optional = true;
            pManager.AddNumberParameter($"Buckling Length Y{lUnit.unitB}", "BklLenY", $"Buckling length {lUnit.unitB} of element in local Y-direction if > 0.", GH_ParamAccess.item, default_value);
            this.Params.Input[6].Optional = true;
            pManager.AddNumberParameter($"Buckling Length Z{lUnit.unitB}", "BklLenZ", $"Buckling length {lUnit.unitB} of element in local Z-direction if > 0.", GH_ParamAccess.item, default_value);
            this.Params.Input[7].Optional = true;
            pManager.AddNumberParameter($"NII{forUnit.unitB}", "NII", $"Normal force {forUnit.unitB} that induces second order theory effects. In case of trusses or beams it is an axial normal force, in case of shells an isotropic in-plane force state.", GH_ParamAccess.item, default_nII);
            this.Params.Input[8].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Element(), "Element", "Elem", "Modified element");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Quadaria.Utilities.UnitsConversionFactory conv = Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion fL = conv.cm();
            Quadaria.Utilities.UnitConversion lUnit = conv.m();
            Quadaria.Utilities.UnitConversion forUnit = conv.kN();

            //------ INPUT
            GH_Element ghelem = null;
            // Without an element the method returns before SetData, so the output stays empty for
            // this iteration.
            if (!DA.GetData(0, ref ghelem)) { return; }
            // Each boolean is pre-filled with its default, so the value still holds if GetData
            // finds nothing.
            GH_Boolean ghBending = new GH_Boolean(default_bending);
            DA.GetData(1, ref ghBending);
            GH_Boolean ghActive = new GH_Boolean(default_active);
            DA.GetData(2, ref ghActive);
            double height = default_value;
            // toBase runs only when GetData returns true, so a default left in place is passed on
            // unconverted.
            if (DA.GetData(3, ref height))
                height = fL.toBase(height);
            double thick = default_value;
            if (DA.GetData(4, ref thick))
                thick = fL.toBase(thick);
            GH_Boolean ghBucklingCon = new GH_Boolean(default_con_buckling);
            DA.GetData(5, ref ghBucklingCon);
            // Buckling lengths start from default_bkl_y and default_bkl_z, while registration uses
            // default_value as their input default; both are -1.
            double buckY = default_bkl_y;
            if (DA.GetData(6, ref buckY))
                buckY = lUnit.toBase(buckY);
            double buckZ = default_bkl_z;
            if (DA.GetData(7, ref buckZ))
                buckZ = lUnit.toBase(buckZ);
            double nII = default_nII;
            if (DA.GetData(8, ref nII))
                nII = forUnit.toBase(nII);

            //------ DOCUMENT
            Quadaria.Elements.BuilderElement e = ghelem.Value.Clone();
            e.is_active = ghActive.Value;
            e.bending_stiff = ghBending.Value;
            // Height and thickness are stored as read, with no check here for the "> 0" condition
            // named in the input descriptions.
            e.modified_height = height;
            e.modified_thick = thick;
            e.canBuckle = ghBucklingCon.Value;
            e.nII = nII;

            // Only BuilderElementStraightLine receives the buckling lengths; other element types
            // get every other setting, and buckY and buckZ are ignored for them.
            if (e is Quadaria.Elements.BuilderElementStraightLine l)
            {
                l.BucklingLength_Set(Quadaria.Elements.BuilderElementStraightLine.BucklingDir.bklY, buckY);
                l.BucklingLength_Set(Quadaria.Elements.BuilderElementStraightLine.BucklingDir.bklZ, buckZ);
            }

            //------ OUTPUT
            DA.SetData(0, new GH_Element(e));
        }

        #region DEFAULTS_CLASS_MODIFYBEAM
        /// <summary>
        /// These static defaults are shared by every instance and by both registration and
        /// SolveInstance; -1 lies outside the "&gt; 0" range the descriptions give for height,
        /// thickness and buckling lengths.
        /// </summary>
        static bool default_active = true;
        static bool default_bending = true;
        static double default_value = -1;
        static bool default_con_buckling = true;
        static double default_bkl_y = -1;
        static double default_bkl_z = -1;
        static double default_nII = 0;
        #endregion
    }
}
