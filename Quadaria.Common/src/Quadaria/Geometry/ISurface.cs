/*
 * Parametric surface with domain per direction and evaluation of points, normals and derivatives.
 * It also gives closest point in u and v, control points, knots and order per direction, and iso
 * curves. Size, closedness and planarity tests follow, plus conversion to a brep.
 */
using System.Collections.Generic;

namespace Quadaria.Geometry {
  public interface ISurface {
    bool IsRational { get; }

    bool ClosestPoint(Point3 testPoint, out double u, out double v);
    IInterval Domain(int direction);
    bool Evaluate(double u, double v, int numberDerivatives, out Point3 point, out Vector3[] derivatives);
    /// <summary>
    /// Each inner list pairs a Point3 with a double in a tuple; the outer sequence groups these
    /// lists.
    /// </summary>
    IEnumerable<List<(Point3, double)>> GetControlPoints();
    bool GetSurfaceSize(out double width, out double height);
    ICurve IsoCurve(int direction, double constantParameter);
    bool IsClosed(int directions);
    bool IsPlanar(double tolerance);
    IEnumerable<double> Knots(int direction);
    Vector3 NormalAt(double u, double v);
    int Order(int direction);
    Point3 PointAt(double u, double v);
    IBrep ToBrep();
  }
}
