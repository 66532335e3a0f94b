/*
 * Builds the box variant of the cross-section component. registerEvaluationUnits creates one
 * evaluation unit with an optional material, an optional eccentricity vector and seven optional
 * numeric dimensions. SolveInstance reads the dimensions back through
 * Component_CroSec.ReadCroSecDataFromComponent, builds a CroSec_Box from them and outputs it. It
 * then appends at most one geometric message. Both methods share the static default_values array,
 * and the code relies on its order matching both the order in which the numeric inputs are
 * registered and the indices SolveInstance reads from parameters: height, upper and lower flange
 * width, upper and lower flange thickness, side-wall thickness, fillet radius.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Drawing;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;


namespace Quadaria.GHopper.CrossSections
{
    public class SubComponent_CroSec_Box: Quadaria.GHopper.Utilities.UIWidgets.SubComponent
    {
        public SubComponent_CroSec_Box(IGH_Component component) : base(component)
        {
        }
        
        /// <summary>
        /// Default dimensions in centimetres, one per numeric input in registration order. The same
        /// array is passed unconverted to the read step in SolveInstance, which then reads seven
        /// entries back from parameters, so adding or reordering a dimension means changing this
        /// array, the registration below and the index mapping together.
        /// </summary>
        static double[] default_values = { 10, 5, 5, .4, .4, .4, .6 };

        public override void registerEvaluationUnits(Quadaria.GHopper.Utilities.UIWidgets.EvaluationUnitManager mngr)
        {
            Quadaria.Utilities.UnitsConversionFactory fac = Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion UIUnits = fac.cm();
            // kaUnits is looked up by the string "cm", which is what makes the numbers in
            // default_values count as centimetres.
            Quadaria.Utilities.UnitConversion kaUnits = fac["cm"];

            // Two-step conversion: each default goes from centimetres to base units and then into
            // the unit UIUnits displays. So when UIUnits also shows centimetres, the height
            // default of 10 stays 10.
            double[] default_UI_values_converted = UIUnits.toUnit(kaUnits.toBase(default_values));

            Quadaria.GHopper.Utilities.UIWidgets.EvaluationUnit eu = new Quadaria.GHopper.Utilities.UIWidgets.EvaluationUnit(
                name(),
                display_name(),
                Properties.Resources._CreatesRectangularTrapezoidAndTriangularHollowCrossSections,
                null
                );

            eu.Icon = Properties.Resources.BoxProfile;

            mngr.RegisterUnit(eu);

            eu.RegisterInputParam(
                new Quadaria.GHopper.Materials.Param_FemMaterial(),
                Properties.Resources._Material,
                Properties.Resources._Mat,
                Properties.Resources._MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN_2
                );
            // Inputs are indexed in the order they were registered, so index 0 is the material
            // just added; making it optional lets the component run with no material connected.
            eu.Inputs[0].Parameter.Optional = true;

            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Vector(),
                string.Format(Properties.Resources._LocalEccentricity0, fac.cm().unitB),
                Properties.Resources._EcceLoc,
                string.Format(Properties.Resources._VectorOfEccentricityIn0WithRespectToBeamAxisInLocalBeamCoordinates, fac.cm().unitB)
                );
            // The eccentricity is optional; SolveInstance only applies it when the read step
            // returns a non-null vector.
            eu.Inputs[1].Parameter.Optional = true;

            // First numeric input. The numeric inputs occupy Inputs[2] to Inputs[8], and each
            // takes its label unit from UIUnits.unitB and its default from the converted array at
            // the matching position.
            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                String.Format(Properties.Resources._Height0, UIUnits.unitB),
                Properties.Resources._Height,
                String.Format(Properties.Resources._Height0OfCross_minus_Section, UIUnits.unitB),
                GH_ParamAccess.item,
                new GH_Number(default_UI_values_converted[0])
                );
            eu.Inputs[2].Parameter.Optional = true;

            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                String.Format(Properties.Resources._UpperFlangeWidth0, UIUnits.unitB),
                Properties.Resources._UpperWidth,
                String.Format(Properties.Resources._Width0OfUpperFlange, UIUnits.unitB),
                GH_ParamAccess.item,
                new GH_Number(default_UI_values_converted[1])
                );
            eu.Inputs[3].Parameter.Optional = true;

            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                String.Format(Properties.Resources._LowerFlangeWidth0, UIUnits.unitB),
                Properties.Resources._LowerWidth,
                String.Format(Properties.Resources._Width0OfLowerFlange, UIUnits.unitB),
                GH_ParamAccess.item,
                new GH_Number(default_UI_values_converted[2])
                );
            eu.Inputs[4].Parameter.Optional = true;

            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                String.Format(Properties.Resources._UpperFlangeThickness0, UIUnits.unitB),
                Properties.Resources._UpperThick,
                String.Format(Properties.Resources._Thickness0OfUpperFlange, UIUnits.unitB),
                GH_ParamAccess.item,
                new GH_Number(default_UI_values_converted[3])
                );
            eu.Inputs[5].Parameter.Optional = true;

            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                String.Format(Properties.Resources._LowerFlangeThickness0, UIUnits.unitB),
                Properties.Resources._LowerThick,
                String.Format(Properties.Resources._Thickness0OfLowerFlange, UIUnits.unitB),
                GH_ParamAccess.item,
                new GH_Number(default_UI_values_converted[4])
                );
            eu.Inputs[6].Parameter.Optional = true;

            // The side-wall thickness is the value SolveInstance later calls webThick and checks
            // against both flange widths.
            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                String.Format(Properties.Resources._SidewallsThickness0, UIUnits.unitB),
                Properties.Resources._SWallThick,
                String.Format(Properties.Resources._Thickness0OfSide_minus_Walls, UIUnits.unitB),
                GH_ParamAccess.item,
                new GH_Number(default_UI_values_converted[5])
                );
            eu.Inputs[7].Parameter.Optional = true;

            // Last input, Inputs[8]; its default of .6 cm is the seventh entry of default_values.
            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                String.Format(Properties.Resources._FilletRadius0, UIUnits.unitB),
                Properties.Resources._FilletRadius,
                String.Format(Properties.Resources._RadiusOfFillet0OfRolledCrossSectionWhereWebAndFlangeMeet, UIUnits.unitB), 
                GH_ParamAccess.item,
                new GH_Number(default_UI_values_converted[6])
                );
            eu.Inputs[8].Parameter.Optional = true;

        }

        
        public override string name()
        {
            return "Box";
        }

        public override string display_name()
        {
            return Properties.Resources.__minus_Section;
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            Quadaria.Utilities.UnitsConversionFactory fac = Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion UI = fac.cm();       
 
            string crosec_family, crosec_name;
            Quadaria.Materials.FemMaterial mat = null;
            double[] parameters = null;
            Vector3d? eccentricity;
            Color? crosec_color;
            IList<string> elemIdentifier;
            // Fills every output variable from DA, using default_values for unconnected
            // dimensions. Any msg and level it returns are kept, and the checks below append to
            // them through AddMessage and AddMessageLevel rather than replacing them.
            Component_CroSec.ReadCroSecDataFromComponent(DA, default_values, out elemIdentifier, out parameters, out crosec_family, out crosec_name, out crosec_color, out mat, out eccentricity, out msg, out level);

            // abort if reading or checking input is failing!
            if (level == GH_RuntimeMessageLevel.Error)
                return;

            // parameters follows the order of default_values; index 5 is the side-wall thickness
            // input even though the local name is webThick.
            double height = parameters[0]; // Element height
            double flangeWidthUpper = parameters[1];  // Flange width
            double flangeWidthLower = parameters[2];  // Lower Flange width  
            double flangeThickUpper = parameters[3];
            double flangeThickLower = parameters[4];
            double webThick = parameters[5];
            double filletRadius = parameters[6];

            // All seven dimensions are passed in read order, with string.Empty as the third
            // argument.
            Quadaria.CrossSections.CroSec_Beam result = new Quadaria.CrossSections.CroSec_Box(crosec_family, crosec_name, string.Empty, crosec_color, mat, height, flangeWidthUpper, flangeWidthLower, flangeThickUpper, flangeThickLower, webThick, filletRadius);
            
            // fill in optional parameters (if there are valid)
            if (eccentricity != null)
                result.ecce_loc =  fac.cm().toBase(Geometry.ToSynoRo.Convert((Vector3d)eccentricity));

            foreach (string id in elemIdentifier)
                result.AddElemId(id);

            
            // The output is set before any geometric check, so even a box that fails the checks
            // below still reaches downstream components, together with the message.
            DA.SetData(0, new GH_CrossSection(result));

            // The checks run in this order and each one returns after adding its message, so at
            // most one of them is reported. A non-positive height is the only check here that
            // yields an Error.
            if (height <= 0)
            {
                msg = Utilities.GHUtils.AddMessage(msg, "Height of profile is <= 0" + UI.unitB + ".");
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Error);
                return;
            }
            // Fires only when all three values are ≤ 0. For example, walls of 0 with flanges of
            // width 5 pass this check and are caught by the flange-width check instead.
            if (webThick <= 0 && flangeWidthUpper <= 0 && flangeWidthLower <= 0)
            {
                msg = Utilities.GHUtils.AddMessage(msg, "Walls have zero thickness and flanges zero width.");
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Error);
                return;
            }

            // With the defaults, an upper width of 5 exceeds 2 × 0.4 = 0.8 and passes; an upper
            // width of 0.8 with 0.4 walls would trigger this warning.
            if (flangeWidthUpper <= 2 * webThick)
            {
                msg = Utilities.GHUtils.AddMessage(msg, String.Format("Width of upper flange ({0}{1}) is <= two times the thickness of the sidewalls ({2}{3}).", flangeWidthUpper, UI.unitB, 2 * webThick, UI.unitB));
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Warning);
                return;
            }
         
            if (flangeWidthLower <= 2 * webThick)
            {
                msg = Utilities.GHUtils.AddMessage(msg, String.Format("Width of lower flange ({0}{1}) is <= two times the thickness of the sidewalls ({2}{3}).", flangeWidthLower, UI.unitB, 2 * webThick, UI.unitB));
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Warning);
                return;
            }

            // With the defaults, a height of 10 exceeds 0.4 + 0.4 = 0.8, so there is room for the
            // walls between the flanges.
            if (height <= flangeThickUpper + flangeThickLower)
            {
                msg = Utilities.GHUtils.AddMessage(msg, "Height is <= the sum of upper and lower flange thickness.");
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Warning);
                return;
            }

            // Reached only when every earlier check passed; being the last check, it needs no
            // return.
            if (!result.isPlausible)
            {
                msg = Utilities.GHUtils.AddMessage(msg, "Some cross section properties are zero or negative.");
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Warning);
            }

        }       
    }
}
