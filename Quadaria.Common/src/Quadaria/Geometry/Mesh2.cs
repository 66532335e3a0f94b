using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Quadaria.Geometry
{
  public class Mesh2 : IMesh2
  {
    private readonly List<Face3> _faces;
    private readonly List<Point2> _vertices;
    private TriangulationFCsharp _delaunay;

    /// <summary>
    /// Constructor for an empty mesh.
    /// </summary>
    /// <param name="nVertices">Preallocated space for number of vertices. This helps avoiding unnecessary reallocation.</param>
    /// <param name="nFaces">Preallocated space for number of faces. This helps avoiding unnecessary reallocation.</param>
    public Mesh2(int nVertices = 0, int nFaces = 0)
    {
      _vertices = new List<Point2>(nVertices);
      _faces = new List<Face3>(nFaces);
    }

    /// <summary>
    /// Copy Constructor
    /// </summary>
    /// <param name="other">Mesh to be copied.</param>
    public Mesh2(Mesh2 other)
    {
      // New lists are built here, so adding vertices or faces to either mesh afterwards leaves the
      // other unchanged.
      _vertices = new List<Point2>(other._vertices);
      _faces = new List<Face3>(other._faces);
    }

    /// <summary>
    /// Constructor from arrays of vertices and faces
    /// </summary>
    /// <param name="Vertices">List of vertices</param>
    /// <param name="Faces">List of faces</param>
    public Mesh2(IReadOnlyList<Point2> Vertices, IReadOnlyList<Face3> Faces)
    {
      _vertices = new List<Point2>(Vertices);
      _faces = new List<Face3>(Faces);
    }
    /// <summary>
    /// Constructor for delaunay / rivara meshes with holes and inclusion points
    /// </summary>
    /// <param name="Vertices">List of boundary point coordinates and identifier of segment that they belong to</param>
    /// <param name="errorcode">Return value of Triangle indicating wether an error occured</param>
    /// <param name="desiredDistance">Desired distance between generated vertices along the boundary</param>
    /// <param name="holes">List of hole points, where each hole is a list of consecutive boundary corners </param>
    /// <param name="solution">metric used to determine target mesh cell metric</param>
    /// <param name="InclusionPoints">optional list of points that will be included in the mesh</param>
    /// <param name="scalarFactor">factor for target mesh component of metric, default = 1</param>
    public Mesh2(IReadOnlyList<Tuple<Point2, int>> Vertices, out int errorcode, double desiredDistance,
      List<IReadOnlyList<Tuple<Point2, int>>> holes, Func<double, double, double> solution,
      IReadOnlyList<Tuple<Point2, int>> InclusionPoints = null, double scalarFactor = 1.0, double hausd = -1, double grad = -1)
    {
      // With no boundary points, the result is an empty mesh and error code 112, and the
      // triangulator is never created.
      if (Vertices.Count == 0)
      {
        _vertices = new List<Point2>();
        _faces = new List<Face3>();
        errorcode = 112;
        return;
      }

      // Boundary coordinates are passed interleaved as x0, y0, x1, y1, ..., with one segment id
      // per point in the same order.
      var bndcoords = Vertices.SelectMany(v => new List<double>(){v.Item1.X, v.Item1.Y});
      var bndids = Vertices.Select(v => v.Item2);
      var delaunay = _delaunay = new TriangulationFCsharp();
      delaunay.setBoundary(bndcoords.ToArray(), bndids.ToArray());
      if (holes != null && holes.Any())
        foreach (var hole in holes)
        {
          var holecoords = hole.SelectMany(v => new List<double>(){v.Item1.X, v.Item1.Y});
          var holeids = hole.Select(v => v.Item2);
          delaunay.addHole(holecoords.ToArray(), holeids.ToArray());
        }

      if (InclusionPoints != null && InclusionPoints.Any())
      {
        foreach (var v in InclusionPoints)
        {
          var x = v.Item1.X;
          var y = v.Item1.Y;
          var id = v.Item2;
          delaunay.requireVertex(x, y, id);
        }
      }
      delaunay.setHausdorff(hausd);
      delaunay.setGradation(grad);
      // The error code is returned as is. Refinement and copying still run whatever its value.
      errorcode = delaunay.Triangulate(desiredDistance);
      var nverts = delaunay.nvertices();

      var verts = delaunay.vertices();
      var tris = delaunay.triangles();
      if (solution != null)
      {
        // This holds one scalar per vertex, which matches the stride of 1 passed to
        // refineWithMetric below. The metric is sampled only at vertices from the first
        // triangulation.
        var metrics = new double[nverts];
        for (var i = 0; i < nverts; i++)
        {
          var x = verts[2 * i];
          var y = verts[2 * i + 1];
          metrics[i] = solution(x, y);
        }

        delaunay.refineWithMetric(metrics, 1, scalarFactor);
      }

      // The vertices and triangles are read again because refinement can add vertices and
      // retriangulate. The arrays read before refinement no longer describe the mesh.
      verts = delaunay.vertices();
      tris = delaunay.triangles();
      _vertices = new List<Point2>(verts.Length/2);

      for (var i = 0; i < verts.Length/2; i++)
      {
        var p = new Point2(verts[2 * i], verts[2 * i + 1]);
        _vertices.Add(p);
      }

      var numFaces = tris.Length/3;
      _faces = new List<Face3>(numFaces);

      for (var i = 0; i < numFaces; i++)
      {
        var p = new Face3(tris[3 * i], tris[3 * i + 1], tris[3 * i + 2]);
        _faces.Add(p);
      }

      // This keeps the triangulation object reachable until the mesh has been copied out of it, so
      // it cannot be collected or finalized while its arrays are still being read.
      GC.KeepAlive(delaunay);
      GC.KeepAlive(Vertices);
    }

    /// <summary>
    ///  Read access to vertices.
    /// </summary>
    public IReadOnlyList<Point2> Vertices => _vertices;

    /// <summary>
    /// Read access to faces.
    /// </summary>
    public IReadOnlyList<Face3> Faces => _faces;

    /// <summary>
    /// Adds a vertex to the end of the list of vertices
    /// </summary>
    /// <param name="v">Vertex</param>
    /// <returns>index of added vertex</returns>
    public int AddVertex(Point2 v)
    {
      var ind = _vertices.Count;
      _vertices.Add(v);
      return ind;
    }

    /// <summary>
    /// Setter of a particular vertex.
    /// </summary>
    /// <param name="index">Index of vertex.</param>
    /// <param name="p">Point2 with coordinates.</param>
    public bool SetVertex(int index, Point2 p)
    {
      if (index < 0 || index >= _vertices.Count)
      {
        // This throws instead of returning false, so the true return value only ever signals
        // success.
        throw new IndexOutOfRangeException("Vertex index must be less than the number of vertices.");
      }

      _vertices[index] = p;
      return true;
    }

    /// <summary>
    /// Adds face given 3 vertices indices to the end of the list of faces
    /// </summary>
    /// <param name="v1">vertex 1</param>
    /// <param name="v2">vertex 2</param>
    /// <param name="v3">vertex 3</param>
    public bool AddFace(int v1, int v2, int v3)
    {
      _faces.Add(new Face3(v1, v2, v3));
      return true;
    }

    /// <summary>
    /// Calculates center of geometry of a mesh face.
    /// </summary>
    /// <param name="face_ind">Index of a face.</param>
    public Point2 faceCOG(int face_ind)
    {
      var face = _faces[face_ind];
      // This is the centroid, the plain mean of the three corner points.
      return (_vertices[face.A] + _vertices[face.B] + _vertices[face.C])/3;
    }

    /// <summary>
    /// Duplicates mesh instance.
    /// </summary>
    public IMesh2 DuplicateMesh()
    {
      return new Mesh2(this);
    }

    /// <summary>
    /// Collects all mesh edges from mesh faces into sets according to edge's topology types.
    /// </summary>
    /// <returns>Set of edges</returns>
    public HashSet<Edge3> Edges()
    {
      var edges = new HashSet<Edge3>();
      foreach (var f in Faces)
      {
        foreach (var e in f.Edges())
        {
          // Normalizing makes an edge equal to its reverse, so an edge shared by two faces is
          // stored only once.
          edges.Add(e.Normalized());
        }
      }

      return edges;
    }

    public void Edges(out List<Edge3> interiorEdges, out List<Edge3> nakedEdges)
    {
      var dict = new Dictionary<Edge3, int>();
      foreach (var f in Faces)
      {
        foreach (var e in f.Edges())
        {
          // Counting normalized edges means an edge seen as (2,5) in one face and (5,2) in another
          // adds up to 2.
          var ne = e.Normalized();
          if (dict.ContainsKey(ne))
          {
            dict[ne] += 1;
          }
          else
          {
            dict[ne] = 1;
          }
        }
      }
      interiorEdges=new List<Edge3>();
      nakedEdges=new List<Edge3>();
      foreach (var kvp in dict)
      {
        // An edge used by two or more faces counts as interior, and an edge used by exactly one
        // counts as naked. For example, in two triangles sharing one edge, that edge is interior
        // and the other four are naked.
        if (kvp.Value > 1)
        {
          interiorEdges.Add(kvp.Key);
        }
        else
        {
          nakedEdges.Add(kvp.Key);
        }
      }

    }

    public HashSet<int> VertexIndices(List<Edge3> Edges)
    {
      var indices = new HashSet<int>();
      foreach (var e in Edges)
      {
        indices.Add(e.A);
        indices.Add(e.B);
      }

      return indices;
    }

    public HashSet<int> InteriorVerticesIndices()
    {
      List<Edge3> interior, naked;
      Edges(out interior, out naked);
      var indices = VertexIndices(interior);
      var nakedindices = VertexIndices(naked);
      // Any vertex that touches a naked edge is removed, even if it also lies on interior edges.
      // What remains are the vertices strictly inside the boundary.
      indices.ExceptWith(nakedindices);
      return indices;
    }

    public IEnumerable<Edge3> BoundaryLoop()
    {
      List<Edge3> interiorEdges, nakedEdges;
      Edges(out interiorEdges, out nakedEdges);
      var first = nakedEdges.First();
      Edge3 current = first;
      do
      {
        // The successor is yielded before it is compared, so the starting edge is returned last
        // and the loop ends when the walk gets back to it. A mesh with no naked edges makes
        // First() throw InvalidOperationException.
        yield return current = current.NakedEdgeSuccessor(nakedEdges);
      } while (current != first);
    }

    public AxisAlignedBoundingBox2 BoundingBox()
    {
      // With no vertices, Min and Max throw InvalidOperationException.
      return new AxisAlignedBoundingBox2(
        new Point2(
          Vertices.Min(v => v.X),
          Vertices.Min(v => v.Y)),
        new Point2(
          Vertices.Max(v => v.X),
          Vertices.Max(v => v.Y)));
    }

    /// <summary>
    /// Generates a curved boundary triangulation of a given inclined plane.
    /// </summary>
    /// <param name="Vertices">List of boundary point coordinates and identifier of segment that they belong to</param>
    /// <param name="errorcode">Return value of Triangle indicating wether an error occured</param>
    /// <param name="desiredDistance">Desired distance between generated vertices along the boundary</param>
    /// <param name="holes">List of hole points, where each hole is a list of consecutive boundary corners </param>
    /// <param name="uvbbdiagl">Maximum dimension (width or height) of the aabb of the uv domain.</param>
    /// <param name="uvmap">continuous mapping from uv domain to world coordinates</param>
    /// <param name="InclusionPoints">optional list of points that will be included in the mesh</param>
    /// <param name="scalarFactor">factor for target mesh component of metric, default = 1</param>
    public Tuple<Mesh2, int[], Mesh3, Mesh3, int[]> generate(IReadOnlyList<Tuple<Point2, int>> Vertices, out int errorcode, double desiredDistance,
      List<IReadOnlyList<Tuple<Point2, int>>> holes, double uvbbdiagl, double upperbbdiagl,
      Func<double, double, Tuple<Point3, Vector3, double, double, double>> uvmap,
      IReadOnlyList<Tuple<Point2, int>> InclusionPoints = null, double scalarFactor = 1.0, double hausd = -1, double grad = -1)
    {
      // With no boundary points, this returns error code 1 and a tuple of five nulls instead of
      // throwing.
      if (Vertices.Count == 0)
      {
        errorcode = 1;
        return new Tuple<Mesh2, int[], Mesh3, Mesh3, int[]>(null, null, null, null, null);
      }

      var bndcoords = Vertices.SelectMany(v => new List<double>() { v.Item1.X, v.Item1.Y });
      var bndids = Vertices.Select(v => v.Item2);
      var delaunay = _delaunay = new TriangulationFCsharp();
      delaunay.setBoundary(bndcoords.ToArray(), bndids.ToArray());
      if (holes != null && holes.Any())
        foreach (var hole in holes)
        {
          var holecoords = hole.SelectMany(v => new List<double>() { v.Item1.X, v.Item1.Y });
          var holeids = hole.Select(v => v.Item2);
          delaunay.addHole(holecoords.ToArray(), holeids.ToArray());
        }

      if (InclusionPoints != null && InclusionPoints.Any())
      {
        foreach (var incPoint in InclusionPoints)
        {
          var x = incPoint.Item1.X;
          var y = incPoint.Item1.Y;
          var id = incPoint.Item2;
          delaunay.requireVertex(x, y, id);
        }
      }

      delaunay.setHausdorff(hausd);
      delaunay.setGradation(grad);
      errorcode = delaunay.Triangulate(desiredDistance);
      var nverts = delaunay.nvertices();

      var verts = delaunay.vertices();
      // This holds three values per vertex (n1, n2, h), which matches the stride of 3 passed to
      // refineWithMetric.
      var uvmetrics = new double[3 * nverts];
      for (var i = 0; i < nverts; i++)
      {
        var u = verts[2 * i];
        var v = verts[2 * i + 1];
        var (_, _, n1, n2, h) = uvmap(u, v);

        uvmetrics[3 * i] = n1;
        uvmetrics[3 * i + 1] = n2;
        uvmetrics[3 * i + 2] = h;
      }

      delaunay.refineWithMetric(uvmetrics, 3, scalarFactor);

      // The vertex count is read again after refinement. Coords and Uvw below must be sized for
      // the refined vertex set, not the first one.
      nverts = delaunay.nvertices();
      verts = delaunay.vertices();
      var tris = delaunay.triangles();

      var plane = new Mesh2();
      for (var i = 0; i < verts.Length / 2; i++)
      {
        plane._vertices.Add(new Point2(verts[2 * i], verts[2 * i + 1]));
      }

      var trisIds = delaunay.getVertexIds();

      for (var i = 0; i < tris.Length / 3; i++)
      {
        plane._faces.Add(new Face3(tris[3 * i], tris[3 * i + 1], tris[3 * i + 2]));
      }

      var Coords = new double[3 * nverts];
      var Uvw = new double[3 * nverts];
      for (var i = 0; i < nverts; i++)
      {
        var u = verts[2 * i];
        var v = verts[2 * i + 1];
        // uvmap is evaluated a second time at each refined vertex. Here only the world point and
        // the vector are used, and the metric parts are ignored.
        var (p, w, _, _, _) = uvmap(u, v);
        Coords[3 * i] = p.X;
        Coords[3 * i + 1] = p.Y;
        Coords[3 * i + 2] = p.Z;
        var uvu = w.X;
        var uvv = w.Y;
        var uvw = w.Z;
        Uvw[3 * i] = uvu;
        Uvw[3 * i + 1] = uvv;
        Uvw[3 * i + 2] = uvw;
      }
      // Vertices are promoted using the world coordinates and vectors in refined-vertex order.
      // This order has to match delaunay.vertices().
      delaunay.promoteVerticesToSurface(Coords, Uvw);
      var vertsSrf = delaunay.vertices3d();
      var trisSrf = delaunay.triangles3d();
      var normalsSrf = delaunay.normals3d();
      var srf = new Mesh3(vertsSrf.Length/3, trisSrf.Length/3);
      for (var i = 0; i < vertsSrf.Length / 3; i++)
      {
        // A placeholder is appended and then overwritten at the same index. This works because
        // vertices are added in order, so index i is always the one just appended.
        srf.AddVertex(0, 0, 0);
        srf.SetVertex(i, vertsSrf[3 * i], vertsSrf[3 * i + 1], vertsSrf[3 * i + 2], normalsSrf[3 * i],
          normalsSrf[3 * i + 1], normalsSrf[3 * i + 2]);
      }

      for (var i = 0; i < trisSrf.Length / 3; i++)
      {
        srf.AddFace(trisSrf[3 * i], trisSrf[3 * i + 1], trisSrf[3 * i + 2]);
      }

      var vertsPlane = delaunay.vertices3d();
      var trisPlane = delaunay.triangles3d();
      var normalsPlane = delaunay.normals3d();
      var plane3d = new Mesh3(vertsPlane.Length / 3, trisPlane.Length / 3);
      for (var i = 0; i < vertsPlane.Length / 3; i++)
      {
        plane3d.AddVertex(0, 0, 0);
        plane3d.SetVertex(i, vertsPlane[3 * i], vertsPlane[3 * i + 1], vertsPlane[3 * i + 2], normalsPlane[3 * i],
          normalsPlane[3 * i + 1], normalsPlane[3 * i + 2]);
      }

      for (var i = 0; i < trisPlane.Length / 3; i++)
      {
        plane3d.AddFace(trisPlane[3 * i], trisPlane[3 * i + 1], trisPlane[3 * i + 2]);
      }

      var planeIds = delaunay.getVertexIds();
      return new Tuple<Mesh2, int[], Mesh3, Mesh3, int[]>(plane, trisIds, srf, plane3d, planeIds);
    }

    /// <summary>
    /// Return interior vertices as defined as those having no dangling triangles.
    /// This is a slow implementation!
    /// </summary>
    public HashSet<int> InteriorVerticesIndicesAlternativeImplementation()
    {
      var interiorIndices = new HashSet<int>();
      var angles = new double[Vertices.Count];
      foreach (var f in Faces)
      {
        var a = Vertices[f.A];
        var b = Vertices[f.B];
        var c = Vertices[f.C];
        // The dot product divided by both edge lengths gives the cosine of the corner angle, and
        // Acos turns it into radians. The angles are then summed per vertex.
        var v1 = ((b - a) * (c - a)) / (b - a).Length() / (c - a).Length();
        angles[f.A] += Math.Acos(v1);
        var v2 = ((a - b) * (c - b)) / (a - b).Length() / (c - b).Length();
        angles[f.B] += Math.Acos(v2);
        var v3 = ((b - c) * (a - c)) / (b - c).Length() / (a - c).Length();
        angles[f.C] += Math.Acos(v3);
      }

      for (var i = 0; i < Vertices.Count; i++)
      {
        if (angles[i] >= 0.99 * 2 * Math.PI) interiorIndices.Add(i);
      }

      return interiorIndices;
    }

    /// <summary>
    /// Create a new mesh containing only the interior part of the free form.
    /// The interior part is defined as all those faces where all their vertices are interior.
    /// </summary>
    public IMesh2 PurelyInteriorPart()
    {
      Edges(out var interiorEdges, out _);

      var newInteriorMesh = new Mesh2(0, 0);
      var interiorIndices = InteriorVerticesIndices();
      var InteriorVertexIndexToInteriorMeshVertexIndex = new Dictionary<int, int>();
      foreach (var i in interiorIndices)
      {
        // Kept vertices get compact new indices, and this map translates old face indices to
        // positions in the new mesh.
        InteriorVertexIndexToInteriorMeshVertexIndex.Add(i, newInteriorMesh.AddVertex(Vertices[i]));
      }

      foreach (var f in Faces)
      {
        // A face is kept only if all three of its corners are interior. A face with a single
        // boundary corner is dropped.
        if (interiorIndices.Contains(f.A) && interiorIndices.Contains(f.B) && interiorIndices.Contains(f.C))
        {
          newInteriorMesh.AddFace(InteriorVertexIndexToInteriorMeshVertexIndex[f.A], InteriorVertexIndexToInteriorMeshVertexIndex[f.B], InteriorVertexIndexToInteriorMeshVertexIndex[f.C]);
        }
      }

      return newInteriorMesh;

    }

    public void scaleto(double minx, double extentx, double miny, double extenty)
    {
      // This maps each axis linearly from its current range onto [min, min + extent]. For example,
      // with x from 2 to 6, minx 0 and extentx 10, x = 4 becomes 0 + 10·2/4 = 5. If all x or all y
      // values are equal, the division by zero yields NaN coordinates.
      var minx0 = Vertices.Min(v => v.X);
      var maxx0 = Vertices.Max(v => v.X);
      var miny0 = Vertices.Min(v => v.Y);
      var maxy0 = Vertices.Max(v => v.Y);
      for (var i = 0; i < Vertices.Count; i++)
      {
        SetVertex(i,
          minx + extentx * (Vertices[i].X - minx0) / (maxx0 - minx0),
          miny + extenty * (Vertices[i].Y - miny0) / (maxy0 - miny0));
      }
    }

    public void scaleto(AxisAlignedBoundingBox2 aabb)
    {
      scaleto(
        aabb.Lower.X,
        aabb.Upper.X - aabb.Lower.X,
        aabb.Lower.Y,
        aabb.Upper.Y - aabb.Lower.Y);
    }

    /// <summary>
    /// Setter of a particular vertex.
    /// </summary>
    /// <param name="index">Index of vertex.</param>
    /// <param name="x">x coordinate of the point</param>
    /// <param name="y">y coordinate of the point</param>
    public bool SetVertex(int index, double x, double y)
    {
      if (index < 0 || index >= _vertices.Count)
      {
        throw new IndexOutOfRangeException("Vertex must be smaller than number of vertices.");
      }

      _vertices[index] = new Point2(x, y);
      return true;
    }

    /// <summary>
    /// Given a triangulation of the uv domain create a Mesh3 with the xyz coordinates along a given uv map
    /// </summary>
    /// <param name="coords">List of points defined in the uv domain</param>
    /// <returns>A 3D mesh corresponding to the triangulation, but whose vertices are not coplanar anymore, as defined by the uv mapping</returns>
    public Mesh3 ToMesh3AlongUVMap(double[] coords)
    {
      // This needs _delaunay, which is set only by the triangulating constructor or by generate.
      // Meshes built any other way have it null.
      _delaunay.promoteVerticesToSurface(coords);
      return new Mesh3(_delaunay.nvertices3d(), _delaunay.ntriangles3d(), _delaunay);
    }

    /// <summary>
    /// Write a surface to a Wakefront OBJ file.
    /// </summary>
    /// <param name="filename">Name of the file.</param>
    public void WriteOBJ(string filename)
    {
      using (var writer = new StreamWriter(filename))
      {
        // The "." separator is fixed so that numbers are written the same way whatever the current
        // culture is.
        var nfo = new NumberFormatInfo {NumberDecimalSeparator = "."};
        foreach (Point2 v in Vertices)
        {
          // The mesh is planar, so z is always written as 0.
          writer.WriteLine("v " + v.X.ToString(nfo) + " " + v.Y.ToString(nfo) + " 0.0");
        }

        foreach (var f in Faces)
        {
          // OBJ face indices are 1-based, so each stored 0-based index is written plus one.
          writer.WriteLine("f " + (f.A + 1) + " " + (f.B + 1) + " " + (f.C + 1));
        }

        writer.Close();
      }
    }

    /// <summary>
    /// Write a mesh to a .ply file.
    /// </summary>
    /// <param name="filename"></param>
    public bool WritePLY(string filename)
    {
      var sw = new StreamWriter(filename, false);
      sw.WriteLine("ply");
      sw.WriteLine("format ascii 1.0");
      sw.WriteLine("element vertex " + Vertices.Count);
      sw.WriteLine("property float x");
      sw.WriteLine("property float y");
      sw.WriteLine("property float z");
      sw.WriteLine("element face " + Faces.Count);
      sw.WriteLine("property list uchar int vertex_index");
      sw.WriteLine("end_header");

      foreach (var v in Vertices)
      {
        sw.WriteLine(v.X.ToString(CultureInfo.InvariantCulture) + " " + v.Y.ToString(CultureInfo.InvariantCulture) + " 0");
      }

      foreach (var f in Faces)
      {
        // PLY face lists are 0-based and begin with the corner count, which is always 3 here.
        sw.WriteLine("3 " + f.A + " " + f.B + " " + f.C);
      }

      sw.Close();
      return true;
    }

    /// <summary>
    /// Joins a mesh to another by appending vertices and fixing face indices.
    /// </summary>
    /// <param name="other"></param>
    private void Join(Mesh2 other)
    {
      var n = Vertices.Count;
      for (var i = 0; i < other.Vertices.Count; i++)
      {
        AddVertex(other.Vertices[i]);
      }

      for (var i = 0; i < other.Faces.Count; i++)
      {
        // Face indices from the other mesh are shifted by this mesh's old vertex count n. For
        // example, with n = 10, face (0,1,2) becomes (10,11,12).
        AddFace(n + other.Faces[i].A, n + other.Faces[i].B, n + other.Faces[i].C);
      }
    }
  }
}
