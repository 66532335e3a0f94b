/*
 * Grasshopper component that connects points of any dimension to their nearest neighbors. Each
 * branch of the From and To trees is one point, and its numbers are the coordinates. The To points
 * are loaded into a native k-d tree, and each From point asks it for a requested number of
 * neighbors. The output branch for From point i lists the indices of the To points linked to it.
 * When both inputs hold identical points, self-links are dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;


namespace Quadaria.Utilities
{
  namespace GUI
  {
    public class Component_NearestNeighborsMultiDim : GH_Component
    {
      /// <summary>
      /// Used both as the registered default for NN and when no NN list arrives.
      /// </summary>
      static int default_neighbor_count = 1;

      /// <summary>
      /// Initializes a new instance of the Component_NearestNeighborsMultiDim class.
      /// </summary>
      public Component_NearestNeighborsMultiDim() : base("Nearest Neighbors Multi-Dimensional (quadaria)", "NearN MD", "Performs a multidimensional neighborhood search on a set of vectors.", "Quadaria", "Utilities") { }

      protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
      {
        pManager.AddNumberParameter("From Points", "FromPts", "Points where connections can originate (List of list of numbers)", GH_ParamAccess.tree);
        pManager.AddNumberParameter("To Points", "ToPts", "Points where connections can end (List of list of numbers)", GH_ParamAccess.tree);
        pManager.AddIntegerParameter("Number of neighbors", "NN", "Input number of nearest neighbor connections.", GH_ParamAccess.list, default_neighbor_count);
        Params.Input[2].Optional = true;
      }

      protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
      {
        pManager.Register_IntegerParam("Connectivity", "C", "Output Connectivity");
      }

      protected override void SolveInstance(IGH_DataAccess DA)
      {
        GH_Structure<GH_Number> fromPtsTree = new GH_Structure<GH_Number>();
        List<List<double>> fromPts = new List<List<double>>();

        GH_Structure<GH_Number> toPtsTree = new GH_Structure<GH_Number>();
        List<List<double>> toPts = new List<List<double>>();

        int n_loadcases_from = -1;
        int n_from_coo = -1;
        if (DA.GetDataTree(0, out fromPtsTree))
        {
          // PathCount here counts points, one per branch.
          n_loadcases_from = fromPtsTree.PathCount;

          if (n_loadcases_from == 0)
            return;

          for (int i = 0; i < n_loadcases_from; ++i)
          {
            List<double> pt = new List<double>();
            foreach (var coo in fromPtsTree.get_DataList(i))
              pt.Add(coo.Value);
            fromPts.Add(pt);
          }

          // All From points must have the same number of coordinates; a mismatch stops the
          // component without any output or message.
          for (int i = 0; i < n_loadcases_from; ++i)
          {
            if (i == 0)
              n_from_coo = fromPts[i].Count;
            if (fromPts[i].Count != n_from_coo)
              return;
          }

        }
        else
          return;

        int n_loadcases_to = -1;
        int n_to_coo = -1;

        if (DA.GetDataTree(1, out toPtsTree))
        {
          n_loadcases_to = toPtsTree.PathCount;

          if (toPtsTree.PathCount == 0)
            return;


          for (int i = 0; i < n_loadcases_to; ++i)
          {
            List<double> pt = new List<double>();
            foreach (var coo in toPtsTree.get_DataList(i))
              pt.Add(coo.Value);
            toPts.Add(pt);
          }

          for (int i = 0; i < n_loadcases_to; ++i)
          {
            if (i == 0)
              n_to_coo = toPts[i].Count;
            if (toPts[i].Count != n_to_coo)
              return;
          }
        }
        else
          return;


        List<GH_Integer> nns = new List<GH_Integer>();
        if (!DA.GetDataList(2, nns))
          nns.Add(new GH_Integer(default_neighbor_count));
        // The loop below reads nns[i] for every From point, so the list is passed to blowUp with
        // that count.
        Utils<GH_Integer>.blowUp(nns, n_loadcases_from);

        using (feb.KDTreeMultiDim tree = new feb.KDTreeMultiDim())
        {
          foreach (List<double> pt in toPts)
          {
            feb.VectReal coos = new feb.VectReal();
            foreach (double coo in pt)
              coos.Add(coo);
            tree.insert(coos);
          }
          // order() is called after all insertions and before any nNearest query.
          tree.order();

          GH_Path paramTargetPath = DA.ParameterTargetPath(0);
          DataTree<GH_Integer> connectivity = new DataTree<GH_Integer>();
          // Keys are [from, to] index pairs compared through IntArr2EqualityComparer, so a
          // repeated pair is stored once.
          Dictionary<int[], bool> connMap = new Dictionary<int[], bool>(new IntArr2EqualityComparer());
          // sameSets is true only when both inputs contain the same points in the same order,
          // coordinate for coordinate.
          bool sameSets = fromPts.Count == toPts.Count;
          for (int j = 0; sameSets && j < fromPts.Count; ++j)
            sameSets = fromPts[j].SequenceEqual(toPts[j]);
          for (int i = 0; i < n_loadcases_from; ++i)
          {
            // With identical sets, each point finds itself, so one extra neighbor is requested and
            // then dropped. For example, NN = 2 over 5 points requests 3 and keeps 2. The count is
            // capped at the number of To points, and a negative NN asks for all of them.
            int nns_cou = Math.Min(nns[i].Value + (sameSets ? 1 : 0), toPts.Count);
            if (nns[i].Value < 0)
              nns_cou = toPts.Count;

            feb.VectReal pt = new feb.VectReal();
            foreach (double coo in fromPts[i])
              pt.Add(coo);

            feb.VectInt closest = tree.nNearest(pt, nns_cou);

            for (int k = 0; k < closest.Count; ++k)
            {
              int conn_ind = closest[k];
              // The self-index test relies on sameSets, under which From index i and To index i
              // are the same point.
              if (!sameSets || i != conn_ind)
                connMap[new int[] { i, conn_ind }] = true;
            }
          }
          // A From point with no kept neighbors gets no branch at all.
          foreach (int[] conn in connMap.Keys)
          {
            GH_Path path = paramTargetPath.AppendElement(conn[0]);
            connectivity.EnsurePath(path);
            connectivity.Add(new GH_Integer(conn[1]), path);
          }
          DA.SetDataTree(0, connectivity);
        }
      }

      public override Guid ComponentGuid
      {
        get { return new Guid("{6722a82b-2629-4371-8b3e-8e3710fb1fc5}"); }
      }

      public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }

      protected override System.Drawing.Bitmap Icon
      {
        get
        {
          return (Quadaria.Properties.Resources.QuadariaIcon_MDNearestNeigbor);
        }
      }
    }
  }
}
