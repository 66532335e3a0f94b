/*
 * Provides two I-section input units for a cross-section component: one built from static members
 * and one as a SubComponent subclass that adds a material input in front. In each variant,
 * registration builds an EvaluationUnit, registers it with the manager and then adds optional
 * inputs whose default numbers come from the class's default_values array after unit conversion.
 * Each SolveInstance reads the inputs through a readCroSecDataFromComponent helper, builds a
 * CroSec_I from the returned numbers and writes it to output 0. Only after that does it check the
 * geometry, reporting any problem through the msg and level out parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Utilities;

// This file includes legacy versions of Quadaria components and subcomponents.
// They can still be loaded in the current version of Hopper, but are hidden.
// They are kept here for backwards compatibility of older GH definitions.
namespace Quadaria.GHopper.CrossSections.Deprecated
{
   /// <summary>
   /// Static I-section unit with no material input: the eccentricity vector is input 0 and the
   /// seven numbers follow it. Callers use registerEvaluationUnits and SolveInstance directly,
   /// without creating an instance.
   /// </summary>
   public class SubComponent_CroSec_I_0_Depr
   {
        /// <summary>
        /// Seven raw defaults in the order height, upper width, lower width, upper thickness, lower
        /// thickness, web thickness and fillet radius. The same array is passed unconverted to the
        /// reader in SolveInstance, and a converted copy supplies the displayed input defaults.
        /// </summary>
        static double[] default_values
          = new double[] { 9.6, 10.0, 10.0, 0.8, 0.8, 0.5, 0.0};
        #region IO

        /// <summary>
        /// Builds the "I" unit and adds its eight optional inputs in a fixed order, so that
        /// Inputs[n] matches the n-th registration below; reordering the calls would move every
        /// Optional flag onto a different input.
        /// </summary>
        public static void registerEvaluationUnits(
            GHopper.Utilities.UIWidgets.EvaluationUnitManager mngr)
        {
            // create unit conversion base
             UnitsConversionFactory unitsConv = UnitsConversionFactory.Conv();
            // This conversion supplies both the unit label shown in every input name and the
            // target unit for the displayed defaults.
            UnitConversion cm_conversion = unitsConv.cm();
            // Fetched by name through the indexer; it is used only to take the stored defaults to
            // base units before cm_conversion turns them back into display units.
            UnitConversion cm2m_conversion = unitsConv["cm"];
            // This local shadows the static field, so the class-qualified name is needed to read
            // the raw array; from here on, default_values in this method means the converted copy.
            double[] default_values = cm_conversion.toUnit(
                cm2m_conversion.toBase(
                    SubComponent_CroSec_I_0_Depr.default_values));

            // The unit is keyed by "I" and carries the IProfile icon; its description text is
            // shared verbatim with the obsolete variant below.
            GHopper.Utilities.UIWidgets.EvaluationUnit unit = new GHopper.Utilities.UIWidgets.EvaluationUnit
            (
                "I"
              , "I-Section"
              , "Creates rectangular, trapezoid and triangular hollow cross sections."
              , null
            )
            { Icon = Quadaria.Properties.Resources.IProfile };
            // The unit is handed to the manager first, and the inputs are then added to this same
            // object.
            mngr.RegisterUnit(unit);
            // The eccentricity vector gets no default value, unlike the numeric inputs that
            // follow.
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Vector()
              , "local eccentricity " + unitsConv.cm().unitB
              , "Ecce-loc"
              , "Vector of eccentricity in " + unitsConv.cm().unitB
                + " with respect to beam axis "
                + "in local beam coordinates."
              , GH_ParamAccess.item
              );
            // Marking inputs optional lets the unit solve with only its defaults; index 0 here is
            // the eccentricity vector registered just above.
            unit.Inputs[0].Parameter.Optional = true;

            // Each numeric input takes its default from the converted array, at the same index the
            // solver later reads from fvalues; for example, index 0 feeds h.
            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Height "+ cm_conversion.unitB
              , "Height"
              , "Height " + cm_conversion.unitB + " of cross-section."
              , GH_ParamAccess.item
              , new GH_Number(default_values[0])
              );
            // Indices 1 to 7 cover the seven numbers, shifted by one because eccentricity occupies
            // input 0.
            unit.Inputs[1].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Upper Flange Width " + cm_conversion.unitB
              , "Upper Width"
              , "Width " + cm_conversion.unitB + " of upper flange."
              , GH_ParamAccess.item
              , new GH_Number(default_values[1])
              );
            unit.Inputs[2].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Lower Flange Width " + cm_conversion.unitB
              , "Lower Width"
              , "Width " + cm_conversion.unitB + " of lower flange."
              , GH_ParamAccess.item
              , new GH_Number(default_values[2])
              );
            unit.Inputs[3].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Upper Flange Thickness " + cm_conversion.unitB
              , "Upper Thick"
              , "Thickness " + cm_conversion.unitB + " of upper flange."
              , GH_ParamAccess.item
              , new GH_Number(default_values[3])
              );
            unit.Inputs[4].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Lower Flange Thickness " + cm_conversion.unitB
              , "Lower Thick"
              , "Thickness " + cm_conversion.unitB + " of lower flange."
              , GH_ParamAccess.item
              , new GH_Number(default_values[4])
              );
            unit.Inputs[5].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Web Thickness " + cm_conversion.unitB
              , "Web Thick"
              , "Thickness " + cm_conversion.unitB + " of web."
              , GH_ParamAccess.item
              , new GH_Number(default_values[5])
              );
            unit.Inputs[6].Parameter.Optional = true;

            // The fillet radius default is 0.0 in the raw array, so a plain unrounded I-section is
            // the starting point.
            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Fillet Radius " + cm_conversion.unitB
              , "Fillet Radius"
              , "Radius of fillet " + cm_conversion.unitB
                + " of rolled cross section where web and flange meet."
              , GH_ParamAccess.item
              , new GH_Number(default_values[6])
              );
            // This is the last of the eight inputs, at index 7.
            unit.Inputs[7].Parameter.Optional = true;
        }

        /// <summary>
        /// Reads the inputs, builds the section, sets output 0 and then validates. An error from
        /// the reader returns before any output is set, whereas geometry problems are reported
        /// after the section has been emitted.
        /// </summary>
        public static void SolveInstance
        (
            IGH_DataAccess DA
          , out string msg
          , out GH_RuntimeMessageLevel level
        )
        {
                        
            // create unit conversion base
            UnitsConversionFactory UnitConv = UnitsConversionFactory.Conv();
            UnitConversion cm_conversion = UnitConv.cm();

            // read cross section components
            var elemIds = new List<string>();
            double[] fvalues = null;
            string name, name_i;
            Quadaria.Geometry.Vector3 ecce_global;
            // The reader receives the raw static defaults and returns the numbers, element ids,
            // both names and the eccentricity. A non-empty msg from it marks the read as failed.
            Component_CroSec_0_OBSOLETE.readCroSecDataFromComponent
            (
                DA
              , default_values
              , out elemIds
              , out fvalues
              , out name
              , out name_i
              , out ecce_global
              , out msg
            );

            // On a read failure, fvalues is never indexed and no output is written; level becomes
            // Error and the reader's msg is passed through unchanged.
            if (msg != string.Empty)
            {
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // create local variables
            double h = fvalues[0];
            double wT = fvalues[1];
            double wB = fvalues[2];
            double tT = fvalues[3];
            double tB = fvalues[4];
            double tW = fvalues[5];
            double r = fvalues[6];

            // make new instance of cross section
            Color? color = null;
            Quadaria.Materials.FemMaterial material = null;
            // Color and material are passed as null in this variant because it has no inputs for
            // them.
            var csI = new Quadaria.CrossSections.CroSec_I
            (
                name //name
              , name_i
              , string.Empty //path
              , color //color
              , material //material
              , h //height
              , wT //width_top
              , wB //width_bottom
              , tT //thickness_top
              , tB //thickness_bottom
              , tW //thickness_web
              , r //fillet_radius
              , 0.0 // not in use
              , 0.0 // not in use
            )
            { ecce_loc = UnitConv.cm().toBase(ecce_global) };

            // add each beam identifier to cross section
            foreach (string elemId in elemIds)
                csI.AddElemId(elemId);
            // Output is set before the geometry checks, so even a section that fails them below
            // still reaches the output.
            DA.SetData(0, new GH_CrossSection(csI));

            // If no check fires, the method ends with an empty msg while level stays Warning.
            level = GH_RuntimeMessageLevel.Warning;
            msg = string.Empty;
            // A non-positive height stops the checks at once with an Error; for example, h = 0
            // never reaches the flange test.
            if (h <= 0)
            {
                msg = "Height of profile is <= 0"+cm_conversion.unitB+".";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }
            // This check fires only when all three values are non-positive: tW = 0 with wT = 10
            // passes, but tW = wT = wB = 0 fails.
            if (tW <= 0 && wT <= 0 && wB <= 0)
            {
                msg = "Web has zero thickness and flanges zero width.";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }
            // This is only a Warning, since level is left unchanged. With the defaults, h = 9.6
            // against 0.8 + 0.8 = 1.6 passes; h = 1.6 would trigger it.
            if (h <= (tT + tB))
            {
                msg = "Height is <= the sum of upper and lower "
                      + "flange thickness.";
            }
        }

        #endregion
    }
    #region OBSOLETE
    /// <summary>
    /// Subclass variant that adds a material input at index 0, which shifts the eccentricity to 1
    /// and the seven numbers to 2 through 8. It takes its unit name and display name from the
    /// overrides below.
    /// </summary>
    public class SubComponent_CroSec_I_2_OBSOLETE
      : Quadaria.GHopper.Utilities.UIWidgets.SubComponent
    {
        /// <summary>
        /// The owning component is handed to the SubComponent base.
        /// </summary>
        public SubComponent_CroSec_I_2_OBSOLETE(IGH_Component component) : base(component) { }
        /// <summary>
        /// Holds the same seven raw defaults as the static variant, in the same order.
        /// </summary>
        static double[] default_values
          = new double[] { 9.6, 10.0, 10.0, 0.8, 0.8, 0.5, 0.0 };
        #region IO

        /// <summary>
        /// Same construction as the static variant, with the material input registered first, so
        /// every later Inputs index is one higher.
        /// </summary>
        public override void registerEvaluationUnits(
            GHopper.Utilities.UIWidgets.EvaluationUnitManager mngr)
        {
            // create unit conversion base
             UnitsConversionFactory unitsConv = UnitsConversionFactory.Conv();
            UnitConversion cm_conversion = unitsConv.cm();
            UnitConversion cm2m_conversion = unitsConv["cm"];
            // As in the static variant, this local shadows the static array, which is why the
            // field is read through the class name.
            double[] default_values = cm_conversion.toUnit(
                cm2m_conversion.toBase(
                    SubComponent_CroSec_I_2_OBSOLETE.default_values));

            // The unit's key and label come from name() and display_name(), so changing those
            // overrides renames the unit.
            GHopper.Utilities.UIWidgets.EvaluationUnit unit = new GHopper.Utilities.UIWidgets.EvaluationUnit
            (
                this.name()
              , this.display_name()
              , "Creates rectangular, trapezoid and triangular hollow cross sections."
              , null
            )
            { Icon = Quadaria.Properties.Resources.IProfile };
            mngr.RegisterUnit(unit);

            // This is a generic object input whose default wraps the steel instance returned by
            // Material_Default, rather than null.
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_GenericObject()
              , "Material"
              , "Material"
              , "Material to be used for the cross section. Overrules the material definition supplied at the Assemble-component. If nothing is given the default steel (S235 according to EC3) will be used."
              , GH_ParamAccess.item
              , new Quadaria.GHopper.Materials.GH_FemMaterial(Quadaria.Materials.Material_Default.Instance().steel)
              );
            unit.Inputs[0].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Vector()
              , "local eccentricity " + unitsConv.cm().unitB
              , "Ecce-loc"
              , "Vector of eccentricity in " + unitsConv.cm().unitB
                + " with respect to beam axis "
                + "in local beam coordinates."
              , GH_ParamAccess.item
              );
            // Index 1 is the eccentricity vector here because the material occupies index 0.
            unit.Inputs[1].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Height " + cm_conversion.unitB
              , "Height"
              , "Height " + cm_conversion.unitB + " of cross-section."
              , GH_ParamAccess.item
              , new GH_Number(default_values[0])
              );
            // From here on, each Inputs index is the fvalues index plus two; height is at index 2.
            unit.Inputs[2].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Upper Flange Width " + cm_conversion.unitB
              , "Upper Width"
              , "Width " + cm_conversion.unitB + " of upper flange."
              , GH_ParamAccess.item
              , new GH_Number(default_values[1])
              );
            unit.Inputs[3].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Lower Flange Width " + cm_conversion.unitB
              , "Lower Width"
              , "Width " + cm_conversion.unitB + " of lower flange."
              , GH_ParamAccess.item
              , new GH_Number(default_values[2])
              );
            unit.Inputs[4].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Upper Flange Thickness " + cm_conversion.unitB
              , "Upper Thick"
              , "Thickness " + cm_conversion.unitB + " of upper flange."
              , GH_ParamAccess.item
              , new GH_Number(default_values[3])
              );
            unit.Inputs[5].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Lower Flange Thickness " + cm_conversion.unitB
              , "Lower Thick"
              , "Thickness " + cm_conversion.unitB + " of lower flange."
              , GH_ParamAccess.item
              , new GH_Number(default_values[4])
              );
            unit.Inputs[6].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Web Thickness " + cm_conversion.unitB
              , "Web Thick"
              , "Thickness " + cm_conversion.unitB + " of web."
              , GH_ParamAccess.item
              , new GH_Number(default_values[5])
              );
            unit.Inputs[7].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Fillet Radius " + cm_conversion.unitB
              , "Fillet Radius"
              , "Radius of fillet " + cm_conversion.unitB
                + " of rolled cross section where web and flange meet."
              , GH_ParamAccess.item
              , new GH_Number(default_values[6])
              );
            // The ninth input, at index 8, is the fillet radius.
            unit.Inputs[8].Parameter.Optional = true;
        }
        
        /// <summary>
        /// This key is passed as the EvaluationUnit name during registration.
        /// </summary>
        public override string name()
        {
            return "I";
        }

        /// <summary>
        /// This label is passed as the EvaluationUnit display name during registration.
        /// </summary>
        public override string display_name()
        {
            return "I-Section";
        }
       
        /// <summary>
        /// Same flow as the static SolveInstance, except that color and material come from the
        /// reader and the eccentricity is applied only when it is present.
        /// </summary>
        public override void SolveInstance
        (
            IGH_DataAccess DA
          , out string msg
          , out GH_RuntimeMessageLevel level
        )
        {

            // create unit conversion base
            UnitsConversionFactory UnitConv = UnitsConversionFactory.Conv();
            UnitConversion cm_conversion = UnitConv.cm();

            // read cross section components
            var elemIds = new List<string>();
            double[] fvalues = null;
            string name, name_i;
            Quadaria.Materials.FemMaterial material;
            Rhino.Geometry.Vector3d? ecce_global;
            Color? color;
            // This reader also returns color and material, and returns the eccentricity as a
            // nullable Rhino vector instead of a Quadaria one.
            Component_CroSec_2_OBSOLETE.readCroSecDataFromComponent(
                DA
              , default_values
              , out elemIds
              , out fvalues
              , out name
              , out name_i
              , out color
              , out material
              , out ecce_global
              , out msg
            );

            // A reader error returns before fvalues is touched and before any output is set.
            if (msg != string.Empty)
            {
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // create local variables
            double h = fvalues[0];
            double wT = fvalues[1];
            double wB = fvalues[2];
            double tT = fvalues[3];
            double tB = fvalues[4];
            double tW = fvalues[5];
            double r = fvalues[6];

            // make new instance of cross section
            var csI = new Quadaria.CrossSections.CroSec_I
            (
                name
              , name_i
              , string.Empty //path
              , color
              , material 
              , h //height
              , wT //width_top
              , wB //width_bottom
              , tT //thickness_top
              , tB //thickness_bottom
              , tW //thickness_web
              , r //fillet_radius
              , 0.0 // not in use
              , 0.0 // not in use
            );
            // Without an eccentricity input, ecce_loc keeps whatever CroSec_I sets. When one is
            // given, it is first converted to a Quadaria vector and then scaled to base units.
            if (ecce_global.HasValue)
                csI.ecce_loc = UnitConv.cm().toBase(
                    Geometry.ToSynoRo.Convert(ecce_global.Value));
            
            // add each beam identifier to cross section
            foreach (string elemId in elemIds)
                csI.AddElemId(elemId);
            // As in the static variant, the section is emitted before validation.
            DA.SetData(0, new GH_CrossSection(csI));

            // If no check fires, msg stays empty and level stays Warning.
            level = GH_RuntimeMessageLevel.Warning;
            msg = string.Empty;
            // A non-positive height is an Error and ends the checks.
            if (h <= 0)
            {
                msg = "Height of profile is <= 0"+cm_conversion.unitB+".";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }
            // This fires only when the web thickness and both flange widths are all non-positive.
            if (tW <= 0 && wT <= 0 && wB <= 0)
            {
                msg = "Web has zero thickness and flanges zero width.";
                level = GH_RuntimeMessageLevel.Error;
                return;
            }
            // Flanges that fill or exceed the height raise a Warning only; for example, h = 1.5
            // with tT = tB = 0.8 gives 1.5 <= 1.6.
            if (h <= (tT + tB))
            {
                msg = "Height is <= the sum of upper and lower "
                      + "flange thickness.";
            }
        }

        #endregion
    }
    #endregion // OBSOLETE
}
