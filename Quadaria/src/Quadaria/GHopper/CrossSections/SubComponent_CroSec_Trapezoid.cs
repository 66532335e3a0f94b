/*
 * Builds a filled trapezoidal cross section from a height, an upper width and a lower width.
 * registerEvaluationUnits declares the material, eccentricity and dimension inputs, with default
 * dimensions. SolveInstance reads them through Component_CroSec.ReadCroSecDataFromComponent,
 * builds CroSec_Trapezoid, and applies the eccentricity and element ids. It then checks the
 * dimensions before setting the output.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections
{
	public class SubComponent_CroSec_Trapezoid : SubComponent
	{
		public SubComponent_CroSec_Trapezoid(IGH_Component component) : base(component)
		{ }

		public override void registerEvaluationUnits(EvaluationUnitManager mngr)
		{
			UnitsConversionFactory conv = UnitsConversionFactory.Conv();
			UnitConversion base_unit = conv.cm();
			UnitConversion mkUnit = conv["cm"];
			// The defaults are stored in the "cm" unit and go through base units into base_unit's
			// display unit, so each input shows them in the unit named in its label.
			double[] dv = base_unit.toUnit(mkUnit.toBase(default_values));

			var unit = new EvaluationUnit(name(), display_name(), Resources._CreatesFilledRectangularTrapezoidAndTriangularCrossSections, null)
			{
				Icon = Resources.TrapezoidalProfile
			};
			mngr.RegisterUnit(unit);

			unit.RegisterInputParam(new Param_GenericObject(), Resources._Material, Resources._Mat, 
				Resources._MaterialToForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfNot, 
				GH_ParamAccess.item);
			unit.Inputs[0].Parameter.Optional = true;
			unit.RegisterInputParam(new Param_Vector(), 
				string.Format(Resources._LocalEccentricity0, conv.cm().unitB), Resources._EcceLoc, 
				string.Format(Resources._VectorOfEccentricityIn0WithRespectToBeamAxisInLocalBeamCoordinates, conv.cm().unitB),
				GH_ParamAccess.item);
			unit.Inputs[1].Parameter.Optional = true;
			unit.RegisterInputParam(new Param_Number(), 
				string.Format(Resources._Height0, base_unit.unitB),Resources._Height,
				string.Format(Resources._Height0OfCross_minus_Section, base_unit.unitB), GH_ParamAccess.item, 
				new GH_Number(dv[0]));
			unit.Inputs[2].Parameter.Optional = true;
			unit.RegisterInputParam(new Param_Number(),  
				string.Format(Resources._UpperFlangeWidth0, base_unit.unitB), Resources._UpperWidth, 
				string.Format(Resources._Width0OfUpperFlange, base_unit.unitB),
				GH_ParamAccess.item,
				new GH_Number(dv[1]));
			unit.Inputs[3].Parameter.Optional = true;
			unit.RegisterInputParam(new Param_Number(),  
				string.Format(Resources._LowerFlangeWidth0, base_unit.unitB), Resources._LowerWidth, 
				string.Format(Resources._Width0OfLowerFlange, base_unit.unitB),
				GH_ParamAccess.item,
				new GH_Number(dv[2]));
			unit.Inputs[4].Parameter.Optional = true;
		}

		public override string name()
		{
			return "Trapezoid";
		}

		public override string display_name()
		{
			return Resources._Trapezoid;
		}

		public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
		{
			UnitsConversionFactory conv = UnitsConversionFactory.Conv();
			UnitConversion base_unit = conv.cm();

			// The defaults are passed in so that x holds height, upper width and lower width in
			// the order of default_values, and an error reported here stops the solve before any
			// section is built.
			Component_CroSec.ReadCroSecDataFromComponent(DA,
				default_values,
				out IList<string> elemIds,
				out double[] x,
				out string family,
				out string name,
				out System.Drawing.Color? color,
				out FemMaterial material,
				out Rhino.Geometry.Vector3d? ecce_loc,
				out msg, out level);
			if (level == GH_RuntimeMessageLevel.Error)
			{ return; }

			double height = x[0];
			double upperWidth = x[1];
			double lowerWidth = x[2];
			var crosSec = new CroSec_Trapezoid(
					family, name, string.Empty, color, material,
					height, upperWidth, lowerWidth);

			// Eccentricity is applied only when supplied, converted from cm to base units after
			// conversion to the library's vector type.
			if (ecce_loc != null)
			{ crosSec.ecce_loc = conv.cm().toBase(ToSynoRo.Convert(ecce_loc.Value)); }

			foreach (string elemId in elemIds)
			{
				crosSec.AddElemId(elemId);
			}

			// These checks run after the section is built, but each error returns before SetData,
			// so an invalid section is never output.
			if (height <= 0)
			{
				msg = GHUtils.AddMessage(msg, "Height of profile is <= 0" + base_unit.unitB + ".");
				level = GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Error);
				return;
			}
			// Only both widths being non-positive is rejected, so one zero width is allowed and
			// gives a triangle: height 10, upper 0 and lower 5.
			if (upperWidth <= 0 && lowerWidth <= 0)
			{
				msg = GHUtils.AddMessage(msg, "Upper and lower width are zero.");
				level = GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Error);
				return;
			}

			// Implausible properties only raise a warning, and the section is still output.
			if (!crosSec.isPlausible)
			{
				msg = GHUtils.AddMessage(msg, "Some cross section properties are zero or negative.");
				level = GHUtils.AddMessageLevel(level, GH_RuntimeMessageLevel.Warning);
			}

			// set cros sec.
			DA.SetData(0, new GH_CrossSection(crosSec));
		}

		/// <summary>
		/// Height, upper width and lower width in cm, in that order, shared by registration and
		/// solving.
		/// </summary>
		private static double[] default_values = new double[3]{10, 5, 5};
	}
}
