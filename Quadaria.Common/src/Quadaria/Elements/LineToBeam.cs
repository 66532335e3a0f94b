using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;

using Quadaria.Geometry;
using Quadaria.CrossSections;
using Quadaria.Utilities;

namespace Quadaria.Elements
{
  /// <summary>
  /// Converts line input into builder beams, snapping line ends to shared nodes and dropping
  /// zero-length and optionally duplicate members.
  /// </summary>
  public static class LineToBeam
  {
    /// <summary>
    /// Overload without buckling lengths: every line gets (-1, -1, -1), so the buckling lengths are
    /// left to be determined later.
    /// </summary>
    public static void solve(IEnumerable<Point3> in_nodes, IEnumerable<IEnumerable<Line3>> in_lines, bool new_nodes, bool remove_dup, double limit_dist,
      System.Collections.Generic.List<Vector3> in_z_oris, System.Collections.Generic.List<string> in_ids, System.Collections.Generic.List<System.Drawing.Color> in_colors,
      System.Collections.Generic.List<CroSec> in_crosecs, bool in_bending, GuidGenerator guidGenerator, out List<Point3> out_points, out List<BuilderBeam> out_beams, out string info)
    {

      // All bklXX lengths set to -1.
      List<Vector3> bklLens = in_lines.Select(i => new Vector3(-1.0, -1.0, -1.0)).ToList();

      solve(in_nodes, in_lines, new_nodes, remove_dup, limit_dist, in_z_oris, in_ids, in_colors, in_crosecs, 
        in_bending, bklLens, guidGenerator, out out_points, out out_beams, out info);
    }

    /// <summary>
    /// Accepts nested line lists; per-line properties follow the nesting and are expanded to one
    /// entry per flattened line.
    /// </summary>
    public static void solve(IEnumerable<Point3> inNodes, IEnumerable<IEnumerable<Line3>> inLines, bool newNodes,
      bool removeDup, double limitDist, System.Collections.Generic.List<Vector3> inZOris, System.Collections.Generic.List<string> inIds, 
      System.Collections.Generic.List<System.Drawing.Color> inColors, System.Collections.Generic.List<CroSec> inCrosecs, bool inBending,
      System.Collections.Generic.List<Vector3> bklLens, GuidGenerator guidGenerator,
      out List<Point3> outPoints, out List<BuilderBeam> outBeams, out string info)
    {
      // Flattens the nested lines into a single list
      List<Line3> lines = inLines.SelectMany(i => i).ToList();

      // Note that zOris, ids, colors and crosecs, are not flat - i.e. it does not follow the structure of lines
      // They have to be blown up by structure of lines. For example, with one zOri, the structure remains unchanged.
      // Blowing it up makes sure stuff stays consistant.
      List<Vector3> zOris = inZOris.blowUp(inLines);
      // Each list is expanded independently, so a shorter list keeps whatever structure blowUp
      // produces for it.
      List<string> ids = inIds.blowUp(inLines);
      List<Color> colors = inColors.blowUp(inLines);
      List<CroSec> crosecs = inCrosecs.blowUp(inLines);
      List<Vector3> bklLensFlat = bklLens.blowUp(inLines);
      // After this, index i of every property list corresponds to line i of the flattened list.
      solve(inNodes.ToList(), lines, newNodes, removeDup, limitDist, zOris, ids, colors, crosecs, bklLensFlat, 
        inBending, guidGenerator, out outPoints, out outBeams, out info);
    }

    /// <summary>
    /// Overload taking one scalar buckling length per line; it is applied equally to the Y, Z and
    /// lateral-torsional directions.
    /// </summary>
    public static void solve(List<Point3> inNodes, List<Line3> inLines, bool newNodes, bool removeDup, double limitDist,
      List<Vector3> inZOris, List<string> inIds, List<Color> inColours, List<CroSec> inCrosecs, List<double> inBklLens, bool inBending, GuidGenerator guidGenerator,
      out List<Point3> outPoints, out List<BuilderBeam> outBeams, out string info)
    {
      // Repopulate the bklLens with Vector3 objects
      solve(inNodes, inLines, newNodes, removeDup, limitDist, inZOris, inIds, inColours, inCrosecs,
        inBklLens.Select(i => new Vector3(i, i, i)).ToList(), inBending, guidGenerator, out outPoints, out outBeams, out info);
    }

    /// <summary>
    /// Snaps line ends into a node list, builds a beam per remaining line and reports counts of
    /// dropped lines in info.
    /// </summary>
    public static void solve(List<Point3> inNodes, List<Line3> inLines, bool newNodes, bool removeDup, double limitDist,
      List<Vector3> inZOris, List<string> inIds, List<Color> inColours, List<CroSec> inCrosecs, List<Vector3> inBklLens, bool inBending, GuidGenerator guidGenerator,
      out List<Point3> outPoints, out List<BuilderBeam> outBeams, out string info)
    {
      int numDuplRemoved = 0;
      int numReducedLines = 0;
      outBeams = new System.Collections.Generic.List<BuilderBeam>();
      info = string.Empty;

      // Declares an nearest-neighbor K-dimensional tree
      var tree = new feb.NKDTreeDupli( inNodes.Count + inLines.Count * 2);

      // dictionary of all lines to check for duplicates
      var duplCheckDict = new Dictionary<int[], int>(inLines.Count, new IntArr2EqualityComparer());

      // Insert nodes in the tree
      for (int i = 0; i < inNodes.Count; i++)
      {
        // Given nodes go in first, so they keep the lowest tree indices and take precedence when
        // points merge.
        tree.insert(inNodes[i].X, inNodes[i].Y, inNodes[i].Z);
      }

      // Insert the ends of the lines ...
      if (newNodes && limitDist >= 0)
        for (int i = 0; i < inLines.Count; i++)
        {
          // Line ends enter the tree only when newNodes is set and limitDist is non-negative;
          // otherwise ends can only snap to the given nodes.
          tree.insert(inLines[i].PointAtStart.X, inLines[i].PointAtStart.Y, inLines[i].PointAtStart.Z);
          tree.insert(inLines[i].PointAtEnd.X, inLines[i].PointAtEnd.Y, inLines[i].PointAtEnd.Z);
        }

      // Order the points in the tree, identifying those that are close enough
      feb.VectIndexes new_node_ids = tree.order(System.Math.Abs(limitDist), inNodes.Count);
      // The order of outPoints follows tree.order, and the snapped indices below index into this
      // list.
      outPoints = new System.Collections.Generic.List<Point3>(new_node_ids.Count);
      foreach (int i in new_node_ids)
      {
        feb.Vec3d p = tree.point(i);
        outPoints.Add(new Point3(p.x(), p.y(), p.z()));
      }

      // Loop through all lines in inLines, and build a beam that connects the start and the end
      for (int i = 0; i < inLines.Count; i++)
      {
        // Line is not used
        _ = inLines[i];

        // Both ends resolve to tree indices used directly as positions in outPoints.
        int[] pntInd = new int[2]; // indices of the start point and the end point in nodes
        Point3[] pts = new Point3[2] { inLines[i].PointAtStart, inLines[i].PointAtEnd };

        //Find closest node indices for the start and end points
        for (int j = 0; j < 2; j++)
        {
          pntInd[j] = tree.snapIndex_minConnect(pts[j].X, pts[j].Y, pts[j].Z); // the index of the closest node
        }
        

        // If the point indices are the same, than the line does not connect anywhere
        if (pntInd[0] == pntInd[1])
        {
          // Both ends snapped to the same node, so the beam would have zero length and is skipped.
          numReducedLines++;
        }
        else
        {
          // Remove duplicate lines if requested
          if (removeDup)
          {
            // sorting because line 1 0 equals line 0 1
            int[] idx = { Math.Min(pntInd[0], pntInd[1]), Math.Max(pntInd[0], pntInd[1]) };

            // Sort-of a hash set; is very fast for comparing existence of items in a list. More efficient than searching for them by iterating in the list.
            if (duplCheckDict.ContainsKey(idx))
            {
              // A line between the same two nodes in either direction counts as a duplicate; the
              // first one wins and later ones are dropped without taking any of their properties.
              numDuplRemoved++;
              continue;
            }
            else
            {
              // Keys are int arrays, so lookups depend on IntArr2EqualityComparer comparing
              // contents rather than references.
              duplCheckDict[idx] = outBeams.Count;
            }
          }

          // Create beam
          BuilderBeam beam = new BuilderBeam(guidGenerator.NewGuid(), outPoints[pntInd[0]], outPoints[pntInd[1]]);

          // Assign ids with fallbacks
          if (i < inIds.Count) beam.id = inIds[i];

          // Assign color
          if (i < inColours.Count) beam.color = inColours[i];

          // In zOris
          if (i < inZOris.Count)
          {
            // Property lists shorter than the line count leave later beams with their defaults.
            Vector3 ori = inZOris[i];
            double len = ori.Length;
            // A zero vector is ignored and the default orientation is kept; otherwise the vector
            // is normalised, e.g. (0, 0, 2) becomes (0, 0, 1).
            if (Math.Abs(len) > double.Epsilon)
            {
              IBuilderElementOrientationWriter writer = beam.Ori.Writer;
              writer.ZOri = ori / len;
              // The orientation is changed through a writer and assigned back, so beam.Ori must be
              // reassigned for the change to apply.
              beam.Ori = writer.Reader;
            }
          }

          // Assign crosec
          if (i < inCrosecs.Count) beam.crosec = inCrosecs[i];
          
          // Assign bkl
          if (i < inBklLens.Count)
          {
            beam.BucklingLength_Set(inBklLens[i]);
            // A buckling vector of (near) zero length disables buckling; the -1 defaults have
            // squared length 3 and keep it enabled.
            if (inBklLens[i].SquaredLength < 1e-10) beam.canBuckle = false;
          }

          // Bending stiff
          beam.bending_stiff = inBending;
            
          // Add beam to outBeams
          outBeams.Add(beam);
        }
      }
      // Counts are reported even when zero.
      info += "Number of duplicate beams removed: " + numDuplRemoved.ToString() + "\nNumber of beams removed with identical start and end node: " + numReducedLines.ToString();
    }
  }
}
