/*
 * Connects each 'From' point to nearby 'To' points by building a k-d tree over the To points and
 * querying it once per From point. The candidates are the k nearest To points. They are narrowed
 * to those inside the limit distance when a positive limit is given, and to those at a nonzero
 * distance from the From point, then capped at the requested count. Each accepted pair yields a
 * line and a connectivity entry on a branch named by the From index. Connectivity indexes refer to
 * the third output, which lists all From points followed by all To points.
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
    public class Component_NearestNeighbors_1_OBSOLETE : GH_Component
    {
        public Component_NearestNeighbors_1_OBSOLETE()
            : base("Nearest Neighbors (Quadaria3D)",
                    "NearN", 
                    "Connects each node to a given number of nearest neighbor nodes or neighbors within a specified distance.", CategoryName.name(), SubCategoryName.utilities())
        { }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{08FABC32-D045-4081-99AE-A709573BBB94}"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Quadaria.Properties.Resources.KDTree;

        /// <summary>
        /// Fallback count when no NN data is read, and also the registered default of that input.
        /// </summary>
        private static int default_neighbor_count = 1;
        /// <summary>
        /// A non-positive limit turns off the radius filter in SolveInstance, so -1 keeps the k
        /// nearest without a distance check.
        /// </summary>
        private static double default_ldist = -1;

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("From Points", "FromPts", "List of points where connections can originate.", GH_ParamAccess.list);
            pManager.AddPointParameter("To Points", "ToPts", "List of points where connections can end.", GH_ParamAccess.list);
            pManager.AddIntegerParameter("Number of neighbors", "NN", "Number of nearest neighbor connections for each 'From Point'. Input -1 if number of neighbors need not to be considered.", GH_ParamAccess.list, default_neighbor_count);
            Params.Input[1].Optional = true;
            pManager.AddNumberParameter("Limit distance", "LDist", "Limit distance of points to be considered as neighbors for each 'From Point'. Input -1 if distance between neighbors need not to be considered.", GH_ParamAccess.list, default_ldist);
            Params.Input[2].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_LineParam("Line", "L", "Output Lines");
            pManager.Register_IntegerParam("Connectivity", "C", "Output Connectivity");
            // Connectivity values index into this list, where To points follow the From points and
            // are offset by the From count.
            pManager.Register_PointParam("Points", "PTs", "Joined list of 'From Points' and 'To Points' which the connectivity information refers to.");
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_Point> inpts = new List<GH_Point>();
            // A missing or empty point list on either input ends the solve with no outputs set.
            if (!DA.GetDataList(0, inpts)) return;
            if (inpts.Count == 0) return;
            List<GH_Point> referencePts = new List<GH_Point>();
            if (!DA.GetDataList(1, referencePts)) return;
            if (referencePts.Count == 0) return;
            List<GH_Integer> nnList = new List<GH_Integer>();
            if (!DA.GetDataList(2, nnList))
                nnList.Add(new GH_Integer(default_neighbor_count));
            // nnList and ldistList are read at [ii] for every From point, so both are sized
            // against inpts.Count.
            Utils.blowUp(nnList, inpts.Count);

            List<double> ldistList = new List<double>();
            if (!DA.GetDataList(3, ldistList))
                ldistList.Add(default_ldist);
            Utils.blowUp(ldistList, inpts.Count);

            // make KD-tree for boundary points
            var searchTree = new feb.NKDTree(referencePts.Count);
            // The indexes returned by the queries are used below as referencePts positions, which
            // relies on this insertion order.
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
                // One extra neighbor is requested because a To point lying on the From point is
                // filtered out below. Example: NN=2 with 10 To points asks for 3; NN=-1 gives
                // min(0, 10)=0, which the next line turns into 10.
                var _nn = Math.Min(nnList[ii].Value + 1, referencePts.Count); // nn of -1 means take all pts
                if (_nn <= 0) _nn = referencePts.Count;
                var ldist = ldistList[ii];

                var nnIndexes = new feb.VectIndexes();
                var dlIndexes = new feb.VectIndexes();

                Point3d tmpPt = inpts[ii].Value;

                // _nn is always positive here, because referencePts is non-empty, so this search
                // always runs.
                if (_nn > 0)
                    nnIndexes = searchTree.nNearest(tmpPt.X, tmpPt.Y, tmpPt.Z, _nn);
                // The radius result only filters the k nearest; without a positive limit, every
                // k-nearest index passes.
                if (ldist > 0)
                    dlIndexes = searchTree.rNearest(tmpPt.X, tmpPt.Y, tmpPt.Z, ldist);
                else
                    dlIndexes = nnIndexes;

                var indexMap = new Dictionary<int, bool>();
                foreach (var index in dlIndexes)
                {
                    // Only candidates at a strictly positive distance enter indexMap, so a To
                    // point exactly on the From point never produces a line.
                    if (tmpPt.DistanceTo(referencePts[index].Value) > 0.0) // check whether given point as search distance includes itself
                        indexMap[index] = true;
                }

                var currentPath = pathOut.AppendElement(ii);
                int emitted = 0;
                // Walks the k-nearest indexes in the order the tree returns them and keeps those
                // that passed both filters.
                foreach (var ind in nnIndexes) // go through neighbors and check for internal id index
                {
                    if (indexMap.ContainsKey(ind))
                    {
                        // Output is capped at NN when NN is positive; for NN<=0 every accepted
                        // index is kept. Example: NN=2 with three accepted candidates emits the
                        // first two and then stops.
                        if (nnList[ii].Value > 0 && emitted >= nnList[ii].Value) break;
                        emitted++;
                        Line l = new Line(tmpPt, referencePts[ind].Value);
                        lineOut.Add(new GH_Line(l), currentPath);
                        // The offset makes the value index joinedPts. Example: with 5 From points,
                        // To index 2 becomes 7.
                        connOut.Add(new GH_Integer(ind + inpts.Count), currentPath);
                    }
                }
            }
            
            // Joined in From-then-To order, which is the layout the connectivity offset relies on.
            var joinedPts = new List<GH_Point>(inpts.Count + referencePts.Count);
            joinedPts.AddRange(inpts);
            joinedPts.AddRange(referencePts);

            DA.SetDataTree(0, lineOut);
            DA.SetDataTree(1, connOut);
            DA.SetDataList(2, joinedPts);
        }
    }
}
