namespace Quadaria.Geometry.Intersection
{
  /// <summary>
  /// Result for one intersection between curve A and curve B.
  /// </summary>
  public partial class CurveIntersectionResult
  {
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
