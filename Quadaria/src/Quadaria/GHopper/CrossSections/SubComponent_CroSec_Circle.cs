/*
 * Builds the circular-section variant of the cross-section component. registerEvaluationUnits
 * creates one evaluation unit with an optional generic material, an optional eccentricity vector,
 * a diameter input and a wall-thickness input, each with a centimetre default converted for
 * display. SolveInstance reads the two dimensions back, builds a CroSec_Circle and passes it
 * through a chain of checks that adds at most one message. It then always outputs the section
 * unless the read step already reported an Error.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Drawing;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;


namespace Quadaria.GHopper.CrossSections
{
    public class SubComponent_CroSec_Circle : Quadaria.GHopper.Utilities.UIWidgets.SubComponent
    {
        public SubComponent_CroSec_Circle(IGH_Component component) : base(component)
        {
        }
        
        /// <summary>
        /// Defaults in centimetres: diameter first, then wall thickness, matching parameters[0] and
        /// parameters[1] in SolveInstance.
        /// </summary>
        static double[] default_values = { 11.43, .4 };

        public override void registerEvaluationUnits(Quadaria.GHopper.Utilities.UIWidgets.EvaluationUnitManager mngr)
        {
            Quadaria.Utilities.UnitsConversionFactory fac = Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion UIUnits = fac.cm();
            Quadaria.Utilities.UnitConversion kaUnits = fac["cm"];

            // Defaults go from centimetres to base units and then into the unit UIUnits shows, so
            // with centimetres on both sides the diameter default of 11.43 stays 11.43.
            double[] default_UI_values_converted = UIUnits.toUnit(kaUnits.toBase(default_values));

            Quadaria.GHopper.Utilities.UIWidgets.EvaluationUnit eu = new Quadaria.GHopper.Utilities.UIWidgets.EvaluationUnit(
                name(),
                display_name(),
                Properties.Resources._CreatesCircularHollowCrossSections,
                null
                );

            eu.Icon = Properties.Resources.CircularProfile;

            mngr.RegisterUnit(eu);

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

            // The diameter is Inputs[2] and the wall thickness below is Inputs[3]; the first two
            // inputs are material and eccentricity.
            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                String.Format(Properties.Resources._Diameter0, UIUnits.unitB),
                Properties.Resources._Diameter,
                String.Format(Properties.Resources._Diameter0OfCrossSection, UIUnits.unitB),
                GH_ParamAccess.item,
                new GH_Number(default_UI_values_converted[0])
                );
            eu.Inputs[2].Parameter.Optional = true;

            eu.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                String.Format(Properties.Resources._WallThickness0, UIUnits.unitB),
                Properties.Resources._Thickness,
                String.Format(Properties.Resources._WallThickness0OfTheCircularHollowSection, UIUnits.unitB),
                GH_ParamAccess.item,
                new GH_Number(default_UI_values_converted[1])
                );
            eu.Inputs[3].Parameter.Optional = true;
        }  
   
        public override string name()
        {
            return "Circular Hollow";
        }

        public override string display_name()
        {
            return Properties.Resources._O_minus_Section;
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
            // Fills the section data from DA, with default_values standing in for unconnected
            // dimensions. An Error level from this step stops the method before anything is
            // output.
            Component_CroSec.ReadCroSecDataFromComponent(DA, default_values, out elemIdentifier, out parameters, out crosec_family, out crosec_name, out crosec_color, out mat, out eccentricity, out msg, out level);
            
            // abort if reading or checking input is failing!
            if (level == GH_RuntimeMessageLevel.Error)
                return;

            double diameter = parameters[0]; // Element diameter
            double wallThick = parameters[1];


            // Only the diameter and wall thickness describe the geometry; string.Empty fills the
            // third argument.
            Quadaria.CrossSections.CroSec_Beam result = new Quadaria.CrossSections.CroSec_Circle(crosec_family, crosec_name, string.Empty, crosec_color, mat, diameter, wallThick);

            // fill in optional parameters (if there are valid)
            if (eccentricity != null)
                result.ecce_loc = fac.cm().toBase(Geometry.ToSynoRo.Convert((Vector3d)eccentricity));

            foreach (string id in elemIdentifier)
                result.AddElemId(id);

            // The checks form an else-if chain, so only the first matching case adds a message.
            // None of them returns early, so the section is output even after the diameter Error.
            if (diameter <= 0)
            {
                msg = Utilities.GHUtils.AddMessage(msg, "Diameter D = " + diameter.ToString() + UI.unitB + " id <= 0. Impossible cross section geometry.");
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Error);
            }
            else if (wallThick > diameter * 0.5)
            {
                msg = Utilities.GHUtils.AddMessage(msg, String.Format("Wall thickness t = {0}{1} is larger than half of diameter D = {2}{3}. A full circle will be generated.", wallThick, UI.unitB, diameter, UI.unitB));
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Warning);
            }
			else if (wallThick <= 0.0)
            {
                msg = Utilities.GHUtils.AddMessage(msg, "Zero wall thickness results in a full circle.");
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Remark);
            }
            else if (!result.isPlausible)
            {
                msg = Utilities.GHUtils.AddMessage(msg, "Some cross section properties are zero or negative.");
                level = Utilities.GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Warning);
            }

            // Set after the checks, whatever their outcome.
            DA.SetData(0, new GH_CrossSection(result));
   
        }       
    }
}
