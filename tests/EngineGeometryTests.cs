using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Geometry.Intersection;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Utilities.Mappings;
using Xunit;
using Load = Quadaria.Loads.Load;
using LoadCase = Quadaria.Loads.Combination.LoadCase;
using Model = Quadaria.Models.Model;

namespace Quadaria.Tests
{
  // Geometry jobs as the program joins them: the point trees that the closest-point and duplicate
  // components drive directly, the core's curve intersector, the collision and felting
  // components' steps on an assembled model, the mapper, and the line results (principal stress
  // lines, force flow, iso lines) of an assembled and analysed plate.
  public class EngineGeometryTests
  {
    static readonly double[][] Points =
    {
      new[] { 0.0, 0, 0 }, new[] { 1.0, 0, 0 }, new[] { 1.0005, 0, 0 }, new[] { 0, 2.0, 0 },
      new[] { 3.0, 3, 1 }, new[] { 0.0002, 0, 0 }, new[] { 5.0, -1, 2 }, new[] { 3.0, 3.0003, 1 },
    };

    static double Dist(double[] a, double[] b) =>
      Math.Sqrt(a.Zip(b, (x, y) => (x - y) * (x - y)).Sum());

    static feb.NKDTree Tree()
    {
      var tree = new feb.NKDTree(Points.Length);
      foreach (var p in Points)
        tree.insert(p[0], p[1], p[2]);
      return tree;
    }

    // Component_ClosestPoints: order() without snapping, then the n nearest and those within a
    // distance, closest first.
    [Fact]
    public void ClosestPointsAreTheNearestByCountAndByDistance()
    {
      var tree = Tree();
      tree.order();
      var q = new[] { 0.9, 0.1, 0 };
      var byDistance = Enumerable.Range(0, Points.Length).OrderBy(i => Dist(q, Points[i])).ToList();
      Assert.Equal(byDistance.Take(3), tree.nNearest(q[0], q[1], q[2], 3).ToList());
      var within = byDistance.Where(i => Dist(q, Points[i]) <= 1.0).ToList();
      Assert.Equal(new[] { 1, 2, 5, 0 }, within);
      Assert.Equal(within, tree.rNearest(q[0], q[1], q[2], 1.0).ToList());
    }

    // Component_RemoveDuplicatePoints and _RemoveDuplicateLines: order(limit) keeps the first point
    // of each cluster; the ends of a line snap to the kept points.
    [Fact]
    public void DuplicatePointsWithinTheLimitAreRemoved()
    {
      var tree = Tree();
      Assert.Equal(new[] { 0, 1, 3, 4, 6 }, tree.order(0.001).ToList());
      Assert.Equal(tree.snapIndex_nearest(1.0002, 0, 0), tree.snapIndex(2));
      Assert.Equal(tree.snapIndex(0), tree.snapIndex(5));
      Assert.NotEqual(tree.snapIndex(0), tree.snapIndex(1));
    }

    // Component_ClosestPointsMultiDim: points of any dimension.
    [Fact]
    public void MultiDimensionalTreeFindsTheNearestPoints()
    {
      var pts = new[] { new[] { 0.0, 0, 0, 0 }, new[] { 1.0, 1, 1, 1 }, new[] { 0.0, 0, 0, 3 }, new[] { 0.5, 0.4, 0.6, 0.5 } };
      var tree = new feb.KDTreeMultiDim();
      foreach (var p in pts)
        tree.insert(new feb.VectReal(p));
      tree.order();
      Assert.Equal(new[] { 1, 3 }, tree.nNearest(new feb.VectReal(new[] { 0.8, 0.8, 0.8, 0.8 }), 2).ToList());
      Assert.Throws<ApplicationException>(() => tree.nNearest(new feb.VectReal(new[] { 1.0, 1 }), 1));
    }

    // CurveIntersector (the curve intersection component's core): a line meets a triangle inside
    // it; a line that passes beside it and a segment that stops short of it meet nothing.
    [Fact]
    public void LineMeetsTriangleInsideAndSegmentStopsShort()
    {
      var tri = new Triangle3(new Point3(0, 0, 1), new Point3(4, 0, 1), new Point3(0, 4, 1));
      Func<Point3, Point3, List<Point3>> hits = (a, b) =>
      {
        var intersector = new CurveIntersector { Tolerance = 1e-6 };
        intersector.AddCurve(new Line3(a, b));
        intersector.AddCutterGeometry(tri);
        return intersector.Intersect().SelectMany(r => r.Points).ToList();
      };
      var hit = Assert.Single(hits(new Point3(1, 1, -5), new Point3(2.3, 1.65, 1.5)));
      Assert.Equal(new[] { 2.2, 1.6, 1.0 }, new[] { hit.X, hit.Y, hit.Z }.Select(v => Math.Round(v, 9)));
      Assert.Empty(hits(new Point3(3, 3, 0), new Point3(3, 3, 2)));
      Assert.Empty(hits(new Point3(1, 1, -5), new Point3(1, 1, 0)));
    }

    // a beam along the axis from a to b, as the box mesh that the collision component gets
    static feb.CollisionItem BeamMesh(Point3 a, Point3 b, double w)
    {
      var item = new feb.CollisionItem();
      var corners = new List<Point3>();
      foreach (var e in new[] { a, b })
        foreach (var (dy, dz) in new[] { (-w, -w), (w, -w), (w, w), (-w, w) })
          corners.Add(new Point3(e.X, e.Y + dy, e.Z + dz));
      for (int s = 0; s < 4; s++)
      {
        Point3 p = corners[s], q = corners[(s + 1) % 4], r = corners[4 + (s + 1) % 4], t = corners[4 + s];
        item.addTriangle(p.X, p.Y, p.Z, q.X, q.Y, q.Z, r.X, r.Y, r.Z);
        item.addTriangle(p.X, p.Y, p.Z, r.X, r.Y, r.Z, t.X, t.Y, t.Z);
      }
      return item;
    }

    // Component_Collision on an assembled model: the beams from the start index on that a mesh
    // meets; a beam crossing the first one collides, one passing above both does not.
    [Fact]
    public void CrossingBeamsCollide()
    {
      var elems = CoreModel.Beams(new Point3(0, 0, 0), new Point3(10, 0, 0), 1)
        .Concat(CoreModel.Beams(new Point3(0, 0, 3), new Point3(10, 0, 3), 1)).ToList();
      var model = CoreModel.Assemble(elems, new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed) }, new Load[0]);
      model.fe2model();
      Func<int, feb.CollisionItem, int> collisions = (start, mesh) => new feb.CollisionAnalysis(model.febmodel, start).nCollisions(mesh);

      var crossing = BeamMesh(new Point3(5, -4, 0), new Point3(5, 4, 0), 0.1);
      Assert.Equal(1, collisions(0, crossing));
      Assert.Equal(0, collisions(1, crossing));
      Assert.Equal(0, collisions(0, BeamMesh(new Point3(5, -4, 1.5), new Point3(5, 4, 1.5), 0.1)));
    }

    // The element felting component's steps on an assembled model: the engine splits two crossing
    // beams at a common node, the model takes the parts back (fe2model) and rebuilds its finite
    // element model.
    [Fact]
    public void FeltingSplitsCrossingBeamsAtACommonNode()
    {
      var elems = CoreModel.Beams(new Point3(0, 0, 0), new Point3(4, 0, 0), 1, "A")
        .Concat(CoreModel.Beams(new Point3(1, -1, 0), new Point3(1, 3, 0), 1, "C")).ToList();
      var model = CoreModel.Assemble(elems, new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed) }, new Load[0]).Clone();
      model.deepCloneFEModel();

      new feb.IntersectionAnalysis().intersect(model.febmodel, 0, 0.01, 0.015, -1, -1);
      model.femodelWasMapped();
      model.fe2model();
      model.fe2model();
      model.buildFEModel(true);

      Assert.Equal(4, model.elems.Count);
      int crossing = CoreModel.Node(model, new Point3(1, 0, 0));
      Assert.Equal(4, model.elems.Count(e => e.node_inds.Contains(crossing)));
      Assert.Equal(new[] { 1.0, 1, 3, 3 }, model.elems.Select(e => Math.Round(model.nodes[e.node_inds[0]].pos.DistanceTo(model.nodes[e.node_inds[1]].pos), 9)).OrderBy(l => l));
    }

    // A plate of 4 x 2 shells turned by 30 degrees about z (along u, across v), held along its
    // length at one short edge (and across at one node) and pulled by 1 at the other: the stress is
    // uniaxial along the plate.
    const double L = 4, B = 2, Angle = Math.PI / 6;
    static readonly Vector3 U = new Vector3(Math.Cos(Angle), Math.Sin(Angle), 0), V = new Vector3(-Math.Sin(Angle), Math.Cos(Angle), 0);
    static Point3 At(double s, double t) => new Point3(0, 0, 0) + U * s + V * t;
    static double S(Point3 p) => (p - new Point3(0, 0, 0)) * U;
    static double T(Point3 p) => (p - new Point3(0, 0, 0)) * V;

    internal static Model PulledPlate()
    {
      const int nx = 8, ny = 4;
      var shells = CoreModel.Plate(nx, ny, (s, t) => At(L * s, B * t), out _);
      var supports = new List<Support>();
      var loads = new List<Load>();
      for (int j = 0; j <= ny; j++)
      {
        supports.Add(new Support(At(0, B * j / ny), new[] { true, j == 0, true, false, false, false }, new Plane3(At(0, B * j / ny), U, V)));
        loads.Add(CoreModel.Load(At(L, B * j / ny), U * (j == 0 || j == ny ? 0.5 / ny : 1.0 / ny)));
      }
      for (int i = 1; i <= nx; i++)
        for (int j = 0; j <= ny; j++)
          supports.Add(CoreModel.Support(At(L * i / nx, B * j / ny), new[] { false, false, true, false, false, false }));
      return CoreModel.Analyse(CoreModel.Assemble(shells.Cast<BuilderElement>(), supports, loads));
    }

    static LoadCase LC0(Model model) =>
      model.lcCombinationCollection.SelectLoadCaseCombinations(new[] { "LC0" }).First().LoadCases.First();

    // a source line through the plate at (s, t)
    static List<Line3> Source(double s, double t) =>
      new List<Line3> { new Line3(At(s, t) + new Vector3(0, 0, 1), At(s, t) - new Vector3(0, 0, 1)) };

    // PrincipalStressLines.solve: on the pulled plate the first principal line from a source runs
    // along the plate from edge to edge, the second across it.
    [Fact]
    public void StressLinesFollowThePrincipalDirectionsOfAPulledPlate()
    {
      var model = PulledPlate();
      PrincipalStressLines.solve(model, 0, Source(1.3, 0.7), 0.1, 0.1, 500, LC0(model), _ => { }, CancellationToken.None,
        out var lines);

      Func<int, List<Point3>> points = k => lines[k][0].SelectMany(path => path).SelectMany(l => new[] { l.PointAtStart, l.PointAtEnd }).ToList();
      var first = points(0);
      Assert.All(first, p => Assert.Equal(0.7, T(p), 6));
      Assert.Equal(0, first.Min(S), 6);
      Assert.Equal(L, first.Max(S), 6);
      var second = points(1);
      Assert.All(second, p => Assert.Equal(1.3, S(p), 6));
      Assert.Equal(B, second.Max(T) - second.Min(T), 6);
    }

    // ForceFlowLines.Solve: the stresses on cuts normal to the given force direction (here along
    // the pulled plate) make the field the flow lines follow; theta turns it.
    [Theory]
    [InlineData(0.0)]
    [InlineData(90.0)]
    public void ForceFlowFollowsTheLoadAndTurnsByTheta(double theta)
    {
      var model = PulledPlate();
      ForceFlowLines.Solve(model, 0, new List<Vector3> { U }, new List<Point3> { At(2, 1) }, Source(1.3, 0.7), 0.1, 0.1,
        theta * Math.PI / 180, 500, LC0(model), _ => { }, CancellationToken.None, out var lines);

      var points = lines[0].SelectMany(path => path).SelectMany(l => new[] { l.PointAtStart, l.PointAtEnd }).ToList();
      Func<Point3, double> across = theta == 0 ? (Func<Point3, double>)T : S, along = theta == 0 ? (Func<Point3, double>)S : T;
      Assert.All(points, p => Assert.Equal(theta == 0 ? 0.7 : 1.3, across(p), 6));
      Assert.Equal(theta == 0 ? L : B, points.Max(along) - points.Min(along), 6);
    }

    // IsoLines.Solve of the displacement through a source: the plate stretches by eps = 1 / (E t B)
    // along it and contracts by nu eps across, so the iso line of |u| through (s0, t0) holds
    // eps sqrt(s0^2 + nu^2 t0^2) and runs across the plate from edge to edge.
    [Fact]
    public void IsoLineOfTheDisplacementRunsAcrossThePulledPlate()
    {
      var model = PulledPlate();
      IsoLines.Solve(model, 0, new List<feb.SurfaceResultTag> { feb.SurfaceResultTag.displacement_abs }, Source(1.3, 0.7),
        new List<double>(), 0.1, false, LC0(model), _ => { }, CancellationToken.None, out var lines, out var values);

      var layer = ((CroSec_Shell)model.elems[0].crosec).elem_crosecs.DefaultItem.Layers[0];
      double E = layer.material.E(0), nu = E / (2 * layer.material.G12()) - 1, eps = 1 / (E * layer.height * B);
      Assert.InRange(values[0][0].Single() / (eps * Math.Sqrt(1.3 * 1.3 + nu * nu * 0.7 * 0.7)), 0.99, 1.01);
      var points = lines[0][0].Single().SelectMany(pl => pl.Points).ToList();
      Assert.All(points, p => Assert.InRange(S(p), 1.2, 1.35));
      Assert.Equal(B, points.Max(T) - points.Min(T), 4);
    }
    // Mapper.mappedModel (the mapper component's path) with an InterShape and a SimpleStitch: the
    // parameters are taken in order, the first moves the nodes halfway towards the shape, the
    // others place one stitch on each beam set; the reference model stays as it was.
    [Fact]
    public void MapperMovesNodesTowardsAShapeAndStitchesTheSets()
    {
      Func<double, Model> twoBeams = z => CoreModel.Assemble(
        CoreModel.Beams(new Point3(0, 0, 0), new Point3(4, 0, 0), 1, "A").Concat(CoreModel.Beams(new Point3(0, 0, z), new Point3(4, 0, z), 1, "C")),
        new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed) }, new Load[0], null,
        new List<ElemSet> { new ElemSet("A"), new ElemSet("C") });
      var model = twoBeams(1);
      var shape = twoBeams(3);
      var mappings = new List<Mapping>
      {
        new InterShape(new List<feb.Model> { shape.febmodel }),
        new SimpleStitch(1, new List<ElemSet> { new ElemSet("A"), new ElemSet("C") }, "S")
      };

      var mapped = Mapper.mappedModel(model, mappings, new[] { 0.5, 0.25, 0.75 });

      Func<feb.Model, int, double[]> pos = (m, i) => new[] { m.node(i).x(), m.node(i).y(), m.node(i).z() }.Select(v => Math.Round(v, 9)).ToArray();
      Func<feb.Model, List<double>> lengths = m => Enumerable.Range(0, m.numberOfElements())
        .Select(i => m.element(i)).Select(e => Math.Round(Math.Sqrt(Math.Pow(e.node(1).x() - e.node(0).x(), 2) + Math.Pow(e.node(1).z() - e.node(0).z(), 2)), 9)).ToList();
      Assert.Equal(new[] { 0.0, 0, 2 }, pos(mapped.febmodel, 2));
      Assert.Contains(Math.Round(Math.Sqrt(8), 9), lengths(mapped.febmodel));
      Assert.Equal(new[] { 0.0, 0, 1 }, pos(model.febmodel, 2));
    }
  }
}
