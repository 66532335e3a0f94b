using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Quadaria.Utilities;
using Rhino.Geometry;
using Quadaria.Elements;

namespace Quadaria.Elements.GUI
{
  /// <summary>
  /// GUI meshes component
  /// </summary>
  public class Component_MeshToShell
  {
    /// <summary>
    /// Merges given nodes and mesh vertices closer than limit_dist into one point list, then turns
    /// each non-null mesh into a shell. in_nodes go into the tree before any mesh vertex, and their
    /// count is passed to order.
    /// </summary>
    public static void solve(List<Point3d> in_nodes, List<Mesh> in_meshes,
      double limit_dist, List<string> in_ids,
      out List<Point3d> out_points,
      out List<GrassShell> out_shells,
      out string info
      )
    {
      out_points = new List<Point3d>();
      out_shells = new List<GrassShell>();

      int n_splits = 0;
      int n_discards = 0;

      info = "";

      // Tree capacity is the count of given nodes plus the vertices of every non-null mesh.
      int nVertices = in_nodes.Count;
      for (int i = 0; i < in_meshes.Count; ++i)
        if (in_meshes[i] != null) nVertices += in_meshes[i].Vertices.Count;

      feb.NKDTree kdtree = new feb.NKDTree((uint)nVertices);
      // add all the nodes in the field
      for (int i = 0; i < in_nodes.Count; ++i)
      {
        Point3d pt = in_nodes[i];
        kdtree.insert(pt.X, pt.Y, pt.Z);
      }
      // add all the vertices of the meshes in the kdtree
      // now the intersection points and positions of the nodes are in the kdtree
      for (int j = 0; j < in_meshes.Count; ++j)
      {
        if (in_meshes[j] == null) continue;
        Mesh shell = in_meshes[j];
        for (int k = 0; k < shell.Vertices.Count; ++k)
        {
          Point3d pt = shell.Vertices[k];
          kdtree.insert(pt.X, pt.Y, pt.Z);
        }
      }

      // Get order list of vertices. Limit distance
      feb.VectInt sequence = kdtree.order(limit_dist, (uint)in_nodes.Count);

      // Rebuild the list of points from the vertices
      out_points = new List<Point3d>(sequence.Count);
      foreach (int idx in sequence)
      {
        feb.Vec3d pt = kdtree.point(idx);
        out_points.Add(new Point3d(pt.x(), pt.y(), pt.z()));
      }

      // Split Mesh
      //collect all the splitted meshes
      for (int i = 0; i < in_meshes.Count; ++i)
      {
        // Null meshes yield no shell. Ids are still taken by input index, so out_shells can be
        // shorter than in_meshes.
        if (in_meshes[i] == null) continue;
        IndexedMesh imesh = new IndexedMesh(in_meshes[i], kdtree, out int nOldsplits);
        n_splits += nOldsplits;
        IndexedMesh cleaned_mesh = imesh.snap(out int nOldDiscards, out string old_info);
        n_discards += nOldDiscards;
        var shell = new GrassShell(cleaned_mesh.mesh);
        // Meshes past the end of in_ids keep the default id.
        if (i < in_ids.Count) shell.id = in_ids[i];

        out_shells.Add(shell);
      }

      // Example: 3 splits and 1 discard give two count lines, each ending in a newline.
      info = "Number of quads split to triangles: " + n_splits + "\nNumber of removed triangles with zero area: " + n_discards + "\n" + info;
      return;
    }
  }
}
