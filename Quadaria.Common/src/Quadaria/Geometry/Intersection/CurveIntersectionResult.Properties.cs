using System.Diagnostics.CodeAnalysis;


namespace Quadaria.Geometry.Intersection
{
	/// <summary>
	/// Class implements interface `ICurveIntersectionResult`, which represents results of intersection between two 'Curves'.
	/// </summary>
	public partial class CurveIntersectionResult : ICurveIntersectionResult
    {
        #region fields

        /// <summary>
        /// IsPoint and IsOverlap are stored separately; the constructors in CurveIntersection
        /// always set exactly one of them.
        /// </summary>
        private bool isPoint;
		private bool isOverlap;

		/// <summary>
		/// Null for point results; set for overlap results.
		/// </summary>
		private IInterval? overlapA;
		private IInterval? overlapB;

		/// <summary>
		/// For overlaps, CurveIntersection fills these with the start of the overlap, matching
		/// OverlapA.Min and OverlapB.Min.
		/// </summary>
		private double parameterA;
		private double parameterB;

		private Point3 pointA;
		private Point3 pointB;
		/// <summary>
		/// Left as default for point results; for overlaps, these are the points at the interval
		/// maxima.
		/// </summary>
		private Point3 pointA2;
		private Point3 pointB2;
        #endregion


        #region Constructors

        /// <summary>
        /// Argument order is isOverlap before isPoint, and pointA2 comes before pointB, which
        /// differs from the field order, so swapping arguments silently produces a mislabeled
        /// result.
        /// </summary>
        public CurveIntersectionResult(bool isOverlap, bool isPoint, IInterval? overlapA, IInterval? overlapB, double _parameterA, double _parameterB, Point3 _pointA, Point3 _pointA2, Point3 _pointB, Point3 _pointB2)
		{
			this.isOverlap = isOverlap;
			this.isPoint = isPoint;

			this.overlapA = overlapA;
			this.overlapB = overlapB;

			this.parameterA = _parameterA;
			this.parameterB = _parameterB;

			this.pointA = _pointA;
			this.pointA2 = _pointA2;
			this.pointB = _pointB;
			this.pointB2 = _pointB2;
		}
		#endregion


		/// <summary>
		/// Flag indicating if the intersection is a point (true) or an interval (false) of overlapping curves.
		/// </summary>
		public virtual bool IsPoint
		{
			// The setters let a caller change one flag without the other, so keeping IsPoint and
			// IsOverlap consistent is up to the caller.
			get => isPoint;
			set => isPoint = value;
		}
		/// <summary>
		/// Flag indicating if the intersection is an interval (true) or a point (false) of overlapping curves.
		/// </summary>
		[MemberNotNullWhen(false, nameof(ParameterA))]
		[MemberNotNullWhen(false, nameof(ParameterB))]
		[MemberNotNullWhen(false, nameof(PointA))]
		[MemberNotNullWhen(false, nameof(PointB))]
		[MemberNotNullWhen(true, nameof(overlapA))]
		[MemberNotNullWhen(true, nameof(overlapB))]
		public virtual bool IsOverlap
		{
			get => isOverlap;
			set => isOverlap = value;
		}


		/// <summary>
		/// Result of intersection expressed as an interval of one of the curves parameters;
		/// </summary>
		/// <remarks>
		/// `OverlapA &gt; OverlapB` when overlaid parts are travelling in oposite directions.
		/// Null in reference types and undefined in value types when the result isn't an overlap.
		/// <see cref="ParameterA"/>
		/// </remarks>
		[MaybeNull]
		public virtual IInterval OverlapA
		{
			get => overlapA;
			set => overlapA = value;
		}
		/// <summary>
		/// Result of intersection expressed as an interval of the other of the curves parameters;
		/// </summary>
		/// <remarks>
		/// `OverlapB` isn't descending but rather the curve is reversed to maintain correct relation between parameters.
		/// Null in reference types and undefined in value types when the result isn't an overlap.
		/// <see cref="ParameterB"/>
		/// </remarks>
		[MaybeNull]
		public virtual IInterval OverlapB
		{
			get => overlapB;
			set => overlapB = value;
		}


		/// <summary>
		/// Result of intersection expressed as one of the curves parameters;
		/// </summary>
		/// <remarks>
		/// <see cref="OverlapA"/>
		/// </remarks>
		public virtual double ParameterA
		{
			get => parameterA;
			set => parameterA = value;
		}
		/// <summary>
		/// Result of intersection expressed as one of the curves parameters;
		/// </summary>
		/// <remarks>
		/// <see cref="OverlapA"/>
		/// </remarks>
		public virtual double ParameterB
		{
			get => parameterB;
			set => parameterB = value;
		}


		/// <summary>
		/// Point of intersection.
		/// </summary>
		/// <remarks>
		/// Undefined in value types and null in reference types if <see cref="IsOverlap"/> is true.
		/// When points are expressed in parameters, then <see cref="PointA"/> corresponds to
		/// <see cref="ParameterA"/> or <see cref="OverlapA"/>"<apram-ref name="Min"/> and similarly
		/// <see cref="PointB"/> corresponds to <see cref="ParameterB"/> or
		/// <see cref="OverlapResultData.OverlapB"/>"<apram-ref name="Min"/>.
		/// </remarks>
		[MaybeNull]
		public virtual Point3 PointA
		{
			get => pointA;
			set => pointA = value;
		}
		/// <summary>
		/// Point of intersection.
		/// </summary>
		/// <remarks>
		/// Undefined in value types and null in reference types if <see cref="IsOverlap"/> is true.
		/// <see cref="PointA"/>
		/// </remarks>
		[MaybeNull]
		public virtual Point3 PointB
		{
			get => pointB;
			set => pointB = value;
		}


		/// <summary>
		/// The end point of overlapping interval.
		/// When points are expressed in parameters, then <see cref="PointA2"/> corresponds to
		/// <see cref="ParameterA"/> or <see cref="OverlapA"/>"<apram-ref name="Max"/> and similarly
		/// <see cref="PointB2"/> corresponds to <see cref="ParameterB"/> or
		/// <see cref="OverlapResultData.OverlapB"/>"<apram-ref name="Max"/>.
		/// </summary>
		/// <remarks>
		/// Undefined in value types and null in reference types if <see cref="IsOverlap"/> is false.
		/// </remarks>
		[MaybeNull]
		public virtual Point3 PointA2
		{
			get => pointA2;
			set => pointA2 = value;
		}
		/// <summary>
		/// The end point of overlapping interval.
		/// </summary>
		/// <remarks>
		/// Undefined in value types and null in reference types if <see cref="IsOverlap"/> is false.
		/// <see cref="PointA2"/>
		/// </remarks>
		[MaybeNull]
		public virtual Point3 PointB2
		{
			get => pointB2;
			set => pointB2 = value;
		}
    }
}
