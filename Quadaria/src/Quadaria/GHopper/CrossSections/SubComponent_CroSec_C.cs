/*
 * Builds the C-section variant of the cross-section component. registerEvaluationUnits creates one
 * evaluation unit with an optional generic material input, an optional eccentricity vector and six
 * optional numeric dimensions. SolveInstance reads them back, builds a CroSec_C with a fillet
 * radius of zero and validates it. The static default_values array is shared by both methods and
 * must stay in the same order as the numeric inputs and the parameters indices. Unlike the box
 * variant, the cross section is output only after the blocking checks pass.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Drawing;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;


namespace Quadaria.GHopper.CrossSections
{
    public class SubComponent_CroSec_C : Quadaria.GHopper.Utilities.UIWidgets.SubComponent
    {
        public SubComponent_CroSec_C(IGH_Component component) : base(component)
        { }

        /// <summary>
        /// Six defaults in centimetres: height, upper and lower flange width, upper and lower
        /// flange thickness, web thickness. There is no fillet entry, because SolveInstance passes
        /// a fixed radius of 0.
        /// </summary>
        static double[] default_values = { 10, 5, 5, .85, .85, .6 };

        public override void registerEvaluationUnits(Quadaria.GHopper.Utilities.UIWidgets.EvaluationUnitManager mngr)
        {
            Quadaria.Utilities.UnitsConversionFactory fac = Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion UIUnits = fac.cm();
            Quadaria.Utilities.UnitConversion kaUnits = fac["cm"];

            // Defaults go from centimetres to base units and then into the unit UIUnits shows, so
            // with centimetres on both sides a height of 10 stays 10.
            double[] default_UI_values_converted = UIUnits.toUnit(kaUnits.toBase(default_values));

            Quadaria.GHopper.Utilities.UIWidgets.EvaluationUnit eu = new Quadaria.GHopper.Utilities.UIWidgets.EvaluationUnit(
                name(),
                display_name(),
                Properties.Resources._CreatesRectangularTrapezoidAndTriangularHollowCrossSections,
                null
                );

            eu.Icon = Properties.Resources.IProfile;

            mngr.RegisterUnit(eu);

            // The material is accepted as a generic object here, while the box variant uses
            // Param_FemMaterial.
            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_GenericObject(),
                Properties.Resources._Material,
                Properties.Resources._Mat,
                Properties.Resources._MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN
                );
            eu.Inputs[0].Parameter.Optional = true;

            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Vector(),
                string.Format(Properties.Resources._LocalEccentricity0, fac.cm().unitB),
                Properties.Resources._EcceLoc,
                string.Format(Properties.Resources._VectorOfEccentricityIn0WithRespectToBeamAxisInLocalBeamCoordinates, fac.cm().unitB)
                );
            eu.Inputs[1].Parameter.Optional = true;

            // The numeric inputs occupy Inputs[2] to Inputs[7] and take their defaults from the
            // converted array at the matching position.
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
                Properties.Resources._UpperWidth_2,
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
                Properties.Resources._LowerThick_2,
                String.Format(Properties.Resources._Thickness0OfLowerFlange, UIUnits.unitB),
                GH_ParamAccess.item,
                new GH_Number(default_UI_values_converted[4]) 
                );
            eu.Inputs[6].Parameter.Optional = true;

            // Web thickness is the last input, Inputs[7], matching parameters[5] in SolveInstance.
            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                String.Format(Properties.Resources._WebThickness0, UIUnits.unitB),
                 Properties.Resources._WebThick,
                 String.Format(Properties.Resources._Thickness0OfWeb, UIUnits.unitB),
                 GH_ParamAccess.item,
                 new GH_Number(default_UI_values_converted[5])
                 );
            eu.Inputs[7].Parameter.Optional = true;

        }

        public override string name()
        {
            return "C";
        }

        public override string display_name()
        {
            return "C-Section";
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {

            Quadaria.Utilities.UnitsConversionFactory fac = Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion UI = fac.cm();
           
            string crosec_family, crosec_name;
            Quadaria.Materials.FemMaterial mat;
            double[] parameters;
            Vector3d? eccentricity;
            Color? crosec_color;
            IList<string> elemIdentifier;          
            // Reads family, name, colour, material, eccentricity, identifiers and the six
            // dimensions, with default_values standing in for unconnected dimensions. If the read
            // step sets an Error, the method stops before any section is built.
            Component_CroSec.ReadCroSecDataFromComponent(DA, default_values, out elemIdentifier, out parameters, out crosec_family, out crosec_name, out crosec_color, out mat, out eccentricity, out msg, out level);

            // abort if reading or checking input is failing!
            if (level == GH_RuntimeMessageLevel.Error)
                return;

            double height = parameters[0]; // Element height
            double flangeWidthUpper = parameters[1];  // Flange width
            double flangeWidthLower = parameters[2];  // Lower Flange width  
            double flangeThickUpper = parameters[3];
            double flangeThickLower = parameters[4];
            double webThick = parameters[5];

            // The last argument is the fillet radius, fixed at 0 because this component registers
            // no fillet input.
            Quadaria.CrossSections.CroSec_Beam result = new Quadaria.CrossSections.CroSec_C(crosec_family, crosec_name, string.Empty, crosec_color, mat, height, flangeWidthUpper, flangeWidthLower, flangeThickUpper, flangeThickLower, webThick, 0);
            
            // fill in optional parameters (if there are valid)
            if (eccentricity != null)
                result.ecce_loc = fac.cm().toBase(Geometry.ToSynoRo.Convert((Vector3d)eccentricity));

            foreach (string id in elemIdentifier)
                result.AddElemId(id);


            // These assignments overwrite the msg and level that the read step returned. If none
            // of the checks below fires, the method ends with an empty message and level Warning.
            level = GH_RuntimeMessageLevel.Warning;
            msg = string.Empty;

            // Returns before SetData, so a non-positive height produces no output at all; the
            // level passed to AddMessageLevel here is Warning, not Error.
            if (height <= 0)
            {
                msg = Utilities.GHUtils.AddMessage(msg, "Height of profile is <= 0" + UI.unitB + ".");
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Warning);
                return;
            }

            // A web of zero or negative thickness is the only Error case here, and it also returns
            // before any output is set.
            if (webThick <= 0)
            {
                msg = Utilities.GHUtils.AddMessage(msg, "Web has zero thickness.");
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Error);
                return;
            }
            // This check does not return. For example, a height of 1.5 with flange thicknesses of
            // 0.85 + 0.85 = 1.7 adds a warning, but the section is still output.
            if (height <= flangeThickUpper + flangeThickLower)
            {
                msg = Utilities.GHUtils.AddMessage(msg, "Height is <= the sum of upper and lower flange thickness.");
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Warning);
            }
            else if (!result.isPlausible)
            {
                msg = Utilities.GHUtils.AddMessage(msg, "Some cross section properties are zero or negative.");
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Warning);
            }
            // Reached only when both the height check and the web check pass.
            DA.SetData(0, new GH_CrossSection(result));
        }
    }
}
