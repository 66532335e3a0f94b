namespace Quadaria.Geometry
{
    /// <summary>
    /// Geometry that can cut a curve in a <see cref="Intersection.CurveIntersector"/>: points, lines,
    /// triangles and polyline segments.
    /// </summary>
    public interface ICurveCutter : IHasBoundingBox
    {
    }
}
