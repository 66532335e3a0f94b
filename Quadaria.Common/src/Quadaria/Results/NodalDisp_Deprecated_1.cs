/*
 * Reads global nodal translations and rotations from the solved model for every load case,
 * returned as [load case][node] in model.nodes order. Each value is copied component by component
 * into a Vector3, and check_results_availability runs before any state is read.
 */
using Quadaria.Geometry;

using System.Collections.Generic;

using Quadaria.Results.Deprecated;

namespace Quadaria.Results
{
    public class NodalDisp_Deprecated_1
    {
        public static void Solve(Models.Model model, out List<List<Vector3>> trans, out List<List<Vector3>> rotat)
        {
            model.check_results_availability();

            trans = new List<List<Vector3>>();
            rotat = new List<List<Vector3>>();
            for (var lc_ind = 0; lc_ind < model.lcActivation.NumberOfLoadCases; ++lc_ind)
            {
                var gh_trans = new List<Vector3>();
                var gh_rotat = new List<Vector3>();
                foreach (var node in model.nodes)
                {
                    // The state is looked up by the node's ind value, while the output order
                    // follows the iteration over model.nodes.
                    var res = model.febmodel.state(lc_ind).nodeState(node.ind);
                    var vt = res.disp_trans_global();
                    gh_trans.Add(new Vector3(vt.x(), vt.y(), vt.z()));
                    vt = res.disp_rotat_global();
                    gh_rotat.Add(new Vector3(vt.x(), vt.y(), vt.z()));
                }
                trans.Add(gh_trans);
                rotat.Add(gh_rotat);
            }
        }
    }
}
