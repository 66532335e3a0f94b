/*
 * Turns Speckle structural loads into Quadaria loads. Node loads become one PointLoad per node;
 * beam loads become distributed or concentrated forces or moments, and lists of beam loads are
 * merged into one load after checking they share load case, type, positions and force-or-moment
 * kind. Gap and strain carriers are tested for their subclass first, and element IDs are read from
 * each element's ElemIdKey entry. Several paths return null when every value is zero, which
 * callers must handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Supports;
using Quadaria.Utilities;
using Objects.Geometry;
using Objects.Structural;
using Objects.Structural.Geometry;
using Objects.Structural.Loading;
using Objects.Structural.Materials;
using Speckle.Core.Models;
using Load = Quadaria.Loads.Load;

namespace Quadaria.Exporters.Speckle
{
	// Inside the namespace, so that the loads' directions are Speckle's and not Quadaria.Exporters.LoadDirection.
	using LoadDirection = Objects.Structural.Loading.LoadDirection;

	/// <summary>
	/// Converters from Speckle structural load objects to Quadaria loads; every load keeps the name
	/// of its Speckle load case.
	/// </summary>
	public static class LoadsImport
	{
		public static GravityLoad Convert(LoadGravity gravity) => new GravityLoad(GeometryImport.ToQuadaria3D(gravity.gravityFactors), gravity.loadCase.name);

		/// <summary>
		/// Combines node loads of the same loadcase into pointloads
		/// </summary>
		/// <param name="nodeLoad">The loads to convert</param>
		/// <returns>A list of quadaria pointloads</returns>
		public static IEnumerable<PointLoad> Convert(IEnumerable<LoadNode> nodeLoad)
		{
			var loads = new List<PointLoad>();

			// Force and moment vectors handed to every PointLoad made in the second loop.
			var forcesDirection = Vector3.Zero;
			var momentsDirection = Vector3.Zero;

			var sameLcName = string.Empty;
			var caseNameSet = false;
			// True until the first load records the load-case name every later load must match; on
			// empty input nothing is recorded and an empty list is returned.
			var unsetCaseName = true;
			foreach (var load in nodeLoad)
			{
				var direction = GetDirectionVector(load.direction, load.value);
				if (unsetCaseName)
				{
					sameLcName = load.loadCase.name;
					caseNameSet = false;
					unsetCaseName = false;
				}
				
				if (sameLcName != load.loadCase.name)
					throw new Exception("LoadCase did not match during conversion of pointloads.");

				// The enum lists X, Y, Z before XX, so translational directions go to the force
				// vector and rotational ones to the moment vector, each converted to base units
				// first.
				if (load.direction < LoadDirection.XX)
					forcesDirection.Add(UnitsConversionFactory.Conv().PointLoad().toBase(direction));
				else
					momentsDirection.Add(UnitsConversionFactory.Conv().PointMoment().toBase(direction));
			}

			// Second pass over the same sequence: every node of every load gets a PointLoad with
			// the vectors built above, so two loads with one node each yield two PointLoads with
			// identical vectors.
			foreach (var load in nodeLoad)
			{
				foreach (var node in load.nodes)
				{
					loads.Add(new PointLoad(NodesImport.Convert(node), forcesDirection, momentsDirection, sameLcName, caseNameSet));
				}
			}

			return loads;
		}

		/// <summary>
		/// Handles a single node load.
		/// </summary>
		/// <param name="nodeload">The load to convert</param>
		/// <returns>A list of quadarial pointloads</returns>
		public static IEnumerable<PointLoad> Convert(LoadNode nodeload)
		{
			// Values are converted to base units here, as in the multi-load overload above.
			var unitConversions = UnitsConversionFactory.Conv();
			var loads = new List<PointLoad>();

			var forcesDirection = Vector3.Zero;
			var momentsDirection = Vector3.Zero;
			// Example: direction Y with value -10 gives (0, -10, 0) before conversion; YY fills
			// the same slot but goes to the moment vector.
			var direction = GetDirectionVector(nodeload.direction, nodeload.value);
			if (nodeload.direction < LoadDirection.XX)
				forcesDirection.Add(unitConversions.PointLoad().toBase(direction));
			else
				momentsDirection.Add(unitConversions.PointMoment().toBase(direction));


			foreach (var node in nodeload.nodes)
			{
				loads.Add(new PointLoad(NodesImport.Convert(node), forcesDirection, momentsDirection, nodeload.loadCase.name, false));
			}


			return loads;
		}
		
		/// <summary>
		/// Orientation is Global or Local from the axis type, replaced by Projected when
		/// isProjected is set; the normal comes from the load axis, or else the unit axis matching
		/// the direction.
		/// </summary>
		public static Load Convert(LoadBeam load, List<Guid> beamGuids)
		{
			var elemNames = load.elements.Select(e => ((Element1D) e).name).Distinct().ToList();

			var orientation = load.loadAxisType == LoadAxisType.Global ? LoadOrientation.Global : LoadOrientation.Local;

			if (load.isProjected)
				orientation = LoadOrientation.Projected;

			Vector3 normal;
			if (load.loadAxis != null)
				normal = GeometryImport.ToQuadaria3D(load.loadAxis.definition.normal);
			else
			{
				if (load.direction == LoadDirection.X || load.direction == LoadDirection.XX)
					normal = Vector3.UnitX;
				else if (load.direction == LoadDirection.Y || load.direction == LoadDirection.YY)
					normal = Vector3.UnitY;
				else
					normal = Vector3.UnitZ;
			}

			Vector3.Normalize(normal);


			if (load.loadType == BeamLoadType.Uniform || load.loadType == BeamLoadType.Linear)
			{
				var positions = load.positions;
				var values = load.values;
				//Test for uniform load
				if (load.values.Count == 1 && load.positions == null)
				{
					// A single value with no positions is uniform: value 5 becomes positions {0,
					// 1} and values {5, 5}.
					positions = new List<double> {0, 1};
					values = new List<double> {load.values[0], load.values[0]};
				}

				// All-zero loads produce no Quadaria load, and callers must handle the null.
				if (values.All(v => v == 0))
					return null;

				// Directions below XX are forces; XX, YY and ZZ give a moment.
				if (load.direction < LoadDirection.XX)
				{
					return new DistributedForce(elemNames, beamGuids, load.loadCase.name, orientation, normal, positions, values);
				}

				return new DistributedMoment(elemNames, beamGuids, load.loadCase.name, orientation, normal, positions, values);
			}

			if (load.loadType == BeamLoadType.Point)
			{
				// Only the first value and first position are used, with the value placed on the
				// direction's axis; other load types fall through to null.
				var force = Vector3.Zero;
				switch (load.direction)
				{
					case LoadDirection.X:
					case LoadDirection.XX:
						force.X += load.values[0];
						break;
					case LoadDirection.Y:
					case LoadDirection.YY:
						force.Y += load.values[0];
						break;
					case LoadDirection.Z:
					case LoadDirection.ZZ:
						force.Z += load.values[0];
						break;
				}

				if (load.direction < LoadDirection.XX)
				{
					return new ConcentratedForce(elemNames, beamGuids, load.loadCase.name, load.positions[0], force, orientation);
				}

				return new ConcentratedMoment(elemNames, beamGuids, load.loadCase.name, load.positions[0], force, orientation);
			}


			return null;
		}
		
		/// <summary>
		/// All loads must share one BeamLoadType; an empty list fails when types[0] is read.
		/// </summary>
		public static Load Convert(List<LoadBeam> loads, List<Guid> beamGuids)
		{
			var types = loads.Select(l => l.loadType).Distinct().ToList();
			if (types.Count > 1)
				throw new Exception("Failed to import different loadtypes as single load.");

			switch (types[0])
			{
				case BeamLoadType.Point:
					return BuildConcentratedLoad(loads, beamGuids);
				case BeamLoadType.Linear:
				case BeamLoadType.Uniform:
				case BeamLoadType.TriLinear:
					return BuildDistributedLoad(loads, beamGuids);
				case BeamLoadType.Patch:
					throw new Exception("Conversion of Speckle LoadBeam type 'Patch' not supported.");
				default:
					throw new Exception("Failed to convert provided element loads");
			}
		}

		public static Load Convert(LoadTranslationalGap load, List<Guid> beamGuids)
		{
			// LoadRotationalGap derives from LoadTranslationalGap, so it is tested first; without
			// this test every gap would import as translational.
			if (load is LoadRotationalGap rotGapLoad)
			{
				// Projected overrides the axis type; otherwise LoadAxisType is cast to
				// LoadOrientation by numeric value, so the two enums must agree in order.
				return new RotationalGap(
					rotGapLoad.Elements.Select(e => (string) e[Utilities.ElemIdKey]).ToList(),
					beamGuids,
					rotGapLoad.loadCase.name,
					rotGapLoad.Position,
					GeometryImport.ToQuadaria3D(rotGapLoad.Gaps),
					rotGapLoad.IsProjected ? LoadOrientation.Projected : (LoadOrientation) rotGapLoad.LoadAxisType);
			}

			var elemIds = load.Elements.Select(e => (string) e[Utilities.ElemIdKey]).ToList();
			return new TranslationalGap(
				elemIds,
				beamGuids,
				load.loadCase.name,
				load.Position,
				GeometryImport.ToQuadaria3D(load.Gaps),
				load.IsProjected ? LoadOrientation.Projected : (LoadOrientation) load.LoadAxisType);
		}

		public static Load Convert(LoadStrain load)
		{
			// LoadTemperature derives from LoadStrain, so it is tested first; its increment
			// travels as IncT rather than as Eps0.
			if (load is LoadTemperature tempLoad)
			{
				var elemIds = load.Elements.Select(e => (string) e[Utilities.ElemIdKey]).ToList();
				return new TemperatureLoad(
					elemIds,
					tempLoad.IncT,
					GeometryImport.ToQuadaria3D(tempLoad.Kappa0),
					tempLoad.loadCase.name);
			}

			var elemIdStrain = load.Elements.Select(e => (string) e[Utilities.ElemIdKey]).ToList();
			return new StrainLoad(
				elemIdStrain,
				GeometryImport.ToQuadaria3D(load.Eps0),
				GeometryImport.ToQuadaria3D(load.Kappa0),
				load.loadCase.name);
		}

		/// <summary>
		/// Puts val on the axis named by the direction, treating XX, YY and ZZ like X, Y and Z; for
		/// example (ZZ, 4) gives (0, 0, 4). Any other direction gives Vector3.Unset.
		/// </summary>
		public static Vector3 GetDirectionVector(LoadDirection direction, double val)
		{
			switch (direction)
			{
				case LoadDirection.X:
				case LoadDirection.XX:
					return new Vector3(val, 0, 0);
				case LoadDirection.Y:
				case LoadDirection.YY:
					return new Vector3(0, val, 0);
				case LoadDirection.Z:
				case LoadDirection.ZZ:
					return new Vector3(0, 0, val);
			}

			return Vector3.Unset;
		}

		/// <summary>
		/// Merges point beam loads into one concentrated force or moment; orientation, load case,
		/// position and force-or-moment kind come from the first load, and every load must match
		/// them or an exception is thrown.
		/// </summary>
		private static Load BuildConcentratedLoad(List<LoadBeam> loads, List<Guid> beamGuids)
		{
			var unitConversions = UnitsConversionFactory.Conv();
			var elemIds = loads.SelectMany(l => l.elements).Select(e => ((Element1D) e).name).Distinct().ToList();

			var orientation = loads[0].loadAxisType == LoadAxisType.Global ? LoadOrientation.Global : LoadOrientation.Local;
			if (loads[0].isProjected)
				orientation = LoadOrientation.Projected;

			var lcName = loads[0].loadCase.name;
			var combinedValue = Vector3.Zero;
			var position = loads[0].positions[0];
			var isMoment = loads[0].direction > LoadDirection.Z;

			foreach (var load in loads)
			{
				if (lcName != load.loadCase.name)
					throw new Exception("Failed to combine Concentrated Loads with different LC Names.");
				if (position != load.positions[0])
					throw new Exception("Failed to combine Concentrated Loads with different positions.");

				if (isMoment != load.direction > LoadDirection.Z)
					throw new Exception("Failed to combine Concentrated Loads: force switched to moment or vice versa");

				// Values add per axis: X = 2 and Z = -5 at one position give (2, 0, -5), converted
				// to base units once after the loop.
				switch (load.direction)
				{
					case LoadDirection.X:
					case LoadDirection.XX:
						combinedValue.X += load.values[0];
						break;
					case LoadDirection.Y:
					case LoadDirection.YY:
						combinedValue.Y += load.values[0];
						break;
					case LoadDirection.Z:
					case LoadDirection.ZZ:
						combinedValue.Z += load.values[0];
						break;
				}
			}

			if (!isMoment)
			{
				return new ConcentratedForce(
					elemIds,
					beamGuids,
					lcName,
					position,
					unitConversions.PointLoad().toBase(combinedValue),
					orientation
				);
			}

			return new ConcentratedMoment(
				elemIds,
				beamGuids,
				lcName,
				position,
				unitConversions.PointMoment().toBase(combinedValue),
				orientation
			);
		}

		/// <summary>
		/// Merges uniform, linear or trilinear beam loads into one distributed force or moment,
		/// using the first load's orientation, load case, positions and kind as the reference every
		/// load must match.
		/// </summary>
		private static Load BuildDistributedLoad(List<LoadBeam> loads, List<Guid> beamGuids)
		{
			var unitConversions = UnitsConversionFactory.Conv();
			var pL = unitConversions.PointLoad();
			var pM = unitConversions.PointMoment();

			var elemIds = loads.SelectMany(l => l.elements).Select(e => ((Element1D) e).name).Distinct().ToList();

			var orientation = loads[0].loadAxisType == LoadAxisType.Global ? LoadOrientation.Global : LoadOrientation.Local;
			if (loads[0].isProjected)
				orientation = LoadOrientation.Projected;

			var lcName = loads[0].loadCase.name;
			var normal = Vector3.Zero;
			// One slot per station: two for a uniform first load, otherwise one per value.
			var combinedValues = Enumerable.Repeat(Vector3.Zero, loads[0].positions == null && loads[0].values.Count == 1 ? 2 : loads[0].values.Count).ToList();
			var positions = loads[0].positions ?? new List<double> {0, 1};
			var isMoment = loads[0].direction > LoadDirection.Z;

			if (loads[0].loadAxis != null)
				normal = GeometryImport.ToQuadaria3D(loads[0].loadAxis.definition.normal);

			// Without a load axis, the normal is built from the summed values per axis, so it
			// points along the combined load.
			var hasNormal = loads[0].loadAxis != null;

			foreach (var load in loads)
			{
				var loadPositions = load.positions;
				var loadValues = load.values;
				//Test for uniform load
				if (loadValues.Count == 1 && loadPositions == null)
				{
					loadPositions = new List<double> {0, 1};
					loadValues = new List<double> {loadValues[0], loadValues[0]};
				}

				if (lcName != load.loadCase.name)
					throw new Exception("Failed to combine Distributed Loads with different LC Names.");

				// Checks only as many positions as the first load has, so a later load with fewer
				// positions fails with an index error.
				for (var p = 0; p < positions.Count; p++)
					if (positions[p] != loadPositions[p])
						throw new Exception("Failed to combine Distributed Loads with different positions.");

				if (isMoment != load.direction > LoadDirection.Z)
					throw new Exception("Failed to combine Distributed Loads: force switched to moment or vice versa");

				// Adds each station's value into the axis of its direction; a later load with more
				// values than there are slots fails here.
				for (var i = 0; i < loadValues.Count; i++)
				{
					var tempVal = combinedValues[i];
					switch (load.direction)
					{
						case LoadDirection.X:
						case LoadDirection.XX:
							if (!hasNormal) normal[0] += loadValues[i];
							tempVal[0] += loadValues[i];
							break;
						case LoadDirection.Y:
						case LoadDirection.YY:
							if (!hasNormal) normal[1] += loadValues[i];
							tempVal[1] += loadValues[i];
							break;
						case LoadDirection.Z:
						case LoadDirection.ZZ:
							if (!hasNormal) normal[2] += loadValues[i];
							tempVal[2] += loadValues[i];
							break;
					}

					combinedValues[i] = tempVal;
				}
			}

			// Each station keeps only the length of its converted vector, so magnitudes are
			// non-negative and direction lives in the normal. Example: X {3, 3} plus Z {4, 4} with
			// no axis gives stations (3, 0, 4), length 5 before unit scaling, and normal (0.6, 0,
			// 0.8).
			var magnitudes = new List<double>();
			foreach (var vector in combinedValues)
			{
				var val = isMoment ? pM.toBase(vector) : pL.toBase(vector);
				magnitudes.Add(val.Length);
			}

			// Test for 0 loads
			if (magnitudes.All(v => v == 0))
				return null;
			
			// Normalizing after the zero test means a zero normal is never normalized.
			normal = Vector3.Normalize(normal);

			if (!isMoment)
			{
				return new DistributedForce(
					elemIds,
					beamGuids,
					lcName,
					orientation,
					normal,
					positions,
					magnitudes);
			}

			return new DistributedMoment(
				elemIds,
				beamGuids,
				lcName,
				orientation,
				normal,
				positions,
				magnitudes);
		}
	}
}
