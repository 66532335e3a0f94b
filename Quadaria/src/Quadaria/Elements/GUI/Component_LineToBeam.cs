using System;
using System.Collections.Generic;
using System.Linq;

using Point3d = Rhino.Geometry.Point3d;
using Line = Rhino.Geometry.Line;
using Curve = Rhino.Geometry.Curve;

using GH = Grasshopper;
using GH_DataAccess = Grasshopper.Kernel.IGH_DataAccess;
using GH_Component = Grasshopper.Kernel.GH_Component;

using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.GHopper.Elements;
using Quadaria.Displaing;
using Quadaria.Models;
using Quadaria.GHopper.Models;

namespace Quadaria.Elements.GUI
{
  /// <summary>
  /// Turns curves into beams between shared nodes, snapping curve ends that lie within limit_dist
  /// of each other.
  /// </summary>
  public class Component_LineToBeam
  {
    public static void solve
    (
      List<Point3d> in_nodes,
      List<Curve> in_curves,
      bool new_nodes,
      bool remove_dup,
      double limit_dist,
      List<string> in_ids,
      out List<Point3d> out_points,
      out List<GrassBeam> out_beams,
      out string info
    )
    {
      int removeddup = 0, sortedout = 0;

      out_beams = new List<GrassBeam>();
      info = "";

      // Capacity covers every input node plus two ends per curve.
      feb.NKDTree kdnodes =
        new feb.NKDTree((uint)(in_nodes.Count + in_curves.Count * 2));

      // count distinctive beams by checking the indices of their 
      // two connection points
      Dictionary<int[], int> dupl_ht =
        new Dictionary<int[], int>(in_curves.Count, new IntArr2EqualityComparer());

      // put all points from in_nodes into the KDTree for lookup and 
      // indexing
      for (int i = 0; i < in_nodes.Count; i++)
      {
        Point3d pt = in_nodes[i];
        kdnodes.insert(pt.X, pt.Y, pt.Z);
      }

      // Curve ends join the point cloud only when new nodes are allowed and limit_dist is not
      // negative.
      if (new_nodes && (limit_dist >= 0))
      {
        for (int i = 0; i < in_curves.Count; i++)
        {
          // make two points from the start and the end of the curve 
          // and insert them into the KDTree-used-as-pointcloud for 
          // lookup and indexing, if there is a tolerance in which 
          // these points are tested 
          Point3d start_pt = in_curves[i].PointAtStart;
          kdnodes.insert(start_pt.X, start_pt.Y, start_pt.Z);
          Point3d end_pt = in_curves[i].PointAtEnd;
          kdnodes.insert(end_pt.X, end_pt.Y, end_pt.Z);
        }
      }
      
      // The set of all the points inside the cloud that are nearer
      // than some amount to each other is identified and each of 
      // these sets is represented by its centroid and the indices
      // into that point set. 
      feb.VectInt reindex = kdnodes.order(limit_dist, (uint)in_nodes.Count);
      out_points = new List<Point3d>(reindex.Count);

      foreach (int i in reindex)
      {
        feb.Vec3d pt = kdnodes.point(i);
        out_points.Add(new Point3d(pt.x(), pt.y(), pt.z()));
      }

      // make beams out of the input curves
      for (int i = 0; i < in_curves.Count; i++)
      {
        int[] pt_inds = new int[2];

        Point3d[] in_pts = new Point3d[2];
        in_pts[0] = in_curves[i].PointAtStart;
        in_pts[1] = in_curves[i].PointAtEnd;

        // compute indices of the beam ends
        for (int j = 0; j < 2; j++)
        {
          if ((pt_inds[j] = kdnodes.isNear(
                 in_pts[j].X,
                 in_pts[j].Y,
                 in_pts[j].Z,
                 limit_dist)
               ) == -1)
          {
            // When limit_dist is negative or NaN, an unmatched end becomes a new output point.
            // Otherwise the index stays -1.
            if (!(limit_dist >= 0))
            {
              pt_inds[j] = out_points.Count;
              out_points.Add(in_pts[j]);
            }
          }
          else
          {
            // Maps the found point to the index of its cluster in out_points.
            pt_inds[j] = kdnodes.snapIndex(pt_inds[j]);
          }
        }

        // A beam whose ends fall in the same node would have zero length, so it is dropped and
        // counted.
        if (pt_inds[0] == pt_inds[1])
        {
          sortedout++;
          continue;
        }

        // A beam with an end that matches no node is skipped.
        if (pt_inds[0] == -1 || pt_inds[1] == -1)
          continue;

        if (remove_dup == true)
        {
          int[] duplkey = new int[2];

          // Sorting the pair makes A-B and B-A the same key, so a reversed duplicate is also
          // detected.
          duplkey[0] = Math.Min(pt_inds[0], pt_inds[1]);
          duplkey[1] = Math.Max(pt_inds[0], pt_inds[1]);

          if (dupl_ht.ContainsKey(duplkey) == true)
          {
            removeddup++;
            continue;
          }
          else
          {
            dupl_ht[duplkey] = out_beams.Count;
          }
        }

        GrassBeam beam = new GrassBeam(out_points[pt_inds[0]],
                                       out_points[pt_inds[1]]);
        // Ids are matched to curves by index; curves beyond the id list get no id.
        if (i < in_ids.Count)
            beam.id = in_ids[i];
        out_beams.Add(beam);
      }

      info = info
               + "Number of duplicate beams removed: "
               + removeddup
               + "\nNumber of beams removed with length < LDist: "
               + sortedout;
    }
  }
}
