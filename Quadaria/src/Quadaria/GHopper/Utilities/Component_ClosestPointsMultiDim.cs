/*
 * Finds, for each vector given as a branch of numbers in the Point tree, the indices of its
 * nearest vectors among the branches of the Cloud tree, in any number of dimensions. SolveInstance
 * reads both trees into lists of coordinate lists and checks their lengths. It then inserts every
 * cloud vector into a multi-dimensional k-d tree, orders it, and queries it once per Point vector.
 * The neighbour count is an optional list, padded to the number of Point vectors, and each Point
 * vector's results go into their own output branch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Quadaria.Geometry;
using Quadaria.Properties;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities
{
    public class Component_ClosestPointsMultiDim : GH_Component
    {
        #region variables as static

        /// <summary>
        /// Shared by every instance; it is both the registered default of input N and the value
        /// used when N supplies no data.
        /// </summary>
        private static int default_neighbor_count = 1;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the Component_ClosestPointsMultiDim class.
        /// </summary>
        public Component_ClosestPointsMultiDim()
            : base(Resources._ClosestPointsMulti_minus_Dimensional_Quadaria3D_, Resources._CpsMD, Resources._PerformsAMultidimensionalNeighborhoodSearchOnASetOfVectors, CategoryName.name(),
                SubCategoryName.utilities())
        {
        }

        #endregion

        #region Members

        public override Guid ComponentGuid
        {
            // Grasshopper identifies the component type by this Guid, so it has to stay fixed for
            // saved definitions to find the component.
            get { return new Guid("{BB48A85C-BEBB-4F05-A8D7-1D4D08511D65}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary; }
        }

        protected override Bitmap Icon
        {
            get { return Resources.MDNearestNeigbor; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Tree access lets each branch carry one vector, so a vector can have any number of
            // coordinates.
            pManager.AddNumberParameter(Resources._Point, Resources._P, Resources._ListOfListOfNumbersToSearchFrom, GH_ParamAccess.tree);
            pManager.AddNumberParameter(Resources._Cloud, Resources._C, Resources._ListOfListOfNumbersToSearch, GH_ParamAccess.tree);
            pManager.AddIntegerParameter(Resources._NumberOfNeighbors, Resources._N, Resources._NumberOfNearestNeighborConnectionsForEachPoint, GH_ParamAccess.item, default_neighbor_count);
            // Input 2 is the neighbour count registered just above.
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.Register_IntegerParam(Resources._Index, Resources._I, Resources._ForEachListOfNumbersInPointIndexOfClosestPointsInC);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Input
            GH_Structure<GH_Number> points0_;
            // Filled in branch order, so list index pi matches branch index pi.
            List<List<double>> points0 = new List<List<double>>();
            if (DA.GetDataTree(0, out points0_))
            {
                // Each branch of the tree is one vector, and its items are the coordinates.
                int numpoints0 = points0_.PathCount;
                // An empty Point tree ends the solve with no output set.
                if (numpoints0 == 0) return;
                for (int pi = 0; pi < numpoints0; pi++)
                {
                    List<double> p = new List<double>();
                    foreach (GH_Number d in points0_.get_DataList(pi))
                        p.Add(d.Value);
                    points0.Add(p);
                }

                // All 'Point' vectors must match the length of the first, otherwise the solve
                // throws.
                for (int pi = 1; pi < numpoints0; pi++)
                {
                    if (points0[pi].Count != points0[0].Count)
                        throw new Exception("Inconsistent vector length in input 'Point' of entry " + pi + ".");
                }
            }
            else return;

            GH_Structure<GH_Number> points1_;
            List<List<double>> points1 = new List<List<double>>();
            if (DA.GetDataTree(1, out points1_))
            {
                int numpoints1 = points1_.PathCount;
                // An empty Cloud tree likewise ends the solve with no output, as there is nothing
                // to search.
                if (points1_.PathCount == 0) return;
                for (int pi = 0; pi < numpoints1; pi++)
                {
                    List<double> p = new List<double>();
                    foreach (GH_Number d in points1_.get_DataList(pi))
                        p.Add(d.Value);
                    points1.Add(p);
                }
                // Starts at 1, so the first 'Cloud' vector's length is not compared with the
                // 'Point' dimension.
                for (int pi = 1; pi < numpoints1; pi++)
                {
                    if (points1[pi].Count != points0[0].Count)
                        throw new Exception("Inconsistent vector length in input 'Cloud' of entry " + pi + ".");
                }
            }
            else return;

            List<GH_Integer> nba_ = new List<GH_Integer>();
            // With no count data a single default of 1 is used, which the padding below then
            // applies to every Point vector.
            if (!DA.GetDataList(2, nba_))
                nba_.Add(new GH_Integer(default_neighbor_count));

            // Extends the count list so it can be read at every points0 index.
            Quadaria.Utilities.Utils.blowUp(nba_, points0.Count);

            // Building the nearest neighbor search tree.
            feb.KDTreeMultiDim kdTree = new feb.KDTreeMultiDim();
            foreach (List<double> p in points1)
            {
                feb.VectReal v = new feb.VectReal();
                foreach (double pi in p) v.Add(pi);
                // Indices from nNearest are used as positions in this insertion order, which is
                // the branch order of the Cloud tree.
                kdTree.insert(v);
            }
            // All cloud vectors must be inserted before ordering and querying.
            kdTree.order();

            // Performing the search for the listed input points.
            DataTree<GH_Integer> indices = new DataTree<GH_Integer>();
            // Output paths extend the target path of input 0 with the Point index, e.g. target {0}
            // and i = 3 give branch {0;3}.
            Grasshopper.Kernel.Data.GH_Path path = DA.ParameterTargetPath(0);
            for (int i = 0; i < points0.Count; i++)
            {
                // input point
                int nba = Math.Min(nba_[i].Value, points1.Count);
                // A count of zero or less returns every cloud index, ordered by the tree's nearest
                // search.
                if (nba <= 0) nba = points1.Count;

                // Coordinates are copied in the branch's item order, the same order used for the
                // cloud vectors.
                feb.VectReal p = new feb.VectReal();
                foreach (double pd in points0[i]) p.Add(pd);
                feb.VectIndexes nearest_indexes = kdTree.nNearest(p, nba);
                // Update tree.
                Grasshopper.Kernel.Data.GH_Path new_path = path.AppendElement(i);
                // Indices are written in the order nNearest returns them; a count above the cloud
                // size was already capped, e.g. N = 10 with 4 cloud vectors asks for 4.
                foreach (int pi in nearest_indexes)
                {
                    indices.Add(new GH_Integer(pi), new_path);
                }
            }
            // The single output holds indices only; the matching Cloud vectors can be looked up by
            // branch index.
            DA.SetDataTree(0, indices);
        }

        #endregion
    } // end class
}
