/*
 * Connects each 'From' point to nearby 'To' points as a Grasshopper component. Every 'To' point is
 * inserted into a KD-tree, which is ordered once and then queried for each 'From' point by count,
 * by radius, or both. The count and radius inputs are lists stretched to the number of 'From'
 * points, so each 'From' point can use its own limits. Results come out as one branch of lines and
 * one branch of connectivity indices per 'From' point. Each index points into a joined list of
 * 'From' points followed by 'To' points.
 */
using feb;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.Utilities.GUI
{
    public class
      Component_NearestNeighbors : GH_Component
    {
        /// <summary>
        /// Used both as the registered default of the input and as the fallback when reading the
        /// input fails; -1 means this limit is not applied.
        /// </summary>
        private static int default_neighbor_count = 1;
        private static double default_ldist = -1;

        public Component_NearestNeighbors()
          : base("Nearest Neighbors (quadaria)", "NearN",
              "Connects each node to a given number of nearest neighbor nodes or neighbors within a specified distance.", "Quadaria", "Utilities")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("From Points", "FromPts", "List of points where connections can originate.", GH_ParamAccess.list);
            pManager.AddPointParameter("To Points", "ToPts", "List of points where connections can end.", GH_ParamAccess.list);
            pManager.AddIntegerParameter("Number of neighbors", "NN", "Number of nearest neighbor connections for each 'From Point'. Input -1 if number of neighbors need not to be considered.", GH_ParamAccess.list, default_neighbor_count);
            pManager[1].Optional = true;
            pManager.AddNumberParameter("Limit distance", "LDist", "Limit distance of points to be considered as neighbors for each 'From Point'. Input -1 if distance between neighbors need not to be considered.", GH_ParamAccess.list, default_ldist);
            pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_LineParam("Line", "L", "Output Lines");
            pManager.Register_IntegerParam("Connectivity", "C", "Output Connectivity");
            pManager.Register_PointParam("Points", "PTs", "Joined list of 'From Points' and 'To Points' which the connectivity information refers to.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Get the inputs
            List<GH_Point> from_pts = new List<GH_Point>();
            // If either point list is absent or empty, the solve ends here and no outputs are set.
            if (!DA.GetDataList(0, from_pts)) return;
            if (from_pts.Count == 0) return;
            List<GH_Point> to_pts = new List<GH_Point>();
            if (!DA.GetDataList(1, to_pts)) return;
            if (to_pts.Count == 0) return;

            // get number of nearest neighbors
            List<GH_Integer> N = new List<GH_Integer>();
            if (!DA.GetDataList(2, N))
            {
                N.Add(new GH_Integer(default_neighbor_count));
            }
            // The search loop below reads N[j] for every 'From' point, so after this call the list
            // must have at least from_pts.Count entries.
            Utils<GH_Integer>.blowUp(N, from_pts.Count);

            // get limit of neighbor distance
            List<double> LDist = new List<double>();
            if (!DA.GetDataList(3, LDist))
            {
                LDist.Add(default_ldist);
            }
            Utils<double>.blowUp(LDist, from_pts.Count);

            // Build KD-Tree
            NKDTree kd_tree = new NKDTree((uint)to_pts.Count);

            // Insert points into the KD-tree
            for (int i = 0; i < to_pts.Count; i++)
            {
                Point3d pt = to_pts[i].Value;
                kd_tree.insert(pt.X, pt.Y, pt.Z);
            }

            // Called once, after every 'To' point is inserted and before any of the queries below.
            kd_tree.order();

            // Create output trees
            var outer_path = DA.ParameterTargetPath(0);
            var C = new DataTree<GH_Integer>();
            var L = new DataTree<GH_Line>();

            // For each search point in the input list
            for (int j = 0; j < from_pts.Count; j++)
            {
                // Set input data for the search
                int N_nearest_points = Math.Min(N[j].Value + 1, to_pts.Count);
                // One extra candidate is requested above because a 'From' point that also appears
                // among the 'To' points comes back as its own nearest hit and is dropped later.
                // With NN=3 and 10 'To' points, 4 candidates are searched; with NN=-1 the sum is
                // 0, so all 10 are searched.
                if (N_nearest_points <= 0) N_nearest_points = to_pts.Count; // consider all points

                double D_max = LDist[j];
                VectInt nn_idxs = new VectInt();
                VectInt rn_idxs = new VectInt();

                // search point
                Point3d pt = from_pts[j].Value;

                // perform searches
                if (N_nearest_points > 0) nn_idxs = kd_tree.nNearest(pt.X, pt.Y, pt.Z, N_nearest_points);
                // Without a positive radius the nearest set is reused, so the filter below only
                // removes zero-distance hits.
                if (D_max > 0) rn_idxs = kd_tree.rNearest(pt.X, pt.Y, pt.Z, D_max);
                else rn_idxs = nn_idxs;

                // check if the result is a self connection
                Dictionary<int/*to_pts index*/, bool> rn_checked = new Dictionary<int, bool>();
                // Collects radius hits at a nonzero distance. A 'To' point that coincides with the
                // search point is left out, which removes self connections.
                foreach (int i in rn_idxs)
                {
                    if (pt.DistanceTo(to_pts[i].Value) > 0)
                        rn_checked[i] = true;
                }

                // add the results to the output trees
                {
                    // Gives one branch per 'From' point under the path of the first input; a point
                    // with no accepted neighbours adds nothing to its branch.
                    GH_Path inner_path = outer_path.AppendElement(j);
                    int emitted = 0;
                    // Keeps only nearest hits that also passed the radius filter, so with both
                    // limits set a point gets at most NN neighbours, none of them farther than
                    // LDist.
                    foreach (int i in nn_idxs)
                    {
                        if (!rn_checked.ContainsKey(i))
                            continue;
                        // A zero or negative NN leaves the number of connections uncapped.
                        if (N[j].Value > 0 && emitted >= N[j].Value)
                            break;
                        emitted++;
                        var line = new Line(pt, to_pts[i].Value);
                        L.Add(new GH_Line(line), inner_path);
                        // The index is offset by the number of 'From' points so that it addresses
                        // the joined point list; with 3 'From' points, 'To' index 2 becomes 5.
                        C.Add(new GH_Integer(i + from_pts.Count), inner_path);
                    }
                }
            }

            //Merging from and to points list
            var JointPoints = new List<GH_Point>(from_pts.Count + to_pts.Count);
            // 'From' points go first, which matches the offset used for the connectivity indices.
            JointPoints.AddRange(from_pts);
            JointPoints.AddRange(to_pts);

            // Set output
            DA.SetDataTree(0, L);
            DA.SetDataTree(1, C);
            DA.SetDataList(2, JointPoints);

        }

        public override Guid ComponentGuid
        {
            // Identifies the component in saved definitions, so it must stay unchanged.
            get { return new Guid("{08FABC32-D045-4081-99AE-A709573BBB94}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.KDTree;
    }
}
