using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Model = Quadaria.Models.Model;

namespace Quadaria.Geometry {
  /// <summary>
  /// The shell meshes of a model, for turning a point near them into a source line of the line
  /// results (iso lines, stream lines): a short line that crosses the shells where they come
  /// nearest to the point.
  /// </summary>
  public class VicinityMesh {
    readonly List<IMesh> meshes;

    public VicinityMesh(Model model) {
      meshes = model.elems.OfType<ModelMembrane>().Select(e => e.mesh).ToList();
    }

    /// <summary>
    /// The line through the point of the shells nearest to <paramref name="point"/>, along the
    /// normal of the face it lies on, half the face's longest edge to either side; false where the
    /// model has no shell faces.
    /// </summary>
    public bool IntersectionLine(Point3 point, out Line3 line) {
      line = new Line3();
      double best = double.MaxValue, size = 0;
      Point3 nearest = Point3.Unset;
      Vector3 normal = new Vector3();
      foreach (IMesh mesh in meshes) {
        foreach (Face3 face in mesh.Faces) {
          int[] corners = face.IsQuad ? new[] { face.A, face.B, face.C, face.A, face.C, face.D } : new[] { face.A, face.B, face.C };
          for (int k = 0; k < corners.Length; k += 3) {
            Point3 a = mesh.Vertices[corners[k]], b = mesh.Vertices[corners[k + 1]], c = mesh.Vertices[corners[k + 2]];
            Point3 x = Mesh3.ClosestPointOnTriangle(point, a, b, c);
            double d = x.DistanceToSquared(point);
            if (d >= best) continue;
            best = d;
            nearest = x;
            normal = Vector3.CrossProduct(b - a, c - a);
            size = new[] { a.DistanceTo(b), b.DistanceTo(c), c.DistanceTo(a) }.Max();
          }
        }
      }
      if (!nearest.IsValid || !normal.Unitize()) return false;
      line = new Line3(nearest - 0.5 * size * normal, nearest + 0.5 * size * normal);
      return true;
    }
  }
}
