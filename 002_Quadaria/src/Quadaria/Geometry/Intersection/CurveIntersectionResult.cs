namespace Quadaria.Geometry.Intersection
{
  /// <summary>
  /// Immutable result for one intersection between curve A and curve B.
  /// </summary>
  public sealed class CurveIntersectionResult
  {
    public CurveIntersectionResult(
      bool isOverlap = false, bool isPoint = false, 
      IInterval overlapA = null, IInterval overlapB = null,
      double parameterA = 0, double parameterB = 0, 
      Point3 pointA = default, Point3 pointA2 = default, 
      Point3 pointB = default, Point3 pointB2 = default
      )
    {
      IsOverlap = isOverlap;
      IsPoint = isPoint;
      OverlapA = overlapA;
      OverlapB = overlapB;
      ParameterA = parameterA;
      ParameterB = parameterB;
      PointA = pointA;
      PointA2 = pointA2;
      PointB = pointB;
      PointB2 = pointB2;
    }

    public bool IsOverlap { get; }
    public bool IsPoint { get; }
    public IInterval OverlapA { get; }
    public IInterval OverlapB { get; }
    public double ParameterA { get; }
    public double ParameterB { get; }
    public Point3 PointA { get; }
    public Point3 PointA2 { get; }
    public Point3 PointB { get; }
    public Point3 PointB2 { get; }

    /// <summary>
    /// Returns a copy with the A and B roles swapped; this instance is unchanged.
    /// </summary>
    public CurveIntersectionResult FlipAB()
    {
      // PointB2 follows PointB, so each curve keeps its own point pair together.
      return new CurveIntersectionResult(IsOverlap, IsPoint, OverlapB, OverlapA,  ParameterB, ParameterA, PointB, PointB2, PointA, PointA2);
    }
  }
}
