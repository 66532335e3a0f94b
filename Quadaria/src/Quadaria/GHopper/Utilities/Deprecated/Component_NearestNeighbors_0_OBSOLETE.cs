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

namespace Quadaria.GHopper.Utilities.Deprecated
{
    /// <summary>
    /// Grasshopper component which calculates the nearest neighbors 
    /// of points. In the contrast to the quadaria component 'Nearest 
    /// Neighbors (Quadaria3d)' is this component based on FEBio's 
    /// routines for KD-trees.
    /// </summary>
    public class Component_NearestNeighbors_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Single point-set variant. Each point is connected to its neighbours within the same
        /// list, and connectivity indexes refer to that list.
        /// </summary>
        public Component_NearestNeighbors_0_OBSOLETE()
            : base("Nearest Neighbors (Quadaria3D) deprecated",
                    "NearN depr.", 
                    "Connects each node to a given number of nearest neighbor nodes or neighbors within a specified distance.", CategoryName.name(), SubCategoryName.utilities())
        { }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{997D5EE6-332A-4933-9F06-263E48C7E490}"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resources.KDTree;

        private static int default_neighbor_count = 1;
        private static double default_ldist = -1;

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The tree is built from this same list, so tree indexes equal list indexes.
            pManager.AddPointParameter("Point", "Point", "Input Point(s)", GH_ParamAccess.list);
            pManager.AddIntegerParameter(
                "NN", "NN",
                "Number of nearest neighbor connections. Input -1 if number of neighbors need not to be considered.",
                GH_ParamAccess.list, default_neighbor_count);
            Params.Input[1].Optional = true;
            pManager.AddNumberParameter(
                "Limit distance", "LDist",
                "Limit distance of points to be considered as neighbors. Input -1 if distance between neighbors need not to be considered.",
                GH_ParamAccess.list, default_ldist);
            Params.Input[2].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_LineParam("Line", "L", "Output Lines");
            pManager.Register_IntegerParam("Connectivity", "C", "Output Connectivity");
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_Point> pts = new List<GH_Point>();
            if (!DA.GetDataList(0, pts)) return;
            if (pts.Count == 0) return;
            List<GH_Integer> nnList = new List<GH_Integer>();
            // An unconnected NN or LDist input falls back to its default, which is spread to one
            // value per point.
            if (!DA.GetDataList(1, nnList))
                nnList.Add(new GH_Integer(default_neighbor_count));
            Utils.blowUp(nnList, pts.Count);

            List<double> ldistList = new List<double>();
            if (!DA.GetDataList(2, ldistList))
                ldistList.Add(default_ldist);
            Utils.blowUp(ldistList, pts.Count);

            // make KD-tree for boundary points
            var searchTree = new feb.NKDTree(pts.Count);
            for (int i = 0; i < pts.Count; i++)
            {
                Point3d tmpPt = pts[i].Value;
                searchTree.insert(tmpPt.X, tmpPt.Y, tmpPt.Z);
            }

            // finalize the tree
            searchTree.order();

            // build node connectivity according to nearest neighbor search
            var pathOut = DA.ParameterTargetPath(0);
            var connOut = new DataTree<GH_Integer>();
            var lineOut = new DataTree<GH_Line>();

            for (int ii = 0; ii < pts.Count; ii++)
            { 
                // One extra neighbour is requested because the point always finds itself. Example:
                // NN=2 with 6 points asks for 3. NN=-1 gives 0, which becomes all points.
                var _nn = Math.Min(nnList[ii].Value + 1, pts.Count); // nn of -1 means take all pts
                if (_nn <= 0) _nn = pts.Count;
                var ldist = ldistList[ii];

                var nnIndexes = new feb.VectIndexes();
                var dlIndexes = new feb.VectIndexes();

                Point3d tmpPt = pts[ii].Value;

                if (_nn > 0)
                    nnIndexes = searchTree.nNearest(tmpPt.X, tmpPt.Y, tmpPt.Z, _nn); //ii index is also there
                // With a positive LDist the candidates are the points inside that radius.
                // Otherwise the candidates are the NN result itself.
                if (ldist > 0)
                    dlIndexes = searchTree.rNearest(tmpPt.X, tmpPt.Y, tmpPt.Z, ldist);
                else
                    dlIndexes = nnIndexes;

                // Self is taken as the tree's nearest hit to this point. With coincident points
                // this can be another index, so self-exclusion is by tree index, not by ii.
                var me = searchTree.nearest(tmpPt.X, tmpPt.Y, tmpPt.Z); // find myself in set of neighbors

                var indexMap = new Dictionary<int, bool>();
                foreach (var index in dlIndexes)
                {
                    if (index != me)
                        indexMap[index] = true;
                }

                var currentPath = pathOut.AppendElement(ii);
                // Only neighbours present in both the NN result and the distance set are emitted.
                // This makes NN and LDist act together as an intersection.
                foreach (var ind in nnIndexes) // go through neighbors and check for internal id index
                    {
                        if (indexMap.ContainsKey(ind))
                        {
                            // Lines start at pts[me], which equals this point's coordinates
                            // because 'me' is the nearest hit to it.
                            Line l = new Line(pts[me].Value, pts[ind].Value);
                            lineOut.Add(new GH_Line(l), currentPath);
                            connOut.Add(new GH_Integer(ind), currentPath);
                        }
                    }
            }

            DA.SetDataTree(0, lineOut);
            DA.SetDataTree(1, connOut);
        }
    }
}
