/*
 * Builds a thin-walled cross section from curves drawn in the YZ-plane, each with a wall
 * thickness. registerEvaluationUnits declares the material, line and thickness inputs.
 * SolveInstance reads the shared cross-section data and the curve and thickness lists, then splits
 * every curve into straight segments. It passes parallel lists of segments and thicknesses to
 * CroSec_ThinWalled and outputs the section and its centre of gravity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections
{
	public class SubComponent_CroSec_ThinWalled : SubComponent
	{
		public SubComponent_CroSec_ThinWalled(IGH_Component baseComponent) : base(baseComponent)
		{ }

		public override string display_name()
		{
			return "ThinWalled";
		}

		public override string name()
		{
			return "ThinWalled";
		}

		public override void registerEvaluationUnits(EvaluationUnitManager manager)
		{
			UnitsConversionFactory conv = UnitsConversionFactory.Conv();
			conv.cm();

			var unit = new EvaluationUnit(name(), display_name(), null, null);
			manager.RegisterUnit(unit);

			unit.RegisterInputParam(new Param_GenericObject(), Resources._Material, Resources._Mat,
				Resources._MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN,
				GH_ParamAccess.item);
			unit.Inputs[0].Parameter.Optional = true;
			unit.RegisterInputParam(new Param_Curve(), "Lines", "L",
				$"Lines or Polylines in the YZ-plane that define the middle-axis of the thin walled cross section. The cooordinates are assumed to be given in {conv.cm().unitB}.", GH_ParamAccess.list);
			unit.RegisterInputParam(new Param_Number(), "Thickness", "T",
				$"Thicknesses of the lines or polylines in the thin walled cross section. The thicknesses are assumed to be given in {conv.cm().unitB}.", GH_ParamAccess.list, new GH_Number(default_thickness));
			unit.Inputs[2].Parameter.Optional = true;
		}

		private const double default_thickness = 0.5;

		public override void SolveInstance(IGH_DataAccess da, out string message, out GH_RuntimeMessageLevel errorLevel)
		{
			message = string.Empty;
			errorLevel = GH_RuntimeMessageLevel.Blank;

			Component_CroSec.ReadCroSecDataFromComponent(da, out string family, out string name, out IList<string> elemList, out System.Drawing.Color? color, out FemMaterial material);

			var lines = new List<GH_Curve>();
			// Indices 5 and 6 address the Lines and Thickness inputs, so they must change if
			// inputs are added or reordered.
			da.GetDataList(5, lines);
			var thicknesses = new List<GH_Number>();
			da.GetDataList(6, thicknesses);

			var unitConversion = UnitsConversionFactory.Conv().cm();
			int pCnt = lines.Count;
			var ls2YZ = new List<Line2YZ>(pCnt);
			var thick = new List<double>(pCnt);
			// This value starts at 1.0 and carries over to later curves when the thickness list is
			// shorter than the curve list.
			double thickness = 1.0d;
			foreach (int i in Enumerable.Range(0, pCnt))
			{
				// Any curve that is neither a line nor a polyline ends the whole solve with an
				// error, and no output is set.
				if (!lines[i].Value.TryGetPolyline(out var pl))
				{
					message = "The provided profile must either be a line or a polyline.";
					errorLevel = GH_RuntimeMessageLevel.Error;
					return;
				}
				// Curve i takes thicknesses[i], converted from cm to base units, and curves past
				// the end of the list reuse the last value: three curves with thicknesses [0.4,
				// 0.6] give the third curve 0.6.
				thickness = i + 1 <= thicknesses.Count ? unitConversion.toBase(thicknesses[i].Value) : thickness;
				// Every segment of one polyline gets the same thickness, which keeps thick and
				// ls2YZ index-aligned with one entry per straight segment.
				foreach (var segment in pl.GetSegments())
				{
					thick.Add(thickness);
					Point3 p1 = ToSynoRo.Convert(segment.From);
					Point3 p2 = ToSynoRo.Convert(segment.To);
					// Only Y and Z are kept, each converted from cm to base units, and the X
					// coordinate is dropped.
					ls2YZ.Add(new Line2YZ(new Point2YZ(unitConversion.toBase(p1.Y), unitConversion.toBase(p1.Z)), new Point2YZ(unitConversion.toBase(p2.Y), unitConversion.toBase(p2.Z))));
				}
			}

			var crosSec = new CroSec_ThinWalled(family, name,
				string.Empty, color, material, ls2YZ, thick);
			foreach (string id in elemList)
				crosSec.AddElemId(id);

			// Set cross section
			da.SetData(0, new GH_CrossSection(crosSec));
			// The second output is the centre of gravity with X forced to zero, converted back
			// from base units to cm.
			da.SetData(1, new GH_Vector(ToRhino.Convert(unitConversion.toUnit(new Vector3(0, crosSec.GetCenterOfGravityLocLoc.Y, crosSec.GetCenterOfGravityLocLoc.Z)))));
		}
	}
}
