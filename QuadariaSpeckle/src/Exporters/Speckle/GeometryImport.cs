/*
 * Extension methods that copy Speckle points, vectors, planes and meshes into the matching
 * Quadaria geometry types, coordinate by coordinate. The mesh conversion decodes Speckle's flat
 * face list.
 */
using System;
using System.Collections.Generic;
using Quadaria.Geometry;

namespace Quadaria.Exporters.Speckle
{
  using SO = Objects.Geometry;
  using KG = Quadaria.Geometry;

  public static class GeometryImport
  {
    internal static Mesh3 ToQuadaria3D(this SO.Mesh mesh)
    {
      var vertices = mesh.GetPoints().ConvertAll(
        (SO.Point p) => ToQuadaria3D(p));

      var faces = new List<Quadaria.Geometry.Face3>();
      var offset = 3;
      // Each face is a vertex count followed by that many indices, and offset is set to that count
      // before i advances by offset + 1. For [3,0,1,2, 4,2,3,4,5], a triangle is read at i = 0, a
      // quad at i = 4, and the loop ends at i = 9.
      for (int i = 0; i < mesh.faces.Count; i += offset + 1)
      {
        if (mesh.faces[i] == 3)
        {
          faces.Add(new Face3(
            mesh.faces[i + 1],
            mesh.faces[i + 2],
            mesh.faces[i + 3]));
          offset = 3;
        }
        else if (mesh.faces[i] == 4)
        {
          // A quad stays a single four-index Face3 and is not split into triangles.
          faces.Add(new Face3(
            mesh.faces[i + 1],
            mesh.faces[i + 2],
            mesh.faces[i + 3],
            mesh.faces[i + 4]));
          offset = 4;
        }
        else
          throw new Exception("Only triangular or quad faces are supported.");
      }

      return new Mesh3(vertices, faces);
    }

    /// <summary>
    /// Only the origin and the x and y directions are passed on, so the Speckle plane's normal is
    /// not read.
    /// </summary>
    internal static Plane3 ToQuadaria3D(this SO.Plane plane)
    {
      return new Plane3(
        ToQuadaria3D(plane.origin),
        ToQuadaria3D(plane.xdir),
        ToQuadaria3D(plane.ydir));

    }

    internal static Point3 ToQuadaria3D(this SO.Point point)
    {
      return new Point3(point.x, point.y, point.z);
    }

    internal static KG.Vector3 ToQuadaria3D(this SO.Vector vector)
    {
      return new Vector3(vector.x, vector.y, vector.z);
    }
  }
}
