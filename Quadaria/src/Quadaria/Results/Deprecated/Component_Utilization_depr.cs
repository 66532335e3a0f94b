/*
 * Computes utilization values for every element in every load case of a model whose finite-element
 * results are ready. It builds a deformation and a response from the model's febmodel and
 * refreshes member forces. It then asks an elastic or plastic dimensioning object about beams, and
 * the shell element itself about shells. The result is indexed by load case, then element, then a
 * list of values.
 */
using System;
using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Elements;


namespace Quadaria.Results.Deprecated
{
    public class Component_Utilization_depr
    {

        /// <summary>
        /// Utilization for all elements for each load case.
        /// throws if there are no displacements.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="res_num"></param>
        /// <param name="elast_design"></param>
        /// <param name="model_util"></param>
        public static void solve(
          Models.Model model,
          UInt32 res_num,
          bool elast_design,
          out List<List<List<double>>>
            model_util)
        {
            // Throws instead of returning an empty result when displacements are missing, so
            // callers must catch.
            if (model.febmodel == null || !(model.febmodel.displacementsReady()))
                throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");

            feb.Deform def = new feb.Deform(model.febmodel);
            feb.Response resp = new feb.Response(def);

            resp.updateMemberForces();

            // Created before the member-force check, so the out list is empty but not null when
            // member forces are unavailable.
            model_util = new List<List<List<double>>>(model.numLC);

            if (!(model.febmodel.memberForcesReady()))
                return;

            // ElemSLDimPlastic is stored in an ElemSLDimElastic variable, so it derives from it.
            // The sample count is passed as a double.
            feb.ElemSLDimElastic bsf;
            if (elast_design)
                bsf = new feb.ElemSLDimElastic(resp, 0, 0, (double)res_num);
            else
                bsf = new feb.ElemSLDimPlastic(resp, 0, 0, (double)res_num);
            for (int iLC = 0; iLC < model.numLC; iLC++)
            {
                List<List<double>> elen_util = new List<List<double>>(model.elems.Count);
                for (int i = 0; i < model.elems.Count; i++)
                {
                    // Elements that are neither beams nor shells get an empty list, so index i
                    // still lines up with model.elems[i].
                    List<double> util = new List<double>();
                    if (model.elems[i] is ModelBeam)
                    {
                        util.Add(bsf.utilization(
                          model.elems[i].fe_id,
                          model.elems[i].canBuckle,
                          (uint)iLC));
                    }
                    else if (model.elems[i] is Quadaria.Elements.ModelShell)
                    {
                        util = (model.elems[i] as Quadaria.Elements.ModelShell).utilization(model, iLC);
                    }
                    elen_util.Add(util);
                }
                model_util.Add(elen_util);
            }
            bsf.Dispose();
            resp.Dispose();
            def.Dispose();
        }
    }
}
