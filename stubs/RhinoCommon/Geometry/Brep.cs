// Stand-in of the CAD program's RhinoCommon: boundary representations as faces (surface plus boundary loops) and edges.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry.Collections;

namespace Rhino.Geometry
{
  public enum BrepLoopType { Unknown = 0, Outer = 1, Inner = 2, Slit = 3, CurveOnSurface = 4, PointOnSurface = 5 }
  public enum BrepTrimType { Unknown = 0, Boundary = 1, Mated = 2, Seam = 3, Singular = 4, CurveOnSurface = 5, PointOnSurface = 6, Slit = 7 }

  [Serializable]
  public class Brep : GeometryBase
  {
    internal readonly List<BrepFace> faces = new List<BrepFace>();
    internal readonly List<BrepEdge> edges = new List<BrepEdge>();
    internal readonly List<BrepLoop> loops = new List<BrepLoop>();
    internal readonly List<BrepTrim> trims = new List<BrepTrim>();

    public Brep() { }
    public override ObjectType ObjectType => ObjectType.Brep;
    public BrepFaceList Faces => new BrepFaceList(this);
    public BrepEdgeList Edges => new BrepEdgeList(this);
    public BrepVertexList Vertices => new BrepVertexList(this);
    public BrepLoopList Loops => new BrepLoopList(loops);
    public BrepTrimList Trims => new BrepTrimList(trims);
    public BrepSurfaceList Surfaces => new BrepSurfaceList(this);
    public BrepCurveList Curves3D => new BrepCurveList(edges.Select(e => e.EdgeCurve).ToList());
    /// <summary>
    /// Always an empty list in this stub, whereas RhinoCommon lists the trims' parameter-space
    /// curves here.
    /// </summary>
    public BrepCurveList Curves2D => new BrepCurveList(new List<Curve>());
    /// <summary>
    /// Valid as soon as there is one face; RhinoCommon checks the whole topology and geometry
    /// instead.
    /// </summary>
    public override bool IsValid => faces.Count > 0;
    public bool IsSolid => edges.Count > 0 && edges.All(e => e.Valence == EdgeAdjacency.Interior);
    public bool IsSurface => faces.Count == 1;
    /// <summary>
    /// A solid is always reported as Outward here, while RhinoCommon works out the orientation and
    /// can give Inward.
    /// </summary>
    public BrepSolidOrientation SolidOrientation => IsSolid ? BrepSolidOrientation.Outward : BrepSolidOrientation.None;

    /// <summary>Adds a face and its loop edges, sharing edges with existing faces where they coincide.</summary>
    internal BrepFace AddFace(Surface surface, List<Curve> outer, List<List<Curve>> inner)
    {
      var face = new BrepFace(this, faces.Count, surface);
      faces.Add(face);
      face.loops.Add(MakeLoop(face, outer, BrepLoopType.Outer));
      foreach (var l in inner ?? new List<List<Curve>>()) face.loops.Add(MakeLoop(face, l, BrepLoopType.Inner));
      return face;
    }
    BrepLoop MakeLoop(BrepFace face, List<Curve> curves, BrepLoopType type)
    {
      var loop = new BrepLoop(face, type, loops.Count);
      loops.Add(loop);
      foreach (var c in curves)
      {
        var e = edges.FirstOrDefault(x => Same(x.EdgeCurve, c));
        if (e == null) { e = new BrepEdge(this, edges.Count, c.DuplicateCurve()); edges.Add(e); }
        e.faceIndices.Add(face.FaceIndex);
        loop.edgeIndices.Add(e.EdgeIndex);
        var trim = new BrepTrim(loop, e, trims.Count, e.EdgeCurve.PointAtStart.DistanceTo(c.PointAtStart) > 1e-6);
        trims.Add(trim);
        loop.trimIndices.Add(trim.TrimIndex);
        e.trimIndices.Add(trim.TrimIndex);
      }
      return loop;
    }
    static bool Same(Curve a, Curve b)
    {
      double tol = 1e-6;
      bool ends = (a.PointAtStart.DistanceTo(b.PointAtStart) < tol && a.PointAtEnd.DistanceTo(b.PointAtEnd) < tol)
               || (a.PointAtStart.DistanceTo(b.PointAtEnd) < tol && a.PointAtEnd.DistanceTo(b.PointAtStart) < tol);
      return ends && a.PointAtMid.DistanceTo(b.PointAtMid) < tol;
    }

    public override GeometryBase Duplicate() => DuplicateBrep();
    public Brep DuplicateBrep()
    {
      var b = new Brep();
      foreach (var f in faces)
        b.AddFace((Surface)f.surface.Duplicate(), f.loops[0].Curves(this), f.loops.Skip(1).Select(l => l.Curves(this)).ToList()).trimmed = f.trimmed;
      return b;
    }
    public override BoundingBox GetBoundingBox(bool accurate)
    {
      var bb = BoundingBox.Empty;
      foreach (var m in Mesh.CreateFromBrep(this, MeshingParameters.Default)) bb.Union(m.GetBoundingBox(true));
      return bb;
    }
    public override bool Transform(Transform xform)
    {
      foreach (var f in faces) f.surface.Transform(xform);
      foreach (var e in edges) e.EdgeCurve.Transform(xform);
      return true;
    }
    /// <summary>Whether the other brep has the same faces (by their meshes' vertices) within tolerance.</summary>
    public bool IsDuplicate(Brep other, double tolerance)
    {
      if (other == null || other.faces.Count != faces.Count) return false;
      var a = Mesh.CreateFromBrep(this, MeshingParameters.Default).SelectMany(m => m.Vertices.ToPoint3dArray()).ToList();
      var b = Mesh.CreateFromBrep(other, MeshingParameters.Default).SelectMany(m => m.Vertices.ToPoint3dArray()).ToList();
      return a.All(p => b.Any(q => q.DistanceTo(p) <= tolerance)) && b.All(p => a.Any(q => q.DistanceTo(p) <= tolerance));
    }
    /// <summary>A copy without the inner loops (holes) of its faces.</summary>
    public Brep RemoveHoles(double tolerance)
    {
      var b = new Brep();
      foreach (var f in faces)
      {
        var nf = b.AddFace((Surface)f.surface.Duplicate(), f.loops[0].Curves(this), null);
        nf.trimmed = f.trimmed;
      }
      return b;
    }
    public void Flip() { foreach (var f in faces) f.OrientationIsReversed = !f.OrientationIsReversed; }
    /// <summary>
    /// Tolerance and compact are ignored: every face of the other brep is added and the result is
    /// always true, whereas RhinoCommon joins only along naked edges within tolerance and reports
    /// whether any edges were joined.
    /// </summary>
    public bool Join(Brep otherBrep, double tolerance, bool compact)
    {
      foreach (var f in otherBrep.faces)
        AddFace((Surface)f.surface.Duplicate(), f.loops[0].Curves(otherBrep), f.loops.Skip(1).Select(l => l.Curves(otherBrep)).ToList()).trimmed = f.trimmed;
      return true;
    }
    /// <summary>
    /// Goes through Join, so coincident edges become shared, unlike RhinoCommon's Append, which
    /// adds the faces without joining.
    /// </summary>
    public void Append(Brep other) => Join(other, 0, false);
    /// <summary>
    /// Does nothing in this stub.
    /// </summary>
    public void Compact() { }

    public Curve[] DuplicateEdgeCurves() => DuplicateEdgeCurves(false);
    public Curve[] DuplicateEdgeCurves(bool nakedOnly) => edges.Where(e => !nakedOnly || e.Valence == EdgeAdjacency.Naked).Select(e => e.EdgeCurve.DuplicateCurve()).ToArray();
    /// <summary>
    /// Both flags are ignored: every naked edge is returned, inner and outer alike.
    /// </summary>
    public Curve[] DuplicateNakedEdgeCurves(bool nakedOuter, bool nakedInner) => DuplicateEdgeCurves(true);
    public Point3d[] DuplicateVertices() => Vertices.Select(v => v.Location).ToArray();

    public Point3d ClosestPoint(Point3d testPoint)
    {
      ClosestPoint(testPoint, out Point3d p, out _, out _, out _, 0, out _);
      return p;
    }
    public bool ClosestPoint(Point3d testPoint, out Point3d closestPoint, out ComponentIndex ci, out double s, out double t, double maximumDistance, out Vector3d normal)
    {
      closestPoint = Point3d.Unset; ci = ComponentIndex.Unset; s = t = 0; normal = Vector3d.Unset;
      double best = double.MaxValue;
      foreach (var f in faces)
      {
        // on the surface itself; a point outside the face's loops moves to the nearest loop edge
        f.surface.ClosestPoint(testPoint, out double u, out double v);
        var p = f.surface.PointAt(u, v);
        if (f.IsPointOnFace(u, v) == PointFaceRelation.Exterior)
        {
          p = f.loops.SelectMany(l => l.Curves(this)).Select(c => { c.ClosestPoint(testPoint, out double tc); return c.PointAt(tc); })
            .OrderBy(q => q.DistanceTo(testPoint)).First();
          f.surface.ClosestPoint(p, out u, out v);
        }
        double d = p.DistanceTo(testPoint);
        if (d < best) { best = d; closestPoint = p; s = u; t = v; normal = f.NormalAt(u, v); ci = new ComponentIndex(ComponentIndexType.BrepFace, f.FaceIndex); }
      }
      return best < double.MaxValue && (maximumDistance <= 0 || best <= maximumDistance);
    }
    /// <summary>Whether a point is inside this closed brep (ray parity against its mesh).</summary>
    public bool IsPointInside(Point3d point, double tolerance, bool strictlyIn)
    {
      if (!IsSolid) return false;
      var mesh = new Mesh();
      foreach (var m in Mesh.CreateFromBrep(this, MeshingParameters.Default)) mesh.Append(m);
      // Tolerance and strictlyIn are ignored; the answer rests only on the parity of ray hits
      // against the meshed faces.
      var ray = new Ray3d(point, new Vector3d(0.5772, 0.6531, 0.4903));
      int hits = Intersect.Intersection.MeshRayAll(mesh, ray).Count();
      return hits % 2 == 1;
    }
    /// <summary>
    /// The area is summed over render meshes, so curved faces give an approximate value, unlike
    /// RhinoCommon's exact area.
    /// </summary>
    public double GetArea() => Mesh.CreateFromBrep(this, MeshingParameters.Default).Sum(m => m.Area());

    public static Brep CreateFromSurface(Surface surface)
    {
      var b = new Brep();
      b.AddFace(surface, surface.BoundaryCurves().ToList(), null);
      return b;
    }
    public static Brep CreateFromCornerPoints(Point3d a, Point3d b, Point3d c, double tolerance)
    {
      var br = new Brep();
      br.AddFace(NurbsSurface.CreateFromCorners(a, b, c), new List<Curve> { new LineCurve(a, b), new LineCurve(b, c), new LineCurve(c, a) }, null);
      return br;
    }
    public static Brep CreateFromCornerPoints(Point3d a, Point3d b, Point3d c, Point3d d, double tolerance)
    {
      var br = new Brep();
      br.AddFace(NurbsSurface.CreateFromCorners(a, b, c, d), new List<Curve> { new LineCurve(a, b), new LineCurve(b, c), new LineCurve(c, d), new LineCurve(d, a) }, null);
      return br;
    }
    public static Brep CreateFromBox(BoundingBox box) => CreateFromBox(new Box(box).GetCorners());
    public static Brep CreateFromBox(Box box) => CreateFromBox(box.GetCorners());
    public static Brep CreateFromBox(IEnumerable<Point3d> corners)
    {
      var c = corners.ToArray();
      var b = new Brep();
      foreach (var q in new[] { new[] { 0, 3, 2, 1 }, new[] { 4, 5, 6, 7 }, new[] { 0, 1, 5, 4 }, new[] { 1, 2, 6, 5 }, new[] { 2, 3, 7, 6 }, new[] { 3, 0, 4, 7 } })
        b.Join(CreateFromCornerPoints(c[q[0]], c[q[1]], c[q[2]], c[q[3]], 0), 0, false);
      return b;
    }
    /// <summary>Planar faces bounded by the closed planar curves, open ones joined into loops first (curves inside others become holes).</summary>
    public static Brep[] CreatePlanarBreps(IEnumerable<Curve> inputLoops, double tolerance)
    {
      var given = inputLoops.Where(c => c != null).ToList();
      var loops = given.Where(c => c.IsClosed).Concat(Curve.JoinCurves(given.Where(c => !c.IsClosed), Math.Max(tolerance, 1e-6)))
        .Where(c => c.IsClosed && c.TryGetPlane(out _, Math.Max(tolerance, 1e-6))).ToList();
      if (loops.Count == 0) return null;
      var result = new List<Brep>();
      var used = new bool[loops.Count];
      for (int i = 0; i < loops.Count; i++)
      {
        loops[i].TryGetPlane(out Plane pl, Math.Max(tolerance, 1e-6));
        // parallel to world XY: the world axes, so that the face's parameters are the x and y
        // coordinates (the plug-in's UV breps rely on it)
        if (Math.Abs(Math.Abs(pl.ZAxis.Z) - 1.0) < 1e-9)
          pl = new Plane(new Point3d(0, 0, pl.Origin.Z), Vector3d.XAxis, pl.ZAxis.Z > 0 ? Vector3d.YAxis : -Vector3d.YAxis);
        bool isHole = Enumerable.Range(0, loops.Count).Any(j => j != i && loops[j].Contains(loops[i].PointAtStart, pl, tolerance) == PointContainment.Inside);
        if (isHole) continue;
        // a hole runs against the outline, as the CAD program's inner loops do
        var holes = Enumerable.Range(0, loops.Count).Where(j => j != i && loops[i].Contains(loops[j].PointAtStart, pl, tolerance) == PointContainment.Inside)
          .Select(j => { var h = loops[j].DuplicateCurve(); if (h.ClosedCurveOrientation(pl.ZAxis) == loops[i].ClosedCurveOrientation(pl.ZAxis)) h.Reverse(); return h.DuplicateSegments().ToList(); }).ToList();
        var bb = loops[i].GetBoundingBox(pl);
        var srf = new PlaneSurface(pl, new Interval(bb.Min.X, bb.Max.X), new Interval(bb.Min.Y, bb.Max.Y));
        var b = new Brep();
        var face = b.AddFace(srf, loops[i].DuplicateSegments().ToList(), holes); // an edge between kinks
        face.trimmed = true;
        result.Add(b);
      }
      return result.ToArray();
    }
    public static Brep[] CreatePlanarBreps(Curve inputLoop, double tolerance) => CreatePlanarBreps(new[] { inputLoop }, tolerance);
    public static Brep CreateTrimmedPlane(Plane plane, Curve curve) => CreateTrimmedPlane(plane, new[] { curve });
    /// <summary>A plane trimmed by the curves (joined into loops; loops inside others are holes).</summary>
    public static Brep CreateTrimmedPlane(Plane plane, IEnumerable<Curve> curves)
    {
      var loops = Curve.JoinCurves(curves.Select(c => { var d = c.DuplicateCurve(); d.Transform(Geometry.Transform.PlanarProjection(plane)); return d; }), 1e-6);
      return CreatePlanarBreps(loops, 1e-6)?.FirstOrDefault();
    }
    /// <summary>
    /// TrimmedTriangles is ignored; every mesh face becomes its own corner-point face, joined to
    /// the others.
    /// </summary>
    public static Brep CreateFromMesh(Mesh mesh, bool trimmedTriangles)
    {
      var b = new Brep();
      foreach (var f in mesh.faces)
      {
        Point3d A = mesh.vertices[f.A], B = mesh.vertices[f.B], C = mesh.vertices[f.C], D = mesh.vertices[f.D];
        b.Join(f.IsQuad ? CreateFromCornerPoints(A, B, C, D, 0) : CreateFromCornerPoints(A, B, C, 0), 0, false);
      }
      return b;
    }
    /// <summary>
    /// Always gives one brep holding every input face, even when the pieces are disjoint;
    /// RhinoCommon keeps separate pieces as separate breps.
    /// </summary>
    public static Brep[] JoinBreps(IEnumerable<Brep> brepsToJoin, double tolerance)
    {
      var b = new Brep();
      foreach (var x in brepsToJoin) if (x != null) b.Join(x, tolerance, false);
      return new[] { b };
    }
    /// <summary>
    /// Only joins the faces; RhinoCommon builds closed solids from the pieces.
    /// </summary>
    public static Brep[] CreateSolid(IEnumerable<Brep> breps, double tolerance) => JoinBreps(breps, tolerance);
    /// <summary>
    /// Only joins the faces; no intersections are computed and no interior parts are removed,
    /// unlike a RhinoCommon boolean union.
    /// </summary>
    public static Brep[] CreateBooleanUnion(IEnumerable<Brep> breps, double tolerance) => JoinBreps(breps, tolerance);
    /// <summary>
    /// Gives a faceted brep from an eight-sided mesh pipe; blending, rail fitting and tolerances
    /// are ignored, and any cap mode other than None becomes flat caps.
    /// </summary>
    public static Brep[] CreatePipe(Curve rail, double radius, bool localBlending, PipeCapMode cap, bool fitRail, double absoluteTolerance, double angleToleranceRadians)
      => new[] { CreateFromMesh(Mesh.CreateFromCurvePipe(rail, radius, 8, 4, cap == PipeCapMode.None ? MeshPipeCapStyle.None : MeshPipeCapStyle.Flat, false), false) };
    /// <summary>The face's trims, taken in its (u, v) parameters, laid onto another surface at the same parameters.</summary>
    public static Brep CopyTrimCurves(BrepFace trimSource, Surface surfaceSource, double tolerance)
    {
      var srf = (Surface)surfaceSource.Duplicate();
      List<Curve> Lay(BrepLoop l) => l.Trims.Select(t => (Curve)new PolylineCurve(t.ToPolyline(0, 0, 0, 0).ToPolyline().Select(p => srf.PointAt(p.X, p.Y)))).ToList();
      var b = new Brep();
      b.AddFace(srf, Lay(trimSource.loops[0]), trimSource.loops.Skip(1).Select(Lay).ToList()).trimmed = true;
      return b;
    }
  }

  public enum BrepSolidOrientation { None = 0, Outward = 1, Inward = -1, Unknown = 2 }
  public enum EdgeAdjacency { None = 0, Naked = 1, Interior = 2, NonManifold = 3 }
  public enum ComponentIndexType { InvalidType = 0, BrepVertex = 1, BrepEdge = 2, BrepFace = 3, BrepTrim = 4, BrepLoop = 5, MeshVertex = 11, MeshTopologyVertex = 12, MeshTopologyEdge = 13, MeshFace = 14 }

  public struct ComponentIndex
  {
    public ComponentIndex(ComponentIndexType type, int index) { ComponentIndexType = type; Index = index; }
    public ComponentIndexType ComponentIndexType { get; }
    public int Index { get; }
    public static ComponentIndex Unset => new ComponentIndex(ComponentIndexType.InvalidType, -1);
  }

  [Serializable]
  public class BrepFace : Surface
  {
    internal readonly Surface surface;
    internal readonly List<BrepLoop> loops = new List<BrepLoop>();
    internal bool trimmed;
    internal BrepFace(Brep brep, int index, Surface surface) { Brep = brep; FaceIndex = index; this.surface = surface; }
    public Brep Brep { get; }
    public int FaceIndex { get; }
    public bool OrientationIsReversed { get; set; }
    public bool IsSurface => !trimmed;
    public BrepLoop OuterLoop => loops[0];
    public BrepLoopList Loops => new BrepLoopList(loops);
    public int SurfaceIndex => FaceIndex;
    public bool GetSurfaceSize(out double width, out double height) => surface.GetSurfaceSize(out width, out height);
    public Surface UnderlyingSurface() => surface;
    public Brep DuplicateFace(bool duplicateMeshes)
    {
      var b = new Brep();
      var f = b.AddFace((Surface)surface.Duplicate(), loops[0].Curves(Brep), loops.Skip(1).Select(l => l.Curves(Brep)).ToList());
      f.trimmed = trimmed;
      return b;
    }
    public Surface DuplicateSurface() => (Surface)surface.Duplicate();
    public int[] AdjacentEdges() => loops.SelectMany(l => l.edgeIndices).Distinct().ToArray();
    public int[] AdjacentFaces() => AdjacentEdges().SelectMany(e => Brep.edges[e].faceIndices).Where(i => i != FaceIndex).Distinct().ToArray();
    public override Interval Domain(int direction) => surface.Domain(direction);
    /// <summary>Re-parameterises the surface; the trims are found anew in the new parameters.</summary>
    public override bool SetDomain(int direction, Interval domain)
    {
      if (!surface.SetDomain(direction, domain)) return false;
      foreach (var l in loops) foreach (var i in l.trimIndices) Brep.trims[i].uv = null;
      return true;
    }
    public override Point3d PointAt(double u, double v) => surface.PointAt(u, v);
    public override Vector3d NormalAt(double u, double v) { var n = surface.NormalAt(u, v); return OrientationIsReversed ? -n : n; }
    public override bool TryGetPlane(out Plane plane, double tolerance) => surface.TryGetPlane(out plane, tolerance);
    public override GeometryBase Duplicate() => DuplicateFace(false);
    public override bool Transform(Transform xform) => surface.Transform(xform);
    public override Brep ToBrep() => DuplicateFace(false);
    public PointFaceRelation IsPointOnFace(double u, double v)
    {
      if (!trimmed) return PointFaceRelation.Interior;
      var p = surface.PointAt(u, v);
      surface.TryGetPlane(out Plane pl, 1e-6);
      var outer = Curve.JoinCurves(loops[0].Curves(Brep))[0];
      var rel = outer.Contains(p, pl, 1e-9);
      if (rel == PointContainment.Outside) return PointFaceRelation.Exterior;
      if (rel == PointContainment.Coincident) return PointFaceRelation.Boundary;
      foreach (var l in loops.Skip(1))
        if (Curve.JoinCurves(l.Curves(Brep))[0].Contains(p, pl, 1e-9) == PointContainment.Inside) return PointFaceRelation.Exterior;
      return PointFaceRelation.Interior;
    }

    /// <summary>Untrimmed faces mesh over their parameter grid; trimmed planar faces are triangulated inside their loops.</summary>
    internal override Mesh CreateMesh(MeshingParameters mp)
    {
      Mesh m;
      if (!trimmed) m = surface.CreateMesh(mp);
      else
      {
        var outer = LoopPoints(loops[0]);
        var holes = loops.Skip(1).Select(LoopPoints).ToList();
        m = Triangulation.Polygon(outer, holes);
      }
      if (OrientationIsReversed) m.Flip(true, true, true);
      m.Normals.ComputeNormals();
      return m;
    }
    List<Point3d> LoopPoints(BrepLoop loop)
    {
      var c = Curve.JoinCurves(loop.Curves(Brep))[0];
      var pts = c.ToPolyline(0, 0, 0, 0).ToPolyline();
      if (pts.Count > 1 && pts[0].DistanceTo(pts[pts.Count - 1]) < 1e-9) pts.RemoveAt(pts.Count - 1);
      return pts;
    }
  }

  public enum PointFaceRelation { Exterior = 0, Interior = 1, Boundary = 2 }
  public enum MeshType { Default = 0, Render = 1, Analysis = 2, Preview = 3, Any = 4 }

  [Serializable]
  public class BrepLoop
  {
    internal readonly List<int> edgeIndices = new List<int>();
    internal readonly List<int> trimIndices = new List<int>();
    internal BrepLoop(BrepFace face, BrepLoopType type, int index) { Face = face; LoopType = type; LoopIndex = index; }
    public BrepFace Face { get; }
    public int LoopIndex { get; }
    public BrepLoopType LoopType { get; }
    public Brep Brep => Face.Brep;
    internal List<Curve> Curves(Brep b) => edgeIndices.Select(i => b.edges[i].EdgeCurve.DuplicateCurve()).ToList();
    public Curve To3dCurve() => Curve.JoinCurves(Curves(Brep))[0];
    /// <summary>
    /// Always null here; RhinoCommon returns the loop's curve in parameter space.
    /// </summary>
    public Curve To2dCurve() => null;
    public BrepTrimList Trims => new BrepTrimList(trimIndices.Select(i => Brep.trims[i]).ToList());
  }

  [Serializable]
  public class BrepEdge : Curve
  {
    internal readonly List<int> faceIndices = new List<int>();
    internal readonly List<int> trimIndices = new List<int>();
    public int[] TrimIndices() => trimIndices.ToArray();
    public int EdgeCurveIndex => EdgeIndex;
    /// <summary>
    /// Always false in this stub.
    /// </summary>
    public bool ProxyCurveIsReversed => false;
    internal BrepEdge(Brep brep, int index, Curve curve) { Brep = brep; EdgeIndex = index; EdgeCurve = curve; }
    public Brep Brep { get; }
    public int EdgeIndex { get; }
    public Curve EdgeCurve { get; }
    public int[] AdjacentFaces() => faceIndices.ToArray();
    public EdgeAdjacency Valence => faceIndices.Count == 1 ? EdgeAdjacency.Naked : faceIndices.Count == 2 ? EdgeAdjacency.Interior : faceIndices.Count == 0 ? EdgeAdjacency.None : EdgeAdjacency.NonManifold;
    /// <summary>
    /// The vertex index is -1 and a new vertex is made on each call, unlike RhinoCommon, where the
    /// vertex belongs to the brep's vertex list.
    /// </summary>
    public BrepVertex StartVertex => new BrepVertex(Brep, -1, PointAtStart);
    public BrepVertex EndVertex => new BrepVertex(Brep, -1, PointAtEnd);
    public override Interval Domain { get => EdgeCurve.Domain; set => EdgeCurve.Domain = value; }
    public override Point3d PointAt(double t) => EdgeCurve.PointAt(t);
    public override double GetLength() => EdgeCurve.GetLength();
    public override bool TryGetPolyline(out Polyline polyline) => EdgeCurve.TryGetPolyline(out polyline);
    public override bool IsLinear(double tolerance) => EdgeCurve.IsLinear(tolerance);
    public override GeometryBase Duplicate() => EdgeCurve.Duplicate();
    public override bool Transform(Transform xform) => EdgeCurve.Transform(xform);
    public override bool Reverse() => EdgeCurve.Reverse();
  }

  [Serializable]
  public class BrepVertex : Point
  {
    internal BrepVertex(Brep brep, int index, Point3d location) : base(location) { Brep = brep; VertexIndex = index; }
    public Brep Brep { get; }
    public int VertexIndex { get; }
  }

  /// <summary>An edge as used by one loop, as a curve in the face's (u, v) parameter space (z = 0).</summary>
  [Serializable]
  public class BrepTrim : Curve
  {
    internal PolylineCurve uv;
    internal BrepTrim(BrepLoop loop, BrepEdge edge, int index, bool reversed) { Loop = loop; Edge = edge; TrimIndex = index; reversedToEdge = reversed; }
    readonly bool reversedToEdge;
    public BrepLoop Loop { get; }
    public BrepEdge Edge { get; }
    public BrepFace Face => Loop.Face;
    public Brep Brep => Loop.Brep;
    public int TrimIndex { get; }
    public int TrimCurveIndex => TrimIndex;
    public int EdgeIndex => Edge.EdgeIndex;
    /// <summary>
    /// Only Boundary or Mated; seam and singular trims are never reported in this stub.
    /// </summary>
    public BrepTrimType TrimType => Edge.Valence == EdgeAdjacency.Naked ? BrepTrimType.Boundary : BrepTrimType.Mated;
    public bool IsReversed() => reversedToEdge;
    public BrepVertex StartVertex => reversedToEdge ? Edge.EndVertex : Edge.StartVertex;
    public BrepVertex EndVertex => reversedToEdge ? Edge.StartVertex : Edge.EndVertex;
    /// <summary>Which side of the parameter rectangle the trim runs along, if any.</summary>
    public IsoStatus IsoStatus
    {
      get
      {
        var U = Face.Domain(0); var V = Face.Domain(1);
        Point3d a = PointAtStart, b = PointAtEnd; double tol = 1e-9;
        if (Math.Abs(a.Y - V.Min) < tol && Math.Abs(b.Y - V.Min) < tol) return IsoStatus.South;
        if (Math.Abs(a.Y - V.Max) < tol && Math.Abs(b.Y - V.Max) < tol) return IsoStatus.North;
        if (Math.Abs(a.X - U.Min) < tol && Math.Abs(b.X - U.Min) < tol) return IsoStatus.West;
        if (Math.Abs(a.X - U.Max) < tol && Math.Abs(b.X - U.Max) < tol) return IsoStatus.East;
        return IsoStatus.None;
      }
    }
    PolylineCurve UV
    {
      get
      {
        if (uv != null) return uv;
        var (ts, _) = Edge.EdgeCurve.LengthTable();
        var pts = ts.Select(t => { Face.UnderlyingSurface().ClosestPoint(Edge.EdgeCurve.PointAt(t), out double u, out double v); return new Point3d(u, v, 0); }).ToList();
        if (reversedToEdge) pts.Reverse();
        uvParams = reversedToEdge ? ts.Select(t => Edge.Domain.T0 + Edge.Domain.T1 - t).Reverse().ToArray() : ts;
        return uv = new PolylineCurve(pts);
      }
    }
    double[] uvParams;
    /// <summary>
    /// Setting the domain has no effect.
    /// </summary>
    public override Interval Domain { get => Edge.Domain; set { } }
    public override Point3d PointAt(double t)
    {
      var c = UV;
      int i = Array.BinarySearch(uvParams, t);
      if (i < 0) i = ~i - 1;
      i = Math.Max(0, Math.Min(uvParams.Length - 2, i));
      double f = (t - uvParams[i]) / (uvParams[i + 1] - uvParams[i]);
      return c.PointAt(i + Math.Max(0, Math.Min(1, f)));
    }
    /// <summary>The trim parameter that matches a parameter on the edge.</summary>
    public bool GetTrimParameter(double edgeParameter, out double trimParameter)
    {
      trimParameter = reversedToEdge ? Edge.Domain.T0 + Edge.Domain.T1 - edgeParameter : edgeParameter;
      return true;
    }
    internal override (double[] t, double[] s) LengthTableOverride() { var _ = UV; return Measure(uvParams); }
    public override GeometryBase Duplicate() { var p = UV.Duplicate(); return p; }
    public override bool Transform(Transform xform) => false;
    public override bool Reverse() => false;
  }

}

namespace Rhino.Geometry.Collections
{
  public class BrepFaceList : IEnumerable<BrepFace>
  {
    readonly Brep b;
    internal BrepFaceList(Brep b) { this.b = b; }
    public int Count => b.faces.Count;
    public BrepFace this[int index] => b.faces[index];
    public void Flip(bool onlyReversedFaces) { foreach (var f in b.faces) if (!onlyReversedFaces || f.OrientationIsReversed) f.OrientationIsReversed = !f.OrientationIsReversed; }
    public IEnumerator<BrepFace> GetEnumerator() => b.faces.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class BrepEdgeList : IEnumerable<BrepEdge>
  {
    readonly Brep b;
    internal BrepEdgeList(Brep b) { this.b = b; }
    public int Count => b.edges.Count;
    public BrepEdge this[int index] => b.edges[index];
    public IEnumerator<BrepEdge> GetEnumerator() => b.edges.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class BrepVertexList : IEnumerable<BrepVertex>
  {
    readonly List<BrepVertex> vertices = new List<BrepVertex>();
    /// <summary>
    /// The list is rebuilt on each access from the edge ends, merging points closer than 1e-9, so
    /// vertex indices depend on edge order.
    /// </summary>
    internal BrepVertexList(Brep b)
    {
      foreach (var e in b.edges)
        foreach (var p in new[] { e.PointAtStart, e.PointAtEnd })
          if (!vertices.Any(v => v.Location.DistanceTo(p) < 1e-9)) vertices.Add(new BrepVertex(b, vertices.Count, p));
    }
    public int Count => vertices.Count;
    public BrepVertex this[int index] => vertices[index];
    public IEnumerator<BrepVertex> GetEnumerator() => vertices.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class BrepLoopList : IEnumerable<BrepLoop>
  {
    readonly List<BrepLoop> loops;
    internal BrepLoopList(List<BrepLoop> loops) { this.loops = loops; }
    public int Count => loops.Count;
    public BrepLoop this[int index] => loops[index];
    public IEnumerator<BrepLoop> GetEnumerator() => loops.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class BrepTrimList : IEnumerable<BrepTrim>
  {
    readonly List<BrepTrim> trims;
    internal BrepTrimList(List<BrepTrim> trims) { this.trims = trims; }
    public int Count => trims.Count;
    public BrepTrim this[int index] => trims[index];
    public IEnumerator<BrepTrim> GetEnumerator() => trims.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class BrepCurveList : IEnumerable<Curve>
  {
    readonly List<Curve> curves;
    internal BrepCurveList(List<Curve> curves) { this.curves = curves; }
    public int Count => curves.Count;
    public Curve this[int index] => curves[index];
    public IEnumerator<Curve> GetEnumerator() => curves.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class BrepSurfaceList : IEnumerable<Surface>
  {
    readonly Brep b;
    internal BrepSurfaceList(Brep b) { this.b = b; }
    public int Count => b.faces.Count;
    public Surface this[int index] => b.faces[index].UnderlyingSurface();
    public IEnumerator<Surface> GetEnumerator() => b.faces.Select(f => f.UnderlyingSurface()).GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
