// Stand-in of the CAD program's RhinoCommon: polygon meshes (vertices, faces, normals, colours) with real math.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rhino.Geometry.Collections;

namespace Rhino.Geometry
{
  [Serializable]
  public struct MeshFace : IEquatable<MeshFace>
  {
    public int A, B, C, D;
    public MeshFace(int a, int b, int c) { A = a; B = b; C = c; D = c; }
    public MeshFace(int a, int b, int c, int d) { A = a; B = b; C = c; D = d; }
    public bool IsTriangle => C == D;
    public bool IsQuad => C != D;
    public bool IsValid() => A >= 0 && B >= 0 && C >= 0 && D >= 0 && A != B && B != C && A != C;
    public bool IsValid(int vertexCount) => IsValid() && A < vertexCount && B < vertexCount && C < vertexCount && D < vertexCount;
    public int this[int index] { get => index == 0 ? A : index == 1 ? B : index == 2 ? C : D; set { if (index == 0) A = value; else if (index == 1) B = value; else if (index == 2) C = value; else D = value; } }
    public MeshFace Flip() => IsTriangle ? new MeshFace(A, C, B) : new MeshFace(A, D, C, B);
    public static MeshFace Unset => new MeshFace(-1, -1, -1, -1);
    public bool Equals(MeshFace o) => A == o.A && B == o.B && C == o.C && D == o.D;
    public override bool Equals(object obj) => obj is MeshFace f && Equals(f);
    public override int GetHashCode() => A ^ (B << 8) ^ (C << 16) ^ (D << 24);
    public override string ToString() => IsTriangle ? $"T({A}, {B}, {C})" : $"Q({A}, {B}, {C}, {D})";
  }

  public enum MeshPipeCapStyle { None = 0, Flat = 1, Box = 2, Dome = 3, Round = 4 }
  public enum PipeCapMode { None = 0, Flat = 1, Round = 2 }

  [Serializable]
  public class MeshingParameters
  {
    public MeshingParameters() { }
    public MeshingParameters(double density) { RelativeTolerance = density; }
    public MeshingParameters(double density, double minimumEdgeLength) { RelativeTolerance = density; MinimumEdgeLength = minimumEdgeLength; }
    public static MeshingParameters Default => new MeshingParameters();
    public static MeshingParameters Smooth => new MeshingParameters { GridMinCount = 16 };
    public double GridAngle { get; set; } = RhinoMath.ToRadians(20);
    public int GridMinCount { get; set; } = 0;
    public int GridMaxCount { get; set; } = 0;
    public double MinimumEdgeLength { get; set; } = 0.0001;
    public double RelativeTolerance { get; set; }
    public double Tolerance { get; set; }
  }

  [Serializable]
  public class Mesh : GeometryBase
  {
    internal readonly List<Point3f> vertices = new List<Point3f>();
    internal readonly List<MeshFace> faces = new List<MeshFace>();
    internal readonly List<Vector3f> normals = new List<Vector3f>();
    internal readonly List<Vector3f> faceNormals = new List<Vector3f>();
    internal readonly List<Color> colors = new List<Color>();

    public Mesh() { }
    public override ObjectType ObjectType => ObjectType.Mesh;
    public MeshVertexList Vertices => new MeshVertexList(this);
    public MeshFaceList Faces => new MeshFaceList(this);
    public MeshVertexNormalList Normals => new MeshVertexNormalList(this);
    public MeshFaceNormalList FaceNormals => new MeshFaceNormalList(this);
    public MeshVertexColorList VertexColors => new MeshVertexColorList(this);
    public MeshTopologyVertexList TopologyVertices => new MeshTopologyVertexList(this);
    public MeshTopologyEdgeList TopologyEdges => new MeshTopologyEdgeList(this);
    public override bool IsValid => vertices.Count > 0 && faces.Count > 0 && faces.All(f => f.IsValid(vertices.Count));
    public bool IsClosed => TopologyEdges.Count > 0 && Enumerable.Range(0, TopologyEdges.Count).All(i => TopologyEdges.GetConnectedFaces(i).Length == 2);

    public override GeometryBase Duplicate() => DuplicateMesh();
    public Mesh DuplicateMesh()
    {
      var m = new Mesh();
      m.CopyFrom(this);
      return m;
    }
    public void CopyFrom(Mesh other)
    {
      vertices.Clear(); vertices.AddRange(other.vertices);
      faces.Clear(); faces.AddRange(other.faces);
      normals.Clear(); normals.AddRange(other.normals);
      faceNormals.Clear(); faceNormals.AddRange(other.faceNormals);
      colors.Clear(); colors.AddRange(other.colors);
    }
    public override BoundingBox GetBoundingBox(bool accurate) => new BoundingBox(vertices.Select(v => (Point3d)v));
    public override bool Transform(Transform xform)
    {
      for (int i = 0; i < vertices.Count; i++) vertices[i] = (Point3f)(xform * (Point3d)vertices[i]);
      if (normals.Count > 0) Normals.ComputeNormals();
      if (faceNormals.Count > 0) FaceNormals.ComputeFaceNormals();
      return true;
    }

    public void Append(Mesh other)
    {
      if (other == null) return;
      int offset = vertices.Count;
      bool keepColors = colors.Count == vertices.Count && other.colors.Count == other.vertices.Count;
      vertices.AddRange(other.vertices);
      foreach (var f in other.faces) faces.Add(new MeshFace(f.A + offset, f.B + offset, f.C + offset, f.D + offset));
      if (keepColors) colors.AddRange(other.colors); else colors.Clear();
      if (normals.Count == offset && other.normals.Count == other.vertices.Count) normals.AddRange(other.normals); else normals.Clear();
      faceNormals.Clear();
    }
    public void Append(IEnumerable<Mesh> meshes) { foreach (var m in meshes) Append(m); }
    public bool Flip(bool vertexNormals, bool faceNormals, bool faceOrientation)
    {
      if (faceOrientation) for (int i = 0; i < faces.Count; i++) faces[i] = faces[i].Flip();
      if (vertexNormals) for (int i = 0; i < normals.Count; i++) { var n = normals[i]; normals[i] = new Vector3f(-n.X, -n.Y, -n.Z); }
      if (faceNormals) for (int i = 0; i < this.faceNormals.Count; i++) { var n = this.faceNormals[i]; this.faceNormals[i] = new Vector3f(-n.X, -n.Y, -n.Z); }
      return true;
    }
    public bool Compact()
    {
      var used = new bool[vertices.Count];
      foreach (var f in faces) { used[f.A] = used[f.B] = used[f.C] = used[f.D] = true; }
      var map = new int[vertices.Count];
      var nv = new List<Point3f>(); var nc = new List<Color>(); var nn = new List<Vector3f>();
      for (int i = 0; i < vertices.Count; i++)
      {
        map[i] = used[i] ? nv.Count : -1;
        if (!used[i]) continue;
        nv.Add(vertices[i]);
        if (colors.Count == vertices.Count) nc.Add(colors[i]);
        if (normals.Count == vertices.Count) nn.Add(normals[i]);
      }
      vertices.Clear(); vertices.AddRange(nv); colors.Clear(); colors.AddRange(nc); normals.Clear(); normals.AddRange(nn);
      for (int i = 0; i < faces.Count; i++) { var f = faces[i]; faces[i] = new MeshFace(map[f.A], map[f.B], map[f.C], map[f.D]); }
      return true;
    }
    /// <summary>Merges vertices at the same place, then drops the unused ones.</summary>
    public void Weld(double angleToleranceRadians) => Vertices.CombineIdentical(true, true);
    public bool RebuildNormals() { Normals.ComputeNormals(); FaceNormals.ComputeFaceNormals(); return true; }

    public Point3d ClosestPoint(Point3d testPoint) { ClosestPoint(testPoint, out Point3d p, 0); return p; }
    public int ClosestPoint(Point3d testPoint, out Point3d pointOnMesh, double maximumDistance)
    {
      var mp = ClosestMeshPoint(testPoint, maximumDistance);
      pointOnMesh = mp?.Point ?? Point3d.Unset;
      return mp?.FaceIndex ?? -1;
    }
    public MeshPoint ClosestMeshPoint(Point3d testPoint, double maximumDistance)
    {
      MeshPoint best = null; double d = double.MaxValue;
      for (int i = 0; i < faces.Count; i++)
      {
        foreach (var (a, b, c, ta) in Triangles(i))
        {
          var p = ClosestOnTriangle(testPoint, a, b, c);
          double di = p.DistanceTo(testPoint);
          if (di < d) { d = di; best = new MeshPoint { Point = p, FaceIndex = i, Mesh = this }; }
        }
      }
      return best == null || (maximumDistance > 0 && d > maximumDistance) ? null : best;
    }
    public Point3d PointAt(MeshPoint meshPoint) => meshPoint.Point;
    public Vector3d NormalAt(MeshPoint meshPoint) => FaceNormal(meshPoint.FaceIndex);
    /// <summary>
    /// The four face parameters are ignored in this stub, which returns the flat normal of the
    /// whole face; RhinoCommon evaluates the normal at that spot on the face from the face's vertex
    /// normals.
    /// </summary>
    public Vector3d NormalAt(int faceIndex, double t0, double t1, double t2, double t3) => FaceNormal(faceIndex);

    internal IEnumerable<(Point3d, Point3d, Point3d, int)> Triangles(int faceIndex)
    {
      var f = faces[faceIndex];
      yield return (vertices[f.A], vertices[f.B], vertices[f.C], 0);
      if (f.IsQuad) yield return (vertices[f.A], vertices[f.C], vertices[f.D], 1);
    }
    internal Vector3d FaceNormal(int faceIndex)
    {
      var f = faces[faceIndex];
      Point3d a = vertices[f.A], b = vertices[f.B], c = vertices[f.C], d = vertices[f.D];
      var n = f.IsQuad ? Vector3d.CrossProduct(c - a, d - b) : Vector3d.CrossProduct(b - a, c - a);
      n.Unitize();
      return n;
    }
    internal static Point3d ClosestOnTriangle(Point3d p, Point3d a, Point3d b, Point3d c)
    {
      // region tests on the triangle (barycentric clamping)
      var ab = b - a; var ac = c - a; var ap = p - a;
      double d1 = ab * ap, d2 = ac * ap;
      if (d1 <= 0 && d2 <= 0) return a;
      var bp = p - b; double d3 = ab * bp, d4 = ac * bp;
      if (d3 >= 0 && d4 <= d3) return b;
      double vc = d1 * d4 - d3 * d2;
      if (vc <= 0 && d1 >= 0 && d3 <= 0) return a + ab * (d1 / (d1 - d3));
      var cp = p - c; double d5 = ab * cp, d6 = ac * cp;
      if (d6 >= 0 && d5 <= d6) return c;
      double vb = d5 * d2 - d1 * d6;
      if (vb <= 0 && d2 >= 0 && d6 <= 0) return a + ac * (d2 / (d2 - d6));
      double va = d3 * d6 - d5 * d4;
      if (va <= 0 && d4 - d3 >= 0 && d5 - d6 >= 0) return b + (c - b) * ((d4 - d3) / ((d4 - d3) + (d5 - d6)));
      double den = 1 / (va + vb + vc);
      return a + ab * (vb * den) + ac * (vc * den);
    }

    public double Area() => Enumerable.Range(0, faces.Count).Sum(i => Triangles(i).Sum(t => 0.5 * Vector3d.CrossProduct(t.Item2 - t.Item1, t.Item3 - t.Item1).Length));
    public Polyline[] GetNakedEdges()
    {
      var topo = TopologyEdges;
      var lines = Enumerable.Range(0, topo.Count).Where(i => topo.GetConnectedFaces(i).Length == 1).Select(i => topo.EdgeLine(i));
      var joined = Curve.JoinCurves(lines.Select(l => (Curve)new LineCurve(l)), 1e-9);
      return joined.Select(c => c.TryGetPolyline(out Polyline p) ? p : null).Where(p => p != null).ToArray();
    }
    public bool[] GetNakedEdgePointStatus()
    {
      var naked = new bool[vertices.Count];
      var topo = TopologyEdges;
      for (int i = 0; i < topo.Count; i++)
        if (topo.GetConnectedFaces(i).Length == 1) { var (a, b) = topo.Vertices(i); naked[a] = naked[b] = true; }
      return naked;
    }
    /// <summary>
    /// The plane is ignored in this stub, which returns the naked-edge polylines as they lie in
    /// space; RhinoCommon projects the mesh onto the plane and returns the outline seen from it.
    /// </summary>
    public Polyline[] GetOutlines(Plane plane) => GetNakedEdges();


    /// <summary>A mesh over a surface's parameter grid.</summary>
    internal static Mesh CreateFromSurfaceGrid(Func<double, double, Point3d> at, int uCount, int vCount)
    {
      var m = new Mesh();
      for (int j = 0; j <= vCount; j++)
        for (int i = 0; i <= uCount; i++) m.Vertices.Add(at((double)i / uCount, (double)j / vCount));
      for (int j = 0; j < vCount; j++)
        for (int i = 0; i < uCount; i++)
        {
          int a = j * (uCount + 1) + i;
          m.Faces.AddFace(a, a + 1, a + uCount + 2, a + uCount + 1);
        }
      m.Vertices.CombineIdentical(true, true);
      m.faces.RemoveAll(f => !f.IsValid());
      if (m.faces.Count > 0)
        for (int i = 0; i < m.faces.Count; i++)
        {
          var f = m.faces[i];
          if (f.IsQuad && (f.D == f.A || f.D == f.C)) m.faces[i] = new MeshFace(f.A, f.B, f.C);
          else if (f.IsQuad && f.B == f.C) m.faces[i] = new MeshFace(f.A, f.B, f.D);
        }
      m.Normals.ComputeNormals();
      return m;
    }

    public static Mesh CreateFromSphere(Sphere sphere, int xCount, int yCount)
    {
      var pl = sphere.EquatorialPlane;
      return CreateFromSurfaceGrid((u, v) =>
      {
        double th = 2 * Math.PI * u, ph = Math.PI * (v - 0.5);
        return pl.PointAt(sphere.Radius * Math.Cos(ph) * Math.Cos(th), sphere.Radius * Math.Cos(ph) * Math.Sin(th), sphere.Radius * Math.Sin(ph));
      }, Math.Max(3, xCount), Math.Max(2, yCount));
    }
    public static Mesh CreateFromCylinder(Cylinder cylinder, int vertical, int around) => CreateFromCylinder(cylinder, vertical, around, true, true);
    public static Mesh CreateFromCylinder(Cylinder cylinder, int vertical, int around, bool capBottom, bool capTop)
    {
      var pl = cylinder.BasePlane; double r = cylinder.Radius;
      var m = CreateFromSurfaceGrid((u, v) =>
      {
        double th = 2 * Math.PI * u, h = cylinder.Height1 + v * (cylinder.Height2 - cylinder.Height1);
        return pl.PointAt(r * Math.Cos(th), r * Math.Sin(th), h);
      }, Math.Max(3, around), Math.Max(1, vertical));
      if (capBottom) m.Append(Cap(pl, r, cylinder.Height1, Math.Max(3, around), true));
      if (capTop) m.Append(Cap(pl, r, cylinder.Height2, Math.Max(3, around), false));
      return m;
    }
    static Mesh Cap(Plane pl, double r, double h, int around, bool flip)
    {
      var m = new Mesh();
      m.Vertices.Add(pl.PointAt(0, 0, h));
      for (int i = 0; i < around; i++) m.Vertices.Add(pl.PointAt(r * Math.Cos(2 * Math.PI * i / around), r * Math.Sin(2 * Math.PI * i / around), h));
      for (int i = 0; i < around; i++)
      {
        int a = 1 + i, b = 1 + (i + 1) % around;
        if (flip) m.Faces.AddFace(0, b, a); else m.Faces.AddFace(0, a, b);
      }
      return m;
    }
    public static Mesh CreateFromCone(Cone cone, int vertical, int around) => CreateFromCone(cone, vertical, around, true);
    public static Mesh CreateFromCone(Cone cone, int vertical, int around, bool solid)
    {
      var pl = cone.Plane;
      var m = CreateFromSurfaceGrid((u, v) =>
      {
        double th = 2 * Math.PI * u;
        return pl.PointAt(v * cone.Radius * Math.Cos(th), v * cone.Radius * Math.Sin(th), v * cone.Height);
      }, Math.Max(3, around), Math.Max(1, vertical));
      if (solid) m.Append(Cap(pl, cone.Radius, cone.Height, Math.Max(3, around), false));
      return m;
    }
    public static Mesh CreateFromBox(BoundingBox box, int xCount, int yCount, int zCount) => CreateFromBox(new Box(box), xCount, yCount, zCount);
    /// <summary>
    /// The x, y and z counts are ignored in this stub, which always builds eight corners and six
    /// quads; RhinoCommon divides each side of the box into that many faces.
    /// </summary>
    public static Mesh CreateFromBox(Box box, int xCount, int yCount, int zCount)
    {
      var c = box.GetCorners();
      var m = new Mesh();
      foreach (var p in c) m.Vertices.Add(p);
      m.Faces.AddFace(0, 3, 2, 1); m.Faces.AddFace(4, 5, 6, 7);
      m.Faces.AddFace(0, 1, 5, 4); m.Faces.AddFace(1, 2, 6, 5); m.Faces.AddFace(2, 3, 7, 6); m.Faces.AddFace(3, 0, 4, 7);
      m.Normals.ComputeNormals();
      return m;
    }
    /// <summary>A tube mesh around the curve.</summary>
    public static Mesh CreateFromCurvePipe(Curve curve, double radius, int segments, int accuracy, MeshPipeCapStyle capType, bool faceted, IEnumerable<Interval> intervals = null)
    {
      // The faceted flag and the intervals are ignored in this stub, so the whole curve is always
      // piped with smoothed vertex normals; RhinoCommon pipes only the given parts of the curve
      // when intervals are passed.
      segments = Math.Max(3, segments);
      int along = Math.Max(1, curve.IsLinear() ? 1 : Math.Max(4, accuracy));
      var ts = Enumerable.Range(0, along + 1).Select(i => curve.Domain.ParameterAt((double)i / along)).ToArray();
      var m = new Mesh();
      foreach (var t in ts)
      {
        curve.PerpendicularFrameAt(t, out Plane f);
        for (int k = 0; k < segments; k++) m.Vertices.Add(f.PointAt(radius * Math.Cos(2 * Math.PI * k / segments), radius * Math.Sin(2 * Math.PI * k / segments)));
      }
      for (int i = 0; i < along; i++)
        for (int k = 0; k < segments; k++)
        {
          int a = i * segments + k, b = i * segments + (k + 1) % segments;
          m.Faces.AddFace(a, b, b + segments, a + segments);
        }
      // Every cap style other than None gives the same flat fan from each end point in this stub;
      // RhinoCommon gives Box, Dome and Round caps their own shapes.
      if (capType != MeshPipeCapStyle.None)
      {
        int c0 = m.Vertices.Add(curve.PointAtStart), c1 = m.Vertices.Add(curve.PointAtEnd);
        for (int k = 0; k < segments; k++)
        {
          m.Faces.AddFace(c0, (k + 1) % segments, k);
          m.Faces.AddFace(c1, along * segments + k, along * segments + (k + 1) % segments);
        }
      }
      m.Normals.ComputeNormals();
      return m;
    }
    public static Mesh[] CreateFromBrep(Brep brep) => CreateFromBrep(brep, MeshingParameters.Default);
    public static Mesh[] CreateFromBrep(Brep brep, MeshingParameters meshingParameters) => brep?.Faces.Select(f => f.CreateMesh(meshingParameters)).Where(m => m != null).ToArray();
    public static Mesh CreateFromSurface(Surface surface) => surface.CreateMesh(MeshingParameters.Default);
    public static Mesh CreateFromSurface(Surface surface, MeshingParameters meshingParameters) => surface.CreateMesh(meshingParameters);
    /// <summary>Whether a point is inside this closed mesh (ray parity); within tolerance of it counts unless strictlyIn.</summary>
    public bool IsPointInside(Point3d point, double tolerance, bool strictlyIn)
    {
      if (!IsClosed) return false;
      if (ClosestPoint(point).DistanceTo(point) <= tolerance) return !strictlyIn;
      var ray = new Ray3d(point, new Vector3d(0.5772, 0.6531, 0.4903));
      return Intersect.Intersection.MeshRayAll(this, ray).Count() % 2 == 1;
    }
  }

  public class MeshPoint
  {
    public Point3d Point { get; internal set; }
    public int FaceIndex { get; internal set; }
    public Mesh Mesh { get; internal set; }
    /// <summary>
    /// This stub always returns a new array of four zeros; RhinoCommon's MeshPoint.T holds the
    /// barycentric face parameters of the found point.
    /// </summary>
    public double[] T => new double[4];
  }
}

namespace Rhino.Geometry.Collections
{
  public class MeshVertexList : IEnumerable<Point3f>
  {
    readonly Mesh m;
    internal MeshVertexList(Mesh m) { this.m = m; }
    public int Count { get => m.vertices.Count; set { while (m.vertices.Count > value) m.vertices.RemoveAt(m.vertices.Count - 1); while (m.vertices.Count < value) m.vertices.Add(new Point3f()); } }
    public Point3f this[int index] { get => m.vertices[index]; set => m.vertices[index] = value; }
    public int Add(double x, double y, double z) { m.vertices.Add(new Point3f((float)x, (float)y, (float)z)); return m.vertices.Count - 1; }
    public int Add(float x, float y, float z) { m.vertices.Add(new Point3f(x, y, z)); return m.vertices.Count - 1; }
    public int Add(Point3d p) => Add(p.X, p.Y, p.Z);
    public int Add(Point3f p) => Add(p.X, p.Y, p.Z);
    public void AddVertices(IEnumerable<Point3d> points) { foreach (var p in points) Add(p); }
    public void AddVertices(IEnumerable<Point3f> points) { foreach (var p in points) Add(p); }
    public bool SetVertex(int index, Point3d p) { m.vertices[index] = (Point3f)p; return true; }
    public bool SetVertex(int index, double x, double y, double z) => SetVertex(index, new Point3d(x, y, z));
    public bool SetVertex(int index, Point3f p) { m.vertices[index] = p; return true; }
    public void Clear() => m.vertices.Clear();
    public Point3d[] ToPoint3dArray() => m.vertices.Select(v => (Point3d)v).ToArray();
    public float[] ToFloatArray() => m.vertices.SelectMany(v => new[] { v.X, v.Y, v.Z }).ToArray();
    /// <summary>The vertices that share a face edge with the given one.</summary>
    public int[] GetConnectedVertices(int vertexIndex)
    {
      var r = new SortedSet<int>();
      foreach (var f in m.faces)
      {
        int n = f.IsQuad ? 4 : 3;
        for (int k = 0; k < n; k++)
          if (f[k] == vertexIndex) { r.Add(f[(k + 1) % n]); r.Add(f[(k + n - 1) % n]); }
      }
      return r.ToArray();
    }
    /// <summary>
    /// Both flags are ignored in this stub: vertices merge only when their float coordinates are
    /// exactly equal, and all vertex normals are cleared. RhinoCommon also compares normals and
    /// other vertex data unless these flags tell it to ignore them.
    /// </summary>
    public bool CombineIdentical(bool ignoreNormals, bool ignoreAdditional)
    {
      var map = new int[m.vertices.Count];
      var keep = new Dictionary<(float, float, float), int>();
      var nv = new List<Point3f>(); var nc = new List<Color>();
      for (int i = 0; i < m.vertices.Count; i++)
      {
        var v = m.vertices[i];
        if (!keep.TryGetValue((v.X, v.Y, v.Z), out int j))
        {
          j = nv.Count; keep.Add((v.X, v.Y, v.Z), j); nv.Add(v);
          if (m.colors.Count == m.vertices.Count) nc.Add(m.colors[i]);
        }
        map[i] = j;
      }
      bool changed = nv.Count != m.vertices.Count;
      m.vertices.Clear(); m.vertices.AddRange(nv);
      m.colors.Clear(); m.colors.AddRange(nc);
      if (m.normals.Count > 0) m.normals.Clear();
      for (int i = 0; i < m.faces.Count; i++) { var f = m.faces[i]; m.faces[i] = new MeshFace(map[f.A], map[f.B], map[f.C], map[f.D]); }
      return changed;
    }
    public IEnumerator<Point3f> GetEnumerator() => m.vertices.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class MeshFaceList : IEnumerable<MeshFace>
  {
    readonly Mesh m;
    internal MeshFaceList(Mesh m) { this.m = m; }
    public int Count { get => m.faces.Count; set { while (m.faces.Count > value) m.faces.RemoveAt(m.faces.Count - 1); } }
    public MeshFace this[int index] { get => m.faces[index]; set => m.faces[index] = value; }
    public int AddFace(int a, int b, int c) { m.faces.Add(new MeshFace(a, b, c)); return m.faces.Count - 1; }
    public int AddFace(int a, int b, int c, int d) { m.faces.Add(new MeshFace(a, b, c, d)); return m.faces.Count - 1; }
    public int AddFace(MeshFace face) { m.faces.Add(face); return m.faces.Count - 1; }
    public int[] AddFaces(IEnumerable<MeshFace> faces) { var r = new List<int>(); foreach (var f in faces) r.Add(AddFace(f)); return r.ToArray(); }
    public bool SetFace(int index, int a, int b, int c) { m.faces[index] = new MeshFace(a, b, c); return true; }
    public bool SetFace(int index, int a, int b, int c, int d) { m.faces[index] = new MeshFace(a, b, c, d); return true; }
    public bool SetFace(int index, MeshFace face) { m.faces[index] = face; return true; }
    public void RemoveAt(int index) => m.faces.RemoveAt(index);
    public void Clear() => m.faces.Clear();
    public int CullDegenerateFaces() { int n = m.faces.Count; m.faces.RemoveAll(f => !f.IsValid()); return n - m.faces.Count; }
    public IEnumerator<MeshFace> GetEnumerator() => m.faces.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class MeshVertexNormalList : IEnumerable<Vector3f>
  {
    readonly Mesh m;
    internal MeshVertexNormalList(Mesh m) { this.m = m; }
    public int Count => m.normals.Count;
    public Vector3f this[int index] { get => m.normals[index]; set => m.normals[index] = value; }
    public int Add(Vector3d n) { m.normals.Add((Vector3f)n); return m.normals.Count - 1; }
    public int Add(double x, double y, double z) => Add(new Vector3d(x, y, z));
    public void Clear() => m.normals.Clear();
    /// <summary>Each vertex normal is the area-weighted mean of the normals of its faces.</summary>
    public bool ComputeNormals()
    {
      var acc = new Vector3d[m.vertices.Count];
      for (int i = 0; i < m.faces.Count; i++)
      {
        var f = m.faces[i];
        foreach (var (a, b, c, _) in m.Triangles(i))
        {
          var n = Vector3d.CrossProduct(b - a, c - a);
          acc[f.A] += n; acc[f.B] += n; acc[f.C] += n; if (f.IsQuad) acc[f.D] += n;
        }
      }
      m.normals.Clear();
      foreach (var n in acc) { var u = n; u.Unitize(); m.normals.Add((Vector3f)u); }
      return true;
    }
    public IEnumerator<Vector3f> GetEnumerator() => m.normals.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class MeshFaceNormalList : IEnumerable<Vector3f>
  {
    readonly Mesh m;
    internal MeshFaceNormalList(Mesh m) { this.m = m; }
    public int Count => m.faceNormals.Count;
    public Vector3f this[int index] { get => m.faceNormals[index]; set => m.faceNormals[index] = value; }
    public bool ComputeFaceNormals()
    {
      m.faceNormals.Clear();
      for (int i = 0; i < m.faces.Count; i++) m.faceNormals.Add((Vector3f)m.FaceNormal(i));
      return true;
    }
    public IEnumerator<Vector3f> GetEnumerator() => m.faceNormals.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class MeshVertexColorList : IEnumerable<Color>
  {
    readonly Mesh m;
    internal MeshVertexColorList(Mesh m) { this.m = m; }
    public int Count => m.colors.Count;
    public Color this[int index] { get => m.colors[index]; set => m.colors[index] = value; }
    public int Add(Color c) { m.colors.Add(c); return m.colors.Count - 1; }
    public int Add(int r, int g, int b) => Add(Color.FromArgb(r, g, b));
    public void Clear() => m.colors.Clear();
    public IEnumerator<Color> GetEnumerator() => m.colors.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  /// <summary>Vertices at distinct places (welded view).</summary>
  public class MeshTopologyVertexList
  {
    readonly Mesh m;
    internal MeshTopologyVertexList(Mesh m) { this.m = m; }
    public int Count => m.vertices.Select(v => (v.X, v.Y, v.Z)).Distinct().Count();
  }

  /// <summary>Edges shared by faces, between vertices at distinct places.</summary>
  public class MeshTopologyEdgeList
  {
    readonly Mesh m;
    readonly List<(int a, int b)> edges = new List<(int, int)>();
    readonly List<List<int>> edgeFaces = new List<List<int>>();
    internal MeshTopologyEdgeList(Mesh m)
    {
      this.m = m;
      var at = new Dictionary<(float, float, float), int>();
      int Key(int i) { var v = m.vertices[i]; if (!at.TryGetValue((v.X, v.Y, v.Z), out int k)) at[(v.X, v.Y, v.Z)] = k = i; return k; }
      var index = new Dictionary<(int, int), int>();
      for (int fi = 0; fi < m.faces.Count; fi++)
      {
        var f = m.faces[fi];
        int n = f.IsQuad ? 4 : 3;
        for (int k = 0; k < n; k++)
        {
          int a = Key(f[k]), b = Key(f[(k + 1) % n]);
          var key = (Math.Min(a, b), Math.Max(a, b));
          if (!index.TryGetValue(key, out int e)) { index[key] = e = edges.Count; edges.Add(key); edgeFaces.Add(new List<int>()); }
          edgeFaces[e].Add(fi);
        }
      }
    }
    public int Count => edges.Count;
    public Line EdgeLine(int index) => new Line(m.vertices[edges[index].a], m.vertices[edges[index].b]);
    public int[] GetConnectedFaces(int index) => edgeFaces[index].ToArray();
    internal (int, int) Vertices(int index) => edges[index];
  }
}
