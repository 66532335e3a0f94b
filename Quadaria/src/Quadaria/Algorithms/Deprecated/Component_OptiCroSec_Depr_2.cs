/*
 * Picks, for chosen elements or element groups, cross sections from a supplied candidate list by
 * running a feb sizing optimizer on a copy of the model, then writes the picked cross sections
 * back into that copy. solve turns the candidates into feb cross sections grouped by family
 * (groupCrossSections), registers single elements and element groups with the designer, optimizes,
 * recomputes displacements and member forces, and collects each load case's maximum displacement
 * and compliance. It then maps the optimizer's pool indices back to cloned CroSec objects in
 * model.crosecs. Both helpers run before designer.optimize, since they feed the designer and tag
 * FE cross sections with family numbers.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms.Deprecated {
    /// <summary>
    /// This class is the component of the optimization of cross sections of selected elements
    /// of the model.
    /// </summary>
    public class Component_OptiCroSec_Depr_2 {
        /// <summary>
        /// Results leave only through the out parameters; model is a clone of in_model and every
        /// later change is made on it. Failures in the optimizer and in the response update are
        /// rethrown with fixed messages.
        /// </summary>
        public static void solve(Model in_model,
         int n_samples,
         bool elast_design, int uls_iter, int sls_iter,
         double max_deform,
         List<string> elem_ids, List<string> elem_grp_ids, List<CroSec> in_crosec,
         out List<double> max_displacements, out List<double> compliances, out string message, out Model model) {
            // A single candidate leaves nothing to choose, so it is rejected. An empty list passes
            // here but fails later in groupCrossSections, because no element can then match a
            // given family.
            if (in_crosec.Count == 1)
                throw new Exception("There is only one cross section in input-plug 'CroSecs' to select from." +
                 " Define a list of cross sections for the optimizer to select from.");

            message = "";

            // All later steps use model only; deepCloneFEModel is called on it before any feb
            // object is built from model.febmodel.
            model = (Model)in_model.Clone();
            model.deepCloneFEModel();

            #region crosecs
            feb.VectCroSec fecrosecs = groupCrossSections(model, in_crosec);
            #endregion

            #region start analysis
            feb.Deform deform = new feb.Deform(model.febmodel);
            feb.Response response = new feb.Response(deform);

            feb.ElemSLDimElastic designer;
            // The sample count is the absolute value of n_samples with a floor of 2: -5 gives 5,
            // while 0 or 1 give 2. The iteration counts likewise lose their sign.
            uint n_exploration = Math.Max(2, (uint)Math.Abs(n_samples));
            // The plastic designer is stored in the variable typed ElemSLDimElastic, so the rest
            // of the method handles both designs alike.
            if (elast_design)
                designer = new feb.ElemSLDimElastic(response, (uint)Math.Abs(uls_iter), (uint)Math.Abs(sls_iter), 0, n_exploration);
            else
                designer = new feb.ElemSLDimPlastic(response, (uint)Math.Abs(uls_iter), (uint)Math.Abs(sls_iter), 0, n_exploration);

            designer.add(fecrosecs);
            designer.maxDeformationTarget(max_deform);

            addElementsToBeOptimized(model, elem_ids, designer);
            addGroupsToBeOptimized(model, elem_grp_ids, designer);

            double fail;
            try {
                // A nonzero return is reported in message as a count. Any exception is replaced by
                // a fixed message, which drops the original detail.
                fail = designer.optimize();
                if (fail != 0)
                    message += fail + " cross sections need to be bigger than their biggest family member.";
            } catch {
                throw new Exception("Could not optimize cross sections.");
            }

            // deformed model response
            try {
                // Displacements and member forces are recomputed with the optimized cross
                // sections, so the maximum displacements and compliances below reflect the result.
                response.updateNodalDisplacements();
                response.updateMemberForces();
            } catch {
                throw new Exception("Could not calculate deformed model after optimization of cross sections.");
            }

            // Reset so that maxDisp becomes the maximum over this run's load cases; with numLC 0
            // it stays 0 and both lists stay empty.
            model.maxDisp = 0;

            max_displacements = new List<double>();

            compliances = new List<double>();
            for (int lc = 0; lc < model.numLC; ++lc) {
                double maxDisp_local = response.maxDisplacement(lc);

                model.maxDisp = Math.Max(model.maxDisp, maxDisp_local);
                max_displacements.Add(maxDisp_local);

                // The reported compliance is half of response.compliance: 12.0 from the response
                // gives 6.0.
                double compliance = 1.0 / 2.0 * response.compliance(lc);
                compliances.Add(compliance);
            }
            #endregion

            #region cache new cross sections on model
            // Maps a pool index (a position in in_crosec) to the index of its clone in
            // model.crosecs, with -1 meaning not yet cloned. Each candidate that is used is cloned
            // once and shared by every element it was picked for.
            int[] croSecPoolInd2MdlInd = new int[in_crosec.Count];
            for (int i = 0; i < croSecPoolInd2MdlInd.Length; ++i) {
                croSecPoolInd2MdlInd[i] = -1;
            }

            // copy all elements that have been used as exemplars as well as those that have not
            model.elems = new List<ModelElement>(model.elems);
            // Replacing both list objects means the entry replacements and additions below change
            // only these lists, even if Clone left the model sharing its lists with in_model.
            model.crosecs = new List<CroSec>(model.crosecs);

            for (int elemInd = 0; elemInd < model.elems.Count; ++elemInd) {
                ModelElement cme = model.elems[elemInd];
                // -1 means the designer did not size this element, so the element is left
                // unchanged.
                int crosecPoolInd = designer.crosecElemInd2PoolInd(cme.fe_id);

                if (crosecPoolInd != -1) {
                    CroSec mc;
                    // Example: elements 0 and 3 both get pool index 2. For element 0, in_crosec[2]
                    // is cloned, its element ids are cleared, and it is appended, storing its new
                    // index (say 5). Element 3 reuses index 5, so that cross section ends up with
                    // ids "0" and "3".
                    if (croSecPoolInd2MdlInd[crosecPoolInd] == -1) {
                        // clone CroSec
                        mc = (CroSec)in_crosec[crosecPoolInd].Clone();
                        mc.clearElemIds();
                        croSecPoolInd2MdlInd[crosecPoolInd] = mc.addTo(model.crosecs);
                    }

                    // reference cloned CroSec
                    int mInd = croSecPoolInd2MdlInd[crosecPoolInd];
                    model.crosecs[mInd].AddElemId("" + elemInd);

                    // clone and reference ModelElement
                    model.elems[elemInd] = (ModelElement)model.elems[elemInd].Clone();
                    // The element was cloned just before this, so the element object from the
                    // earlier list keeps its old cross section.
                    model.elems[elemInd].crossection = model.crosecs[mInd];
                }
            }
            #endregion

            // These disposals run only when no earlier step has thrown.
            deform.Dispose();
            response.Dispose();
            designer.Dispose();
        }

        #region internal functions
        /// <summary>
        /// Converts each candidate into one feb cross section, tags it with a family number and its
        /// position in in_crosec, then writes family numbers into the FE model's cross sections.
        /// Family numbers start at 1 in order of first appearance: families "A", "B", "A" become 1,
        /// 2, 1.
        /// </summary>
        private static feb.VectCroSec groupCrossSections(Model model, List<CroSec> in_crosec) {
            feb.VectCroSec fecrosecs = new feb.VectCroSec();
            Dictionary<string, int> croSecGroups = new Dictionary<string, int>();
            for (int i = 0; i < in_crosec.Count; ++i) {
                CroSec crosec = in_crosec[i];

                string msg;
                // Any candidate without resistance aborts the whole optimization with that
                // candidate's message.
                if (crosec.crossSectionHasNoResistance(out msg))
                    throw new Exception(msg);

                string familyId = crosec.familyID;
                int persFamilyID;
                if (croSecGroups.ContainsKey(familyId))
                    persFamilyID = croSecGroups[familyId];
                else {
                    persFamilyID = croSecGroups.Count + 1;
                    croSecGroups[familyId] = persFamilyID;
                }

                feb.ElementCroSec felemcrosec = crosec.FECroSecs(persFamilyID)[0];
                // ind is set to the candidate's position i; solve indexes in_crosec with the pool
                // index returned by crosecElemInd2PoolInd.
                felemcrosec.ind((uint)i);

                fecrosecs.Add(felemcrosec);
            }

            // At least one active element must have a cross section whose family is among the
            // candidates.
            bool noOtherGroups = true;
            foreach (ModelElement elem in model.elems) {
                if (elem.is_active && croSecGroups.ContainsKey(elem.crossection.familyID)) {
                    noOtherGroups = false;
                    break;
                }
            }
            if (noOtherGroups)
                throw new Exception("None of the elements in the model belongs to a cross section family given for optimization.");

            for (int i = 0; i < model.crosecs.Count; ++i) {
                int fid = 0;
                // TryGetValue leaves fid at 0 for families not among the candidates, so those
                // model cross sections get family 0. The index i into model.crosecs doubles as the
                // FE cross section index.
                croSecGroups.TryGetValue(model.crosecs[i].familyID, out fid);

                model.febmodel.elemCroSec((uint)i).family = fid;
            }

            return fecrosecs;
        }

        /// <summary>
        /// If any id string is non-empty, only the active elements selected by those strings are
        /// added, each on its own. If all strings are empty, or the list is empty, every active
        /// element is added. The flag noExemplars is true exactly when such a selection was given.
        /// </summary>
        private static void addElementsToBeOptimized(Model model, List<string> elem_ids, feb.ElemSLDimElastic designer) {
            bool noExemplars = false;

            foreach (string ids in elem_ids) {
                if (ids != "") {
                    noExemplars = true;
                    var set = model.element_selector.select(ids);
                    foreach (int elemInd in set) {
                        if (model.elems[elemInd].is_active)
                            designer.add(model.febmodel.element(model.elems[elemInd].fe_id), model.elems[elemInd].canBuckle);
                    }
                }
            }

            if (!noExemplars)
                foreach (ModelElement elem in model.elems)
                    if (elem.is_active)
                        designer.add(model.febmodel.element(elem.fe_id), elem.canBuckle);
        }

        /// <summary>
        /// Each non-empty id string forms one group that the designer sizes together. The group
        /// counts as able to buckle if any of its active members can. Inactive members are left
        /// out, and a group without active members is still added as an empty vector.
        /// </summary>
        private static void addGroupsToBeOptimized(Model model, List<string> elem_grp_ids, feb.ElemSLDimElastic designer) {
            foreach (string ids in elem_grp_ids) {
                if (ids != "") {
                    var set = model.element_selector.select(ids);
                    feb.VectElem vect_elems = new feb.VectElem();

                    bool canBuckle = false;
                    foreach (int elemInd in set) {
                        if (model.elems[elemInd].is_active) {
                            if (model.elems[elemInd].canBuckle)
                                canBuckle = true;

                            vect_elems.Add(model.febmodel.element(model.elems[elemInd].fe_id));
                        }
                    }
                    designer.add(vect_elems, canBuckle);
                }
            }
        }
        #endregion
    }
}
