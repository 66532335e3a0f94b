using System;
using System.Collections.Generic;

using Quadaria.Utilities;
using Quadaria.Geometry;


namespace Quadaria.Elements.Deprecated
{
  /// <summary>
  /// This class takes discrete kernel-lines and maps them to Quadaria toplogies.
  /// Each line comprises two nodes which will become the start- and end-point of a new beam.
  /// </summary>
  public class LineToBeam_1_Deprecated
  {
    #region deprecated

    /// <summary>
    /// DEPRECATED!
    /// </summary>
    public static void solve
      (List<Point3> in_nodes, List<Line3> in_curves, bool new_nodes,
      bool remove_dup, double limit_dist, List<string> in_ids,
      out List<Point3> out_points, out List<BuilderBeam> out_beams,
      out string info)
    {
      // n_dup counts pairs dropped as duplicates, and n_ln counts lines whose two ends snap to the
      // same node.
      int n_dup = 0;
      int n_ln = 0;

      out_beams = new List<BuilderBeam>();
      info = string.Empty;

      // Capacity covers every input node plus both end points of each line.
      feb.NKDTree kdTree = new feb.NKDTree(in_nodes.Count + in_curves.Count * 2);

      // The comparer makes two arrays with the same pair of node indexes hit one key, rather than
      // being compared by reference.
      Dictionary<int[], int> twoPt2Beam =
        new Dictionary<int[], int>(in_curves.Count, new IntArr2EqualityComparer());

      for (int i = 0; i < in_nodes.Count; i++)
      {
        Point3 p = in_nodes[i];
        kdTree.insert(p.X, p.Y, p.Z);
      }

      // create nodes at starting points and end points
      if (new_nodes && limit_dist >= 0.0)
      {
        for (int i = 0; i < in_curves.Count; i++)
        {
          Point3 p = in_curves[i].PointAtStart;
          kdTree.insert(p.X, p.Y, p.Z);
          p = in_curves[i].PointAtEnd;
          kdTree.insert(p.X, p.Y, p.Z);
        }
      }

      // Points within limit_dist are merged; s lists the points kept as output nodes, which
      // snapIndex indexes later.
      feb.VectIndexes s = kdTree.order(limit_dist, in_nodes.Count);

      // new nodes
      out_points = new List<Point3>(s.Count);

      foreach (int i in s)
      {
        out_points.Add(new Point3(kdTree.point(i)));
      }


      // process all beams 
      for (int li = 0; li < in_curves.Count; li++)
      {
        int[] bpis = new int[2];

        Point3[] pi =
          new Point3[] {
            in_curves[li].PointAtStart,
            in_curves[li].PointAtEnd
          };

        for (int ni = 0; ni < 2; ni++)
        {
          // -1 means no node lies within limit_dist of this end.
          if ((bpis[ni] = kdTree.isNear(pi[ni].X, pi[ni].Y, pi[ni].Z, limit_dist)) == -1)
          {
            // new node
            if (limit_dist >= 0.0)
            {
              // lengths may be limited
              continue;
            }

            // Only with a negative limit is an unmatched end appended as a fresh output point.
            bpis[ni] = out_points.Count;
            out_points.Add(pi[ni]);
            continue;
          }

          bpis[ni] = kdTree.snapIndex(bpis[ni]);
        }

        // A line with an end that matches no node is skipped.
        if (bpis[0] == -1 || bpis[1] == -1)
          continue;

        if (bpis[0] == bpis[1])
          n_ln++;
        else
        {
          if (remove_dup)
          {
            // Sorting the pair makes lines a→b and b→a count as the same beam.
            int[] vs = new int[2];
            vs[0] = Math.Min(bpis[0], bpis[1]);
            vs[1] = Math.Max(bpis[0], bpis[1]);

            if (twoPt2Beam.ContainsKey(vs))
            {
              n_dup++;
              continue;
            }

            twoPt2Beam[vs] = out_beams.Count;
          }

          BuilderBeam b = new BuilderBeam(out_points[bpis[0]], out_points[bpis[1]]);

          // check for ids
          if (li < in_ids.Count)
            b.id = in_ids[li];

          out_beams.Add(b);
        }
      }

      info += "Number of duplicate beams removed: " + n_dup.ToString() +
        "\nNumber of beams removed with length < LDist: " + n_ln.ToString();
    }

    #endregion
  }
}
