/*
 * Connects each 'Point' input to points of a 'Cloud' by building a k-d tree over the cloud and
 * querying it once per search point. The candidates are the k nearest cloud points, narrowed to
 * those inside the limit distance when a positive limit is given. No self exclusion or extra cap
 * is applied after the search. Each accepted pair adds a line and a connectivity entry on a branch
 * named by the search point's index. Connectivity indexes refer to a joined list of search points
 * followed by cloud points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System.Drawing;
using Quadaria.Utilities;
using Quadaria.Properties;

namespace Quadaria.GHopper.Utilities.Deprecated
{
    /// <summary>
    /// Grasshopper component which calculates the nearest neighbors 
    /// of points. In the contrast to the quadaria component 'Nearest 
    /// Neighbors (Quadaria3d)' is this component based on FEBio's 
    /// routines for KD-trees.
    /// </summary>
    public class Component_NearestNeighbors_2_OBSOLETE : GH_Component
    {
        public Component_NearestNeighbors_2_OBSOLETE()
            : base("Nearest Neighbors (Quadaria3D)",
                    "NearN", 
                    "Connects each node to a given number of nearest neighbor nodes or neighbors within a specified distance.", CategoryName.name(), SubCategoryName.utilities())
        { }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{0D247F3F-D921-4D34-B177-5EF1DF4AF347}"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Quadaria.Properties.Resources.KDTree;

        /// <summary>
        /// Fallback count when no N data is read, and also the registered default of that input.
        /// </summary>
        private static int default_neighbor_count = 1;
        /// <summary>
        /// A non-positive limit turns off the radius filter, so -1 keeps the k nearest without a
        /// distance check.
        /// </summary>
        private static double default_ldist = -1;

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("Point", "P", "Points to search from.", GH_ParamAccess.list);
            pManager.AddPointParameter("Cloud", "C", "Cloud of points to search.", GH_ParamAccess.list);
            pManager.AddIntegerParameter("Number of neighbors", "N", "Number of nearest neighbor connections for each 'From Point'. Input -1 if number of neighbors need not to be considered.", GH_ParamAccess.list, default_neighbor_count);
            Params.Input[1].Optional = true;
            pManager.AddNumberParameter("Limit distance", "LDist", "Limit distance of points to be considered as neighbors for each 'From Point'. Input -1 if distance between neighbors need not to be considered.", GH_ParamAccess.list, default_ldist);
            Params.Input[2].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_LineParam("Line", "L", "Lines from points to cloud.");
            pManager.Register_IntegerParam("Connectivity", "C", "Output of connectivity from 'Point' to 'Cloud'.");
            // Cloud points appear here after all search points, which is why connectivity values
            // carry the search point count as an offset.
            pManager.Register_PointParam("Points", "PTs", "List of points from joining 'Point' and 'Cloud' which the connectivity information 'C' refers to.");
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_Point> inpts = new List<GH_Point>();
            // A missing or empty list on either point input ends the solve with no outputs set.
            if (!DA.GetDataList(0, inpts)) return;
            if (inpts.Count == 0) return;
            List<GH_Point> referencePts = new List<GH_Point>();
            if (!DA.GetDataList(1, referencePts)) return;
            if (referencePts.Count == 0) return;
            List<GH_Integer> nnList = new List<GH_Integer>();
            if (!DA.GetDataList(2, nnList))
                nnList.Add(new GH_Integer(default_neighbor_count));
            // Both per-point lists are read at [ii] for every search point, so they are sized
            // against inpts.Count.
            Utils.blowUp(nnList, inpts.Count);

            List<double> ldistList = new List<double>();
            if (!DA.GetDataList(3, ldistList))
                ldistList.Add(default_ldist);
            Utils.blowUp(ldistList, inpts.Count);

            // make KD-tree for boundary points
            var searchTree = new feb.NKDTree(referencePts.Count);
            // Query results are used below as referencePts positions, which relies on this
            // insertion order.
            for (int i = 0; i < referencePts.Count; i++)
            {
                Point3d tmpPt = referencePts[i].Value;
                searchTree.insert(tmpPt.X, tmpPt.Y, tmpPt.Z);
            }

            // finalize the tree
            searchTree.order();

            // build node connectivity according to nearest neighbor search
            var pathOut = DA.ParameterTargetPath(0);
            var connOut = new DataTree<GH_Integer>();
            var lineOut = new DataTree<GH_Line>();

            for (int ii = 0; ii < inpts.Count; ii++)
            {
                // No extra neighbor is requested here. Example: N=3 with 2 cloud points gives 2;
                // N=0 gives min(0, 2)=0 and N=-1 gives -1, and the next line turns both into 2.
                var _nn = Math.Min(nnList[ii].Value, referencePts.Count); // nn of -1 means take all pts
                if (_nn <= 0) _nn = referencePts.Count;
                var ldist = ldistList[ii];

                var nnIndexes = new feb.VectIndexes();
                var dlIndexes = new feb.VectIndexes();

                Point3d tmpPt = inpts[ii].Value;

                // _nn is always positive here, because the cloud is non-empty, so the k-nearest
                // search always runs.
                if (_nn > 0)
                    nnIndexes = searchTree.nNearest(tmpPt.X, tmpPt.Y, tmpPt.Z, _nn);
                // With a positive limit the radius hits act as a filter; otherwise the k nearest
                // filter against themselves and all of them pass.
                if (ldist > 0)
                    dlIndexes = searchTree.rNearest(tmpPt.X, tmpPt.Y, tmpPt.Z, ldist);
                else
                    dlIndexes = nnIndexes;

                var indexMap = new Dictionary<int, bool>();

                // Every hit is accepted, including one at zero distance, so a search point lying
                // on a cloud point gets a zero-length line to it.
                foreach (var index in dlIndexes)
                {
                    indexMap[index] = true;
                }

                var currentPath = pathOut.AppendElement(ii);

                // The number of entries per search point is the count of k-nearest indexes that
                // are also radius hits, so at most _nn.
                foreach (var ind in nnIndexes) // go through neighbors and check for internal id index
                {
                    if (indexMap.ContainsKey(ind))
                    {
                        Line l = new Line(tmpPt, referencePts[ind].Value);
                        lineOut.Add(new GH_Line(l), currentPath);
                        // The offset makes the value index the joined list. Example: with 4 search
                        // points, cloud index 1 becomes 5.
                        connOut.Add(new GH_Integer(ind + inpts.Count), currentPath);
                    }
                }
            }
            
            // Joined in Point-then-Cloud order, which is the layout the connectivity offset relies
            // on.
            var joinedPts = new List<GH_Point>(inpts.Count + referencePts.Count);
            joinedPts.AddRange(inpts);
            joinedPts.AddRange(referencePts);

            // All three outputs are set together, after every search point has been processed.
            DA.SetDataTree(0, lineOut);
            DA.SetDataTree(1, connOut);
            DA.SetDataList(2, joinedPts);
        }
    }
}
