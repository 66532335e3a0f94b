/*
 * Exercises the geometry layer on small cases with hand-worked answers: plane and coordinate
 * frames, line and polyline evaluation and splitting, line and ray intersections, intervals, mesh
 * normals, plane-to-plane transforms and the curve intersector. Each test builds its own inputs
 * and compares points and vectors through the Near helpers, while scalars use Assert.Equal with a
 * digit precision. The tests share no state.
 */
using System;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Geometry.Intersection;
using Xunit;

namespace Quadaria.Tests
{
  // The frames, lines, polylines and intersections that the model, loads and results are built on.
  public class GeometryTests
  {
    /// <summary>
    /// Compares by the length of the difference, so a 1e-9 tolerance covers rounding from
    /// normalising, and the message prints both values.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).Length < 1e-9, $"{expected} != {actual}");
    static void Near(Point3 expected, Point3 actual) => Assert.True(expected.DistanceTo(actual) < 1e-9, $"{expected} != {actual}");

    [Fact]
    public void PlaneFramesAreOrthonormalAndRightHanded()
    {
      // The normal (0,0,5) is normalised, and the origin does not affect the axes, so the frame is
      // the world frame.
      var byNormal = new Plane3(new Point3(1, 2, 3), new Vector3(0, 0, 5));
      Near(Vector3.UnitX, byNormal.XAxis);
      Near(Vector3.UnitY, byNormal.YAxis);
      Near(Vector3.UnitZ, byNormal.ZAxis);

      // A normal along x cannot project UnitX, so UnitY seeds the x axis.
      var alongX = new Plane3(new Point3(), new Vector3(5, 0, 0));
      Near(Vector3.UnitY, alongX.XAxis);
      // With z = UnitX and x = UnitY, y = z × x = UnitZ.
      Near(Vector3.UnitZ, alongX.YAxis);

      // Gram-Schmidt keeps x and removes its part from y.
      var byAxes = new Plane3(new Point3(), new Vector3(2, 0, 0), new Vector3(1, 1, 0));
      // x = (2,0,0) normalises to UnitX, and y = (1,1,0) less its x part (1,0,0) leaves (0,1,0).
      Assert.True(byAxes.IsValid);
      Near(Vector3.UnitY, byAxes.YAxis);
      Near(Vector3.UnitZ, byAxes.ZAxis);

      // Parallel axes leave no y direction, and a zero normal has no direction.
      Assert.False(new Plane3(new Point3(), new Vector3(1, 0, 0), new Vector3(3, 0, 0)).IsValid);
      Assert.False(new Plane3(new Point3(), new Vector3()).IsValid);
    }

    [Fact]
    public void CoordinateSystemMapsAndRotates()
    {
      // z = UnitY × UnitZ = UnitX, so PointAt(3,1,2) = (1,0,0) + 3·UnitY + 1·UnitZ + 2·UnitX =
      // (3,3,1).
      var cs = new CoordinateSystem3(new Point3(1, 0, 0), Vector3.UnitY, Vector3.UnitZ);
      Near(Vector3.UnitX, cs.Z);
      Near(new Point3(3, 3, 1), cs.PointAt(3, 1, 2));
      Near(new Vector3(3, 1, 2), cs.LocalToGlobal(new Vector3(1, 2, 3)));
      Near(-Vector3.UnitY, cs.GetAxis(-3));

      // The quarter turn about local x (UnitY) is asserted to move y from UnitZ to -UnitX and z
      // from UnitX to UnitZ.
      cs.RotateAboutxAxis(Math.PI / 2);
      Near(-Vector3.UnitX, cs.Y);
      Near(Vector3.UnitZ, cs.Z);
    }

    [Fact]
    public void LineSplitGivesPolylineEvaluatedByLength()
    {
      var line = new Line3(new Point3(0, 0, 0), new Point3(10, 0, 0));
      // A parameter past 1 is asserted to give the end point.
      Near(new Point3(10, 0, 0), line.PointAt(3.0));

      // The parameters are unordered and scaled by length 10 to give 2 and 7, while 1e-9 falls on
      // the start and adds no point.
      var split = (PolyLine3)line.Split(new[] { 0.7, 0.2, 1e-9 });
      Assert.Equal(new[] { 0.0, 2.0, 7.0, 10.0 }, split.Points.Select(p => p.X));
      Assert.Equal(3, split.GetSegments().Count);
      Assert.Equal(10.0, split.Length, 9);

      var bent = new PolyLine3(new Point3(0, 0, 0), new Point3(3, 0, 0), new Point3(3, 1, 0));
      // The polyline is 4 long, so 0.5 reaches 2 along the first segment and 0.875 reaches 3.5,
      // half a unit up the second.
      Near(new Point3(2, 0, 0), bent.PointAt(0.5));
      Near(new Point3(3, 0.5, 0), bent.PointAt(0.875));
      Near(Vector3.UnitY, bent.Tangent(1, 1e-6));
    }

    [Fact]
    public void LinesAndTrianglesIntersect()
    {
      var a = new Line3(new Point3(0, 0, 0), new Point3(4, 0, 0));
      var b = new Line3(new Point3(1, -1, 0), new Point3(1, 3, 0));
      var hit = CurveIntersections.LineLine(a, b, 1e-6, 1e-3);
      Assert.NotNull(hit);
      Assert.True(hit.IsPoint);
      // b crosses a at x = 1, a quarter of a's length of 4.
      Assert.Equal(0.25, hit.ParameterA, 9);
      Near(new Point3(1, 0, 0), hit.PointA);

      var triangle = new Triangle3(new Point3(0, 0, 0), new Point3(2, 0, 0), new Point3(0, 2, 0));
      // The unit direction makes t the distance, 3. The point (1.5,1.5) lies outside the triangle
      // because x + y = 3 exceeds 2.
      Assert.True(Intersections.RayTriangle(new Ray3(new Point3(0.5, 0.5, 3), new Vector3(0, 0, -1)), triangle, 1e-9,
        out double t, out Point3 point));
      Assert.Equal(3.0, t, 9);
      Near(new Point3(0.5, 0.5, 0), point);
      Assert.False(Intersections.RayTriangle(new Ray3(new Point3(1.5, 1.5, 3), new Vector3(0, 0, -1)), triangle, 1e-9,
        out _, out _));
    }

    [Fact]
    public void IntervalsIncludeTheirEndsAndRangesReachZero()
    {
      // The result legend steps from the smallest value to zero when all values are negative.
      Assert.Equal(new[] { -6.0, -4.0, 0.0 }, new Interval3(-6, -2).RangeIncludingZero(3));
      // A decreasing interval holds its own ends.
      var down = new Interval3(10, 0);
      Assert.True(down.IncludesParameter(0) && down.IncludesParameter(10));
      Assert.Equal(1.0, down.NormalizedParameterAt(0));
    }

    [Fact]
    public void MeshNormalsFollowMovedAndAppendedVertices()
    {
      var mesh = new Mesh3(new[] { new Point3(0, 0, 0), new Point3(1, 0, 0), new Point3(0, 1, 0) }, new[] { new Face3(0, 1, 2) });
      Near(Vector3.UnitZ, mesh.Normals[0]);
      // The triangle turned into the plane x = 0.
      var moved = (Mesh3)mesh.UpdatePosition(new[] { new Point3(0, 0, 0), new Point3(0, 1, 0), new Point3(0, 0, 1) });
      // (b - a) × (c - a) = UnitY × UnitZ = UnitX.
      Near(Vector3.UnitX, moved.Normals[0]);
      mesh.Append(moved);
      // Normals are kept per vertex, so appending three vertices gives six, and the appended ones
      // keep UnitX.
      Assert.Equal(6, mesh.Normals.Count);
      Near(Vector3.UnitX, mesh.Normals[5]);
    }

    [Fact]
    public void PlaneToPlaneResolvesVectorsInTheTargetFrame()
    {
      // NodeForces and BeamForces resolve global or local vectors in a reference frame this way.
      var reference = new Plane3(new Point3(5, 0, 0), Vector3.UnitY, -Vector3.UnitX);
      // The reference axes are x = UnitY, y = -UnitX and z = UnitZ. Global (1,0,0) dotted with
      // them gives (0,-1,0), and the origin plays no part for vectors.
      Near(new Vector3(0, -1, 0), new Vector3(1, 0, 0).GlobalToLocal(Transform3.PlaneToPlane(new Plane3(), reference)));

      var local = new Plane3(new Point3(), Vector3.UnitZ, Vector3.UnitX);
      var components = new Vector3(1, 2, 3).GlobalToLocal(Transform3.PlaneToPlane(local, reference));
      // In global terms the vector is 1·UnitZ + 2·UnitX + 3·UnitY = (2,3,1), which reads (3,-2,1)
      // in the reference axes.
      Near(new Vector3(3, -2, 1), components);

      var p = new Point3(1, 0, 0);
      // (1,0,0) sits at (0,-1,0) from the centre and turns to (1,0,0), giving (2,1,0); Transform
      // changes p itself.
      p.Transform(Transform3.Rotation(Math.PI / 2, Vector3.UnitZ, new Point3(1, 1, 0)));
      Near(new Point3(2, 1, 0), p);
    }
      [Fact]
    public void IntersectorSplitsCurvesAtACuttingPlane()
    {
      // Beams and polylines are cut where a plane (a fan of large triangles) crosses them.
      var intersector = new CurveIntersector();
      intersector.AddCurve(new Line3(new Point3(0, 0, 0), new Point3(10, 0, 0)));
      intersector.AddCurve(new PolyLine3(new Point3(0, 1, 0), new Point3(2, 1, 0), new Point3(6, 1, 0)));
      intersector.AddCutterGeometry(new Plane3(new Point3(4, 0, 0), Vector3.UnitX));
      var results = intersector.IntersectAndSplit();

      var line = (PolyLine3)results[0].Curve;
      // The results follow the AddCurve order. Rounding absorbs the tolerance of the triangle fan.
      Assert.Equal(new[] { 0.0, 4.0, 10.0 }, line.Points.Select(p => Math.Round(p.X, 6)));
      Near(new Point3(4, 0, 0), results[0].Points.Single());

      var polyline = (PolyLine3)results[1].Curve;
      // The cut at x = 4 is inserted between the existing vertices 2 and 6.
      Assert.Equal(new[] { 0.0, 2.0, 4.0, 6.0 }, polyline.Points.Select(p => Math.Round(p.X, 6)));
    }
}
}
