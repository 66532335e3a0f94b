/*
 * Builds a k-d tree over the 'To' tuples, one tuple per branch of the second input tree, and
 * queries it with each 'From' tuple, one per branch of the first input tree. Both trees are first
 * flattened into lists of number lists in branch order. If the branches of either tree differ in
 * length, the solve returns without output. The neighbor counts are sized to the From branch count
 * before the search. The found [From, To] pairs are collected in a dictionary and then written as
 * To indexes, grouped into output branches named by From index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Utilities.Deprecated
{
    /// <summary>
    /// Grasshopper component which calculates the nearest neighbors 
    /// of points in multidimensional space specified by real number tuples.
    /// In the contrast to the quadaria component 'Nearest Neighbors (Quadaria3d)' is 
    /// this component based on FEBio's routines for KD-trees.
    /// </summary>
    public class Component_NearestNeighborsMultiDim_0_OBSOLETE : GH_Component
    {
        public Component_NearestNeighborsMultiDim_0_OBSOLETE()
            : base(
                "Nearest Neighbors Multi-Dimensional (Quadaria3D)",
                "NearN MD",
                "Performs a multidimensional neighborhood search on a set of vectors.",
                CategoryName.name(),
                SubCategoryName.utilities())
        {
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{6722a82b-2629-4371-8b3e-8e3710fb1fc5}"); }
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar while leaving existing definitions
        /// that use it loadable.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resources.MDNearestNeigbor;

        /// <summary>
        /// Serves both as the registered default of the NN input and as the fallback when no NN
        /// data is read, so an absent count means one neighbor per From tuple.
        /// </summary>
        private static int default_neighbor_count = 1;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Tree access is needed because each branch is later read as one tuple, and its
            // numbers are treated as coordinates.
            pManager.AddNumberParameter(
                "From Points", "FromPts", "Points where connections can originate (List of list of numbers)",
                GH_ParamAccess.tree);
            pManager.AddNumberParameter(
                "To Points", "ToPts", "Points where connections can end (List of list of numbers)",
                GH_ParamAccess.tree);
            pManager.AddIntegerParameter(
                "Number of neighbors", "NN", "Input number of nearest neighbor connections.",
                GH_ParamAccess.list, default_neighbor_count);
            // Only NN may stay unconnected; SolveInstance then falls back to
            // default_neighbor_count.
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Each integer is a To position; the branch path carries the From position.
            pManager.Register_IntegerParam("Connectivity", "C", "Output Connectivity");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Structure<GH_Number> ghTreeFromPts = new GH_Structure<GH_Number>();
            List<List<double>> ghTreeFromPtsList = new List<List<double>>();
            GH_Structure<GH_Number> ghTreeToPts = new GH_Structure<GH_Number>();
            List<List<double>> ghTreeToPtsList = new List<List<double>>();

            var treeBranchCount = -1;
            var pCountFirstBranch = -1;
            
            // A missing From tree or one with no paths ends the solve with no output set.
            if (!DA.GetDataTree(0, out ghTreeFromPts)) { return; }
            treeBranchCount = ghTreeFromPts.PathCount;
            if (treeBranchCount == 0) { return; }
            for (var ii = 0; ii < treeBranchCount; ii++)
            {
                List<double> branchEntry = new List<double>();
                // get_DataList(ii) reads branches by position, so tuple ii in the list matches the
                // ii-th path of the input tree.
                foreach (var number in ghTreeFromPts.get_DataList(ii))
                {
                    branchEntry.Add(number.Value);
                }

                ghTreeFromPtsList.Add(branchEntry);
            }

            // Every From tuple must match the length of the first one, and a single mismatch
            // aborts the solve. Example: branches of 3, 3 and 2 numbers return at the third.
            for (var ii = 0; ii < treeBranchCount; ii++)
            {
                if (ii == 0) { pCountFirstBranch = ghTreeFromPtsList[ii].Count; }
                if (ghTreeFromPtsList[ii].Count != pCountFirstBranch) { return; }
            }

            if (!DA.GetDataTree(1, out ghTreeToPts)) { return; }
            var toBranchCount = ghTreeToPts.PathCount;
            if (toBranchCount == 0) { return; }
            for (var ii = 0; ii < toBranchCount; ii++)
            {
                List<double> branchEntry = new List<double>();
                foreach (var number in ghTreeToPts.get_DataList(ii))
                {
                    branchEntry.Add(number.Value);
                }

                ghTreeToPtsList.Add(branchEntry);
            }

            for (var ii = 0; ii < toBranchCount; ii++)
            {
                // pCountFirstBranch is reset from the first To branch, so To tuples are compared
                // only with each other, not with the From tuples.
                if (ii == 0) { pCountFirstBranch = ghTreeToPtsList[ii].Count; }
                if (ghTreeToPtsList[ii].Count != pCountFirstBranch) { return; }
            }

            var nnList = new List<GH_Integer>();
            // If no NN data is read, a single default entry is used instead.
            if (!DA.GetDataList(2, nnList))
                nnList.Add(new GH_Integer(default_neighbor_count));

            // The loop below reads nnList[ii] for every From branch, so the list is sized against
            // treeBranchCount here.
            Utils.blowUp(nnList, treeBranchCount);

            // Tuples are inserted in To-list order, and order() runs once after all inserts and
            // before any nNearest query.
            var kdTree = new feb.KDTreeMultiDim();

            foreach (var pts in ghTreeToPtsList)
            {
                var vect = new feb.VectReal();
                foreach (var pt in pts)
                {
                    vect.Add(pt);
                }

                kdTree.insert(vect);
            }

            kdTree.order();

            var pathOut = DA.ParameterTargetPath(0);
            var treeOut = new DataTree<GH_Integer>();

            // Keys are int pairs compared through IntArr2EqualityComparer rather than by array
            // reference; only the keys are used later, and the bool values are never read.
            var currentIntArrays = new Dictionary<int [], bool>(new IntArr2EqualityComparer());

            // Both inputs share one index space only when they hold the same tuples.
            var samePts = ghTreeFromPtsList.Count == ghTreeToPtsList.Count;
            for (var kk = 0; samePts && kk < ghTreeFromPtsList.Count; kk++)
                samePts = ghTreeFromPtsList[kk].SequenceEqual(ghTreeToPtsList[kk]);

            for (var ii = 0; ii < treeBranchCount; ii++)
            {
                // When both inputs hold the same tuples, one is added to the count because the
                // query point itself can appear among its own results. Example: NN=3 with 10 'To'
                // points asks for 4. A negative NN means all points.
                var _nn = Math.Min(nnList[ii].Value + (samePts ? 1 : 0), ghTreeToPtsList.Count); // nn of -1 means take all pts
                // Example: NN=-1 with 10 To points gives min(0, 10)=0 on the line above, and this
                // line raises it to 10.
                if (nnList[ii].Value < 0) _nn = ghTreeToPtsList.Count;

                var searchXfeb = new feb.VectReal();
                foreach (var val in ghTreeFromPtsList[ii]) searchXfeb.Add(val);

                // The returned values are used directly as To positions, both for the self check
                // and in the output.
                var nnIndexes = kdTree.nNearest(searchXfeb, _nn);

                for (var tt = 0; tt < nnIndexes.Count; tt += 1)
                {
                    var jj = nnIndexes[tt];
                    // Pairs whose 'From' index equals the 'To' index are dropped when the same
                    // tuples feed both inputs, because the two lists then share the index space.
                    if (samePts && ii == jj)
                        continue;
                    currentIntArrays[new[] {ii, jj}] = true;
                }
            }

            foreach (var currentIntArray in currentIntArrays.Keys)
            {
                // Example: target path {0} and pair [2, 7] put the value 7 into branch {0;2}.
                var currentPath = pathOut.AppendElement(currentIntArray[0]);
                treeOut.EnsurePath(currentPath);
                treeOut.Add(new GH_Integer(currentIntArray[1]), currentPath);
            }

            // Set once, after the pairs from all From branches have been gathered.
            DA.SetDataTree(0, treeOut);
        }
    }
}
