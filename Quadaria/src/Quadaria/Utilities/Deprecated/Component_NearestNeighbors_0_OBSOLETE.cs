/*
 * Links each input point to nearby points, using a feb KD-tree built once from all points. The
 * per-point neighbor counts and limit distances are expanded to the point count with blowUp. For
 * each point, the neighbors kept are those in its count-based set that are also in its
 * radius-based set, with the point itself removed. Lines and neighbor indices are written to one
 * tree branch per input point, under the path of the point input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Quadaria.Utilities.Deprecated
{
  public class Component_NearestNeighbors_0_OBSOLETE : GH_Component
  {
    private static int default_neighbor_count = 1;
    private static double default_ldist = -1.0;

    public Component_NearestNeighbors_0_OBSOLETE()
      : base("Nearest Neighbors (quadaria) deprecated", "NearN depr.", "Connects each node to a given number of nearest neighbor nodes or neighbors within a specified distance.", "Quadaria", "Utilities")
    {
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddPointParameter("Point", "Point", "Input Point(s)", GH_ParamAccess.list);
      pManager.AddIntegerParameter("NN", "NN", "Number of nearest neighbor connections. Input -1 if number of neighbors need not to be considered.", GH_ParamAccess.list, default_neighbor_count);
      Params.Input[1].Optional = true;
      pManager.AddNumberParameter("Limit distance", "LDist", "Limit distance of points to be considered as neighbors. Input -1 if distance between neighbors need not to be considered.", GH_ParamAccess.list, default_ldist);
      Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.Register_LineParam("Line", "L", "Output Lines");
      pManager.Register_IntegerParam("Connectivity", "C", "Output Connectivity");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      List<GH_Point> points = new List<GH_Point>();
      if (!DA.GetDataList(0, points)) return;
      // With no points there is nothing to connect, so the outputs stay empty.
      if (points.Count == 0) return;

      List<GH_Integer> neighborCounts = new List<GH_Integer>();
      if (!DA.GetDataList(1, neighborCounts))
      {
        neighborCounts.Add(new GH_Integer(default_neighbor_count));
      }
      Utils<GH_Integer>.blowUp(neighborCounts, points.Count);

      List<double> limitDists = new List<double>();
      if (!DA.GetDataList(2, limitDists))
      {
        limitDists.Add(default_ldist);
      }
      Utils<double>.blowUp(limitDists, points.Count);

      // All points are inserted before order() is called, and every query runs only after that.
      feb.NKDTree tree = new feb.NKDTree((uint)points.Count);
      for (int i = 0; i < points.Count; i++)
      {
        Point3d pt = points[i].Value;
        tree.insert(pt.X, pt.Y, pt.Z);
      }
      tree.order();

      GH_Path basePath = DA.ParameterTargetPath(0);
      DataTree<GH_Integer> connectivity = new DataTree<GH_Integer>();
      DataTree<GH_Line> lines = new DataTree<GH_Line>();
      for (int i = 0; i < points.Count; i++)
      {
        // The extra 1 accounts for the query point being among its own nearest results, and the
        // value is capped at the point count. For example, NN = 2 with 10 points queries 3
        // neighbors and keeps at most 2 after removing the point itself. NN = -1 gives 0, which is
        // then widened to all points.
        int nNeighbors = Math.Min(neighborCounts[i].Value + 1, points.Count);
        if (nNeighbors <= 0)
        {
          nNeighbors = points.Count;
        }
        double limitDist = limitDists[i];
        feb.VectInt countNeighbors = new feb.VectInt();
        feb.VectInt radiusNeighbors = new feb.VectInt();
        Point3d pt = points[i].Value;
        if (nNeighbors > 0)
        {
          countNeighbors = tree.nNearest(pt.X, pt.Y, pt.Z, nNeighbors);
        }
        // A non-positive limit distance makes the radius set equal the count set, so only the
        // count filters.
        if (limitDist > 0.0)
        {
          radiusNeighbors = tree.rNearest(pt.X, pt.Y, pt.Z, limitDist);
        }
        else
        {
          radiusNeighbors = countNeighbors;
        }
        // The point closest to the query position serves as the point itself. It is excluded from
        // the candidates and used as the line's start.
        int self = tree.nearest(pt.X, pt.Y, pt.Z);
        Dictionary<int, bool> candidates = new Dictionary<int, bool>();
        foreach (int idx in radiusNeighbors)
        {
          if (idx != self)
          {
            candidates[idx] = true;
          }
        }
        GH_Path path = basePath.AppendElement(i);
        // Only count-based neighbors that also lie within the radius survive. For example, NN = 2
        // with LDist = 1.0 keeps only those of the nearest points that lie within 1.0.
        foreach (int idx in countNeighbors)
        {
          if (candidates.ContainsKey(idx))
          {
            Line line = new Line(points[self].Value, points[idx].Value);
            lines.Add(new GH_Line(line), path);
            connectivity.Add(new GH_Integer(idx), path);
          }
        }
      }
      DA.SetDataTree(0, lines);
      DA.SetDataTree(1, connectivity);
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{997D5EE6-332A-4933-9F06-263E48C7E490}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override Bitmap Icon
    {
      get { return Quadaria.Properties.Resources.KDTree; }
    }
  }
}
