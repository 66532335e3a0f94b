/*
 * This Grasshopper component finds, for each search point, cloud points that are among its N
 * nearest, within a limit distance, or both. Cloud points go into a kd-tree in list order. The
 * indices the tree returns are therefore used as positions in the cloud list, both to fetch points
 * and to compute distances. The N and distance inputs are passed through blowUp with the
 * search-point count and then read once per search point. Each search point gets its own output
 * branch of matching points, their cloud indices and their distances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Properties;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities
{
    public class Component_ClosestPoints : GH_Component
    {
        #region fields

        /// <summary>
        /// Defaults are one neighbor and a negative distance, which the search treats as "ignore
        /// distance".
        /// </summary>
        private static int default_neighbor_count = 1;
        private static double default_ldist = -1.0;

        #endregion

        #region Constructors

        public Component_ClosestPoints()
            : base(Resources._ClosestPoints_Quadaria3D_, Resources._CPs, Resources._ConnectsEachNodeToAGivenNumberOfNearestNeighborNodesOrNeighborsWithinASpecifiedDistance, CategoryName.name(),
                SubCategoryName.utilities())
        {
        }

        #endregion

        #region Members

        public override Guid ComponentGuid
        {
            get { return new Guid("{9297983B-C8F5-4987-AC0F-3493C1CF31EC}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary; }
        }

        protected override Bitmap Icon
        {
            get { return Resources.KDTree; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddPointParameter(Resources._Point, Resources._P, Resources._PointsToSearchFrom, GH_ParamAccess.list);
            pManager.AddPointParameter(Resources._Cloud, Resources._C, Resources._CloudOfPointsToSearch, GH_ParamAccess.list);
            pManager.AddIntegerParameter(Resources._NumberOfNeighbors, Resources._N, Resources._NumberOfNearestNeighborConnectionsForEachPointInput_minus_1IfNumberOfNeighborsNeedNotToBeConsidered,
                GH_ParamAccess.item, default_neighbor_count);
            Params.Input[1].Optional = true;
            pManager.AddNumberParameter(Resources._LimitDistance, Resources._LDist, Resources._LimitDistanceOfPointsToBeConsideredAsNeighborsForEachFromPointInput_minus_1IfDistanceBetweenNeighbor,
                GH_ParamAccess.item, default_ldist);
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.Register_PointParam(Resources._Points, Resources._P, Resources._ListOfListOfPointsOfInputCClosestToPointsInP);
            pManager.Register_IntegerParam(Resources._Index, Resources._I, Resources._IndexOfClosestPointsInC);
            pManager.Register_DoubleParam(Resources._Distance, Resources._D, Resources._DistanceBetweenPointsOfInputPAndC_I_);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // input
            List<GH_Point> points0 = new List<GH_Point>();
            // A missing or empty search-point list or cloud ends the solve with no outputs set.
            if (!DA.GetDataList(0, points0))
                return;
            if (points0.Count == 0)
                return;

            List<GH_Point> points1 = new List<GH_Point>();
            if (!DA.GetDataList(1, points1))
                return;
            if (points1.Count == 0)
                return;


            // N is read as a list. If nothing is read, a single default entry is used.
            List<GH_Integer> nbas_ = new List<GH_Integer>();
            if (!DA.GetDataList(2, nbas_))
                nbas_.Add(new GH_Integer(default_neighbor_count));

            // The loop below reads nbas_[i] for every search point, so after this call the list
            // must hold at least points0.Count entries.
            Quadaria.Utilities.Utils.blowUp(nbas_, points0.Count);

            List<double> lds_ = new List<double>();
            if (!DA.GetDataList(3, lds_))
                lds_.Add(default_ldist);

            Quadaria.Utilities.Utils.blowUp(lds_, points0.Count);

            // Building the nearest neighbor search tree.
            feb.NKDTree kdTree = new feb.NKDTree(points1.Count);
            for (int i = 0; i < points1.Count; i++)
            {
                Point3d p = points1[i].Value;
                kdTree.insert(p.X, p.Y, p.Z);
            }

            kdTree.order();


            // Performing the search for the listed input points.
            Grasshopper.Kernel.Data.GH_Path path = DA.ParameterTargetPath(0);
            DataTree<GH_Point> close_points = new DataTree<GH_Point>();
            DataTree<GH_Integer> indices = new DataTree<GH_Integer>();
            DataTree<GH_Number> distances = new DataTree<GH_Number>();

            for (int i = 0; i < points0.Count; i++)
            {
                // input point
                int nba = Math.Min(nbas_[i].Value, points1.Count);
                double ld = lds_[i];
                feb.VectIndexes nearest_indexes = new feb.VectIndexes();
                feb.VectIndexes radius_indexes = new feb.VectIndexes();
                Point3d p = points0[i].Value;
                // Each query runs only when its limit is positive. Otherwise its index list stays
                // empty.
                if (nba > 0) nearest_indexes = kdTree.nNearest(p.X, p.Y, p.Z, nba);
                if (ld > 0) radius_indexes = kdTree.rNearest(p.X, p.Y, p.Z, ld);
                // Update tree.
                Grasshopper.Kernel.Data.GH_Path new_path = path.AppendElement(i);
                // A negative distance uses the N nearest alone. Failing that, a negative N uses
                // everything within the distance alone. Otherwise both limits apply. If both are
                // negative, this branch runs with an empty nearest list and the output branch
                // stays empty.
                if (ld < 0)
                {
                    foreach (int p_index in nearest_indexes)
                    {
                        close_points.Add(points1[p_index], new_path);
                        indices.Add(new GH_Integer(p_index), new_path);
                        distances.Add(new GH_Number(p.DistanceTo(points1[p_index].Value)), new_path);
                    }

                }
                else if (nba < 0)
                {
                    foreach (int p_index in radius_indexes)
                    {
                        close_points.Add(points1[p_index], new_path);
                        indices.Add(new GH_Integer(p_index), new_path);
                        distances.Add(new GH_Number(p.DistanceTo(points1[p_index].Value)), new_path);
                    }
                }
                else
                { // Performing intersection search.
                    // Keeps nearest points that also lie within the distance, in nearest-list
                    // order; the dictionary serves only as a set. For example, N = 3 and LDist =
                    // 2.0 with nearest points at 1.0, 1.5 and 2.5 keeps the first two. A zero in
                    // either limit leaves one list empty, so nothing matches.
                    Dictionary<int, bool> mark = new Dictionary<int, bool>();
                    foreach (int p_index in radius_indexes)
                        mark[p_index] = true;
                    foreach (int p_index in nearest_indexes)
                        if (mark.ContainsKey(p_index))
                        {
                            close_points.Add(points1[p_index], new_path);
                            indices.Add(new GH_Integer(p_index), new_path);
                            distances.Add(new GH_Number(p.DistanceTo(points1[p_index].Value)), new_path);
                        }
                }
            }

            // All three trees share the same branch paths and item order, so item k of a branch
            // matches across point, index and distance outputs.
            DA.SetDataTree(0, close_points);
            DA.SetDataTree(1, indices);
            DA.SetDataTree(2, distances);
        }

        #endregion
    } // end class
}
