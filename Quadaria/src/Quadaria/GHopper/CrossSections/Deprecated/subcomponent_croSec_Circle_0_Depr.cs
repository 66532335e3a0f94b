/*
 * Provides two circular hollow section units: a static one and a SubComponent subclass that puts a
 * material input first. Registration converts the two raw defaults, diameter and wall thickness,
 * and adds them as optional numeric inputs after the eccentricity vector. SolveInstance reads
 * everything through a readCroSecDataFromComponent helper, builds a CroSec_Circle and attaches the
 * element ids. It then classifies the diameter and thickness with an if/else chain and sets output
 * 0 after the checks, whatever they report; only a read error skips the output.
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
    /// Static variant with no material input: eccentricity is input 0, diameter input 1 and
    /// thickness input 2.
    /// </summary>
    public class SubComponent_CroSec_Circle_0_Depr
    {
        /// <summary>
        /// Raw defaults in the order diameter, wall thickness. They are passed unconverted to the
        /// reader and converted for display during registration.
        /// </summary>
        static double[] default_values = new double[] { 11.43, 0.4 , };

        #region IO

        /// <summary>
        /// Adds three optional inputs in order, so Inputs[0] to Inputs[2] refer to eccentricity,
        /// diameter and thickness.
        /// </summary>
        public static void registerEvaluationUnits(GHopper.Utilities.UIWidgets.EvaluationUnitManager mngr)
        {
            // create unit conversion base
             UnitsConversionFactory unitsConv = UnitsConversionFactory.Conv();
            UnitConversion cm_conversion = unitsConv.cm();
            UnitConversion cm2m_conversion = unitsConv["cm"];
            // The local shadows the static field, which is why the raw array is read through the
            // class name before conversion to display units.
            double[] default_values = cm_conversion.toUnit(
                cm2m_conversion.toBase(
                    SubComponent_CroSec_Circle_0_Depr.default_values));

            // The unit's name is "Circular Hollow" and it uses the circular profile icon.
            GHopper.Utilities.UIWidgets.EvaluationUnit unit = new GHopper.Utilities.UIWidgets.EvaluationUnit
            (
                "Circular Hollow"
              , "O-Section"
              , "Creates circular hollow cross sections."
              , null
            )
            { Icon = Quadaria.Properties.Resources.CircularProfile };
            mngr.RegisterUnit(unit);

            // The eccentricity vector has no default value.
            unit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Vector()
              , "local eccentricity " + unitsConv.cm().unitB
              , "Ecce-loc"
              , "Vector of eccentricity in " + unitsConv.cm().unitB
                + " with respect to beam axis "
                + "in local beam coordinates."
              , GH_ParamAccess.item
              );
            unit.Inputs[0].Parameter.Optional = true;

            // Takes its default from index 0 of the converted array, the same index the solver
            // reads as d.
            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Diameter " + cm_conversion.unitB
              , "Diameter"
              , "Diameter " + cm_conversion.unitB + " of cross section."
              , GH_ParamAccess.item
              , new GH_Number(default_values[0])
              );
            unit.Inputs[1].Parameter.Optional = true;

            // Takes its default from index 1, the index the solver reads as t.
            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Wall thickness " + cm_conversion.unitB
              , "Thickness"
              , "Wall thickness " + cm_conversion.unitB + "."
              , GH_ParamAccess.item
              , new GH_Number(default_values[1])
              );
            unit.Inputs[2].Parameter.Optional = true;
        }

        /// <summary>
        /// Reads the inputs, builds the section, classifies its geometry and then sets output 0; a
        /// reader error returns without any output.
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
            // Receives the raw static defaults and returns the numbers, ids, names and a
            // non-nullable eccentricity.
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

            // A non-empty msg from the reader becomes an Error, and fvalues is not read.
            if (msg != string.Empty)
            {
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // create local variables
            double d = fvalues[0];
            double t = fvalues[1];

            // make new instance of cross section
            Color? color = null;
            Quadaria.Materials.FemMaterial material = null;
            // Color and material are null because this variant has no inputs for them; the
            // eccentricity is always converted and assigned.
            var csecCircle = new Quadaria.CrossSections.CroSec_Circle
            (
                name
              , name_i
              , string.Empty //path
              , color //color
              , material //material
              , d //diameter
              , t //thickness
            )
            { ecce_loc = UnitConv.cm().toBase(ecce_global) };

            // add each beam identifier to cross section
            foreach (string elemId in elemIds)
                csecCircle.AddElemId(elemId);

			// If no branch below fires, msg stays empty and level stays Warning.
			level = GH_RuntimeMessageLevel.Warning;
            msg = string.Empty;
			// Only the first matching branch reports. With d <= 0 the thickness is never examined,
			// so d = -1 with t = 0 reports only the diameter Error.
			if (d <= 0)
			{
				level = GH_RuntimeMessageLevel.Error;
				msg = (
				    "Diameter D = " + d.ToString() + cm_conversion.unitB
                    + " id <= 0. Impossible cross section geometry.");
			}
			else if (t > d * 0.5)
			{
				level = GH_RuntimeMessageLevel.Warning;
				msg = (
				    "Wall thickness t = " + t.ToString()
				    + cm_conversion.unitB + " is larger than half of diameter D = "
				    + d.ToString() + "[cm]. A full circle will be generated.");
			}
			else if (t <= 0)
			{
				level = GH_RuntimeMessageLevel.Blank;
				msg = (
				    "Zero wall thickness results in a full circle.");
			}
			
			// Set after the checks and on every path that passes the reader, including the Error
			// case for a non-positive diameter.
			DA.SetData(0, new GH_CrossSection(csecCircle));
        }

        #endregion
    }
    #region OBSOLETE
    /// <summary>
    /// Subclass variant with material at input 0, eccentricity at 1, diameter at 2 and thickness at
    /// 3; its unit name comes from the overrides.
    /// </summary>
    public class SubComponent_CroSec_Circle_2_OBSOLETE
      : Quadaria.GHopper.Utilities.UIWidgets.SubComponent
    {
        /// <summary>
        /// The owning component is handed to the SubComponent base.
        /// </summary>
        public SubComponent_CroSec_Circle_2_OBSOLETE(IGH_Component component): base(component){}

        /// <summary>
        /// Holds the same raw defaults as the static variant: diameter, then wall thickness.
        /// </summary>
        static double[] default_values = new double[] { 11.43, 0.4 , };

        #region IO

          /// <summary>
          /// Same as the static registration with a material input added first, so each later
          /// Inputs index is one higher.
          /// </summary>
          public override void registerEvaluationUnits(
            GHopper.Utilities.UIWidgets.EvaluationUnitManager mngr)
        {
            // create unit conversion base
             UnitsConversionFactory unitsConv = UnitsConversionFactory.Conv();
            UnitConversion cm_conversion = unitsConv.cm();
            UnitConversion cm2m_conversion = unitsConv["cm"];
            // The local shadows the static array, which is therefore read through the class name.
            double[] default_values = cm_conversion.toUnit(
                cm2m_conversion.toBase(
                    SubComponent_CroSec_Circle_2_OBSOLETE.default_values));

            // The unit's key and label come from name() and display_name().
            GHopper.Utilities.UIWidgets.EvaluationUnit unit = new GHopper.Utilities.UIWidgets.EvaluationUnit
            (
                this.name()
              , this.display_name()
              , "Creates circular hollow cross sections."
              , null
            )
            { Icon = Quadaria.Properties.Resources.CircularProfile };
            mngr.RegisterUnit(unit);

            // The generic material input defaults to the steel instance returned by
            // Material_Default.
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
            // Index 1 is the eccentricity vector because the material occupies index 0.
            unit.Inputs[1].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Diameter " + cm_conversion.unitB
              , "Diameter"
              , "Diameter " + cm_conversion.unitB + " of cross section."
              , GH_ParamAccess.item
              , new GH_Number(default_values[0])
              );
            // Diameter sits at Inputs index 2, two above its fvalues index.
            unit.Inputs[2].Parameter.Optional = true;

            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Wall thickness " + cm_conversion.unitB
              , "Thickness"
              , "Wall thickness " + cm_conversion.unitB + "."
              , GH_ParamAccess.item
              , new GH_Number(default_values[1])
              );
            // Wall thickness is the fourth and last input, at index 3.
            unit.Inputs[3].Parameter.Optional = true;
        }
        /// <summary>
        /// This key is passed as the EvaluationUnit name during registration.
        /// </summary>
        public override string name()
        {
            return "Circular Hollow";
        }

        /// <summary>
        /// This label is passed as the EvaluationUnit display name during registration.
        /// </summary>
        public override string display_name()
        {
            return "O-Section";
        }
        /// <summary>
        /// Same flow as the static SolveInstance, with reader-supplied color and material and an
        /// eccentricity that is applied only when present.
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
            // This reader additionally returns color and material, and returns the eccentricity as
            // a nullable Rhino vector.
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

            // A reader error returns before the values are read or the output is set.
            if (msg != string.Empty)
            {
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // create local variables
            double d = fvalues[0];
            double t = fvalues[1];

            // make new instance of cross section
            var csecCircle = new Quadaria.CrossSections.CroSec_Circle
            (
                name
              , name_i
              , string.Empty //path
              , color
              , material 
              , d //diameter
              , t //thickness
            );
            // The eccentricity is applied only when present: it is converted to a Quadaria vector,
            // then scaled to base units.
            if (ecce_global.HasValue)
                csecCircle.ecce_loc = UnitConv.cm().toBase(
                    Geometry.ToSynoRo.Convert(ecce_global.Value));

            // add each beam identifier to cross section
            foreach (string elemId in elemIds)
                csecCircle.AddElemId(elemId);

			// If no branch fires, msg is empty and level is Warning.
			level = GH_RuntimeMessageLevel.Warning;
            msg = string.Empty;
			// The branches are exclusive and checked in order: a non-positive diameter first, then
			// thickness above half the diameter, then a non-positive thickness.
			if (d <= 0)
			{
				level = GH_RuntimeMessageLevel.Error;
				msg = (
				    "Diameter D = " + d.ToString() + cm_conversion.unitB
                    + " id <= 0. Impossible cross section geometry.");
			}
			else if (t > d * 0.5)
			{
				level = GH_RuntimeMessageLevel.Warning;
				msg = (
				    "Wall thickness t = " + t.ToString()
				    + cm_conversion.unitB + " is larger than half of diameter D = "
				    + d.ToString() + "[cm]. A full circle will be generated.");
			}
			else if (t <= 0)
			{
				level = GH_RuntimeMessageLevel.Blank;
				msg = (
				    "Zero wall thickness results in a full circle.");
			}
			
			// Emitted after classification on every path that passes the reader, whatever level
			// was set.
			DA.SetData(0, new GH_CrossSection(csecCircle));
        }

        #endregion
    }
    #endregion // OBSOLETE
}
