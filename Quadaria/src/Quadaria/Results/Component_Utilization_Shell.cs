/*
 * Computes an elastic Eurocode 3 utilization for each finite element of the active selected shell
 * elements of a calculated model and returns the values grouped per shell in a
 * UtilizationResults_Shell object. Member forces are updated through feb.Deform and feb.Response,
 * actions for the chosen load cases are gathered by a feb.ActionVisitor, and buckling lengths come
 * from a feb.BucklingLength. All four are disposed at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.Supports;
using Quadaria.Results;
using Quadaria.GHopper.Models;
using Quadaria.Algorithms;
using Quadaria.Materials;
using Quadaria.Support;
using Quadaria.GHopper.Support;
using Quadaria.CrossSections;
using Quadaria.Displacements;

namespace Quadaria.Results
{
    public class Component_Utilization_Shell
    {
        public static void solve(
         Model model,
         List<string> ret_elem_ids,
         int ret_lc_ind,
         out UtilizationResults_Shell model_util,
         out string msg
        )
        {
            msg = "";

            if (model.febmodel == null || !model.febmodel.displacementsReady())
                throw new Exception("There are no calculated results available for the model. " +
                                    "Did you forget to calculate the model?");

            // construct the visitor stuff
            //
            feb.Deform fd = new feb.Deform(model.febmodel);
            feb.Response fr = new feb.Response(fd);
            fr.updateMemberForces();

            model_util = new UtilizationResults_Shell();
            if (!model.febmodel.memberForcesReady())
                return;

            // Select loadcases
            //
            int lc_min = 0;
            int lc_max = model.numLC;
            // A negative index selects all load cases, while a non-negative one must be below
            // numLC or an exception is thrown. For example, with numLC = 2, index 1 selects only
            // load case 1.
            if (ret_lc_ind >= 0)
            {
                if (ret_lc_ind >= model.numLC)
                    throw new Exception("Loadcase index " + ret_lc_ind + " is out of range.");
                lc_min = ret_lc_ind;
                lc_max = ret_lc_ind + 1;
            }
            feb.VectSizeT loadcases = new feb.VectSizeT();
            for (uint i = (uint)lc_min; i < lc_max; i++)
                loadcases.Add(i);

            // Select load factors per loadcase
            feb.ActionVisitor av = new feb.ActionVisitor(loadcases, 0);
            av.visit(model.febmodel.elements());

            var bl = new feb.BucklingLength(model.febmodel);

            List<int> elem_ids = model.element_selector.select(ret_elem_ids);
            foreach (int eid in elem_ids)
            {
                if (model.elems[eid].is_active)
                {
                    // Elements that are inactive or not a ModelShell are skipped, so
                    // model_util.util holds one inner list per active selected shell.
                    ModelShell sm = model.elems[eid] as ModelShell;
                    if (sm != null)
                    {
                        double epsilon = Math.Sqrt(235000 / model.elems[eid].material.fy);
                        bool canbuckle = sm.canBuckle;
                        var iattrs = new List<double>();
                        // Each shell covers the finite element indices from fe_ind_begin up to but
                        // excluding fe_ind_end. For example, begin 10 and end 14 give four
                        // utilizations, for elements 10 to 13, in that order.
                        for (uint pi = sm.fe_ind_begin; pi < sm.fe_ind_end; pi++)
                        {
                            // Single Shell Member
                            feb.VectElem felems = new feb.VectElem();
                            felems.Add(model.febmodel.element(pi));
                            feb.ElementCroSec prop = felems[0].crosec();

                            feb.CroSecState cs = new feb.ElasticCroSecState_EC3(felems, canbuckle);

                            var utilization = cs.utilization(av, bl, prop);

                            iattrs.Add(utilization);

                            // The wrappers created for each finite element are disposed inside the
                            // loop, before the next element is read.
                            felems.Dispose();
                            prop.Dispose();
                            cs.Dispose();
                        }
                        model_util.util.Add(iattrs);
                    }
                }
            }

            bl.Dispose();
            av.Dispose();
            fr.Dispose();
            fd.Dispose();
        }
    }
}
