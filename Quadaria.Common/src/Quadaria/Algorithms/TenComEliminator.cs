/*
 * Removes straight-line elements from a copy of the model, one batch at a time. It stops when no
 * candidate carries axial force of the sign that should not survive, when the iteration limit is
 * reached, or when the run is cancelled. elementsToBeProcessed picks the candidates, solve checks
 * the licence, and solveLicensed prepares the copy and picks the load cases. eliminateElements
 * repeats a linear analysis, ranks the candidates by their extreme axial force over those load
 * cases and deactivates the highest-ranked ones. A final DeformThII analysis on the reduced model
 * gives the peak displacement, and each element's active flag is returned in model order.
 */
using feb;
using Quadaria.Elements;
using Quadaria.Elements.States.Selectors;
using Quadaria.Licenses;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LoadCaseCombination = Quadaria.Loads.Combination.LoadCaseCombination;
using Model = Quadaria.Models.Model;
using License = Quadaria.Licenses.License;

namespace Quadaria.Algorithms {
    public static class TenComEliminator {
        /// <summary>
        /// Ids are element selector strings; blank ones are ignored, and if all are blank or the
        /// list is empty, every active straight-line element is taken; inactive elements and other
        /// element types are always left out.
        /// </summary>
        public static List<ModelElementStraightLine> elementsToBeProcessed(
            Model model, List<string> elem_ids) {
            List<ModelElementStraightLine> elements = new List<ModelElementStraightLine> { };
            bool elementIdsFound = false;
            // only those elements that are requested by elementIds are included...
            foreach (string elems in elem_ids) {
                if (elems == string.Empty) continue; // empty strings yield empty indexes
                elementIdsFound = true;
                // An element matched by more than one id is added once per match.
                IEnumerable<int> indexes = model.element_selector.Select(elems);
                foreach (int k in indexes) {
                    ModelElement el = model.elems[k];
                    if (!el.IsActive) continue;// element has allready been eliminated
                    if (!(el is ModelElementStraightLine 
                        aElement)) continue; // maybe contact elements were indexed
                        elements.Add(aElement);
                }
            }
            if (elementIdsFound == true) return elements;
            // ... otherwise all elements are included...
            foreach (ModelElement aElement in model.elems) {
                if (!aElement.IsActive) continue;
                if (!(aElement is ModelElementStraightLine 
                    curveElement)) continue;
                    elements.Add(curveElement);
            }
           
            return elements;
        }

        public static void solve(
                // input
                Model inModel, int maxIter, List<string> elemIds, string lcCombiName,
                bool comprSurvives,
                Action<double> reportProgress, CancellationToken cancellationToken,
                // output
                out double maxDisp, out List<Boolean> isActive, out Model model) {
            // check license
            bool licensed = License.license_is_valid(inModel, out string info);
            if (!licensed)
                throw new Exception(info);
            solveLicensed(inModel, maxIter, elemIds, lcCombiName, comprSurvives, reportProgress, cancellationToken,
                out maxDisp, out isActive, out model);
        }

        /// <summary>
        /// The elimination that solve runs once the licence check has passed.
        /// </summary>
        internal static void solveLicensed(Model inModel, int maxIter, List<string> elemIds, string lcCombiName,
                bool comprSurvives, Action<double> reportProgress, CancellationToken cancellationToken,
                out double maxDisp, out List<Boolean> isActive, out Model model) {

            // prepare calculation
            model = inModel.Clone();
            model.cloneElements();
            model.deepCloneFEModel();
            // The FE model's stored states are cleared before this run's loads and supports are
            // added.
            model.febmodel = model.febmodel.clear_states_collection();
            ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);
            List<ModelElementStraightLine> elimElements =
                                elementsToBeProcessed(model, elemIds);

            if (model.lcActivation.LoadCaseCombinations.Count == 0)
                throw new Exception("There are no calculated load case combinations present in the model.");

            (LoadCaseCombination lcc, IEnumerable<int> lccIndexes) =
                StateSelectorFactory.SelectLoadCases(lcCombiName, model);

            eliminateElements(
                max_iter: maxIter, lcc: lcc, lccIndexes: lccIndexes,
                model: model, elim_elements: elimElements, compr_survives: comprSurvives,
                reportProgress: reportProgress, cancellationToken:cancellationToken,
                max_disp: out maxDisp);

            // isActive covers every model element, not only the candidates.
            isActive = new List<bool>(model.elems.Count);
            foreach (ModelElement e1d in model.elems)
                isActive.Add(e1d.IsActive);


            model.result_type = "LoadCase";
            model.dp.SetDisplayLoadCase(model,
                model.lcCombinationCollection.OrderedLoadCaseCombinations
                        .Select(i => i.Name).First());
        }
        private static void eliminateElements(
                //input
                int max_iter, LoadCaseCombination lcc, IEnumerable<int> lccIndexes,
                Model model, List<ModelElementStraightLine> elim_elements,
                bool compr_survives,
                Action<double> reportProgress, CancellationToken cancellationToken,
                //output
                out double max_disp) {

            max_disp = 0.0;
            double sectLength = model.dp.basic.maxSectLength;
            int elementSectNumber = model.dp.beam.elementSectNumber;

            // An empty selection means all load cases of the combination; any index past its last
            // case throws.
            if (!lccIndexes.Any())
                lccIndexes = Enumerable.Range(0, lcc.LoadCases.Count).ToList();
            if (lccIndexes.Max() >= lcc.LoadCases.Count) {
                throw new Exception("The load-case-combination '" 
                    + lcc.Name + "' has only "
                    + lcc.LoadCases.Count.ToString() + " load-cases, but the index "
                    + lccIndexes.Max().ToString() + " was requested.");
            }
            List<StateElement1DSelectorIndex> ses = lccIndexes
                .Select(lcInd => new StateElement1DSelectorIndex(model, lcc, lcInd))
                .ToList();

            // Each pass solves the current model again, so forces redistribute after every
            // removal.
            for (int i = 0; i < max_iter; i++) {
                reportProgress((double)i / max_iter);
                if (cancellationToken.IsCancellationRequested)
                    break;

                Deform deform = new Deform(model.febmodel);
                Response response = new Response(deform);
                Utils.handleError(response.update(), deform);
                List<Tuple<double, ModelElement>> prevalence_list = new List<Tuple<double, ModelElement>>();


                foreach (ModelElementStraightLine element in elim_elements) {
                    if (element.IsActive == false) continue; // element has allready been eliminated
                    // nmin and nmax become the extreme axial forces of the element over the chosen
                    // load cases.
                    double nmin = double.MaxValue, nmax = double.MinValue;
                    foreach (StateElement1DSelectorIndex ss in ses) {
                        element.resultantCroSecForces(
                            model, ss, sectLength, elementSectNumber, out double n , out _ , out _);
                        nmin = nmin < n ? nmin : n;
                        nmax = nmax > n ? nmax : n;
                    }
                    // With compr_survives, elements with a positive maximum force are ranked by
                    // that maximum; otherwise those with a negative minimum are ranked by its
                    // magnitude.
                    if (compr_survives) {
                        if (nmax > 0.0)
                            prevalence_list.Add(new Tuple<double, ModelElement>(nmax, element));
                    } else {
                        if (nmin < 0.0)
                            prevalence_list.Add(new Tuple<double, ModelElement>(-nmin, element));
                    }
                }
                if (prevalence_list.Count == 0)
                    break;

                // Spreads the removals over the passes left: 30 candidates with max_iter 10 give
                // 30/10 = 3 at the first pass, never fewer than 1, and at the last pass, where
                // max_iter − i is 1, all remaining candidates.
                int element_to_be_deactivated_count = prevalence_list.Count / (max_iter - i);
                element_to_be_deactivated_count = element_to_be_deactivated_count > 0
                    ? element_to_be_deactivated_count : 1;
                if (cancellationToken.IsCancellationRequested)
                    break;

                // Sorted in descending order of the ranking value, so the first entries are
                // removed.
                prevalence_list.Sort((p1, p2) => p2.Item1.CompareTo(p1.Item1));

                // elements with the biggest compression are to be deactivated
                for (int j = 0; j < element_to_be_deactivated_count; j++)
                    prevalence_list[j].Item2.set_is_active(model, false, true);
                model.febmodel.touch();
                GC.KeepAlive(deform);
                GC.KeepAlive(response);
            }

            // Runs after any exit from the loop, including cancellation or an empty candidate
            // list, so max_disp always belongs to the final set of active elements.
            Deform deformTh2 = new DeformThII(model.febmodel);
            Response responseTh2 = new Response(deformTh2);
            Quadaria.Utilities.Utils.handleError(responseTh2.update(), deformTh2);
            max_disp = responseTh2.maxDisplacement(1);
            model.dp.SetDisplayLoadCase(model, (string)null);

            GC.KeepAlive(deformTh2);
            GC.KeepAlive(responseTh2);
        }
    }
}
