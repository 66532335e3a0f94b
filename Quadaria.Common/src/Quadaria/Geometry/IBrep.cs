/*
 * Boundary representation with lists of 2D and 3D curves, faces, edges, surfaces, trims, vertices
 * and loops, plus an orientation. It offers queries for bounding box, naked edge curves, closest
 * points, a face's outer and inner boundary curves, planarity, solidity and duplication.
 */
namespace Quadaria.Geometry {
  public interface IBrep {
    IBrepCurveList Curves2D { get; }
    IBrepCurveList Curves3D { get; }
    IBrepFaceList Faces { get; }
    IBrepEdgeList Edges { get; }
    IBrepSurfaceList Surfaces { get; }
    IBrepTrimList Trims { get; }
    IBrepVertexList Vertices { get; }
    IBrepLoopList Loops();
    int Orientation { get; }

    BoundingBox3 GetBoundingBox(bool accurate);
    ICurve[] DuplicateNakedEdgeCurves(bool outer, bool inner);
    /// <summary>
    /// This overload returns a bool and gives the point, component, surface parameters s and t and
    /// normal through out values; it also takes a maximumDistance.
    /// </summary>
    bool ClosestPoint(
      Point3 testPoint, out Point3 closestPoint, out ComponentIndex3 ci,
      out double s, out double t, double maximumDistance, out Vector3 normal);
    Point3 ClosestPoint(Point3 testPoint);
    /// <summary>
    /// Tolerances here and in IsPlanar and IsDuplicate default to 1e-10, and faceInd defaults to
    /// the first face, index 0.
    /// </summary>
    ICurve OuterBoundaryCurve(int faceInd = 0, double tolerance = 0.0000000001);
    ICurve[] InnerBoundaryCurves(int faceInd = 0);
    bool IsPlanar(double toleranceIsPlanar = 0.0000000001);
    bool IsSolid();
    bool IsDuplicate(IBrep other, double tolerance = 0.0000000001);
  }
}
