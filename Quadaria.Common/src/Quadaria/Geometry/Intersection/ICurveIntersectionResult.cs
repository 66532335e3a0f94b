namespace Quadaria.Geometry.Intersection
{
	/// <summary>
	/// Interface representing results of intersections between two `Curve3`.
	/// </summary>
	public interface ICurveIntersectionResult
	{
		/// <summary>
		/// Flag indicating if the intersection is a point (true) or an interval (false) of overlapping curves.
		/// </summary>
		bool IsPoint { get; }
		/// <summary>
		/// Flag indicating if the intersection is an interval (true) or a point (false) of overlapping curves.
		/// </summary>
		bool IsOverlap { get; }


		/// <summary>
		/// Result of intersection expressed as an interval of one of the curves parameters;
		/// </summary>
		/// <remarks>
		/// Null using reference types and undefined using value types when the result isn't an overlap.
		/// </remarks>
		IInterval? OverlapA { get; }
		/// <summary>
		/// Result of intersection expressed as an interval of the other of the curves parameters;
		/// </summary>
		/// <remarks>
		/// Null using reference types and undefined using value types when the result isn't an overlap.
		/// </remarks>
		/// <remarks>
		/// <see cref="OverlapA"/>The start of this interval parameters is lesser or equal than the end, even if the overlapping curves have them swapped.
		/// </remarks>
		IInterval? OverlapB { get; }


		/// <summary>
		/// Result of intersection expressed as one of the curves parameters;
		/// </summary>
		double ParameterA { get; }
		/// <summary>
		/// Result of intersection expressed as one of the curves parameters;
		/// </summary>
		double ParameterB { get; }


		/// <summary>
		/// Point of intersection.
		/// </summary>
		Point3 PointA { get; }
		/// <summary>
		/// Point of intersection.
		/// </summary>
		/// <remarks>
		/// <see cref="PointA"/>
		/// </remarks>
		Point3 PointB { get; }


		/// <summary>
		/// The end point of overlapping interval.
		/// </summary>
		/// <remarks>
		/// Undefined when <see cref="IsOverlap"/> is false.
		/// </remarks>
		Point3 PointA2 { get; }
		/// <summary>
		/// The end point of overlapping interval.
		/// </summary>
		/// <remarks>
		/// Undefined when <see cref="IsOverlap"/> is false.
		/// </remarks>
		Point3 PointB2 { get; }
	}
}
