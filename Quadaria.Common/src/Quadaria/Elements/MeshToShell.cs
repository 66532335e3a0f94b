/*
 * Turns a list of meshes into shell elements whose vertices share one merged node list. The given
 * nodes and every vertex of each non-null mesh go into a single k-d tree, whose order call merges
 * points within limit_dist and yields the points copied into out_points. Each mesh is then
 * triangulated and cleaned against that tree and out_points before being wrapped in a shell with
 * an optional id, colour and cross section. A null mesh adds a null entry, so out_shells stays
 * index-aligned with in_meshes and the per-mesh lists.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Quadaria.Geometry;
using Quadaria.CrossSections;
using Quadaria.Utilities;

namespace Quadaria.Elements
{
  public static class MeshToShell
  {
    public static void solve(System.Collections.Generic.List<Point3> in_nodes, System.Collections.Generic.List<Mesh3> in_meshes,
                            double limit_dist,
                            System.Collections.Generic.List<string> in_ids,
                            System.Collections.Generic.List<System.Drawing.Color> in_colours,
                            System.Collections.Generic.List<CroSec> in_crosecs,
                            bool in_bending,
                            GuidGenerator guidGenerator,
                            out List<Point3> out_points,
                            out List<BuilderShell> out_shells,
                            out MessageLogger logger)
    {
      List<int> mappingList;
      out_shells = new System.Collections.Generic.List<BuilderShell>();

      logger = new MessageLogger();

      // Calculate approximate number of nodes
      int numNodes = in_nodes.Count;
      // Sizes the tree for the given nodes plus all mesh vertices; null meshes add nothing to this
      // count.
      for (int i = 0; i < in_meshes.Count; i++)
      {
        if (in_meshes[i] != null)
        {
          numNodes += in_meshes[i].Vertices.Count;
        }
      }
      feb.NKDTreeDupli tree = new feb.NKDTreeDupli(numNodes);

      // add all potential element nodes to the tree data struct
      for (int i = 0; i < in_nodes.Count; i++)
      {
        tree.insert(in_nodes[i].X, in_nodes[i].Y, in_nodes[i].Z);
      }
      //  add mesh vertices to tree data struct
      for (int i = 0; i < in_meshes.Count; i++)
      {
        if (in_meshes[i] != null)
        {
          Mesh3 msh = in_meshes[i];
          for (int j = 0; j < msh.Vertices.Count; j++)
          {
            tree.insert(msh.Vertices[j].X, msh.Vertices[j].Y, msh.Vertices[j].Z);
          }
        }
      }

      // Order all points, from the inNodes, addons to msh
      feb.VectIndexes new_node_ids = tree.order(limit_dist, in_nodes.Count);
      out_points = new System.Collections.Generic.List<Point3>(new_node_ids.Count);
      foreach (int i in new_node_ids)
      {
        feb.Vec3d p = tree.point(i);
        out_points.Add(new Point3(p.x(), p.y(), p.z()));
      }

      for (int meshIdx = 0; meshIdx < in_meshes.Count; meshIdx++)
      {
        if (in_meshes[meshIdx] == null)
        {
          // A null placeholder keeps later shells at the same index as their id, colour and
          // cross-section entries.
          out_shells.Add(null);
        }
        else
        {
          // The cleaning tolerance is a tenth of the square of the tree's limit distance, e.g. a
          // limit of 0.1 gives 0.001.
          double minCleanDist = tree.limitDist() * tree.limitDist() * 0.1;

          // A separate logger per mesh lets the index header be written only when that mesh
          // produced messages.
          MessageLogger cleanMsg = new MessageLogger();

          IMesh mesh = in_meshes[meshIdx].Triangulated().Cleaned(minCleanDist, tree, out_points, out mappingList, cleanMsg);

          // combine logs in a single print
          if (cleanMsg.HasMessage())
          {
            logger.Add("mesh with index " + meshIdx.ToString() + ":");
            logger.Add(cleanMsg);
          }

          BuilderShell shell = new BuilderShell(guidGenerator.NewGuid(), mesh);

          // Assign ids with fallbacks
          if (meshIdx < in_ids.Count) shell.id = in_ids[meshIdx];

          // Add shell to out_shells
          out_shells.Add(shell);

          // Every shell gets the same bending flag.
          shell.bending_stiff = in_bending;

          // Assign color
          if (meshIdx < in_colours.Count) shell.color = in_colours[meshIdx];

          // Assign crosec
          if (meshIdx < in_crosecs.Count) shell.crosec = in_crosecs[meshIdx];
        }

      }
    }
  }
}
