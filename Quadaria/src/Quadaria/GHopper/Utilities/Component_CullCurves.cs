/*
 * Removes curves from a data tree when they run close to a curve in another branch, or to a
 * non-adjacent curve in the same branch. Each curve is sampled at a fixed number of parameter
 * positions. All samples go into one feb.NKDTree in branch-then-item order. A second pass over the
 * same order queries each sample's neighbours within the limit distance. It marks a curve invalid
 * when a still-valid neighbour counts as foreign, and the surviving curves are written back under
 * their original paths.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using System.Windows.Forms;
using Grasshopper.Kernel.Parameters.Hints;
using Quadaria.Utilities;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Grasshopper.Kernel.Data;

namespace Quadaria.GHopper.Utilities
{
    public class Component_CullCurves      
    : GH_Component
    {
        /// <summary>
        /// Default culling radius, used when the limit distance input is unconnected.
        /// </summary>
        private static double default_limit_dist = 0.05;
        private static int default_nsamples = 3;

        public Component_CullCurves()
          : base(
              Properties.Resources._CullCurves_Quadaria3D_,
              Properties.Resources._CullCurves,
              Properties.Resources._RemoveCurvesFromTheBranchOfADataTreeWhichAreCloserThanLDistToACurveFromAnotherBranch,
              CategoryName.name(),
              SubCategoryName.utilities())
        {
            Hidden = true;
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("{2A76ED7F-1026-4D3F-BA7C-F241C53A2032}"); }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.CullCurves;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // 0 curves
            pManager.AddCurveParameter(
                Properties.Resources._Curves, 
                Properties.Resources._C, 
                Properties.Resources._InputListOfListOfCurvesToBeCulled,
                GH_ParamAccess.tree);
            // 1 limit dist
            pManager.AddNumberParameter(
                Properties.Resources._LimitDistance, 
                Properties.Resources._LDist, 
                Properties.Resources._LimitDistanceForRemovingNeighboringCurves,
                GH_ParamAccess.item,
                default_limit_dist);
            Params.Input[1].Optional = true;
            // 2 n samples
            pManager.AddIntegerParameter(
                Properties.Resources._NumberOfSamplePoints, 
                Properties.Resources._NSamples, 
                Properties.Resources._NumberOfEquidistantSamplePointsAlongCurveForTestingProximity
                + "Minimum is one.",
                GH_ParamAccess.item,
                default_nsamples);
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // 0 curves
            pManager.Register_CurveParam(
                Properties.Resources._Curves, 
                Properties.Resources._C, 
                Properties.Resources._CulledCurves);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var gh_curves = new GH_Structure<GH_Curve>();
            if (!DA.GetDataTree(0, out gh_curves)) { return; }

            GH_Number gh_limit_dist = new GH_Number(default_limit_dist);
            DA.GetData(1, ref gh_limit_dist);
            double limit_dist = gh_limit_dist.Value;

            GH_Integer gh_nsamples = new GH_Integer(default_nsamples);
            DA.GetData(2, ref gh_nsamples);
            // Zero or negative counts fall back to one sample, so -4 gives a single sample at the
            // midpoint of the curve's parameter range.
            int nsamples = gh_nsamples.Value > 0 ? gh_nsamples.Value : 1;
            double d_samples = 1.0 / nsamples;
            // Samples sit at interval midpoints of the curve parameter. Example: n = 3 gives 1/6,
            // 1/2 and 5/6. These normalized values are mapped onto each curve's domain before
            // sampling.
            double first = 0.5 * d_samples;
            List<double> cps = new List<double>(nsamples);
            while (first < 1.0)
            {
                cps.Add(first);
                first += d_samples;
            }

            // collect points along curves
            var kd_tree = new feb.NKDTree(gh_curves.DataCount * nsamples);
            var curve_is_valid = new List<bool>(gh_curves.DataCount);
            var path_indices = new List<int>(gh_curves.DataCount);
            var ind_on_path = new List<int>(gh_curves.DataCount);

            for (int i_p = 0; i_p < gh_curves.Branches.Count; i_p++)
            {
                for (int i_b = 0; i_b < gh_curves.Branches[i_p].Count; i_b++)
                {
                    GH_Curve curve = gh_curves.Branches[i_p][i_b];
                    foreach (double cp in cps)
                    {
                        Point3d p = curve.Value.PointAt(curve.Value.Domain.ParameterAt(cp));
                        kd_tree.insert(p.X, p.Y, p.Z);
                    }
                    path_indices.Add(i_p);
                    ind_on_path.Add(i_b);
                    curve_is_valid.Add(true);
                }
            }
            // order() is called once, after all inserts and before any rNearest query.
            kd_tree.order();

            // cull curves
            DataTree<Curve> curves = new DataTree<Curve>();

            // n_point is the running curve number, not a point index; it advances once per curve
            // so it stays aligned with the lists filled in the first pass.
            int n_point = 0;
            for (int i_p = 0; i_p < gh_curves.Branches.Count; i_p++)
            {
                GH_Path path = gh_curves.Paths[i_p];
                for (int i_b = 0; i_b < gh_curves.Branches[i_p].Count; i_b++)
                {
                    GH_Curve gh_curve = gh_curves.Branches[i_p][i_b];
                    foreach (double cp in cps)
                    {
                        Point3d point_on_curve = gh_curve.Value.PointAt(gh_curve.Value.Domain.ParameterAt(cp));
                        foreach (int index in 
                            kd_tree.rNearest(
                                point_on_curve.X,
                                point_on_curve.Y,
                                point_on_curve.Z,
                                limit_dist))
                        {
                            // Integer division maps a sample index back to its curve, so with 3
                            // samples index 7 belongs to curve 2.
                            int i_c = index / nsamples;
                            // Only still-valid curves can cause culling. Curves are visited in
                            // order, so of two close curves in different branches the earlier one
                            // is removed. The later one survives because by then its partner is
                            // already invalid.
                            if (curve_is_valid[i_c])
                            {
                                // A curve always finds its own samples at distance zero with the
                                // same path and index, so it never culls itself. Direct neighbours
                                // in the same branch, with an index difference of 1, are tolerated
                                // too.
                                if (
                                    path_indices[i_c] != i_p
                                    || Math.Abs(ind_on_path[i_c] - ind_on_path[n_point]) > 1)
                                {
                                    curve_is_valid[n_point] = false;
                                    // The break leaves only the neighbour loop; the remaining
                                    // samples are still queried but cannot restore the curve.
                                    break;
                                }
                            }
                        }
                    }
                    // Kept curves go under their original path, so a branch whose curves were all
                    // removed gets no entries.
                    if (curve_is_valid[n_point])
                    {
                        curves.Add(gh_curve.Value, path);
                    }
                    ++n_point;
                }
            }

            DA.SetDataTree(0, curves);
        }
    }
}
