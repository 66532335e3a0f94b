/*
 * Computes utilization for every element and every load case as [load case][element][values], with
 * elements in model.elems order. Elastic or plastic sizing is chosen by elast_design, built once
 * over the updated response, and then queried per beam and load case. Beams give one value,
 * membranes give their own per-section list, and any other element gets an empty list so indices
 * stay aligned. If member forces are not ready, the result is an empty list rather than null.
 */
using Quadaria.Elements;
using Quadaria.Models;

using System.Collections.Generic;

namespace Quadaria.Results.Deprecated
{
    public class Component_Utilization_depr
    {
        public static void solve(Model model, int res_num, bool elast_design,
           out List<List<List<double>>> model_util)
        {
            model.check_results_availability();

            feb.Deform deform = new feb.Deform(model.febmodel);
            feb.Response response = new feb.Response(deform);
            response.update();

            model_util = new List<List<List<double>>>(model.lcActivation.NumberOfLoadCases);

            if (!model.febmodel.memberForcesReady()) return;

            feb.ElemSLDimElastic sl;
            if (elast_design)
            {
                sl = new feb.ElemSLDimElastic(model.febmodel, response, 0, 0, res_num);
            }
            else
            {
                // The plastic variant is stored in the elastic-typed variable, so both branches
                // use the same utilization call below.
                sl = new feb.ElemSLDimPlastic(model.febmodel, response, 0, 0, res_num);
            }

            for (int lc_ind = 0; lc_ind < model.lcActivation.NumberOfLoadCases; ++lc_ind)
            {
                List<List<double>> sections = new List<List<double>>(model.elems.Count);
                for (int i = 0; i < model.elems.Count; ++i)
                {
                    List<double> res = new List<double>();
                    if (model.elems[i] is ModelBeam)
                    {
                        res.Add(sl.utilization(model.elems[i].fe_id, model.elems[i].canBuckle, lc_ind));
                    }
                    else if (model.elems[i] is ModelMembrane)
                    {
                        res = (model.elems[i] as ModelMembrane).utilization(model, lc_ind);
                    }
                    sections.Add(res);
                }

                model_util.Add(sections);
            }

            // Keeps the sizing object, response and deform reachable until all load cases are
            // done.
            System.GC.KeepAlive(sl);
            System.GC.KeepAlive(response);
            System.GC.KeepAlive(deform);
        }
    }
}
