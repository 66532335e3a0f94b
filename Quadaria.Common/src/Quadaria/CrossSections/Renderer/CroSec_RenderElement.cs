/*
 * Turns two-dimensional cross-section outlines into three-dimensional surface meshes. A copy of
 * each outline is placed at every station of a member, given as an origin and a set of axis
 * vectors, and consecutive copies are joined with quad faces. RenderElement keeps the outlines,
 * passes them to RenderUtils.CreateMesh, and then lets each subclass close the ends in CapMesh:
 * polygons stay open, filled circles get strips of quads, and tubes get a ring between the outer
 * and inner circle. The strain overloads also collect one value per vertex, in the order the
 * vertices are added, for coloring results.
 */
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Utilities;
using feb;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.CrossSections.Renderer
{
  /// <summary>
  /// Internal class to display cross-sections in the standardized cross-sections table.
  /// </summary>
  internal class CroSec_RenderVisitor
  { }


  abstract internal class RenderElement
  {
    /// <summary>
    /// Outlines in the y/z plane; each one becomes its own extruded mesh in CreateMesh.
    /// </summary>
    protected List<PolyLine2> theOutlines;

    protected RenderElement()
    {
      theOutlines = new List<PolyLine2>();
    }

    /// <summary>
    /// Builds one mesh per outline over the same stations, joins them and caps the ends.
    /// </summary>
    public virtual Mesh3 CreateMesh(
      IEnumerable<Point3> origins,
      IEnumerable<Vector3[]> axes)
    {
      Mesh3 mesh = Mesh3.Join(theOutlines.Select(
        (PolyLine2 outline) => RenderUtils.CreateMesh(
          outline,
          origins,
          axes)));

      CapMesh(mesh);
      return mesh;
    }

    /// <summary>
    /// Same as the other overload, but also returns the strain-derived vertex values of all
    /// outlines, concatenated in outline order.
    /// </summary>
    public virtual (Mesh3, List<double>) CreateMesh(
    IEnumerable<Point3> origins,
    IEnumerable<Vector3[]> axes,
    IEnumerable<CroSecStrain> strainTens,
    IEnumerable<CroSecStrain> strainComs,
    bool tensionValid = true,
    bool compressionValid = true)
    {
      var resultTuple = theOutlines.Select(
        (PolyLine2 outline) => RenderUtils.CreateMesh(
          outline,
          origins,
          axes,
          strainTens,
          strainComs,
          tensionValid,
          compressionValid));

      Mesh3 mesh = Mesh3.Join(resultTuple.Select((r) => r.Item1));
      List<double> values = resultTuple.SelectMany((r) => r.Item2).ToList();

      CapMesh(mesh);
      return (mesh, values);
    }
    /// <summary>
    /// Receives the joined mesh after extrusion; implementations that add faces rely on the
    /// ring-by-ring vertex layout of RenderUtils.CreateMesh.
    /// </summary>
    public abstract void CapMesh(Mesh3 mesh);

  } // RenderElement



  /// <summary>
  /// Internal class to display cross-sections in the standardized cross-sections table.
  /// </summary>
  internal class RenderPolygon : RenderElement
  {
    /// <summary>
    /// Inserts nFaces evenly spaced points per segment, starting at the segment's start point, with
    /// alpha running 0, 1/nFaces, …; the last outline point itself is not added. Example: three
    /// points and nFaces 2 give p0, mid(p0,p1), p1, mid(p1,p2).
    /// </summary>
    internal RenderPolygon(PolyLine2 outline, int nFaces)
    {
      List<Point2YZ> denseOutline =
        new List<Point2YZ>(nFaces * outline.PointCount);

      for (int f = 1; f < outline.PointCount; ++f)
      {
        Point2YZ p = outline[f - 1];
        Vector2YZ d = outline[f] - p;

        for (int i = 0; i < nFaces; ++i)
        {
          double alpha = (double)i / (double)nFaces;
          denseOutline.Add(p + d * alpha);
        }
      }

      theOutlines.Add(new PolyLine2(denseOutline));
    }

    public override void CapMesh(Mesh3 mesh)
    {
      // No end caps needed for polygon
      return;
    }

  } // RenderPolygon



  /// <summary>
  /// Internal class to display cross-sections in the standardized cross-sections table.
  /// </summary>
  internal class RenderFilledCircle : RenderElement
  {
    /// <summary>
    /// Builds a circle of diameter height centered at the origin, with the angle increasing from 0.
    /// The face count is multiplied by the configured factor and kept at least 2, and the first
    /// point is repeated at the end, so PointCount is nFaces + 1.
    /// </summary>
    public RenderFilledCircle(int nFaces, double height)
    {
      PolyLine2 outline = new PolyLine2();

      int k = IniConfigData.IniConfig.CircularCrossSectionsNFacesFactor;
      nFaces *= k;
      nFaces = Math.Max(2, nFaces);

      List<Point2YZ> points = new List<Point2YZ>(nFaces + 1);
      double inc = 2 * Math.PI / nFaces;
      double ang = 0;
      double r = height * 0.5;

      for (int i = 0; i < nFaces; ++i)
      {
        points.Add(new Point2YZ(Math.Cos(ang) * r, Math.Sin(ang) * r));
        ang += inc;
      }

      points.Add(points.First());

      theOutlines.Add(new PolyLine2(points));
    }

    /// <summary>
    /// Fills each end ring with a zig-zag of quads that runs from both ends of the ring toward its
    /// middle. Outlines with fewer than four points, that is fewer than three distinct vertices,
    /// are left open. Example: PointCount 9 gives a ring of 8 vertices and the faces (0,7,6,1),
    /// (1,6,5,2), (2,5,4,3).
    /// </summary>
    public override void CapMesh(Mesh3 mesh)
    {
      PolyLine2 outline = theOutlines.First();
      if (outline.PointCount < 4)
        return;

      int ind_gen = 0;
      // The first pass caps the starting ring; the second repeats the pattern from ind_gen with
      // reversed vertex order, so that cap faces the opposite way.
      for (int i = 0; i < 2; ++i)
      {
        int ind_0 = ind_gen;
        int ind_1 = ind_0 + outline.PointCount - 2;

        // -1, +1 bzw. 0, +1 damit die Winkel innenliegen
        if (i == 0)
          mesh.AddFace(ind_0, ind_1, ind_1 - 1, ind_0 + 1);
        else
          mesh.AddFace(ind_0 + 1, ind_1 - 1, ind_1, ind_0);

        while (ind_1 - ind_0 > 3)
        {
          ind_0++;
          ind_1--;

          if (i == 0)
            mesh.AddFace(ind_0, ind_1, ind_1 - 1, ind_0 + 1);
          else
            mesh.AddFace(ind_0 + 1, ind_1 - 1, ind_1, ind_0);
        }
        ind_gen = mesh.Vertices.Count - outline.PointCount;
      }
    }

  } // RenderFilledCircle



  /// <summary>
  /// Internal class to display cross-sections in the standardized cross-sections table.
  /// </summary>
  internal class RenderTube : RenderFilledCircle
  {
    /// <summary>
    /// The base constructor adds the outer circle; this one adds an inner circle of radius height/2
    /// − thickness with decreasing angle. The base received its own copy of nFaces, so the factor
    /// is applied once to each circle and both get the same point count.
    /// </summary>
    public RenderTube(int nFaces, double height, double thickness) : base(nFaces, height)
    {

      PolyLine2 outline = new PolyLine2();

      int k = IniConfigData.IniConfig.CircularCrossSectionsNFacesFactor;
      nFaces *= k;
      nFaces = Math.Max(2, nFaces);

      List<Point2YZ> points = new List<Point2YZ>(nFaces + 1);
      double inc = -2 * Math.PI / nFaces;
      double ang = 0;
      double r = height * 0.5 - thickness;

      for (int i = 0; i < nFaces; ++i)
      {
        points.Add(new Point2YZ(Math.Cos(ang) * r, Math.Sin(ang) * r));
        ang += inc;
      }

      points.Add(points.First());

      theOutlines.Add(new PolyLine2(points));
    }


    /// <summary>
    /// Replaces the base cap with an annulus of quads that joins each outer vertex to the inner
    /// vertex at the same position in its ring. The matching inner vertex is taken Vertices.Count /
    /// 2 after the outer one, which relies on both circles producing equal vertex counts.
    /// </summary>
    public override void CapMesh(Mesh3 mesh)
    {

      PolyLine2 outline = theOutlines.First();
      if (outline.PointCount < 4)
        return;

      int ind_gen = 0;
      for (int j = 0; j < 2; ++j)
      {
        int ind_0 = ind_gen;
        int ind_1 = ind_gen + mesh.Vertices.Count / 2;

        // Each ring repeats its first point last, so PointCount - 1 quads close the annulus.
        for (int i = 0; i < outline.PointCount - 1; ++i)
        {
          // The two passes use opposite vertex order, so the start and end rings face opposite
          // ways.
          if (j == 0)
            mesh.AddFace(ind_1, ind_1 + 1, ind_0 + 1, ind_0);
          else
            mesh.AddFace(ind_0, ind_0 + 1, ind_1 + 1, ind_1);

          ind_0++;
          ind_1++;
        }

        ind_gen += mesh.Vertices.Count / 2 - outline.PointCount;
      }
    }

  } // RenderTube



  internal class RenderPolyline
  { }
  internal class RenderRectangle
  { }



  internal static class RenderUtils
  {

    /// <summary>
    /// Duplicates a point, if the vertex count in the mesh is larger than the value count.
    /// This is neccessary for the visulization of the stress results, as the colors does not change sharply otherwise.
    /// </summary>
    /// <param name="mesh"></param>
    /// <param name="values"></param>
    public static void DuplicateMeshPoint(Mesh3 mesh, List<double> values)
    {
      // add a vertex at the same position as the last vertex
      mesh.DuplicateVertex();

      if (values != null && values.Count > 0)
      {
        // set the value on the location of the value corresponding to the last vertex
        values.Add(values[values.Count - 1]);
      }
    }

    /// <summary>
    /// parameter ind: corresponds to the index of values which has to be duplicated into values[end - 1]
    /// </summary>
    /// <param name="ind"></param>
    /// <param name="mesh"></param>
    /// <param name="values"></param>
    public static void DuplicateMeshPoint(int ind, Mesh3 mesh, List<double> values)
    {
      // A value is appended only when values holds an entry at ind.
      mesh.DuplicateVertex(ind);
      if (values != null && values.Count > ind)
      {
        values?.Add(values[ind]);
      }
    }


    /// <summary>
    /// Places the point at origin + Z·axis[1] + Y·axis[2] and, when values and both strain states
    /// are given, appends one value for it. The tension strain is evaluated first: if it is
    /// positive it is stored, or 999 when tension results are invalid. Otherwise, including zero,
    /// the compression strain at the same point is stored, or −999. Example: a tension strain of
    /// 0.002 stores 0.002, while −0.001 stores strainCom's value at that point.
    /// </summary>
    public static void AddMeshPoint(Point2YZ point, Point3 origin, Vector3[] axis,
      CroSecStrain strainTen, CroSecStrain strainCom,
      bool tensionValid, bool compressionValid,
      Mesh3 outMesh, List<double> outValues)
    {
      Point3 p = origin;
      p.Add(point.Z * axis[1]);
      p.Add(point.Y * axis[2]);

      outMesh.AddVertex(p);

      // case without value, just return
      if (outValues == null || strainTen == null || strainCom == null)
      {
        return;
      }

      // get the value by position
      
      double val = strainTen.strainAt(point.Z, point.Y);

      if(val > 0)
      {
        if (tensionValid)
          outValues.Add(val);
        else
          outValues.Add(999);
      }
      else
      {
        if (compressionValid)
          outValues.Add(strainCom.strainAt(point.Z, point.Y));
        else
          outValues.Add(-999);
      }
    }

    /// <summary>
    /// Places the point at origin + Y·axis[1] + Z·axis[2]; no value is recorded.
    /// </summary>
    public static void AddMeshPoint(Point2YZ point,
      Point3          origin,
      Vector3[]       axis,
      Mesh3           outMesh)
    {
      Point3 p = origin;
      p.Add(point.Y * axis[1]);
      p.Add(point.Z * axis[2]);

      outMesh.AddVertex(p);
    }


    /// <summary>
    /// Adds one ring of outline points per station, stopping at the shorter of origins and axes,
    /// then connects consecutive rings with faces. A closed outline drops its first point, which
    /// repeats the last, so each ring has PointCount − 1 vertices. Example: a closed 5-point
    /// outline over 3 stations gives 12 vertices.
    /// </summary>
    public static Mesh3 CreateMesh(PolyLine2 outline,
      IEnumerable<Point3> origins,
      IEnumerable<Vector3[]> axes)
    {
      Mesh3 mesh = new Mesh3();

      var outlinePoints = outline.IsClosed ? outline.Points.Skip(1) : outline;
      using (var originEnumerator = origins.GetEnumerator())
      using (var axesEnumerator = axes.GetEnumerator())
      {
        while (originEnumerator.MoveNext() && axesEnumerator.MoveNext())
        {
          foreach (var pt in outlinePoints)
          {
            AddMeshPoint(pt, originEnumerator.Current, axesEnumerator.Current, mesh);
          }
        }
      }

      AddMeshFaces(outline, mesh);
      return mesh;
    }

    /// <summary>
    /// Same ring layout, but the stations end at the shortest of the four sequences and a value
    /// list is filled alongside through AddMeshPoint.
    /// </summary>
    public static (Mesh3 mesh, List<double> strain) CreateMesh(PolyLine2 outline,
    IEnumerable<Point3> origins,
    IEnumerable<Vector3[]> axes,
    IEnumerable<CroSecStrain> strainTens,
    IEnumerable<CroSecStrain> strainComs,
    bool tensionValid = true,
    bool compressionValid = true
    )
    {
      Mesh3 mesh = new Mesh3();
      List<double> values = new List<double>();

      var outlinePoints = outline.IsClosed ? outline.Points.Skip(1) : outline;
      using (var originEnumerator = origins.GetEnumerator())
      using (var axesEnumerator = axes.GetEnumerator())
      using (var strainTensEnumerator = strainTens.GetEnumerator())
      using (var strainComsEnumerator = strainComs.GetEnumerator())
      {
        while (originEnumerator.MoveNext() && axesEnumerator.MoveNext()
            && strainTensEnumerator.MoveNext() && strainComsEnumerator.MoveNext())
        {
          foreach (var pt in outlinePoints)
          {
            AddMeshPoint(pt,
              originEnumerator.Current,
              axesEnumerator.Current,
              strainTensEnumerator.Current,
              strainComsEnumerator.Current,
              tensionValid,
              compressionValid,
              mesh,
              values);
          }
        }
      }

      AddMeshFaces(outline, mesh);
      return (mesh, values);
    }

    /// <summary>
    /// Vertex a of one ring is joined to vertex a + outlineCount of the next, so vertices must be
    /// stored ring after ring with equal ring sizes; blockCount is the number of rings.
    /// </summary>
    private static void AddMeshFaces(PolyLine2 outline, Mesh3 mesh)
    {
      int a = 0;

      if (outline.IsClosed)
      {
        // Closed case: each pair of rings gets outlineCount quads, the last one wrapping from the
        // final vertex back to the ring's first. Example: 4 vertices per ring and 3 rings give 2 ×
        // 4 = 8 quads.
        int outlineCount = outline.PointCount - 1;

        int blockCount = mesh.Vertices.Count / outlineCount;

        for (int i = 0; i < (blockCount - 1); ++i)
        {
          for (int j = 0; j < outlineCount - 1; ++j)
          {
            mesh.AddFace(a + 1, a + outlineCount + 1, a + outlineCount, a);
            ++a;
          }

          mesh.AddFace(a + 1 - outlineCount, a + 1, a + outlineCount, a);
          ++a;
        }
      }
      else
      {
        // Open case: there is no wrap-around quad, and a is advanced once more to skip the ring's
        // last vertex. Example: 4 points and 3 rings give 2 × 3 = 6 quads.
        int outlineCount = outline.PointCount;
        int blockCount = mesh.Vertices.Count / outlineCount;

        for (int i = 0; i < (blockCount - 1); ++i)
        {
          for (int j = 0; j < outlineCount - 1; ++j)
          {
            mesh.AddFace(a + 1, a + outlineCount + 1, a + outlineCount, a);
            ++a;
          }

          ++a;
        }
      }
    }

  } // RenderUtils
}
