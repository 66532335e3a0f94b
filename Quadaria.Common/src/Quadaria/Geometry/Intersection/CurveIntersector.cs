using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quadaria.Geometry.Collections;

namespace Quadaria.Geometry.Intersection
{
	/// <summary>
	/// A reusable class for managing intersection between many curve geometry against
	/// many other curve geometry while managing a temporal data structure for speed-up.
	/// </summary>
	public class CurveIntersector
	{
		/// <summary>
		/// Below this combined count of curves and cutters the work runs on the calling thread,
		/// where parallel start-up would cost more than it saves.
		/// </summary>
		private const int ParallelThreshold = 20;
		/// <summary>
		/// Parameters are rounded to this many decimals so hits from neighboring cutters at
		/// practically the same spot merge into one key.
		/// </summary>
		private const int ParameterDigits = 10;

		#region Sub-types
		/// <summary>
		/// Component to group curve geometry together to extract the results.
		/// </summary>
		protected readonly struct CurveComponent : ICurveCutter, IHasBoundingBox
		{
			/// <summary>
			/// Hash of the owning polyline, compared to a curve's OwnerId so a polyline's segments
			/// are not cut by that same polyline.
			/// </summary>
			public readonly int OwnerId;
			public readonly ICurveCutter Value;

			public CurveComponent(IIntersectableCurve owner, ICurveCutter cutter)
			{
				// Ownership is matched by GetHashCode, so two different owners with equal hash
				// codes are treated as the same curve.
				OwnerId = owner.GetHashCode();
				Value = cutter;
			}

			public BoundingBox3 GetBoundingBox() => Value.GetBoundingBox();
		}
		#endregion

		#region fields
		protected const double AngleTolerance = 0.001;
		/// <summary>
		/// Bucket size 4 for the tree; cutters are stored inflated by Tolerance as it stands when
		/// each is added.
		/// </summary>
		private readonly AABBTree<ICurveCutter> _cutterTree = new AABBTree<ICurveCutter>(4);
		private readonly List<CurveIntersectorResult> _curveResults = new List<CurveIntersectorResult>();
		#endregion

		#region properties
		public double Tolerance { get; set; } = 0.005;
		#endregion

		#region constructor
		public CurveIntersector() { }
		#endregion

		#region static helpers
		/// <summary>
		/// Extends a plane into a 2D porispheric geometry used to trim or cut boundaries.
		/// </summary>
		/// <param name="plane">Plane to extend for trim object.</param>
		/// <returns>2D boundary cutter containing the plane, suitable for intersection computations.</returns>
		public static IEnumerable<Triangle3> GetCutterGeometry(Plane3 plane)
		{
			// make a geometry that looks like a flat cutter
			Point3[][] rings = new Point3[16][];

			// Each ring turns the axes by theta / 2, a quarter of π, relative to the previous one,
			// so ring corners do not line up from ring to ring.
			double theta = Math.PI / 2.0;
			Plane3 currentPlane = new Plane3(plane);
			Vector3 ex = currentPlane.Normal;

			for (int i = 0; i < 16; ++i)
			{
				// Sixteen rings, t from 0 to 1 in steps of 1/15.
				double t = i / 15d;

				// exponential interpolation of the ring radius
				double s0 = 1000;
				double s1 = 10000000000;
				// Radius grows geometrically from 1e3 to 1e10, interpolating the logarithm, so
				// rings near the origin are fine and far rings are sparse while still covering a
				// very large area.
				double rad = Math.Exp(Math.Log(s0) * (1 - t) + Math.Log(s1) * t);

				// Rotate the plane axes about the normal
				currentPlane.XAxis.Rotate(theta / 2, ex);
				currentPlane.YAxis.Rotate(theta / 2, ex);

				// Align the circle with the current plane
				var circle = new Circle3(currentPlane, rad);
				// Four points per ring make each ring a square; consecutive rings are stitched
				// with two triangles per side below.
				rings[i] = circle.GetPoints(4);
			}

			Point3 center = plane.Origin;

			int ind = 0;
			while (ind < 4)
			{
				int nextInd = (ind + 1) % 4;
				// Fan of four triangles from the plane's origin to the innermost ring fills the
				// center.
				yield return new Triangle3(center, rings[0][ind], rings[0][nextInd]);

				int k = ind;
				ind = k + 1;
			}

			ind = 0;
			// Fifteen bands between the sixteen rings, each giving 8 triangles; with the center
			// fan that makes 124 triangles.
			while (ind < 15)
			{
				for (int j = 0; j < 4; j++)
				{
					int nextInd = (j + 1) % 4;
					yield return new Triangle3(rings[ind][j], rings[ind + 1][j], rings[ind][nextInd]);
					yield return new Triangle3(rings[ind][nextInd], rings[ind + 1][j], rings[ind + 1][nextInd]);
				}

				int k = ind;
				ind = k + 1;
			}
		}

		internal static double RoundParameter(double value)
		{
			// Rounding makes nearly equal parameters share a dictionary key in
			// CurveIntersectorResult.
			return Math.Round(value, ParameterDigits);
		}
		#endregion

		#region methods
		/// <summary>
		/// Adds curve geometry to be tested for intersections against other curves and intersectors.
		/// </summary>
		/// <param name="curve">Curve modelled as a geometry.</param>
		public void AddCurve(IIntersectableCurve curve)
		{
			if (curve == null)
				throw new ArgumentNullException(nameof(curve));

			// A segmented curve adds a collection entry followed directly by one entry per
			// segment; Results relies on this exact order and count.
			if (curve is SegmentedCurve sc)
			{
				// Segments get the owner's hash so IsSameCurve can skip cutters built from the
				// same polyline.
				int ownerId = sc.Owner.GetHashCode();
				_curveResults.Add(new CurveIntersectorResultCollection(sc));
				for (int i = 0; i < sc.Count; ++i)
					_curveResults.Add(new CurveIntersectorResult(sc[i]) { OwnerId = ownerId });
			}
			else
				_curveResults.Add(new CurveIntersectorResult(curve));
		}

		/// <summary>
		/// Adds a collection of curves to be tested for intersections against other intersectors.
		/// </summary>
		/// <param name="curves">Curves modelled as a collection of geometries.</param>
		public void AddCurve(IEnumerable<IIntersectableCurve> curves)
		{
			foreach (var curve in curves)
				AddCurve(curve);
		}

		/// <summary>
		/// Adds a polyline geometry to be intersected as a group of line with another intersectors.
		/// </summary>
		/// <param name="polyline">Polyline geometry to be broken down into lines before intersections.</param>
		public void AddCurve(PolyLine3 polyline)
		{
			AddCurve(new SegmentedCurve(polyline));
		}

		/// <summary>
		/// Adds a cutter object for intersection. Cutters can may or may not have a thickness.
		/// </summary>
		/// <param name="primitive"></param>
		public void AddCutterGeometry(ICurveCutter primitive)
		{
			if (primitive == null)
				throw new ArgumentNullException(nameof(primitive));

			// The box is inflated by the current Tolerance; changing Tolerance afterwards does not
			// re-inflate cutters already added.
			_cutterTree.AddInflated(primitive, Tolerance);
		}

		/// <summary>
		/// Adds a collection of cutters for intersections.
		/// </summary>
		/// <param name="primitives">Cutters used to split or trim a curve or another geometry.</param>
		public void AddCutterGeometry(IEnumerable<ICurveCutter> primitives)
		{
			foreach (var cutter in primitives)
				AddCutterGeometry(cutter);
		}

		/// <summary>
		/// Adds plane geometry as a cutter. Planes will be transformed into enough porisphere
		/// geometry to represent an infinite plane.
		/// </summary>
		/// <param name="plane">Plane to be subdivided as an intersection boundary.</param>
		public void AddCutterGeometry(Plane3 plane)
		{
			foreach (var primitive in GetCutterGeometry(plane))
				AddCutterGeometry(primitive);
		}

		/// <summary>
		/// Adds a polyline as a cutter; the segment of the polyline will be used when testing for intersections.
		/// </summary>
		/// <param name="polyline">Polyline to use as cutter for intersections.</param>
		public void AddCutterGeometry(PolyLine3 polyline)
		{
			var lines = polyline.GetSegments();
			foreach (var l in lines)
				AddCutterGeometry(new CurveComponent(polyline, l));
		}

		/// <summary>
		/// Adds a mesh as a cutter composed by triangles.
		/// </summary>
		/// <param name="mesh">Mesh object to use as a group of cutters; the mesh is triangulated before usage.</param>
		public void AddCutterGeometry(IMesh mesh)
		{
			// Faces are read as triangles with A, B and C only, so the mesh must be triangulated
			// first.
			mesh = mesh.Triangulated();
			for (int i = 0; i < mesh.Faces.Count; i++)
				AddCutterGeometry(new Triangle3 {
					A =  mesh.Vertices[mesh.Faces[i].A],
					B = mesh.Vertices[mesh.Faces[i].B],
					C = mesh.Vertices[mesh.Faces[i].C]
				});
		}

		/// <summary>
		/// Intersects all curves in this intersector, optionally with other intersectors,
		/// and collects the intersection results that consist of the contact point location.
		/// </summary>
		/// <returns>All the intersection collected with this intersector.</returns>
		public List<CurveIntersectorResult> Intersect()
		{
			// The tree is built before any query; curves are queried in parallel afterward, so
			// cutters must not be added while Intersect runs.
			_cutterTree.Build();

			int nCurveResults = _curveResults.Count;

			if (nCurveResults + _cutterTree.Count < ParallelThreshold)
			{
				for (int i = 0; i < nCurveResults; ++i)
					IntersectCurve(i);
			}
			else
			{
				// Each index writes only to its own result entry, so iterations share no mutable
				// state apart from the read-only tree.
				Parallel.For(0, nCurveResults, index =>
				{
					IntersectCurve(index);
				});
			}

			return Results();
		}

		/// <summary>
		/// Executes a parametrization computation for all curves in this intersector
		/// and reorganizes the curves after each intersection result.
		/// </summary>
		/// <returns>Intersection collection to extract paramters from.</returns>
		public List<CurveIntersectorResult> IntersectAndSplit()
		{
			var curveResults = Intersect();

			// Splitting each result touches only that result's curve, so results may be split in
			// parallel.
			if (curveResults.Count < ParallelThreshold)
			{
				foreach (var result in curveResults)
				{
					SplitCurve(result);
				}
			}
			else
			{
				Parallel.ForEach(curveResults, result =>
				{
					SplitCurve(result);
				});
			}

			return curveResults;
		}

		/// <summary>
		/// Semantically flatten the nested intersector results structure.
		/// </summary>
		/// <returns></returns>
		private List<CurveIntersectorResult> Results()
		{
			List<CurveIntersectorResult> results = new List<CurveIntersectorResult>();
			for (int i = 0; i < _curveResults.Count; ++i)
			{
				CurveIntersectorResult curveResult = _curveResults[i];
				if (curveResult is CurveIntersectorResultCollection collection)
				{
					// Copy next `count` items into the collection
					int lastIndex = i + collection.Count;
					// Takes the next collection.Count entries, the segments added right after the
					// collection in AddCurve.
					for (int j = 0; j < collection.Count; ++j)
						collection.Add(_curveResults[i + 1 + j], j);

					results.Add(collection);

					// Skip processed items
					i = lastIndex;
					continue;
				}

				results.Add(curveResult);
			}
			return results;
		}

		private void IntersectCurve(int index)
		{
			CurveIntersectorResult intersectionRecord = _curveResults[index];
			// Collection entries hold no curve of their own; their segments are intersected as
			// separate entries.
			if (intersectionRecord is CurveIntersectorResultCollection)
				return;

			IIntersectableCurve curve = intersectionRecord.Curve;

			// For each node in the combined tree, find all nearby primitives
			foreach (var item in _cutterTree.QueryItem(curve.GetBoundingBox().Inflate(Tolerance)))
			{
				// Skips a curve meeting itself or a cutter from the same owner, and unwraps owned
				// components to their geometry.
				if (IsSameCurve(curve, intersectionRecord.OwnerId, item, out ICurveCutter primitive))
					continue;

				var dispatched = Dispatch(curve, primitive, Tolerance);
				if (dispatched == null)
					continue;

				foreach (var ri in dispatched)
				{
					if (ri == null)
						continue;

					if (ri.IsPoint)
					{
						intersectionRecord.AddParameter(ri.ParameterA, ri.PointA);
						continue;
					}

					// An overlap adds both its end parameters, so the curve is split at the start
					// and end of the shared stretch.
					intersectionRecord.AddParameter(ri.OverlapA.Min, ri.PointA);
					intersectionRecord.AddParameter(ri.OverlapA.Max, ri.PointA2);
				}
			}
		}

		private void SplitCurve(CurveIntersectorResult result)
		{
			// Get the key (parameter) values as a tree-ordered sorted set
			var curveParameterSet = result.Parameter;
			// Curves with no collected parameters are left unchanged.
			if (curveParameterSet == null || result.Parameter.Any() == false)
				return;

			// Split the curve using available parameters
			IIntersectableCurve shortCurve = result.Curve.Split(curveParameterSet, 1e-8);
			result.Curve = shortCurve;
		}

		private bool IsSameCurve(IIntersectableCurve curve, int ownerId, ICurveCutter item, out ICurveCutter cutter)
		{
			cutter = null;
			if (item is CurveComponent curveComponent)
			{
				// The cutter is specific for a curve and exchange results only for specific curve geometry
				if (curveComponent.OwnerId == ownerId)
					return true;
				cutter = curveComponent.Value;
			}
			else
			{
				// The cutter is generic and does not give a bound to a specific curve geometry
				// This is used to cutter/curve intersections only when the curves don't have
				// an known hierarchy
				if (ReferenceEquals(curve, item))
					return true;
				cutter = item;
			}

			return false;
		}

		private IEnumerable<CurveIntersectionResult> Dispatch(IIntersectableCurve curve, ICurveCutter primitive, double tolerance)
		{
			// Fast switch for common curve-cutter pairs
			switch (curve)
			{
				case Line3 line:
					return DispatchLine(line, primitive, tolerance);
				default:
					return DispatchExtended(curve, primitive, tolerance);
			}
		}

		private IEnumerable<CurveIntersectionResult> DispatchLine(Line3 line, ICurveCutter primitive, double tolerance)
		{
			// Common case is a line intersecting a point, line or triangle
			switch (primitive)
			{
				case Point3 point:
					// Each single-result test yields exactly one value, possibly null;
					// IntersectCurve skips null entries.
					yield return CurveIntersections.LinePoint(line, point, tolerance);
					yield break;

				case Line3 cutterLine:
					yield return CurveIntersections.LineLine(line, cutterLine, tolerance, AngleTolerance);
					yield break;

				case Triangle3 triangle:
					yield return CurveIntersections.LineTriangle(line, triangle, tolerance);
					yield break;

				default:
					foreach (var result in DispatchLineExtended(line, primitive, tolerance))
					{
						yield return result;
					}
					yield break;
			}
		}


		protected virtual IEnumerable<CurveIntersectionResult> DispatchExtended(IIntersectableCurve curve, ICurveCutter primitive, double tolerance)
		{
			// The base class supports only lines; other pairs throw when the sequence is first
			// enumerated unless a subclass overrides this.
			NotImplemented(curve, primitive);
			yield break;
		}

		protected virtual IEnumerable<CurveIntersectionResult> DispatchLineExtended(Line3 line, ICurveCutter cutter, double tolerance)
		{
			NotImplemented(line, cutter);
			yield break;
		}

		private void NotImplemented(IIntersectableCurve target, ICurveCutter cutter)
		{
			throw new NotImplementedException(GetType().Name + ": Intersecting " + target.GetType().Name
				+ " with " + cutter.GetType().Name + " is not implemented.");
		}
		#endregion

	}
}
