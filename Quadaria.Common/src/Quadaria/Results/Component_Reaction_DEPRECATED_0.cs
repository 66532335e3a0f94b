/*
 * Collects support reactions for every load case: each support's translational and rotational
 * reaction in its own local frame, per-load-case sums over all supports in the global frame, and
 * the positions of the supported nodes. Outputs are indexed as [load case][support] in
 * model.supports order, and pos uses that same order so its entries line up. Results must be
 * available, since check_results_availability runs before anything is read.
 */
using Quadaria.Geometry;

using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.Results.Deprecated;

namespace Quadaria.Results
{
    public class Component_Reaction_Deprecated_0
    {

        public static void solve(Models.Model model,
            out List<Point3> pos, out List<List<Vector3>> forces,
            out List<List<Vector3>> moments, out List<Vector3> sum_forces,
            out List<Vector3> sum_moments)
        {
            model.check_results_availability();

            sum_forces = new List<Vector3>(model.lcActivation.NumberOfLoadCases);
            sum_moments = new List<Vector3>(model.lcActivation.NumberOfLoadCases);
            forces = new List<List<Vector3>>(model.lcActivation.NumberOfLoadCases);
            moments = new List<List<Vector3>>(model.lcActivation.NumberOfLoadCases);
            for (int lc_ind = 0; lc_ind < model.lcActivation.NumberOfLoadCases; ++lc_ind)
            {
                var lc_forces = new List<Vector3>(model.supports.Count);
                var lc_moments = new List<Vector3>(model.supports.Count);
                // Each sum starts as a zero vector at index lc_ind, so the additions below
                // accumulate into this load case's slot.
                sum_forces.Add(new Vector3());
                sum_moments.Add(new Vector3());
                foreach (var support in model.supports)
                {
                    var trans = support.transReactForceLocal(model, new Loads.Combination.LoadCase(lc_ind, model));
                    var rot = support.rotReactForceLocal(model, new Loads.Combination.LoadCase(lc_ind, model));
                    lc_forces.Add(trans);
                    lc_moments.Add(rot);

                    // add to the sums
                    if (support.hasLocalCoosys)
                    {
                        // Local reactions are transformed into the global frame before summing so
                        // that supports with different frames add up correctly, while the
                        // per-support lists keep the local values.
                        sum_forces[lc_ind] += support.local_coosys.transformToGlobal(trans);
                        sum_moments[lc_ind] += support.local_coosys.transformToGlobal(rot);
                    }
                    else
                    {
                        sum_forces[lc_ind] += trans;
                        sum_moments[lc_ind] += rot;
                    }
                }
                forces.Add(lc_forces);
                moments.Add(lc_moments);
            }

            // One position per support, taken from the node the support refers to.
            pos = new List<Point3> (model.supports.Count);
            foreach (var support in model.supports)
            {
                pos.Add(model.nodes[support.node_ind].pos);
            }
        }
    }
}
