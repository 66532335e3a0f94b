using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using feb;

namespace Quadaria.Algorithms
{
    public class Component_TenComEliminator
    {

        public static void solve
            ( Model in_model, int max_iter, List<string> elem_ids, 
            int lc_num, bool compr_survives, out double max_disp,
            out List<bool> is_active, out Model model )
        {
            // clone the input model
            model = (Model)in_model.Clone();

            // clone all model elements
            model.cloneElements();
            model.deepCloneFEModel();

            // isolate al elements that are to be eliminated
            var elim_elements = 
                elementsToBeProcessed(model, elem_ids);

            // Sanity checking
            if (lc_num >= model.numLC)
                throw new Exception("Load case index (zero based) is out of range. Number of load cases " +
                    "present in the model: " + model.numLC);

            eliminateElements(max_iter, lc_num, model, elim_elements, compr_survives, out max_disp);

            // extract the eliminiation status from the finite element model
            is_active = new List<bool>(model.elems.Count); 
            foreach (var item in model.elems)
            {
                is_active.Add(item.is_active);
            }
        }

        /// <summary>
        /// Returns a list of pointers to the straight-line elements of the truss model 
        /// who are both active and are specified by the given element identifiers.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="elem_ids"></param>
        /// <returns></returns>
        protected static List<ModelElementStraightLine> elementsToBeProcessed
            ( Model model, List<string> elem_ids )
        {
            List<ModelElementStraightLine> result =
                new List<ModelElementStraightLine>();

            bool selection = false;
            // Get elements slated for elimination:
            foreach (var item in elem_ids)
            {
                if (item != "")
                {
                    selection = true;
                    var ixs = model.element_selector.select(item);
                    foreach (var ix in ixs)
                    {
                        if (model.elems[ix].is_active)
                        {
                            ModelElementStraightLine sle =
                                model.elems[ix] as ModelElementStraightLine;
                            if (sle != null) result.Add(sle);
                        }
                    }
                }
            }

            if ( !selection )
            {
                // no element identifier specified. All straight-line
                // elements considered for elimination.
                foreach (var el in model.elems)
                {
                    if (el.is_active)
                    {
                        ModelElementStraightLine sle =
                            el as ModelElementStraightLine;
                        if (sle != null) result.Add(sle);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Iteratively deactivates the elements of {elim_elements} with the largest tensile forces
        /// (or compressive forces if compression elements are not to survive).
        /// </summary>
        /// <param name="max_iter">the maximum number of iterations in the removal process</param>
        /// <param name="lc_num">load case number</param>
        /// <param name="model">the finite element model</param>
        /// <param name="elim_elements">the group of elements slated for elimination</param>
        /// <param name="compr_survives">determines whether compressional elements survive</param>
        /// <param name="max_disp">the maximum nodal displacement at the end of the process</param>
        private static void eliminateElements
            ( int max_iter, int lc_num, Model model, List<ModelElementStraightLine> elim_elements,
              bool compr_survives,
              out double max_disp)
        { 
            max_disp = 0;

            for (int h = 0; h < max_iter; h++)
            {
                Deform deform = new Deform(model.febmodel);
                feb.Response response = new feb.Response(deform);
                Utils.handleError(response.updateNodalDisplacements(), deform);
                Utils.handleError(response.updateMemberForces(), deform);

                double anm;
                double shear;
                double bending;

                // candidates for removal together with the magnitude of their axial force
                List<Pair<double, ModelElement>> candidates = new List<Pair<double, ModelElement>>();
                foreach (var el in elim_elements)
                {
                    if (el.is_active)
                    {
                        el.resultantCroSecForces(model, lc_num, out anm, out shear, out bending);

                        if (compr_survives)
                        {
                            if (anm >= 0)
                                candidates.Add(new Pair<double, ModelElement>(anm, el));
                        }
                        else if (anm <= 0)
                        {
                            candidates.Add(new Pair<double, ModelElement>(-anm, el));
                        }
                    }
                }

                if (candidates.Count == 0)
                    break;

                // remove a share of the candidates, those with the largest forces first
                int ind_to_kill = candidates.Count / (max_iter - h);
                ind_to_kill = (ind_to_kill > 0) ? ind_to_kill : 1;
                candidates.Sort((p1, p2) => p2.First.CompareTo(p1.First));
                for (int l = 0; l < ind_to_kill; l++)
                    candidates[l].Second.set_is_active(model, false);

                // rebuild the model for next run:
                model.febmodel.touch();
                deform.Dispose();
                response.Dispose();
            }
            { // Get output 
                Deform deform = new DeformThII(model.febmodel);
                feb.Response response = new feb.Response(deform);
                Utils.handleError(response.updateNodalDisplacements(), deform);
                Utils.handleError(response.updateMemberForces(), deform);     
                max_disp = response.maxDisplacement();
                deform.Dispose();
                response.Dispose();
            }
        }
    }
}
