using System;
using System.Collections.Generic;
using Quadaria.Geometry.Collections;
using Quadaria.Utilities;

namespace Quadaria.Geometry.Intersection
{
	/// <summary>
	/// This class contains methods to intersect basic curve geometry primitives.
	/// </summary>
	public static class CurveIntersections
	{
		/// <summary>
		/// Per-call cache for PolylineLine: segment lengths, their running sums and the total, so
		/// each hit can be mapped from segment parameter to whole-polyline parameter without
		/// re-measuring.
		/// </summary>
		private struct PolylineQueryContext
		{
			/// <summary>
			/// Holds segmentCount + 1 entries; entry i is the length of all segments before segment
			/// i, and entry 0 is always zero.
			/// </summary>
			public double[] cumulativeLengths;
			public double[] segmentLengths;
			public double totalLength;
			public int segmentCount;
			public double tolerance;
		}

		/// <summary>
		/// Only carries the tolerance; the per-polyline length arrays are passed separately because
		/// two polylines are mapped in the same query.
		/// </summary>
		private struct PolylinePolylineQueryContext
		{
			public double tolerance;
		}

		#region curve - curve

		#region Line - Line

		/// <summary>
		/// Computes the intersection between two lines, handling parallel lines and overlaps and regular intersection.
		/// </summary>
		/// <param name="lineA">First line for intersection.</param>
		/// <param name="lineB">Second line for intersection.</param>
		/// <param name="tolerance">Distance tolerance used to determine intersections overlaps.</param>
		/// <param name="angleTolerance">
		/// Angle tolerance used to discriminate between non-parallel and parallel lines.
		/// </param>
		/// <returns>
		/// The result of the intersection; if the intersection does not exist, the result is <c>null</c>.
		/// </returns>
		#nullable enable
		public static CurveIntersectionResult? LineLine(Line3 lineA, Line3 lineB, double tolerance, double angleTolerance)
		{
			// get unitized line vectors
			Vector3 vectorA = lineA.Tangent;
			// Tangent vectors are used unnormalized first, so their lengths give the line lengths
			// needed later to turn distances into 0..1 parameters.
			Vector3 vectorB = lineB.Tangent;
			// These lengths are captured before Unitize so they stay the real line lengths.
			double lengthA = vectorA.Length;
			double lengthB = vectorB.Length;

			// return no intersection if the lines are degenerated
			if (lengthA < tolerance || lengthB < tolerance)
				return null;

			// compute the vector cross product
			double angle = Vector3.CrossProduct(vectorA, vectorB).Length / (lengthA * lengthB);

			// normalized vectors
			vectorA.Unitize();
			// Both directions must be unit length from here on, because the collinear test and
			// both helpers assume unit vectors.
			vectorB.Unitize();

			// check collinear lines
			if (angle < angleTolerance)
			{
				// Parallel lines are only collinear if B's start lies on A's infinite line; the
				// cross product with a unit vector gives that perpendicular distance.
				Vector3 ab = lineB.PointAtStart - lineA.PointAtStart;
				if (Vector3.CrossProduct(vectorA, ab).Length > tolerance)
					return null;

				// the lines are collinear and overlap
				return LineLineOverlap(lineA, lineB, vectorA, vectorB, lengthA, lengthB, tolerance);
			}

			// the lines intersects in a point
			return LineLineIntersection(lineA, lineB, vectorA, vectorB, lengthA, lengthB, tolerance);
		}

		/// <summary>
		/// This method solves a general intersection problem between two non collinear lines.
		/// See 3D intersection algorithms in Andrew Forrest's SIGGRAPH '87 paper - 'Geometric Concepts for Geometric Modeling'.
		/// Reference Sechelmann's Rhinoceros ExtendedMath lib.
		/// This computation assumes unitized vectors and finite, non-zero length lines.
		/// </summary>
		/// <param name="lineA">The first line for intersection.</param>
		/// <param name="lineB">The second line for intersection.</param>
		/// <param name="unitA">The unit direction vectors of tested line A</param>
		/// <param name="unitB">The unit direction vectors of tested line B</param>
		/// <param name="lengthA">The length of the first line to test.</param>
		/// <param name="lengthB">The length of the second line to test.</param>
		/// <param name="tolerance">Distance tolerance used to determine the intersection overlaps.</param>
		/// <returns>The result of the intersection; if the intersection does not exist, the result is <c>null</c>.</returns>
		private static CurveIntersectionResult? LineLineIntersection(Line3 lineA, Line3 lineB,
		  Vector3 unitA, Vector3 unitB, double lengthA, double lengthB, double tolerance)
		{
			// Closest points of two infinite lines: with unit directions, divisor is 1 - cos²,
			// which is not near zero because parallel pairs were sent to the overlap branch.
			Vector3 ab = lineA.PointAtStart - lineB.PointAtStart;

			double uaDotUb = unitA * unitB;
			double uaDotAb = unitA * ab;
			double ubDotAb = unitB * ab;

			double divisor = 1.0 - uaDotUb * uaDotUb;
			// d0 and d1 are signed distances along each line from its start, so dividing by the
			// length gives a normalized parameter, e.g. d0 = 2.5 on a line of length 10 gives t0 =
			// 0.25.
			double d0 = (uaDotUb * ubDotAb - uaDotAb) / divisor;
			double d1 = (ubDotAb - uaDotUb * uaDotAb) / divisor;

			double t0 = d0 / lengthA;
			double t1 = d1 / lengthB;

			// Clamping to the segment ends means lines whose infinite closest points lie outside
			// either segment are then judged by the end points, and are rejected below unless
			// those are within tolerance.
			t0 = Utils.ClampNormalized(t0);
			t1 = Utils.ClampNormalized(t1);

			Point3 pointA = lineA.PointAt(t0);
			Point3 pointB = lineB.PointAt(t1);

			// The two clamped points are compared, so a hit needs both segments to actually come
			// within tolerance of each other, not just their infinite extensions.
			if (pointA.DistanceTo(pointB) > tolerance)
				return null;

			return new CurveIntersectionResult(isOverlap: false, isPoint: true, overlapA: null, overlapB: null,
				_parameterA: t0, _parameterB: t1, _pointA: pointA, _pointA2: new Point3(),
				_pointB: pointB, _pointB2: new Point3());
		}

		/// <summary>
		/// Computes the intersection between two collinear and overlapping lines.
		/// This methods assumes unitized vectors and finite, non-zero length lines.
		/// </summary>
		/// <param name="lineA">The first line for intersection.</param>
		/// <param name="lineB">The second line for intersection.</param>
		/// <param name="unitA">The unit direction vectors of tested line A</param>
		/// <param name="unitB">The unit direction vectors of tested line B</param>
		/// <param name="lengthA">The length of the first line to test.</param>
		/// <param name="lengthB">The length of the second line to test.</param>
		/// <param name="tolerance">Distance tolerance used to determine the intersection overlaps.</param>
		/// <returns>The result of the intersection; if the intersection does not exist, the result is <c>null</c>.</returns>
		private static CurveIntersectionResult? LineLineOverlap(Line3 lineA, Line3 lineB,
		  Vector3 unitA, Vector3 unitB, double lengthA, double lengthB, double tolerance)
		{
			// compute the projection of lineB's start and end points onto lineA.
			Point3 start1 = lineA.PointAtStart;
			// Both of B's end points are projected onto A, giving B's extent in A's 0..1 parameter
			// space.
			Point3 p0b = lineB.PointAtStart;
			Point3 p1b = lineB.PointAtEnd;

			// compute projection parameters along lineA
			double t0 = (p0b - start1) * unitA / lengthA;
			// Values outside 0..1 mean that end of B reaches past A, e.g. -0.5 lies half of A's
			// length before A's start.
			double t1 = (p1b - start1) * unitA / lengthA;

			// ensure t0 < t1
			if (t0 > t1)
			{
				// B may run opposite to A, so its projected parameters are reordered to form an
				// interval.
				double temp = t0;
				t0 = t1;
				t1 = temp;
			}

			// define tolerance in parameter space
			double lenTolRatio = tolerance / Math.Max(lengthA, 1e-12);

			// compute reasonable overlap taking into account the length of the two lines
			double cutT0 = Math.Max(0, t0);
			// The overlap is the intersection of [0, 1] with B's projected interval.
			double cutT1 = Math.Min(1, t1);

			// check  whether the overlap is at least less than the tolerance
			if ((cutT1 < (cutT0 - lenTolRatio)))
				return null;

			// normalized parameters of the overlap on line A
			double u0 = Utils.ClampNormalized(cutT0);
			// Clamping also folds a slightly inverted interval from the tolerance case back so u0
			// and u1 stay inside 0..1.
			double u1 = Utils.ClampNormalized(cutT1);
			Point3 pA0 = lineA.PointAt(u0);
			Point3 pA1 = lineA.PointAt(u1);

			// project pA0 and pA1 onto line B to get corresponding overlap
			// project along lineB
			double vB0 = (pA0 - p0b) * unitB / lengthB;
			// The overlap end points on A are measured along B from B's start, giving B's matching
			// parameters.
			double vB1 = (pA1 - p0b) * unitB / lengthB;

			double u0B = Utils.ClampNormalized(vB0);
			double u1B = Utils.ClampNormalized(vB1);

			// If B runs opposite to A the mapped values come out reversed, so they are reordered
			// into an increasing interval.
			double uStart = Math.Min(u0B, u1B);
			double uEnd = Math.Max(u0B, u1B);

			return new CurveIntersectionResult(isOverlap: true, isPoint: false,
			  overlapA: new Interval3(u0, u1), overlapB: new Interval3(uStart, uEnd),
			  _parameterA: u0, _parameterB: uStart,
			  _pointA: pA0, _pointA2: pA1, _pointB: lineB.PointAt(uStart), _pointB2: lineB.PointAt(uEnd));
		}
		#endregion

		#region Line - Plane

		/// <summary>
		/// Computes an intersection between a line and a plane.
		/// </summary>
		/// <param name="line">The infinite line to test.</param>
		/// <param name="plane">The infinite plane to test.</param>
		/// <param name="angleTolerance">
		/// Angle tolerance used to discriminate between non-parallel and parallel line and plane.
		/// </param>
		/// <returns>
		/// The result of the intersection; if the curves do not intersect, the result is <c>null</c>.
		/// </returns>
		public static CurveIntersectionResult? LinePlane(Line3 line, Plane3 plane, double angleTolerance)
		{
			// Dot of the line direction with the normal is the rate the line approaches the plane;
			// near zero means parallel and no single hit point.
			Vector3 normal = plane.Normal;
			double angle = Vector3.DotProduct(line.Direction, normal);

			// test angle
			if (Math.Abs(angle) < angleTolerance)
				return null;

			Vector3 delta = (line.PointAtStart - plane.Origin);
			// Solves start + d0·direction on the plane; d0 is in units of the direction vector, so
			// it is a 0..1 line parameter only if Direction spans start to end.
			double d0 = -(normal * delta) / angle;
			Point3 intersection = line.PointAt(d0);

			// The point is taken at the unclamped d0, so it can lie beyond the line's end while
			// the stored parameter is clamped to 0..1.
			return new CurveIntersectionResult(isOverlap: false, isPoint: true,
				overlapA: null, overlapB: null,
				_parameterA: Utils.ClampNormalized(d0), _parameterB: 0,
				_pointA: intersection, _pointA2: new Point3(),
				_pointB: new Point3(), _pointB2: new Point3());
		}
		#endregion

		#region Line - Point
		/// <summary>
		/// Finds the closest parameter on a line for a point; if the point is not on the line (depending
		/// on the set tolerance) then the result is null.
		/// </summary>
		/// <param name="line">Line geometry to test.</param>
		/// <param name="point">The test point.</param>
		/// <param name="tolerance">Distance tolerance to determine the intersection condition.</param>
		/// <returns></returns>
		public static CurveIntersectionResult? LinePoint(Line3 line, Point3 point, double tolerance)
		{
			Vector3 direction = line.Direction;
			// Squared length is used so the projection needs no square root.
			double squaredLength = direction.SquaredLength;
			Vector3 delta = (point - line.PointAtStart);

			// zero-length line: nothing meaningful to intersect
			if (squaredLength < 1e-12)
				return null;

			// get the normalized parameter
			double t = delta * direction / squaredLength;
			// The parameter is the projection divided by |direction|², giving 0 at the start and 1
			// at the end; points beyond either end are rejected without end tolerance.
			if (t < 0d || t > 1d)
				return null;

			// squared distance of the point from the line
			double distance = (delta - (t * direction)).SquaredLength;

			// compare with the tolerance squared
			if (distance > tolerance * tolerance)
				return null;

			return new CurveIntersectionResult(isOverlap: false, isPoint: true,
				overlapA: null, overlapB: null,
				_parameterA: t, _parameterB: 0,
				_pointA: line.PointAt(t), _pointA2: new Point3(),
				_pointB: new Point3(), _pointB2: new Point3());
		}
		#endregion

		#region Line - Triangle

		/// <summary>
		/// Returns the single point where the line segment crosses the triangle, with the line
		/// parameter clamped to 0..1, or null if it misses.
		/// </summary>
		public static CurveIntersectionResult? LineTriangle(Line3 line, Triangle3 triangle, double tolerance)
		{
			// Project a ray from the start of our line towards its end for testing
			Ray3 ray = new Ray3(line.PointAtStart, line.Direction);

			// Test against our ray triangle test
			if (!Intersections.RayTriangle(ray, triangle, tolerance, out double t, out Point3 point))
				return null;

			// Convert the tolerance from line units into parameter units.
			double tParam = tolerance / Math.Max(line.Length, 1e-12);
			// The ray test works on the unbounded ray; hits before the start or after the end are
			// rejected, allowing the distance tolerance at both ends.
			if ((t < -tParam) || (t > 1 + tParam))
			{
				return null;
			}

			t = Utils.ClampNormalized(t);
			return new CurveIntersectionResult(isOverlap: false, isPoint: true,
				overlapA: null, overlapB: null,
				_parameterA: t, _parameterB: 0,
				_pointA: point, _pointA2: new Point3(),
				_pointB: new Point3(), _pointB2: new Point3());
		}
		#endregion

		#region Line - Polyline

		/// <summary>
		/// Intersects a straight line with a polyline.
		/// </summary>
		/// <param name="line">Line geometry to intersect.</param>
		/// <param name="polyline">Polyline geometry to intersect.</param>
		/// <param name="tolerance">Distance tolerance to determine the intersection condition.</param>
		/// <param name="angleTolerance">Angle tolerance for colinear line intersections.</param>
		/// <returns>
		/// All the Line-Line intersections between each line segment and the input line;
		/// the returned parameters are relative to the Line and the Polyline's parameter space.
		/// </returns>
		public static IEnumerable<CurveIntersectionResult> LinePolyline(Line3 line, PolyLine3 polyline,
			double tolerance, double angleTolerance)
		{
			// Computed as polyline-line and then swapped so parameter A belongs to the line and B
			// to the polyline.
			return FlipParameterAB(PolylineLine(polyline, line, tolerance, angleTolerance));
		}


		/// <summary>
		/// Intersects a polyline with a straight line.
		/// </summary>
		/// <param name="polyline">Polyline geometry to intersect.</param>
		/// <param name="line">Line geometry to intersect.</param>
		/// <param name="tolerance">Distance tolerance to determine the intersection condition.</param>
		/// <param name="angleTolerance">Angle tolerance for colinear line intersections.</param>
		/// <remarks>
		/// The computation is based on other available intersections for simpler geometries.
		/// </remarks>
		/// <returns>
		/// All the Line-Line intersections between each line segment and the input line;
		/// the returned parameters are relative to the Polyline and the Line's parameter space.
		/// </returns>
public static IEnumerable<CurveIntersectionResult> PolylineLine(PolyLine3 polyline, Line3 line,
    double tolerance, double angleTolerance)
{
    // The context is built before the null check; on an empty or null polyline nothing is used and
    // the sequence is empty.
    var context = new PolylineQueryContext { tolerance = tolerance };

    if (polyline == null || polyline.PointCount < 2)
        yield break;

    var segments = polyline.GetSegments();
    context.segmentCount = segments.Count;
    context.segmentLengths = new double[context.segmentCount];
    // One extra slot so cumulativeLengths[i + 1] can be written for the last segment and the final
    // entry holds the total length.
    context.cumulativeLengths = new double[context.segmentCount + 1];

    // Pre-compute accumulated spatial lengths
    for (int i = 0; i < context.segmentCount; i++)
    {
        Line3 current = segments[i];
        double length = current.Length;
        context.segmentLengths[i] = length;
        context.cumulativeLengths[i + 1] = context.cumulativeLengths[i] + length;
    }
    context.totalLength = context.cumulativeLengths[context.segmentCount];

    for (int i = 0; i < context.segmentCount; i++)
    {
        Line3 segment = segments[i];
        // Segment goes first so ParameterA and OverlapA refer to the segment and can be mapped
        // into the polyline's space.
        var result = LineLine(segment, line, context.tolerance, angleTolerance);
        if (result == null)
            continue;

        if (result.IsPoint)
        {
            // Segment parameter becomes a polyline parameter by arc length, e.g. segments 3 and 7
            // long, t = 0.5 on segment 1 gives (3 + 3.5) / 10 = 0.65.
            double param = LineParameterOnPolyline(result.ParameterA, i, ref context);
            yield return new CurveIntersectionResult(
                isOverlap: false,
                isPoint: true,
                overlapA: null,
                overlapB: null,
                _parameterA: param,
                _parameterB: result.ParameterB,
                _pointA: result.PointA,
                _pointA2: new Point3(),
                _pointB: result.PointB,
                _pointB2: new Point3()
            );
        }
        else
        {
            // Overlap ends are mapped separately; OverlapB stays in the line's own 0..1 space
            // because the line is a single segment.
            double startParam = LineParameterOnPolyline(result.OverlapA.Min, i, ref context);
            double endParam = LineParameterOnPolyline(result.OverlapA.Max, i, ref context);
            yield return new CurveIntersectionResult(
                isOverlap: true,
                isPoint: false,
                overlapA: new Interval3(startParam, endParam),
                overlapB: result.OverlapB,
                _parameterA: LineParameterOnPolyline(result.ParameterA, i, ref context),
                _parameterB: result.ParameterB,
                _pointA: result.PointA,
                _pointA2: result.PointA2,
                _pointB: result.PointB,
                _pointB2: result.PointB2
            );
        }
    }
}
		/// <summary>
		/// Maps a 0..1 parameter on one segment to a 0..1 parameter over the whole polyline by arc
		/// length.
		/// </summary>
		private static double LineParameterOnPolyline(double localParam, int segmentIndex, ref PolylineQueryContext ctx)
		{
			// Clamped so a parameter from an intersection can never land on a neighboring segment.
			double normalizedLocal = Utils.ClampNormalized(localParam);
			// Consider the tolerance that will be allowed on the line being tested
			if (ctx.totalLength <= ctx.tolerance)
			{
				// Degenerate or single-segment: linear fallback
				return (segmentIndex + normalizedLocal) / Math.Max(1, ctx.segmentCount);
			}

			// Compute accumulative spatial offset
			double spatialOffset = ctx.cumulativeLengths[segmentIndex];
			double segmentLength = ctx.segmentLengths[segmentIndex];

			// Full spatial parameter mapping
			return (spatialOffset + normalizedLocal * segmentLength) / ctx.totalLength;
		}
		#endregion

		#region Polyline - Polyline
		/// <summary>
		/// Intersects all the line-segment of a polyline with all the line-segments of another polyline.
		/// </summary>
		/// <param name="polylineA">First polyline for intersection.</param>
		/// <param name="polylineB">Second polyline for intersection.</param>
		/// <param name="tolerance">Distance tolerance to determine the intersection condition.</param>
		/// <param name="angleTolerance">Angle tolerancefor colinear line-line intersections.</param>
		/// <returns>
		/// All the Line-Line intersections between line segments of both polylines;
		/// the returned parameters are relative to each polylines' parameter spaces.
		/// </returns>
		public static IEnumerable<CurveIntersectionResult> PolylinePolyline(PolyLine3 polylineA, PolyLine3 polylineB,
			double tolerance, double angleTolerance)
		{
			var context = new PolylinePolylineQueryContext { tolerance = tolerance };

			// Unlike PolylineLine, null polylines are not checked here and throw.
			if (polylineA.PointCount < 2 || polylineB.PointCount < 2)
				yield break;

			var segA = polylineA.GetSegments();
			var segB = polylineB.GetSegments();

			int segCountA = segA.Count;
			int segCountB = segB.Count;

			var lengthsA = new double[segCountA];
			var lengthsB = new double[segCountB];
			var cumLengthsA = new double[segCountA + 1];
			var cumLengthsB = new double[segCountB + 1];

			for (int i = 0; i < segCountA; i++)
			{
				Line3 current = segA[i];
				double length = current.Length;
				lengthsA[i] = length;
				cumLengthsA[i + 1] = cumLengthsA[i] + length;
			}

			for (int j = 0; j < segCountB; j++)
			{
				Line3 current = segB[j];
				double length = current.Length;
				lengthsB[j] = length;
				cumLengthsB[j + 1] = cumLengthsB[j] + length;
			}

			double totalLengthA = cumLengthsA[segCountA];
			double totalLengthB = cumLengthsB[segCountB];

			// Temporary bounding boxes
			List<BoundingBox3> bB = new List<BoundingBox3>(segCountB);
			for (int j = 0; j < segCountB; j++)
			{
				Line3 current = segB[j];
				BoundingBox3 bb = current.GetBoundingBox();
				// Boxes are inflated by the tolerance so segments that only come within tolerance,
				// without their boxes overlapping, still reach the exact test.
				bB.Add(bb.Inflate(context.tolerance));
			}

			// Only B's segments go in the tree; each A segment queries it, so the pair loop skips
			// segment pairs whose boxes are far apart.
			var tree = new AABBTree(bB, 4);
			for (int i = 0; i < segCountA; i++)
			{
				var queryBB = segA[i].GetBoundingBox().Inflate(context.tolerance);
				var indices = tree.QueryIndices(queryBB);
				foreach (var j in indices)
				{
					// A segment goes first, so ParameterA and OverlapA belong to polyline A and
					// B's to polyline B.
					var result = LineLine(segA[i], segB[j], context.tolerance, angleTolerance);
					if (result == null)
						continue;

					if (result.IsPoint)
					{
						double paramA = LineParameterOnPolylinePolyline(result.ParameterA, i, segCountA,
							 lengthsA, cumLengthsA, totalLengthA, ref context);
						double paramB = LineParameterOnPolylinePolyline(result.ParameterB, j, segCountB,
							lengthsB, cumLengthsB, totalLengthB, ref context);
						yield return new CurveIntersectionResult(
							isOverlap: false,
							isPoint: true,
							overlapA: null,
							overlapB: null,
							_parameterA: paramA,
							_parameterB: paramB,
							_pointA: result.PointA,
							_pointA2: new Point3(),
							_pointB: result.PointB,
							_pointB2: new Point3()
						);
					}
					else
					{
						double a0 = LineParameterOnPolylinePolyline(result.OverlapA.Min, i, segCountA, lengthsA, cumLengthsA,
							totalLengthA, ref context);
						double a1 = LineParameterOnPolylinePolyline(result.OverlapA.Max, i, segCountA, lengthsA, cumLengthsA,
							totalLengthA, ref context);
						double b0 = LineParameterOnPolylinePolyline(result.OverlapB.Min, j, segCountB, lengthsB, cumLengthsB,
							totalLengthB, ref context);
						double b1 = LineParameterOnPolylinePolyline(result.OverlapB.Max, j, segCountB, lengthsB, cumLengthsB,
							totalLengthB, ref context);
						yield return new CurveIntersectionResult(
							isOverlap: true,
							isPoint: false,
							overlapA: new Interval3(a0, a1),
							overlapB: new Interval3(b0, b1),
							_parameterA: LineParameterOnPolylinePolyline(result.ParameterA, i, segCountA,
								lengthsA, cumLengthsA, totalLengthA, ref context),
							_parameterB: LineParameterOnPolylinePolyline(result.ParameterB, j, segCountB,
								lengthsB, cumLengthsB, totalLengthB, ref context),
							_pointA: result.PointA,
							_pointA2: result.PointA2,
							_pointB: result.PointB,
							_pointB2: result.PointB2
						);
					}
				}
			}
		}

		/// <summary>
		/// Same arc-length mapping as LineParameterOnPolyline, with the lengths passed in so each
		/// of the two polylines can be mapped.
		/// </summary>
		private static double LineParameterOnPolylinePolyline(double localParam, int segmentIndex, int segmentCount,
	double[] segmentLengths, double[] cumulativeLengths,
	double totalLength, ref PolylinePolylineQueryContext ctx)
		{
			double normalizedLocal = Utils.ClampNormalized(localParam);

			if (totalLength <= ctx.tolerance)
				return (segmentIndex + normalizedLocal) / Math.Max(1, segmentCount);

			double spatialOffset = cumulativeLengths[segmentIndex];
			double segmentLength = segmentLengths[segmentIndex];
			return (spatialOffset + normalizedLocal * segmentLength) / totalLength;
		}
		#endregion

		/// <summary>
		/// Swaps the input for line-polyline intersections so to have polyline-line results
		/// </summary>
		/// <param name="results">Intersections between a line-polyline.</param>
		/// <returns></returns>
		private static IEnumerable<CurveIntersectionResult> FlipParameterAB(IEnumerable<CurveIntersectionResult> results)
		{
			// Null entries are dropped, so the flipped sequence holds results only.
			foreach (var ir in results)
				if (ir != null)
					yield return ir.FlipAB();
		}
		#endregion
	}
}
