using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

using Quadaria.Geometry.Collections;
using Quadaria.Utilities;

namespace Quadaria.Geometry.Intersection
{
	/// <summary>
	/// Static class providing methods to compute intersections and splits between collected curves, `PolyLine3` and `Line`.
	/// </summary>
	public static class CurveIntersection
	{
        /// <summary>
        /// Tolerance handed to Split when cutting targets; parameters closer than this are treated
        /// as the same cut.
        /// </summary>
        public static double ToleranceSplit = 1e-6;

		private const double DEFAULT_LIMIT_DISTANCE = 1e-6;
		private const int AABBTREE_MAX_ELEMENTS_PER_LEAF = 4;
		/// <summary>
		/// Combined count of targets and cutters above which targets are processed with
		/// Parallel.For.
		/// </summary>
		private const int PARALLELISM_THRESHOLD = 20;

        #region public methods

		// Computes intersection between `targets` and `cutters` and splits the `targets` by the found intersections.
		public static IList<IIntersectableCurve> IntersectAndSplit(IList<IIntersectableCurve> targets, IList<IIntersectableCurve> cutters, double limitDistance = DEFAULT_LIMIT_DISTANCE)
		{
			// Cutters are reduced to single segments so each box in the tree holds one segment,
			// and tree indices map directly into explodedCutters.
			IList<IIntersectableCurve> explodedCutters = Explode(cutters);

			// Boxes are inflated by limitDistance so that curves touching within tolerance are
			// still returned by the tree query.
			var bboxes = new List<BoundingBox3>(explodedCutters.Count);
			foreach (IIntersectableCurve curve in explodedCutters)
				bboxes.Add(curve.GetBoundingBox().Inflate(limitDistance));
			var tree = new Collections.AABBTree(bboxes, AABBTREE_MAX_ELEMENTS_PER_LEAF);

			// The threshold compares the unexploded cutter count, so a few polylines with many
			// segments still take the sequential path.
			if (targets.Count + cutters.Count <= PARALLELISM_THRESHOLD)
				return IntersectAndSplit(targets, explodedCutters, tree, limitDistance);
			else
				return IntersectAndSplitParallel(targets, explodedCutters, tree, limitDistance);
		}

		// Computes intersection between `targets` and `cutters` and splits the `targets` by the found intersections.
		private static IList<IIntersectableCurve> IntersectAndSplit(IList<IIntersectableCurve> targets, IList<IIntersectableCurve> cutters, AABBTree tree, double limitDistance)
		{
			// Results keep the order of targets, with exactly one split curve per target.
			IIntersectableCurve[] newTargets = new IIntersectableCurve[targets.Count];

			for (int index = 0; index < targets.Count; ++index)
				newTargets[index] = IntersectAndSplit(targets[index], cutters, tree, limitDistance);

			return newTargets;
		}

		// Computes intersection between `targets` and `cutters` and splits the `targets` by the found intersections.
		// Parallelized version.
		private static IList<IIntersectableCurve> IntersectAndSplitParallel(IList<IIntersectableCurve> targets, IList<IIntersectableCurve> cutters, AABBTree tree, double limitDistance)
		{
			IIntersectableCurve[] newTargets = new IIntersectableCurve[targets.Count];

			// Each iteration writes only its own slot, and the tree and cutters are only read, so
			// no locking is used.
			Parallel.For(0, targets.Count, index =>
			{
				newTargets[index] = IntersectAndSplit(targets[index], cutters, tree, limitDistance);
			});

			return newTargets;
		}

		// Computes intersection between `targets` and `cutters` and splits the `target` by the found intersections.
		private static IIntersectableCurve IntersectAndSplit(IIntersectableCurve target, IList<IIntersectableCurve> cutters, AABBTree tree, double limitDistance = DEFAULT_LIMIT_DISTANCE)
		{
			BoundingBox3 bbox = target.GetBoundingBox().Inflate(limitDistance);
			IList<int> indices = tree.QueryIndices(bbox);

			// Parameters are rounded to 10 decimals before being added, so hits found twice from
			// adjacent segments collapse into one split parameter.
			HashSet<double> parameters = new HashSet<double>();
			foreach (int index in indices)
			{
				var intersections = target.Intersect(cutters[index]);
				// A null enumerable or a null element means that pair produced no usable result,
				// and it is skipped.
				if (intersections == null)
					continue;

				foreach (var intersection in intersections)
				{
					if (intersection == null)
						continue;
					if (intersection.IsPoint)
						parameters.Add(Math.Round(intersection.ParameterA, 10));
					else
					{
						parameters.Add(Math.Round(intersection.OverlapA.Min, 10));
						parameters.Add(Math.Round(intersection.OverlapA.Max, 10));
					}
				}
			}

			return target.Split(parameters, ToleranceSplit);
		}

		// Computes intersection between `curveA` and `curveB` when `curveA` is a line or a polyline;
		// other curve types bring no intersection of their own here.
		public static IEnumerable<ICurveIntersectionResult> Intersect(this IIntersectableCurve curveA, IIntersectableCurve curveB)
		{
			switch (curveA)
			{
				case Line3 line:
					return Line(line, curveB);
				case PolyLine3 polyline:
					return Polyline(polyline, curveB);
				default:
					throw new NotImplementedException("Intersecting " + curveA.GetType().Name + " with "
						+ curveB.GetType().Name + " is not implemented.");
			}
		}

		// Computes intersection between a `Line` and an `IIntersectableCurve`.
		public static IEnumerable<ICurveIntersectionResult> Line(Line3 line, IIntersectableCurve curve)
		{
			switch (curve)
			{
				case Line3 curveLine:
					return new ICurveIntersectionResult[] { LineLine(line, curveLine, DEFAULT_LIMIT_DISTANCE) };
				case PolyLine3 polyline:
					return LinePolyline(line, polyline);
				default:
					// Unknown curve types do their own intersection against the line, and A and B
					// are flipped back so the line stays curve A.
					return IntersectExternal(line, curve);
			}
		}

		// Computes intersection between `lineA` and `lineB`.
		public static ICurveIntersectionResult? LineLine(Line3 lineA, Line3 lineB, double limitDistance = DEFAULT_LIMIT_DISTANCE)
		{
			Vector3 tA = lineA.Tangent;
			Vector3 tB = lineB.Tangent;
			double lengthA = tA.Length;
			double lengthB = tB.Length;

			// To properly calculate the intersection, all lines have to have length not shorter than `limitDistance`.
			if (lengthA < limitDistance || lengthB < limitDistance)
				return null;

			// Unitize the tangents and determine if the lines are parallel or not.
			double crossAB = Vector3.CrossProduct(tA, tB).Length / (lengthA * lengthB);
			tA.Unitize();
			tB.Unitize();

			if (crossAB < limitDistance)
			{   // cross product is zero => lines are linearly dependent.

				// If the cross product between connecting vector of lines and any tangent
				// is larger than `limitDistance`, then linear interpolation is not possible.
				Vector3 connect = lineB.PointAtStart - lineA.PointAtStart;
				// Parallel lines that are farther apart than limitDistance have no common points.
				if (Vector3.CrossProduct(tA, connect).Length > limitDistance)
					return null;

				// limitDistance is not passed on here; the default tolerance is always used.
				return LineLineOverlap(lineA, lineB, tA, tB, lengthA, lengthB, DEFAULT_LIMIT_DISTANCE);
			}
			else
			{
				return LineLineIntersection(lineA, lineB, tA, tB, lengthA, lengthB, DEFAULT_LIMIT_DISTANCE);
			}
		}

		// Determines the intersection point between two lines.
		private static ICurveIntersectionResult? LineLineIntersection(Line3 lineA, Line3 lineB, Vector3 unitA, Vector3 unitB, double lengthA, double lengthB, double limitDistance = DEFAULT_LIMIT_DISTANCE)
		{
			Vector3 offset = lineA.PointAtStart - lineB.PointAtStart;
			double dot = unitA * unitB;
			double offsetA = unitA * offset;
			double offsetB = unitB * offset;

			// Solve the following system of linear functions to obtain the parameter at the intersection point.
			// a1 * t - a2 * s = -b1
			// a2 * t - 1 * s = -b2
			double det = 1 - dot * dot;
			double paramA = (dot * offsetB - offsetA) / det;
			double paramB = (offsetB - dot * offsetA) / det;

			// Normalize parameters.
			paramA /= lengthA;
			paramB /= lengthB;

			// Clamp just in case the parameters are slightly out of [0; 1].
			paramA = Utils.ClampNormalized(paramA);
			paramB = Utils.ClampNormalized(paramB);

			Point3 pointA = lineA.PointAt(paramA);
			Point3 pointB = lineB.PointAt(paramB);

			// Clamping can move the closest points apart, so skew lines or lines crossing outside
			// a segment are rejected by this distance test.
			if (pointA.DistanceTo(pointB) > limitDistance)
				return null;

			return new CurveIntersectionResult(false, true, null, null, paramA, paramB, pointA, default, pointB, default);
		}

		// Determines the intersection interval of two overlapping lines.
		private static ICurveIntersectionResult? LineLineOverlap(Line3 lineA, Line3 lineB, Vector3 unitA, Vector3 unitB, double lengthA, double lengthB, double limitDistance = DEFAULT_LIMIT_DISTANCE)
		{
			// Calculate parameters of B's vertices in projection of A on A's linear function.
			Point3 pointStart = lineA.PointAtStart;
			Point3 pointConnect = lineB.PointAtStart;
			Point3 pointOther = lineB.PointAtEnd;

			// B's end points are projected onto A as 0..1 parameters of A and then ordered, so
			// opposite-direction lines give the same interval.
			double paramA = (pointConnect - pointStart) * unitA / lengthA;
			double paramB = (pointOther - pointStart) * unitA / lengthA;
			if (paramA > paramB)
			{
				double help = paramA;
				paramA = paramB;
				paramB = help;
			}

			double clampA = Utils.ClampNormalized(paramA);
			double clampB = Utils.ClampNormalized(paramB);
			// After clamping to A, an interval lying fully outside A gives clampA > clampB, which
			// means there is no overlap.
			if (clampA > clampB + limitDistance)
				return null;

			// Calculate parameters of A's vertices in projection on B's linear function.
			Point3 pointClampA = lineA.PointAt(clampA);
			Point3 pointClampB = lineA.PointAt(clampB);

			// Clamped ends of A are projected back onto B; sorting keeps OverlapB ascending even
			// when the directions are opposite.
			double overlapB1 = (pointClampA - pointConnect) * unitB / lengthB;
			double overlapB2 = (pointClampB - pointConnect) * unitB / lengthB;
			if(overlapB1 > overlapB2)
			{
				double help = overlapB1;
				overlapB1 = overlapB2;
				overlapB2 = help;
			}

			return new CurveIntersectionResult(
				true,
				false,
				new Interval3(clampA, clampB),
				new Interval3(overlapB1, overlapB2),
				clampA,
				overlapB1,
				pointClampA,
				pointClampB,
				lineB.PointAt(overlapB1),
				lineB.PointAt(overlapB2)
			);
		}

		// Computes the intersection between a `Line` and a `PolyLine3`.
		public static IEnumerable<ICurveIntersectionResult> LinePolyline(Line3 line, PolyLine3 polyline)
		{
			// The polyline is computed as curve A and then flipped, so the line becomes curve A in
			// the results.
			return FlipParameterAB(PolylineLine(polyline, line, DEFAULT_LIMIT_DISTANCE));
		}

		// Computes the intersection between a `PolyLine3` and an `IIntersectableCurve`.
		public static IEnumerable<ICurveIntersectionResult> Polyline(PolyLine3 polyline, IIntersectableCurve curve)
		{
			switch (curve)
			{
				case Line3 line:
					return PolylineLine(polyline, line, DEFAULT_LIMIT_DISTANCE);
				case PolyLine3 otherPolyline:
					return PolylinePolyline(polyline, otherPolyline, DEFAULT_LIMIT_DISTANCE);
				default:
					return IntersectExternal(polyline, curve);
			}
		}

		// Computes the intersection between a `PolyLine3` and a `Line`.
		public static IEnumerable<ICurveIntersectionResult> PolylineLine(PolyLine3 polyline, Line3 line, double limitDistance = DEFAULT_LIMIT_DISTANCE)
		{
			// Polyline must have at least 2 points.
			if (polyline == null || polyline.PointCount < 2)
			{
				// A single null element signals invalid input to callers, in place of an empty
				// sequence.
				yield return null;

				yield break;
			}

			// Calculate segments of the polyline and their respective lengths.
			var segments = polyline.GetSegments();
			int segmentCount = segments.Count;
			double[] segmentLengths = new double[segmentCount];
			// cumulativeLengths[i] holds the polyline length before segment i; for segment lengths
			// 2 and 3 it is {0, 2, 5}.
			double[] cumulativeLengths = new double[segmentCount + 1];

			// Initialize total length and cumulative lengths.
			for (int index = 0; index < segmentCount; ++index)
			{
				Line3 segment = segments[index];
				double length = segment.Length;
				segmentLengths[index] = length;
				cumulativeLengths[index + 1] = cumulativeLengths[index] + length;
			}
			double totalLength = cumulativeLengths[segmentCount];

			#region Local functions
			// Processes parameter from a local segment to parameter over whole polyline.
			double GetParameter(double localParam, int segmentIndex)
			{
				double clamped = Utils.ClampNormalized(localParam);

				// If the total length is shorter than `limitDistance`, divide evenly between all segments
				if (totalLength <= limitDistance)
					return (segmentIndex + clamped) / Math.Max(1, segmentCount);
				else
				{
					double start = cumulativeLengths[segmentIndex];
					double lenght = segmentLengths[segmentIndex];

					// Maps a local segment parameter to a length-proportional global one; with
					// lengths 2 and 3, segment 1 at 0.5 gives (2+1.5)/5 = 0.7.
					return (start + clamped * lenght) / totalLength;
				}
			}
			#endregion // Local functions

			// Calculate the actual intersections and return
			for (int index = 0; index < segmentCount; ++index)
			{
				// The segment is curve A, so ParameterA is local to the segment and ParameterB
				// already refers to the whole line.
				var result = LineLine(segments[index], line, DEFAULT_LIMIT_DISTANCE);

				if (result == null)
					continue;

				if (result.IsPoint)
				{
					double param = GetParameter(result.ParameterA, index);

					yield return new CurveIntersectionResult(
						false,
						true,
						null,
						null,
						param,
						result.ParameterB,
						result.PointA,
						default,
						result.PointB,
						default
					);
				}
				else
				{
					double paramStart = GetParameter(result.OverlapA.Min, index);
					double paramEnd = GetParameter(result.OverlapA.Max, index);

					yield return new CurveIntersectionResult(
						true,
						false,
						new Interval3(paramStart, paramEnd),
						result.OverlapB,
						GetParameter(result.ParameterA, index),
						result.ParameterB,
						result.PointA,
						result.PointA2,
						result.PointB,
						result.PointB2
					);
				}
			}
		}

		[SuppressMessage("Minor Code Smell", "S1168:Empty arrays and collections should be returned instead of null", Justification = "Enumerables should not have null checks, but at least one Null is necessary to discern success or failure.")]
		[SuppressMessage("Major Bug", "S2589:Boolean expressions should not be gratuitous", Justification = "All deals with struct Nullable are incorrectly flagged.")]
		// Computes the intersection between a `PolyLine3` and another `PolyLine3`.
		public static IEnumerable<ICurveIntersectionResult> PolylinePolyline(PolyLine3 polylineA, PolyLine3 polylineB, double limitDistance = DEFAULT_LIMIT_DISTANCE)
		{
			// Both polylines must have at least 2 points.
			if (polylineA.PointCount < 2 || polylineB.PointCount < 2)
			{
				yield return null;

				yield break;
			}

			// Calculate segments of the polylines and their respective lengths.
			var segmentsA = polylineA.GetSegments();
			var segmentsB = polylineB.GetSegments();

			int segmentCountA = segmentsA.Count;
			int segmentCountB = segmentsB.Count;

			double[] segmentLengthsA = new double[segmentCountA];
			double[] segmentLengthsB = new double[segmentCountB];

			double[] cumulativeLengthsA = new double[segmentCountA + 1];
			double[] cumulativeLengthsB = new double[segmentCountB + 1];


			// Initialize total length and cumulative lengths of A. Length of B.
			for (int index = 0; index < segmentCountA; ++index)
			{
				Line3 segment = segmentsA[index];
				double length = segment.Length;
				segmentLengthsA[index] = length;
				cumulativeLengthsA[index + 1] = cumulativeLengthsA[index] + length;
			}
			double totalLengthA = cumulativeLengthsA[segmentCountA];

			// Initialize cumulative lenghts of B.
			for (int index = 0; index < segmentCountB; ++index)
			{
				Line3 segment = segmentsB[index];
				double length = segment.Length;
				segmentLengthsB[index] = length;
				cumulativeLengthsB[index + 1] = cumulativeLengthsB[index] + length;
			}
			double totalLengthB = cumulativeLengthsB[segmentCountB];


			// Insert B curves into tree and inflate their bounding boxes by `limitDistance`.
			List<BoundingBox3> bboxes = new List<BoundingBox3>(segmentCountB);
			for (int index = 0; index < segmentCountB; ++index)
				bboxes.Add(segmentsB[index].GetBoundingBox().Inflate(limitDistance));
			// Only B's segments go into the tree; each A segment queries it, so only pairs with
			// close boxes are tested.
			AABBTree tree = new AABBTree(bboxes, AABBTREE_MAX_ELEMENTS_PER_LEAF);

			#region Local functions

			// Processes parameter from a local segment to parameter over whole polyline.
			double GetParameter(double localParam, int segmentIndex, int segmentCount, IReadOnlyList<double> segmentLengths, IReadOnlyList<double> cumulativeLengths, double totalLength)
			{
				double clamped = Utils.ClampNormalized(localParam);

				// if the total length is shorter than 'limitDistance', divide evenly between all segments
				if (totalLength <= limitDistance)
					return (segmentIndex + clamped) / Math.Max(1, segmentCount);
				else
				{
					double start = cumulativeLengths[segmentIndex];
					double lenght = segmentLengths[segmentIndex];

					return (start + clamped * lenght) / totalLength;
				}
			}
			#endregion // Local functions

			// Calculate the actual intersections and return.
			for (int indexA = 0; indexA < segmentCountA; ++indexA)
			{
				var currentBB = segmentsA[indexA].GetBoundingBox();
				var intersections = tree.QueryIndices(currentBB.Inflate(limitDistance));

				foreach (int indexB in intersections)
				{
					var result = LineLine(segmentsA[indexA], segmentsB[indexB], DEFAULT_LIMIT_DISTANCE);

					if (result == null)
						continue;

					if (result.IsPoint)
					{
						double paramA = GetParameter(result.ParameterA, indexA, segmentCountA, segmentLengthsA, cumulativeLengthsA, totalLengthA);
						double paramB = GetParameter(result.ParameterB, indexB, segmentCountB, segmentLengthsB, cumulativeLengthsB, totalLengthB);

						yield return new CurveIntersectionResult(
							false,
							true,
							null,
							null,
							paramA,
							paramB,
							result.PointA,
							default,
							result.PointB,
							default
						);
					}
					else
					{
						double paramA1 = GetParameter(result.OverlapA.Min, indexA, segmentCountA, segmentLengthsA, cumulativeLengthsA, totalLengthA);
						double paramA2 = GetParameter(result.OverlapA.Max, indexA, segmentCountA, segmentLengthsA, cumulativeLengthsA, totalLengthA);
						double paramB1 = GetParameter(result.OverlapB.Min, indexB, segmentCountB, segmentLengthsB, cumulativeLengthsB, totalLengthB);
						double paramB2 = GetParameter(result.OverlapB.Max, indexB, segmentCountB, segmentLengthsB, cumulativeLengthsB, totalLengthB);

						yield return new CurveIntersectionResult(
							true,
							false,
							new Interval3(paramA1, paramA2),
							new Interval3(paramB1, paramB2),
							GetParameter(result.ParameterA, indexA, segmentCountA, segmentLengthsA, cumulativeLengthsA, totalLengthA),
							GetParameter(result.ParameterB, indexB, segmentCountB, segmentLengthsB, cumulativeLengthsB, totalLengthB),
							result.PointA,
							result.PointA2,
							result.PointB,
							result.PointB2
						);
					}
				}
			}
		}
		#endregion


		#region utilities

		// Explode all IIntersectableCurves in list of curves.
		private static IList<IIntersectableCurve> Explode(IEnumerable<IIntersectableCurve> curves)
		{
			List<IIntersectableCurve> segments = new List<IIntersectableCurve>();

			// Explode all curves into lines.
			foreach (var cutter in curves)
			{
				switch (cutter)
				{
					case Line3 line:
						segments.Add(line);
						break;
					case PolyLine3 polyline:
						// Segments are added individually so that each one gets its own tree box.
						segments.AddRange(polyline.GetSegments().Select(c => (IIntersectableCurve)c));
						break;
					case ICurve curve:
						segments.AddRange(curve.Explode().Select(c => (IIntersectableCurve)c));
						break;
					default:
						// Any curve that is not a line, polyline or ICurve cannot be exploded, and
						// the whole call fails.
						throw new Exception("Failed to explode cutters.");
				}
			}

			return segments;
		}

		// Changes the order of intersection results in the enumerable `results` to B->A from A->B.
		private static IEnumerable<ICurveIntersectionResult?> FlipParameterAB(IEnumerable<ICurveIntersectionResult?> results)
		{
			foreach (var result in results)
			{
				if (result == null)
				{
					// Null markers are passed through so callers can still tell failure apart from
					// no intersections.
					yield return null;
					continue;
				}

				yield return new CurveIntersectionResult(result.IsOverlap, result.IsPoint, result.OverlapB, result.OverlapA, result.ParameterB, result.ParameterA, result.PointB, result.PointB2, result.PointA, result.PointA2);
			}
		}

		// Changes the order of intersection results of `curveA` intersecting `curveB`.
		private static IEnumerable<ICurveIntersectionResult> IntersectExternal(IIntersectableCurve curveA, IIntersectableCurve curveB)
		{
			// curveB computes the result with itself as A, so the flip puts curveA back in the A
			// slots.
			return FlipParameterAB(curveB.Intersect(curveA));
		}
		#endregion
	}
}
