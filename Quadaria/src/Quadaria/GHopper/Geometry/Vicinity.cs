/*
 * Holds copies of points, curves, lines, planes, breps, surfaces and meshes and answers two
 * questions about a point: whether it lies within a distance of any item, and whether it lies
 * inside any closed item. Tests short-circuit in list order, so the first match decides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Quadaria.Geometry;

namespace Quadaria.GHopper.Geometry
{
  /// <summary>
  ///     The surrounding of elements, composed of geometrical objects: a point is near it when it
  ///     lies within the limit distance of one of its items, and inside it when it lies in one of
  ///     its closed curves, breps or meshes.
  /// </summary>
  [Serializable]
  public class Vicinity : IVicinity
  {
    #region members

    readonly List<Point3d> points_;
    readonly List<Curve> curves_;
    readonly List<Line> lines_;
    readonly List<Plane> planes_;
    readonly List<Brep> breps_;
    readonly List<Surface> surfaces_;
    readonly List<Mesh> meshes_;

    const double tolerance_ = 1e-8;

    #endregion members

    #region constructors

    public Vicinity(List<Point3d> points, List<Curve> curves, List<Line> lines, List<Plane> planes,
      List<Brep> breps, List<Surface> surfaces, List<Mesh> meshes)
    {
      points_ = new List<Point3d>(points);
      // Curves, breps and meshes are duplicated, so later edits to the caller's geometry do not
      // change this vicinity.
      curves_ = curves.Select(c => c.DuplicateCurve()).ToList();
      lines_ = new List<Line>(lines);
      planes_ = new List<Plane>(planes);
      breps_ = breps.Select(b => b.DuplicateBrep()).ToList();
      surfaces_ = new List<Surface>(surfaces);
      meshes_ = meshes.Select(m => m.DuplicateMesh()).ToList();
    }

    #endregion constructors

    #region interface

    public bool IsNear(Point3 p, double limitDist)
    {
      Point3d pt = p.Convert();
      // Each kind uses its own closest-point rule, and distances equal to limitDist count as near.
      // Lines are measured as finite segments. Plane distances are signed, hence the absolute
      // value. A curve whose ClosestPoint fails is skipped.
      return points_.Any(q => q.DistanceTo(pt) <= limitDist)
        || curves_.Any(c => c.ClosestPoint(pt, out double t) && c.PointAt(t).DistanceTo(pt) <= limitDist)
        || lines_.Any(l => l.DistanceTo(pt, true) <= limitDist)
        || planes_.Any(pl => Math.Abs(pl.DistanceTo(pt)) <= limitDist)
        || breps_.Any(b => b.ClosestPoint(pt).DistanceTo(pt) <= limitDist)
        || surfaces_.Any(s => s.ClosestPoint(pt).DistanceTo(pt) <= limitDist)
        || meshes_.Any(m => m.ClosestPoint(pt).DistanceTo(pt) <= limitDist);
    }

    public bool IsInside(Point3 p, bool strict)
    {
      Point3d pt = p.Convert();
      // Only closed curves that lie in a plane, breps and meshes can contain a point; points,
      // lines, planes and surfaces never do. The fixed tolerance_ is used throughout.
      return curves_.Any(c => c.IsClosed && c.TryGetPlane(out Plane pl) && IsContained(c.Contains(pt, pl, tolerance_), strict))
        || breps_.Any(b => b.IsPointInside(pt, tolerance_, strict))
        || meshes_.Any(m => m.IsPointInside(pt, tolerance_, strict));
    }

    public override string ToString()
    {
      return $"Vicinity: {points_.Count} points, {curves_.Count} curves, {lines_.Count} lines, {planes_.Count} planes, "
        + $"{breps_.Count} breps, {surfaces_.Count} surfaces, {meshes_.Count} meshes; ";
    }

    #endregion interface

    static bool IsContained(PointContainment containment, bool strict)
    {
      // Inside always counts, and Coincident (on the boundary) counts only when strict is false.
      // For example, Coincident with strict true gives false.
      return containment == PointContainment.Inside || (!strict && containment == PointContainment.Coincident);
    }
  }
}
