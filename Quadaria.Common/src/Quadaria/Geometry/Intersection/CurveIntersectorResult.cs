using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Geometry.Intersection
{
	/// <summary>
	/// An intersector result is a storage for all the data computed during an intersection
	/// computation step; and includes intersection points at the geometry level as well as
	/// parameterizations.
	/// </summary>
	public class CurveIntersectorResult
	{
		#region members
		/// <summary>
		/// Keyed by rounded parameter so values stay sorted for splitting and duplicates collapse;
		/// stays null until the first hit.
		/// </summary>
		private SortedDictionary<double, Point3> _paramPts;
		#endregion

		internal CurveIntersectorResult(IIntersectableCurve curve)
		{
			Curve = curve;
			// Default owner is the curve's own hash; AddCurve overrides it for segments of a
			// segmented curve.
			OwnerId = curve.GetHashCode();
		}

		/// <summary>
		/// The underlying intersectable curve geometry.
		/// </summary>
		public IIntersectableCurve Curve { get; internal set; }

		/// <summary>
		/// Identifier of the curve that owns this result.
		/// </summary>
		internal int OwnerId { get; set; }

		/// <summary>
		/// Parameters collected from all intersections at the curve level.
		/// These intersections must happen along a line; these parameters can't be used
		/// on other curve geometry.
		/// </summary>
		public IEnumerable<double> Parameter => _paramPts?.Keys ?? Enumerable.Empty<double>();

		/// <summary>
		/// All points collected from all intersections at the curve level.
		/// </summary>
		public IEnumerable<Point3> Points => _paramPts?.Values ?? Enumerable.Empty<Point3>();

		/// <summary>
		/// Called for one result from one thread at a time, because each parallel iteration owns
		/// its own result.
		/// </summary>
		internal void AddParameter(double parameter, Point3 point)
		{
			if (_paramPts == null)
			{
				_paramPts = new SortedDictionary<double, Point3>();
			}

			double key = CurveIntersector.RoundParameter(parameter);
			// For duplicate rounded parameters, the first point added is kept and later ones are
			// ignored.
			if (!_paramPts.ContainsKey(key))
			{
				_paramPts.Add(key, point);
			}
		}
	}
}
