using System;
using System.Collections.Generic;
using System.Linq;
using feb;
using Xunit;

namespace Quadaria.Tests
{
  // The engine's geometry as the utility and result jobs reach it through the feb wrappers: the
  // point trees of the closest-point and duplicate components, intersections, the collision
  // component's analysis and the principal stress lines traced on a shell.
  public class EngineGeometryTests
  {
    static readonly double[][] Points =
    {
      new[] { 0.0, 0, 0 }, new[] { 1.0, 0, 0 }, new[] { 1.0005, 0, 0 }, new[] { 0, 2.0, 0 },
      new[] { 3.0, 3, 1 }, new[] { 0.0002, 0, 0 }, new[] { 5.0, -1, 2 }, new[] { 3.0, 3.0003, 1 },
    };

    static double Dist(double[] a, double[] b) =>
      Math.Sqrt(a.Zip(b, (x, y) => (x - y) * (x - y)).Sum());

    static NKDTree Tree()
    {
      var tree = new NKDTree(Points.Length);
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
      Assert.Equal(1, tree.nearest(q[0], q[1], q[2]));
      Assert.Equal(-1, tree.isNear(q[0], q[1], q[2], 0.001));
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
      var tree = new KDTreeMultiDim();
      foreach (var p in pts)
        tree.insert(new VectReal(p));
      tree.order();
      Assert.Equal(new[] { 1, 3 }, tree.nNearest(new VectReal(new[] { 0.8, 0.8, 0.8, 0.8 }), 2).ToList());
      Assert.Throws<ApplicationException>(() => tree.nNearest(new VectReal(new[] { 1.0, 1 }), 1));
    }

    [Fact]
    public void LineMeetsTriangleInsideAndSegmentStopsShort()
    {
      var tri = new Triangle3d(new Vec3d(0, 0, 1), new Vec3d(4, 0, 1), new Vec3d(0, 4, 1));
      var hit = quadariafeb.intersect(new Line3d(new Vec3d(1, 1, -5), new Vec3d(0.2, 0.1, 1)), tri);
      Assert.NotNull(hit);
      Assert.Equal(new[] { 2.2, 1.6, 1.0 }, new[] { hit.x(), hit.y(), hit.z() }.Select(v => Math.Round(v, 9)));
      Assert.Null(quadariafeb.intersect(new Line3d(new Vec3d(3, 3, 0), new Vec3d(0, 0, 1)), tri));
      Assert.Null(quadariafeb.intersect(new Seg3d(new Vec3d(1, 1, -5), new Vec3d(1, 1, 0)), tri));
      Assert.NotNull(quadariafeb.intersect(tri, new Seg3d(new Vec3d(1, 1, 0), new Vec3d(1, 1, 2))));
    }

    // ---------------------------------------------------------------- models

    static Node AddNode(Model model, double x, double y, double z)
    {
      var n = new Node(x, y, z);
      model.add(n);
      n.swigCMemOwn = false;
      return n;
    }

    static Material Steel() => new IsoMaterial(1000, 500, 500, 0, 1, 1, Material.StrengthCriteria.mises, 1, 0);

    // a beam along the axis from a to b, as the box mesh that the collision component gets
    static CollisionItem BeamMesh(double[] a, double[] b, double w)
    {
      var item = new CollisionItem();
      var corners = new List<double[]>();
      foreach (var e in new[] { a, b })
        foreach (var (dy, dz) in new[] { (-w, -w), (w, -w), (w, w), (-w, w) })
          corners.Add(new[] { e[0], e[1] + dy, e[2] + dz });
      void Quad(int i, int j, int k, int l)
      {
        foreach (var (p, q, r) in new[] { (i, j, k), (i, k, l) })
          item.addTriangle(corners[p][0], corners[p][1], corners[p][2], corners[q][0], corners[q][1], corners[q][2],
                           corners[r][0], corners[r][1], corners[r][2]);
      }
      for (int s = 0; s < 4; s++)
        Quad(s, (s + 1) % 4, 4 + (s + 1) % 4, 4 + s);
      return item;
    }

    // Component_Collision: the beams of the model from the start index on that a mesh meets.
    [Fact]
    public void CrossingBeamsCollide()
    {
      var model = new Model(1);
      var cs = new Beam3DCroSec(Steel(), 0.01, 1e-5, 1e-5, 0, 2e-5, 0, 0, 0, 0, 0, 0);
      int csInd = model.add(cs);
      cs.swigCMemOwn = false;
      var nodes = new[] { AddNode(model, 0, 0, 0), AddNode(model, 10, 0, 0), AddNode(model, 0, 0, 3), AddNode(model, 10, 0, 3) };
      foreach (var (i, k) in new[] { (0, 1), (2, 3) })
      {
        var beam = new Beam3D(model, nodes[i], nodes[k], csInd, 0, 1, null, null, 0, 0, 0);
        model.add(beam);
        beam.swigCMemOwn = false;
      }
      // a beam along y at x = 5 crossing the first one, and one passing above both
      var crossing = BeamMesh(new[] { 5.0, -4, 0 }, new[] { 5.0, 4, 0 }, 0.1);
      var above = BeamMesh(new[] { 5.0, -4, 1.5 }, new[] { 5.0, 4, 1.5 }, 0.1);
      Assert.Equal(1, new CollisionAnalysis(model, 0).nCollisions(crossing));
      Assert.Equal(0, new CollisionAnalysis(model, 1).nCollisions(crossing));
      Assert.Equal(0, new CollisionAnalysis(model, 0).nCollisions(above));
    }

    static Model Beams(int csInd, params double[][] ends)
    {
      var model = new Model(1);
      var cs = new Beam3DCroSec(Steel(), 0.01, 1e-5, 1e-5, 0, 2e-5, 0, 0, 0, 0, 0, 0);
      model.add(cs);
      cs.swigCMemOwn = false;
      for (int i = 0; i < ends.Length; i += 2)
      {
        var a = AddNode(model, ends[i][0], ends[i][1], ends[i][2]);
        var b = AddNode(model, ends[i + 1][0], ends[i + 1][1], ends[i + 1][2]);
        var beam = new Beam3D(model, a, b, csInd, 0, 1, null, null, 0, 0, 0);
        model.add(beam);
        beam.swigCMemOwn = false;
      }
      return model;
    }

    // the prototype of connecting elements, tied to node 0 as the felting and stitch components make it
    static ElementStraightLine Prototype(Model model) =>
      new Beam3D(model, model.node(0), model.node(0), 0, 0, 1, null, null, 0, 0, 0);

    static List<double> Lengths(Model model) =>
      Enumerable.Range(0, model.numberOfElements())
        .Select(i => Math.Round(model.element(i).characteristicLength(), 9)).ToList();

    static double[] Pos(Model model, int node)
    {
      var n = model.node(node);
      return new[] { n.x(), n.y(), n.z() }.Select(v => Math.Round(v, 9)).ToArray();
    }

    // Component_ElementFelting: crossing beams are split at a common node; with a prototype, skew
    // beams are joined by a copy of it between their closest points.
    [Fact]
    public void FeltingJoinsCrossingAndNeighbouringBeams()
    {
      var crossing = Beams(0, new[] { 0.0, 0, 0 }, new[] { 4.0, 0, 0 }, new[] { 2.0, -2, 0 }, new[] { 2.0, 2, 0 });
      new IntersectionAnalysis().intersect(crossing, 0, 0.01, 0.001, 0, -1);
      Assert.Equal(5, crossing.numberOfNodes());
      Assert.Equal(new[] { 2.0, 0, 0 }, Pos(crossing, 4));
      Assert.Equal(new[] { 2.0, 2, 2, 2 }, Lengths(crossing));

      var skew = Beams(0, new[] { 0.0, 0, 0 }, new[] { 4.0, 0, 0 }, new[] { 3.0, -2, 0.5 }, new[] { 3.0, 2, 0.5 },
                       new[] { 0.0, 5, 0 }, new[] { 4.0, 5, 0 });
      new IntersectionAnalysis(Prototype(skew)).intersect(skew, 0, 1.0, 0.001, 0, -1);
      Assert.Equal(new[] { 3.0, 0, 0 }, Pos(skew, 6));
      Assert.Equal(new[] { 3.0, 0, 0.5 }, Pos(skew, 7));
      Assert.Equal(new[] { 3.0, 2, 4, 0.5, 1, 2 }, Lengths(skew));
    }

    static PolyElement Edge(params int[] elems)
    {
      var edge = new PolyElement(0.01) { swigCMemOwn = false };
      foreach (int e in elems)
        edge.AddElem(e);
      return edge;
    }

    // Mapper.mappedModel: the mappings take their parameters in order from one list and change a
    // copy of the model that is then handed over.
    [Fact]
    public void MapperMovesNodesTowardsShapesAndStitchesEdges()
    {
      var model = Beams(0, new[] { 0.0, 0, 0 }, new[] { 4.0, 0, 0 }, new[] { 0.0, 0, 1 }, new[] { 4.0, 0, 1 });
      var shape = Beams(0, new[] { 0.0, 0, 0 }, new[] { 4.0, 0, 0 }, new[] { 0.0, 0, 3 }, new[] { 4.0, 0, 3 });
      var interShape = new InterShape { swigCMemOwn = false };
      interShape.add(shape);
      var stitch = new Stitch(1, Prototype(model)) { swigCMemOwn = false };
      stitch.addEdge(Edge(0));
      stitch.addEdge(Edge(1));
      var mapper = new GeMapper();
      mapper.add(interShape);
      mapper.add(stitch);
      Assert.Equal(3, mapper.numberOfParameters());
      var geomodel = new GeModel(model);
      mapper.map(geomodel, new VectReal(new[] { 0.5, 0.25, 0.75 }));
      var mapped = geomodel.handOverFEModel();
      mapped.swigCMemOwn = true;
      Assert.Equal(new[] { 0.0, 0, 2 }, Pos(mapped, 2));
      Assert.Equal(new[] { 1.0, 0, 0 }, Pos(mapped, 4));
      Assert.Equal(new[] { 3.0, 0, 2 }, Pos(mapped, 5));
      Assert.Equal(new[] { 1.0, 3, 3, 1, Math.Round(Math.Sqrt(8), 9) }, Lengths(mapped));
      // the reference model stays as it was
      Assert.Equal(new[] { 4.0, 4 }, Lengths(model));
      GC.KeepAlive(mapper);
    }

    // StackedStitch: the connections take the positions on every edge in ascending order, so they
    // do not cross.
    [Fact]
    public void StackedStitchesDoNotCross()
    {
      var model = Beams(0, new[] { 0.0, 0, 0 }, new[] { 4.0, 0, 0 }, new[] { 0.0, 0, 1 }, new[] { 4.0, 0, 1 });
      var stitch = new StackedStitch(2, Prototype(model)) { swigCMemOwn = false };
      stitch.addEdge(Edge(0));
      stitch.addEdge(Edge(1));
      var mapper = new GeMapper();
      mapper.add(stitch);
      var geomodel = new GeModel(model);
      mapper.map(geomodel, new VectReal(new[] { 0.75, 0.25, 0.25, 0.75 }));
      var mapped = geomodel.handOverFEModel();
      mapped.swigCMemOwn = true;
      var lengths = Lengths(mapped);
      Assert.Equal(8, lengths.Count);
      Assert.Equal(new[] { 1.0, 1 }, new[] { lengths[4], lengths[7] });
      GC.KeepAlive(mapper);
    }

    // A plate of 4 x 2 turned by 30 degrees about z, clamped at one short edge, pulled along its
    // length at the other (no Poisson effect): uniaxial stress along the plate everywhere.
    const double Angle = Math.PI / 6, L = 4, B = 2;
    static readonly double[] U = { Math.Cos(Angle), Math.Sin(Angle), 0 }, V = { -Math.Sin(Angle), Math.Cos(Angle), 0 };

    static double[] At(double s, double t) => new[] { s * U[0] + t * V[0], s * U[1] + t * V[1], 0 };

    static Model Plate()
    {
      const int nx = 4, ny = 2;
      var model = new Model(1);
      var cs = new Surface3DCroSec();
      var layer = new Surface3DCroSecLayer(Steel(), 0.1, false, 0, 0);
      cs.addLayer(layer);
      layer.swigCMemOwn = false;
      int csInd = model.add(cs);
      cs.swigCMemOwn = false;
      var nodes = new Node[nx + 1, ny + 1];
      for (int i = 0; i <= nx; i++)
        for (int j = 0; j <= ny; j++)
        {
          var p = At(L * i / nx, B * j / ny);
          var n = nodes[i, j] = AddNode(model, p[0], p[1], p[2]);
          int ind = model.numberOfNodes() - 1;
          var fixedDofs = new List<Node.DOF> { Node.DOF.z_t, Node.DOF.x_r, Node.DOF.y_r, Node.DOF.z_r };
          if (i == 0)
            fixedDofs.AddRange(new[] { Node.DOF.x_t, Node.DOF.y_t });
          foreach (var dof in fixedDofs)
          {
            var bc = new BoundaryCondition(ind, dof, BoundaryCondition.BCType.disp, 0);
            model.add(bc);
            bc.swigCMemOwn = false;
          }
          if (i == nx)
          {
            double f = j == 0 || j == ny ? 0.5 / ny : 1.0 / ny;
            var load = new LoadPoint(new Vec3d(f * U[0], f * U[1], 0));
            n.add(load, 0);
            load.swigCMemOwn = false;
          }
        }
      var mesh = new ShellMesh();
      for (int i = 0; i < nx; i++)
        for (int j = 0; j < ny; j++)
          foreach (var (a, b, c) in new[] { (nodes[i, j], nodes[i + 1, j], nodes[i + 1, j + 1]), (nodes[i, j], nodes[i + 1, j + 1], nodes[i, j + 1]) })
          {
            var e = new TriMembrane3D(model, a, b, c, csInd, new Vec3d(1, 0, 0));
            model.add(e);
            e.swigCMemOwn = false;
            mesh.add(e);
          }
      model.add(mesh);
      mesh.swigCMemOwn = false;
      Assert.Equal(0, new Deform(model).analyze());
      return model;
    }

    // PrincipalMomentLines.solve: the curvature lines of the bent cantilever plate run along it and
    // across it.
    [Fact]
    public void CurvatureLinesRunAlongAndAcrossABentPlate()
    {
      var model = CantileverPlate(null);
      var seed = new[] { 0.7, 0.4, 0 };
      var lines = new[] { new Surface3dFirstPrincipalKapa(0), (Surface3DVecEvalStrategy)new Surface3dSecondPrincipalKapa(0) }
        .Select(k => Assert.Single(PrincipalLines(model, k, seed))).ToList();
      var along = Assert.Single(lines, l => l.All(p => Math.Abs(p[1] - 0.4) < 0.02));
      Assert.Equal(2, along.Max(p => p[0]) - along.Min(p => p[0]), 6);
      var across = Assert.Single(lines, l => l.All(p => Math.Abs(p[0] - 0.7) < 0.02));
      Assert.Equal(1, across.Max(p => p[1]) - across.Min(p => p[1]), 6);
    }

    // ForceFlowLines: the stresses on cuts normal to the given direction, turned by theta, make
    // the field that the flow lines follow.
    [Fact]
    public void ForceFlowFollowsTheLoadAndTurnsByTheta()
    {
      var model = Plate();
      var seed = At(1.3, 0.7);
      foreach (var (theta, axis, other, span) in new[] { (0.0, U, V, L), (Math.PI / 2, V, U, B) })
      {
        var shellMesh = new ShellMesh();
        shellMesh.add(model.triMesh(0));
        shellMesh.finalizeConstruction();
        var dirs = new VectVec3d { new Vec3d(U[0], U[1], 0) };
        var dirPos = new VectVec3d { new Vec3d(seed[0], seed[1], 0) };
        var stream = new TriStream(shellMesh.mesh(), shellMesh.nodalVectorResult(model, SurfaceResultTag.displaced_position, 0, 0.0), 200, 1e-10, 0.1);
        stream.addNodalVecs(shellMesh.nodalFlowDirResult(model, dirs, dirPos, 0, 0, 1.0, theta));
        stream.traceNodalDirections(0, new Vec3d(seed[0], seed[1], 1), new Vec3d(seed[0], seed[1], -1), 0.3, 200, false);
        var line = Assert.Single(Paths(stream));
        Assert.All(line, p => Assert.Equal(Dot(seed, other), Dot(p, other), 6));
        Assert.Equal(span, line.Max(p => Dot(p, axis)) - line.Min(p => Dot(p, axis)), 6);
      }
    }

    // ShellSectionGeometry: rays and points are looked up in an AABB tree of the shells' faces.
    [Fact]
    public void AabbTreeFindsTheFacesThatARayAndAPointMeet()
    {
      var model = Plate();
      var shellMesh = new ShellMesh();
      shellMesh.add(model.triMesh(0));
      shellMesh.finalizeConstruction();
      var tree = new AABBTree();
      tree.add(shellMesh.mesh());
      tree.build();
      var p = At(1.3, 0.7);
      var hits = new VectVec3dpoi();
      var faces = new VectIndexes();
      tree.intersect(new Seg3d(new Vec3d(p[0], p[1], 5), new Vec3d(p[0], p[1], -5)), hits, faces);
      int face = Assert.Single(faces);
      Assert.Equal(new[] { p[0], p[1], 0 }.Select(v => Math.Round(v, 9)), new[] { hits[0].x(), hits[0].y(), hits[0].z() }.Select(v => Math.Round(v, 9)));
      // the face's corners surround the point
      var corners = shellMesh.vertexIndexesOfFace(face).Select(v => shellMesh.vertex(v)).Select(v => new[] { v.x(), v.y(), 0 }).ToList();
      Assert.InRange(Dot(p, U), corners.Min(c => Dot(c, U)), corners.Max(c => Dot(c, U)));
      var near = new VectIndexes();
      tree.intersect(new Point3d(new Vec3d(p[0], p[1], 0.01), 0.02), near);
      Assert.Contains(face, near);
      var none = new VectIndexes();
      tree.intersect(new Seg3d(new Vec3d(p[0], p[1], 5), new Vec3d(p[0], p[1], 1)), hits, none);
      Assert.Empty(none);
    }

    // IsoLines: the stream takes nodal values; an iso line runs through the value where a line
    // meets the mesh, or through a given value, open from edge to edge or closed around.
    [Fact]
    public void IsoLinesFollowTheValueAcrossAndAroundThePlate()
    {
      var model = Plate();
      var shellMesh = new ShellMesh();
      shellMesh.add(model.triMesh(0));
      shellMesh.finalizeConstruction();
      var mesh = shellMesh.mesh();
      var stream = new TriStream(mesh, shellMesh.nodalVectorResult(model, SurfaceResultTag.displaced_position, 0, 0.0));
      var along = new VectReal();
      var round = new VectReal();
      for (int v = 0; v < mesh.numberOfVertexes(); v++)
      {
        var p = new[] { mesh.vertex(v).x(), mesh.vertex(v).y(), 0 };
        along.Add(Dot(p, U));
        round.Add(Math.Pow(Dot(p, U) - 2, 2) + Math.Pow(Dot(p, V) - 1, 2));
      }
      Assert.Equal(0, stream.addNodalScals(along));
      Assert.Equal(1, stream.addNodalScals(round));
      var seed = At(1.3, 0.7);
      Assert.Equal(new[] { 1.3 }, stream.traceIsoLine(0, new Vec3d(seed[0], seed[1], 1), new Vec3d(seed[0], seed[1], -1)).Select(v => Math.Round(v, 9)));
      var across = Assert.Single(Paths(stream));
      Assert.All(across, p => Assert.Equal(1.3, Dot(p, U), 9));
      Assert.Equal(B, across.Max(p => Dot(p, V)) - across.Min(p => Dot(p, V)), 9);
      Assert.Equal(new[] { 0.64 }, stream.traceIsoLine(1, 0.64).ToList());
      var loop = Assert.Single(Paths(stream));
      Assert.True(loop.Count > 6);
      Assert.Equal(loop.First(), loop.Last());
      Assert.All(loop, p => Assert.InRange(Math.Sqrt(Math.Pow(Dot(p, U) - 2, 2) + Math.Pow(Dot(p, V) - 1, 2)), 0.45, 0.8 + 1e-9));
    }

    static List<List<double[]>> Paths(TriStream stream) =>
      Enumerable.Range(0, stream.numberOfFlowPaths())
        .Select(i => stream.flowpath(i).Select(p => new[] { p.pos.x(), p.pos.y(), p.pos.z() }).ToList()).ToList();

    // A cantilever plate (x from 0 to 2, y from 0 to 1) clamped at x = 0 and pulled down by 1 at
    // x = 2, with a line joint along x = 1 as ModelBuilderFEB.buildLineJoints makes it; returns the
    // deflection at the tip.
    static double HingedPlateTip(double[] hingeStiffness)
    {
      var model = CantileverPlate(hingeStiffness);
      return model.state(0).nodeState(model.numberOfNodes() - 1 - (hingeStiffness == null ? 0 : 3)).disp_trans_global().z();
    }

    static Model CantileverPlate(double[] hingeStiffness)
    {
      const int nx = 4, ny = 2;
      var model = new Model(1);
      var cs = new Surface3DCroSec();
      var layer = new Surface3DCroSecLayer(new IsoMaterial(2.1e4, 1.05e4, 1.05e4, 0, 1, 1, Material.StrengthCriteria.mises, 1, 0), 0.1, true, 0, 0);
      cs.addLayer(layer);
      layer.swigCMemOwn = false;
      int csInd = model.add(cs);
      cs.swigCMemOwn = false;
      var nodes = new Node[nx + 1, ny + 1];
      for (int i = 0; i <= nx; i++)
        for (int j = 0; j <= ny; j++)
        {
          var n = nodes[i, j] = AddNode(model, 2.0 * i / nx, 1.0 * j / ny, 0);
          if (i == 0)
            foreach (Node.DOF dof in Enum.GetValues(typeof(Node.DOF)))
            {
              var bc = new BoundaryCondition(model.numberOfNodes() - 1, dof, BoundaryCondition.BCType.disp, 0);
              model.add(bc);
              bc.swigCMemOwn = false;
            }
          if (i == nx)
          {
            var load = new LoadPoint(new Vec3d(0, 0, j == 0 || j == ny ? -0.5 / ny : -1.0 / ny));
            n.add(load, 0);
            load.swigCMemOwn = false;
          }
        }
      var elems = new ShellMesh();
      for (int i = 0; i < nx; i++)
        for (int j = 0; j < ny; j++)
          foreach (var (a, b, c) in new[] { (nodes[i, j], nodes[i + 1, j], nodes[i + 1, j + 1]), (nodes[i, j], nodes[i + 1, j + 1], nodes[i, j + 1]) })
          {
            var e = new TriShell3D(model, a, b, c, csInd, new Vec3d(1, 0, 0));
            model.add(e);
            e.swigCMemOwn = false;
            elems.add(e);
          }
      model.add(elems);
      elems.swigCMemOwn = false;
      if (hingeStiffness != null)
      {
        var mesh = new ShellMesh();
        mesh.add(model.triMesh(0));
        mesh.finalizeConstruction();
        var line = new VertexSet();
        for (int j = 0; j <= ny; j++)
          line.addVertex(nodes[nx / 2, j]);
        var dofs = new VectJointDof();
        for (int k = 0; k < hingeStiffness.Length; k++)
          if (!double.IsNaN(hingeStiffness[k]))
            dofs.Add(new JointDOF(k, hingeStiffness[k]));
        var refs = new VectIndexes();
        var joints = new JointGeneratorLine(mesh).addJoints(line, dofs, new Vec3d(1, 0, 0), new Vec3d(0, 0, 1), 0.1, refs);
        foreach (Joint joint in joints)
          joint.swigCMemOwn = false;
        model.add(joints);
        Assert.Equal(ny + 1, refs.Count);
      }
      Assert.Equal(0, new Deform(model).analyze());
      return model;
    }

    // a hinge whose rotation about the line has the stiffness c per length adds F * a / (c * B)
    // (lever arm a = 1, width B = 1) to the tip's deflection; rigid dofs leave the plate as it was
    [Fact]
    public void LineJointOfAShellRotatesWithItsStiffness()
    {
      double plain = HingedPlateTip(null);
      Assert.True(plain < 0);
      Assert.Equal(plain, HingedPlateTip(new double[0]), 4);
      double nan = double.NaN;
      Assert.Equal(plain - 1 / 2.0, HingedPlateTip(new[] { nan, nan, nan, 2.0 }), 2);
    }

    // the principal lines traced as PrincipalStressLines / PrincipalMomentLines.principal_lines do
    static List<List<double[]>> PrincipalLines(Model model, Surface3DVecEvalStrategy strategy, double[] seed, int maxPerFace = 200)
    {
      var shellMesh = new ShellMesh();
      for (int i = 0; i < model.numberOfTriMeshes(); i++)
        shellMesh.add(model.triMesh(i));
      shellMesh.finalizeConstruction();
      var displaced = shellMesh.nodalVectorResult(model, SurfaceResultTag.displaced_position, 0, 0.0);
      var stream = new TriStream(shellMesh.mesh(), displaced, 500, 1e-10, 0.1);
      stream.addNodalVecs(shellMesh.nodalPrincipalResult(model, strategy, 0, 1));
      stream.traceNodalDirections(0, new Vec3d(seed[0], seed[1], 1), new Vec3d(seed[0], seed[1], -1), 0.3, maxPerFace, true);
      var lines = new List<List<double[]>>();
      for (int i = 0; i < stream.numberOfFlowPaths(); i++)
        lines.Add(stream.flowpath(i).Select(p => new[] { p.pos_disp.x(), p.pos_disp.y(), p.pos_disp.z() }).ToList());
      GC.KeepAlive(shellMesh);
      return lines;
    }

    static double Dot(double[] a, double[] b) => a.Zip(b, (x, y) => x * y).Sum();

    [Fact]
    public void StressLinesFollowThePrincipalDirectionsOfAPulledPlate()
    {
      var model = Plate();
      var seed = At(1.3, 0.7);
      // first principal stress: along the plate, from the clamped edge to the pulled one
      var first = Assert.Single(PrincipalLines(model, new Surface3dFirstPrincipalStress(0, 0), seed));
      Assert.All(first, p => Assert.Equal(0.7, Dot(p, V), 6));
      var s = first.Select(p => Dot(p, U)).ToList();
      Assert.Equal(0, s.Min(), 6);
      Assert.Equal(L, s.Max(), 6);
      // second: across it
      var second = Assert.Single(PrincipalLines(model, new Surface3dSecondPrincipalStress(0, 0), seed));
      Assert.All(second, p => Assert.Equal(1.3, Dot(p, U), 6));
      var t = second.Select(p => Dot(p, V)).ToList();
      Assert.Equal(0, t.Min(), 6);
      Assert.Equal(B, t.Max(), 6);
      // one segment a face at most: the segments end on the faces' edges only
      var coarse = Assert.Single(PrincipalLines(model, new Surface3dFirstPrincipalStress(0, 0), seed, 1));
      Assert.InRange(coarse.Count, 3, 12);
      Assert.True(coarse.Count < first.Count);
    }
  }
}
