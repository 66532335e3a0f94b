/*
 * Computes shell utilization for selected elements as one list per element, with one value per
 * underlying finite element. It throws when displacements are missing and returns an empty result
 * when member forces are missing. It evaluates all load cases, or only ret_lc_ind when that index
 * is zero or more. One action visitor collected for those load cases and one buckling-length
 * object are shared by every check. Each finite element is checked on its own through an elastic
 * cross-section state that also takes the membrane's canBuckle flag, and msg is always left empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Loads.Combination;

using Quadaria.Results.Deprecated;

namespace Quadaria.Results
{
    public class Component_Utilization_Shell_0_Deprecated
    {
        public static void solve(Model model, List<string> ret_elem_ids, int ret_lc_ind,
           out UtilizationResults_Shell model_util, out string msg)
        {
            msg = string.Empty;

            if ((model.febmodel == null) || (!model.febmodel.displacementsReady()))
            {
                throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");
            }

            feb.Deform deform = new feb.Deform(model.febmodel);
            feb.Response response = new feb.Response(deform);
            // The response is updated before the member-force check, and it is kept alive to the
            // end together with deform.
            response.update();

            model_util = new UtilizationResults_Shell();

            if (!model.febmodel.memberForcesReady()) return;

            // Create action visitor
            int start_lc = 0;
            int end_lc = model.lcActivation.NumberOfLoadCases;
            // A negative index selects all load cases and any other index selects only that one;
            // with 3 load cases, ret_lc_ind = 1 gives start 1 and end 2, while ret_lc_ind = 3
            // throws.
            if (ret_lc_ind >= 0)
            {
                if (ret_lc_ind >= model.lcActivation.NumberOfLoadCases)
                {
                    throw new Exception("Loadcase index " + ret_lc_ind + " is out of range.");
                }

                start_lc = ret_lc_ind;
                end_lc = ret_lc_ind + 1;
            }

            feb.VectIndexes loadcaseIndexes = new feb.VectIndexes();
            for (int i = start_lc; i < end_lc; ++i)
            {
                loadcaseIndexes.Add(i);
            }
            // Actions for the chosen load cases are collected over all elements once, and every
            // check below reads from this visitor.
            feb.ActionVisitor action_visitor = new feb.ActionVisitor(model.febmodel, loadcaseIndexes, 0);
            action_visitor.visit(model.febmodel.elements());

            // Create Buckling Length visitor
            feb.BucklingLength bucling_length = new feb.BucklingLength(model.febmodel);

            List<int> sel = model.element_selector.Select(ret_elem_ids);

            foreach (int i in sel)
            {
                // Inactive elements get a default entry, so result rows line up with sel.
                if (!model.elems[i].IsActive)
                {
                    model_util.addDefault();
                    continue;
                }

                // Non-membrane elements also get a default entry, so there is still one result row
                // per selected index.
                ModelMembrane m = model.elems[i] as ModelMembrane;
                if (m == null)
                {
                    // return default value
                    model_util.addDefault();
                    continue;
                }

                bool canBuckle = m.canBuckle;

                List<double> res = new List<double>();
                // A membrane's finite elements run from fe_ind_begin up to but not including
                // fe_ind_end; an empty range adds an empty list.
                for (int fei = m.fe_ind_begin; fei < m.fe_ind_end; ++fei)
                {
                    // Create substitution set
                    feb.VectElem sub_set = new feb.VectElem();
                    feb.Element el = model.febmodel.element(fei);
                    sub_set.Add(el);

                    feb.ElementCroSec cro = el.crosec();

                    // Create check criteria
                    feb.CroSecState check = new feb.ElasticCroSecState_EC3(sub_set, canBuckle);

                    double max_util = check.utilization(action_visitor, bucling_length, cro);

                    res.Add(max_util);

                    // GC.KeepAlive keeps these objects reachable until this point, so the garbage
                    // collector cannot reclaim them before the utilization call is done with them.
                    GC.KeepAlive(sub_set);
                    GC.KeepAlive(cro);
                    GC.KeepAlive(check);
                }

                model_util.util.Add(res);
            }

            // The shared objects are kept reachable until every selected element has been checked.
            GC.KeepAlive(bucling_length);
            GC.KeepAlive(action_visitor);
            GC.KeepAlive(response);
            GC.KeepAlive(deform);
        }
    }
}
