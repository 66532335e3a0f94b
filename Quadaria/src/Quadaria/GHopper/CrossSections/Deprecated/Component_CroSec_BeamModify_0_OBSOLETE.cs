/*
 * Implements a hidden Grasshopper component that takes a beam cross section, or a bare modifier
 * when none is wired in, and returns a changed copy of it. Input registration and solving must
 * agree on the index order, because SolveInstance reads the inputs by number, 0 to 21. Each
 * connected input overwrites one property, and unconnected ones leave the copied value as it was.
 * Lengths, areas, section moduli and inertias are entered in the cm-based units named in the input
 * labels and converted with toBase before they are stored. The two buckling coefficients are
 * stored unchanged.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Loads;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    /// <summary>
    /// Grasshopper component that edits beam cross section properties. Its single output is a new
    /// GH_CrossSection wrapping the edited copy.
    /// </summary>
    public class Component_CroSec_BeamModify_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Passes the display name, nickname, description, category and subcategory to
        /// GH_Component. The description covers both uses: editing a wired-in section, and acting
        /// on sections selected by name when the model is assembled.
        /// </summary>
        public Component_CroSec_BeamModify_0_OBSOLETE() : base
            (
            "Modify Beam Cross Section (Quadaria3D)",
            "ModifyBeamCroSec",
            "Modifies the properties of a given beam cross section on the fly." +
                " If no cross section is given it modifies cross sections" +
                " defined via cross section name when the model is assembled." +
                " Regular expressions (they start with '&')" +
                " can be used to specify more than one cross section" +
                " to be modified.",
            CategoryName.name(),
            SubCategoryName.crosec()
            )
        {
        }

        /// <summary>
        /// Grasshopper matches saved definitions to components by this GUID, so changing it would
        /// stop existing files from loading this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("91039EC4-BA66-4940-AC2C-0C1DFAD5696C");

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while documents that already use it
        /// can still load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Reuses the same bitmap resource as the modify-cross-section icon.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Quadaria.Properties.Resources.ModifyCrossSection;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // set up unit conversions
            UnitsConversionFactory factory = UnitsConversionFactory.Conv();

            // Here these conversions only supply the unit text (unitB) appended to the input names
            // and descriptions, so the labels show the units that SolveInstance converts from.
            UnitConversion cmConv = factory.cm();
            UnitConversion cm2Conv = factory.cm2();
            UnitConversion cm3Conv = factory.cm3();
            UnitConversion cm4Conv = factory.cm4();

            // assign input parameters
            pManager.AddParameter(
                new Param_CrossSection(), 
                "CroSec", 
                "CroSec", 
                "Cross section of a beam to modify.", 
                GH_ParamAccess.item);
            // Every input is marked optional, so the component runs with any subset of inputs
            // connected.
            this.Params.Input[0].Optional = true;

            // Registered at index 1, which SolveInstance reads to replace the name.
            pManager.AddTextParameter( 
                "Type name of cross section" , 
                "Name" , 
                "The Type name serves to identify a cross section uniquely" +
                    " upon selection from a cross section table.",
                GH_ParamAccess.item);
            this.Params.Input[1].Optional = true;

            pManager.AddTextParameter( 
                "Family name of cross section" , 
                "Family" , 
                "Family name of cross section: defines a group of" +
                    " cross sections for cross section optimization.",
                GH_ParamAccess.item);
            this.Params.Input[2].Optional = true;

            // List access means SolveInstance receives all supplied ids in one call and uses them
            // to replace the element id list.
            pManager.AddTextParameter(
                "Elem Ids", 
                "Elem Ids",
                "List of identifier of elements to attach cross section to.",
                GH_ParamAccess.list);
            this.Params.Input[3].Optional = true;
            
            // Vector input at index 4, converted component-wise from cm to base units in
            // SolveInstance.
            pManager.AddVectorParameter(
                "local eccentricity " + cmConv.unitB,
                "Ecce-loc",
                "Vector of eccentricity in " + cmConv.unitB + 
                    " with respect to beam axis in local beam coordinates.",
                GH_ParamAccess.item);
            this.Params.Input[4].Optional = true;
            
            // Indices 5 and 6 are the height and thickness inputs. They are passed to modifyHeight
            // and modifyThickness instead of being assigned directly.
            pManager.AddNumberParameter( 
                "Height" + cmConv.unitB,
                "Height",
                "Height " + cmConv.unitB + " of the cross-section given in centimeter if >0. ",
                GH_ParamAccess.item);
            this.Params.Input[5].Optional = true;

            pManager.AddNumberParameter( 
                "Thickness" + cmConv.unitB,
                "Thick",
                "Wall-thickness " + cmConv.unitB+ " of the cross-section given in centimeter if >0. ",
                GH_ParamAccess.item);
            this.Params.Input[6].Optional = true;

            // Indices 7 to 21 must stay in this exact order, because SolveInstance walks them with
            // a single incrementing counter.
            pManager.AddNumberParameter( 
                "Area" + cm2Conv.unitB,
                "A", 
                "Cross section area " + cm2Conv.unitB + " if >0.",
                GH_ParamAccess.item);
            this.Params.Input[7].Optional = true;

            pManager.AddNumberParameter( 
                "AreaY" + cm2Conv.unitB,
                "Ay", 
                "Equivalent shear area " + cm2Conv.unitB + " for shear in local Y-direction if >0.",
                GH_ParamAccess.item);
            this.Params.Input[8].Optional = true;

            pManager.AddNumberParameter( 
                "AreaZ" + cm2Conv.unitB,
                "Az",
                "Equivalent shear area " + cm2Conv.unitB + " for shear in local Z-direction if >0.",
                GH_ParamAccess.item);
            this.Params.Input[9].Optional = true;

            pManager.AddNumberParameter( 
                "Iyy" + cm4Conv.unitB,
                "Iyy",
                "Moment of inertia " + cm4Conv.unitB + " about the local Y-axis if >0.",
                GH_ParamAccess.item);
            this.Params.Input[10].Optional = true;

            pManager.AddNumberParameter( 
                "Izz" + cm4Conv.unitB, 
                "Izz", 
                "Moment of inertia " + cm4Conv.unitB + " about the local Z-axis if >0.",
                GH_ParamAccess.item);
            this.Params.Input[11].Optional = true;

            pManager.AddNumberParameter( 
                "Ipp" + cm4Conv.unitB,
                "Ipp",
                "Primary or St. Venant torsional moment of inertia " + cm4Conv.unitB + 
                    " about the local X-axis if >0.",
                GH_ParamAccess.item);
            this.Params.Input[12].Optional = true;

            pManager.AddNumberParameter(
                "Wely+" + cm3Conv.unitB,
                "Wely+",
                "Elastic resistance moment " + cm3Conv.unitB + 
                    " about the local Y-axis for the extreme point on the positive local Z-axis (if >0).",
                GH_ParamAccess.item);
            this.Params.Input[13].Optional = true;

            pManager.AddNumberParameter( 
                "Wely-" + cm3Conv.unitB,
                "Wely-",
                "Elastic resistance moment " + cm3Conv.unitB + 
                    " about the local Y-axis for the extreme point on the negative local Z-axis (if >0).",
                GH_ParamAccess.item);
            this.Params.Input[14].Optional = true;

            pManager.AddNumberParameter( 
                "Wply" + cm3Conv.unitB, 
                "Wply", 
                "Plastic resistance moment " + cm3Conv.unitB + 
                    " about the local Y-axis.",
                GH_ParamAccess.item);
            this.Params.Input[15].Optional = true;

            pManager.AddNumberParameter(
                "Welz+" + cm3Conv.unitB,
                "Welz+",
                "Elastic resistance moment " + cm3Conv.unitB + 
                    " about the local Z-axis for the extreme point on the positive local Y-axis (if >0).",
                GH_ParamAccess.item);
            this.Params.Input[16].Optional = true;

            pManager.AddNumberParameter(
                "Welz-" + cm3Conv.unitB,
                "Welz-",
                "Elastic resistance moment " + cm3Conv.unitB + 
                    " about the local Z-axis for the extreme point on the negative local Y-axis (if >0).",
                GH_ParamAccess.item);
            this.Params.Input[17].Optional = true;

            pManager.AddNumberParameter(
                "Wplz" + cm3Conv.unitB,
                "Wplz",
                "Plastic resistance moment " + cm3Conv.unitB + 
                    " about the local Z-axis.",
                GH_ParamAccess.item);
            this.Params.Input[18].Optional = true;

            pManager.AddNumberParameter(
                "Wt" + cm3Conv.unitB,
                "Wt",
                "Minimum torsional resistance moment " + cm3Conv.unitB + " if >0.",
                GH_ParamAccess.item);
            this.Params.Input[19].Optional = true;

            // alphaY and alphaZ carry no unit label because they are stored without conversion.
            pManager.AddNumberParameter(
                "alphaY",
                "alphaY",
                "Buckling coefficient about local Y-axis according to EC3 if >0.",
                GH_ParamAccess.item);
            this.Params.Input[20].Optional = true;

            pManager.AddNumberParameter(
                "alphaZ",
                "alphaZ",
                "Buckling coefficient about local Z-axis according to EC3 if >0.",
                GH_ParamAccess.item);
            this.Params.Input[21].Optional = true;
        }

        /// <summary>
        /// The single output at index 0 carries either the modified cross section or the modifier.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_CrossSection(), 
                "Cross section", 
                "CroSec", 
                "Modified cross section or cross section modifier.");
        }

        /// <summary>
        /// Builds the result in stages: choose a source section, copy it, then apply each optional
        /// input in index order, and finally write the copy to output 0. Nothing is written to the
        /// output if the source value is not a CroSec_Beam.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // set up unit conversions
            UnitsConversionFactory factory = UnitsConversionFactory.Conv();

            UnitConversion cmConv = factory.cm();
            UnitConversion cm2Conv = factory.cm2();
            UnitConversion cm3Conv = factory.cm3();
            UnitConversion cm4Conv = factory.cm4();

            // try to get a cross section
            GH_CrossSection crosec_ = null;

            // GetData returns false when input 0 has no data, and then a CroSec_BeamModifier is
            // wrapped in its place.
            if (!DA.GetData(0, ref crosec_))
            {
                crosec_ = new GH_CrossSection(new CroSec_BeamModifier());
            }
            // The as-cast yields null when the wrapped value is not a CroSec_Beam, and the method
            // then returns before setting any output.
            CroSec_Beam crosec = crosec_.Value as CroSec_Beam;
            if (null == crosec)
            {
                return;
            }

            // clone given cross section and give it a new identity
            crosec = (CroSec_Beam)crosec.Clone();
            // give the new cross section a new GUID
            crosec.renewGuid();

            // try to get a name
            GH_String geh = null;
            if (DA.GetData(1, ref geh))
            {
                // Replaces the name only when input 1 supplies a value, so an unconnected input
                // keeps the copied name.
                crosec.name = geh.Value;
            }

            // try to get a family
            if (DA.GetData(2, ref geh))
            {
                // The geh variable is reused from the name step, and the family is set only when
                // input 2 supplies a value.
                crosec.family = geh.Value;
            }

            // try to get element list
            List<GH_String> elems = new List<GH_String>();
            // GetDataList reports success only when input 3 has data, so the copied element ids
            // stay untouched when nothing is connected.
            if (DA.GetDataList(3, elems))
            {
                // Called before the ids are cleared and refilled, so clearElemIds and AddElemId
                // act on whatever list cloneElemIds leaves on the copy.
                crosec.cloneElemIds();

                // clean previous entries
                crosec.clearElemIds();
                
                // add new ones
                foreach (var item in elems)
                {
                    // The ids are added in input order, so the list ends up holding the given ids
                    // instead of being appended to.
                    crosec.AddElemId(item.Value);
                }
            }

            // try to get eccentricity vector
            GH_Vector gvec = null;
            if (DA.GetData(4, ref gvec))
            {
                // ToSynoRo.Convert turns the Rhino vector into the type stored in ecce_loc, and
                // cmConv.toBase then scales it from cm to base length units.
                crosec.ecce_loc = cmConv.toBase(ToSynoRo.Convert(gvec.Value));
            }

            // try to get height
            double height = 0;
            if (DA.GetData(5, ref height))
            {
                // Any supplied value, including zero or a negative number, is converted and handed
                // to modifyHeight. What happens to dependent properties is decided inside that
                // method.
                crosec.modifyHeight(cmConv.toBase(height));
            }

            // try to get thickness
            double thickness = 0;
            if (DA.GetData(6, ref thickness))
            {
                // Converted from cm like the height, then passed to modifyThickness.
                crosec.modifyThickness(cmConv.toBase(thickness));
            }
            
            // try to get other properties
            if (null != crosec)
            {
                // The properties below are assigned after height and thickness, so a value given
                // directly here overrides anything modifyHeight or modifyThickness set for the
                // same property.
                CroSec_Beam beam = crosec;

                // One GH_Number is reused across all fifteen reads, and each read is guarded by
                // its own GetData result.
                GH_Number number = null;

                // The counter starts at the first property input. Pre-increment then gives 8 for
                // Ay, 9 for Az, and so on up to 19 for Wt, 20 for alpha_y and 21 for alpha_z.
                // Adding or reordering an input would shift every later assignment.
                int inpIndx = 7;
                
                // Areas use the cm² conversion, and the next three lines use the cm⁴ conversion
                // for the moments of inertia.
                if (DA.GetData(inpIndx, ref number)) { beam.A = cm2Conv.toBase(number.Value); }
                if (DA.GetData(++inpIndx, ref number)) { beam.Ay = cm2Conv.toBase(number.Value); }
                if (DA.GetData(++inpIndx, ref number)) { beam.Az = cm2Conv.toBase(number.Value); }
                if (DA.GetData(++inpIndx, ref number)) { beam.Iyy = cm4Conv.toBase(number.Value); }
                if (DA.GetData(++inpIndx, ref number)) { beam.Izz = cm4Conv.toBase(number.Value); }
                if (DA.GetData(++inpIndx, ref number)) { beam.Ipp = cm4Conv.toBase(number.Value); }
                // Section moduli, including Wt, use the cm³ conversion.
                if (DA.GetData(++inpIndx, ref number)) { beam.Wely_z_pos = cm3Conv.toBase(number.Value); }
                if (DA.GetData(++inpIndx, ref number)) { beam.Wely_z_neg = cm3Conv.toBase(number.Value); }
                if (DA.GetData(++inpIndx, ref number)) { beam.Wply = cm3Conv.toBase(number.Value); }
                if (DA.GetData(++inpIndx, ref number)) { beam.Welz_y_pos = cm3Conv.toBase(number.Value); }
                if (DA.GetData(++inpIndx, ref number)) { beam.Welz_y_neg = cm3Conv.toBase(number.Value); }
                if (DA.GetData(++inpIndx, ref number)) { beam.Wplz = cm3Conv.toBase(number.Value); }
                if (DA.GetData(++inpIndx, ref number)) { beam.Wt = cm3Conv.toBase(number.Value); }
                // Buckling coefficients are dimensionless and are stored exactly as given.
                if (DA.GetData(++inpIndx, ref number)) { beam.alpha_y = number.Value; }
                if (DA.GetData(++inpIndx, ref number)) { beam.alpha_z = number.Value; }
            }
            
            // The output wraps the edited copy, not the object received at input 0.
            DA.SetData(0, new GH_CrossSection(crosec));
        }
    }
}
