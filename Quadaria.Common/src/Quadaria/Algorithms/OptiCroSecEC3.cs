/*
 * Older EC3 cross-section optimizer that works on a clone of the model and uses every active load
 * case. It assigns materials to the candidate sections, builds the FE model with loads and
 * supports, sets up a feb.DeformThII deformation with a feb.Response and collects internal forces
 * for all load cases. Buckling lengths, an elastic or plastic EC3 checker and the candidate
 * families feed CSOptiElements, whose feb elements go into a feb.CSOptiModel driven by the same
 * response and forces. After optimizing, displacements and compliances are read from that
 * response, the sections are written back, a fresh deformation is computed and the first
 * combination is set for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Algorithms
{
    [Obsolete("OptiCroSecEC3 is obsolete. Use OptiCroSec instead.", false)]
    public static class OptiCroSecEC3
    {

        public static void solve(
          Models.Model in_model,
          int n_samples,
          bool elast_design,
          int uls_iter,
          int sls_iter,
          double max_deform,
          Vector3? max_deform_dir,
          double target_util,
          List<string> elem_ids,
          List<string> elem_grp_ids,
          IReadOnlyList<CroSec> inCrosec,
          bool bisection_search,
          double gamma_m0,
          double gamma_m1,
          bool swayFrame,
          out IReadOnlyList<double> max_displacements,
          out IReadOnlyList<double> compliances,
          out string message,
          out Models.Model model)
        {
            // check input data.
            if (inCrosec.Count == 1)
            {
                // A single candidate leaves no choice, so it is rejected before any work on the
                // model.
                throw new Exception(
                  $"There is only one cross section in input-plug 'CroSecs' to select from. Define a list of cross sections for the optimizer to select from.");
            }

            if (elem_ids.Count == 0)
            {
                // An empty id list receives one empty-string entry, which changes the caller's
                // list in place.
                elem_ids.Add(string.Empty);
            }

            // Initialized here because later steps only append to it.
            message = string.Empty;

            // clone the model
            model = in_model.Clone();
            model.cloneMaterialList();

            // setup cross sections for optimization
            foreach (var cs in inCrosec)
            {
                model.setCroSecMaterial(cs);
            }

            // create finite element model
            model.buildFEModel(true);
            // Uses the model's existing load-case activation, so loads come from every active
            // case.
            Models.ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

            int midsecSampling = 0;
            double minEleLength = 0.001; int maxThreads = 1; bool normalForcesOnly = false;
            feb.DeformThII deform = new feb.DeformThII(model.febmodel, midsecSampling, minEleLength, maxThreads, normalForcesOnly);
            feb.Response response = new feb.Response(deform);

            // A direction target is refused, even though the FE model has already been built on
            // the clone at this point.
            if (max_deform_dir != null)
            {
                throw new Exception("This version of the cross section optimizer is obsolete. Please use the newer one");
            }

            var croSecFamilies = new CroSecFamilies(model);
            croSecFamilies.build(inCrosec);

            var loadCaseInds = new feb.VectIndexes();
            // Every index of the current activation is checked and added, counting up from 0.
            for (int loadCaseInd = 0; loadCaseInd < model.lcActivation.NumberOfLoadCases; loadCaseInd++)
            {
                model.lcActivation.checkLoadCaseIndex(loadCaseInd);
                loadCaseInds.Add(loadCaseInd);
            }
            // Zero active load cases stop the run.
            if (loadCaseInds.Count == 0)
            {
                throw new Exception($"No load-cases selected for cross section optimization.");
            }

            // The sample count is made positive and at least 2: -1 and 0 become 2, -7 becomes 7.
            // updateFEModelState later receives the unadjusted n_samples.
            int nSamplesValid = Math.Max(2, Math.Abs(n_samples));
            var forces = new feb.CSForceCollection(model.febmodel, loadCaseInds, nSamplesValid);

            var _elementsGroupedByClass = new ElementsGroupedByClass(model);
            _elementsGroupedByClass.Build(elem_grp_ids, elem_ids);

            // zero buckling length for the elements that can not buckle.
            var bucklingLength = new feb.BucklingLength(model.febmodel); // every buckling length is set to its standard.
            foreach (var elem in _elementsGroupedByClass.AllOptiElems)
            {
                if (!elem.canBuckle)
                {
                    bucklingLength.zeroElementBucklingLength(elem.fe_ind_begin);
                }
            }

            // Add UtilCheckers (only EC3 for now)
            var utilChecker = new Dictionary<string, feb.UtilChecker>();
            if (elast_design)
            {
                utilChecker["EC3"] = new feb.UtilChecker_EC3_Elastic(bucklingLength, gamma_m0, gamma_m1, swayFrame);
            }
            else
            {
                utilChecker["EC3"] = new feb.UtilChecker_EC3_Plastic(bucklingLength, gamma_m0, gamma_m1, swayFrame);
            }

            var csOptiElements = new CSOptiElements();
            csOptiElements.build(model.febmodel, _elementsGroupedByClass, utilChecker, croSecFamilies, target_util);

            if (csOptiElements.elems.Count == 0)
            {
                throw new Exception("No elements have been selected for optimization. " +
                  "Do the cross section family names of the elements match those given in the cross section list?");
            }

            //ensure that number of iterations are positve
            uls_iter = uls_iter > 0 ? uls_iter : 0;
            // Negative iteration counts become 0.
            sls_iter = sls_iter > 0 ? sls_iter : 0;

            // setup optimization problem
            var febCSOptiModel = new feb.CSOptiModel(model.febmodel, response, forces, uls_iter, sls_iter, max_deform);
            foreach (var elem in csOptiElements.elems)
            {
                foreach (var celem in elem.FebCsOptiElems)
                {
                    febCSOptiModel.add(celem);
                }
            }

            // Solve the optimization problem
            try
            {
                int res = febCSOptiModel.optimize();
                // A positive result is the number of sections that would need to be larger than
                // the largest family member; it is reported in message but does not stop the run.
                if (res > 0)
                {
                    message += string.Empty + res.ToString() + " cross sections need to be bigger than their biggest family member.";
                }

                if (res < 0)
                {
                    // A negative result is negated and passed with the deformation to
                    // Utils.handleError; exceptions inside this try become the generic message
                    // below.
                    Utils.handleError(-res, deform);
                }
            }
            catch
            {
                throw new Exception("Could not optimize cross sections.");
            }

            // update model and cross sections using the results of the optimization
            updateFEModelState(model, response, n_samples, out max_displacements, out compliances);
            // The displacement and compliance outputs were read from the optimizer's response just
            // before; only now are the chosen sections written to the model.
            csOptiElements.update(model, inCrosec);

            // A new deformation with default settings is computed on the updated FE model, and the
            // result of its update is checked through Utils.handleError.
            var finalDeform = new feb.DeformThII(model.febmodel);
            feb.Response finalResponse = new feb.Response(finalDeform);
            Utils.handleError(finalResponse.update(), finalDeform);

            // Set active loadcase for displaying of results to the first one.
            model.result_type = "LoadCase";
            // Displays the first combination in the collection's order; First() throws
            // InvalidOperationException if the collection is empty.
            model.dp.SetDisplayLoadCase(
                model,
                model.lcCombinationCollection.OrderedLoadCaseCombinations.Select(i => i.Name).First());

            // Keeps every feb object created here reachable until the method ends.
            GC.KeepAlive(loadCaseInds);
            GC.KeepAlive(forces);
            GC.KeepAlive(febCSOptiModel);
            GC.KeepAlive(bucklingLength);
            GC.KeepAlive(deform);
            GC.KeepAlive(response);
            GC.KeepAlive(finalDeform);
            GC.KeepAlive(finalResponse);
            GC.KeepAlive(croSecFamilies);
        }


        /// <summary>
        /// Same computation as OptiCroSec.updateFEModelState, and OptiReinf calls this copy. For
        /// each load case it returns the maximum displacement and half the analysis compliance, and
        /// it keeps a running maximum in model.maxDisp.
        /// </summary>
        public static void updateFEModelState(Models.Model model, feb.Response response, int nInteriorMaxDisplacementSamples, out IReadOnlyList<double> max_displacements, out IReadOnlyList<double> compliances)
        {
            // calculate deformation of the model
            try
            {
                response.update();
            }
            catch
            {
                throw new Exception("Could not calculate deformed model after optimization of cross sections.");
            }
            model.maxDisp = 0.0;
            var list_max_disps = new List<double>();
            var list_compliances = new List<double>();
            for (int lcInd = 0; lcInd < model.lcActivation.NumberOfLoadCases; lcInd++)
            {
                double max_disp = response.maxLoadCaseDisplacement(lcInd, nInteriorMaxDisplacementSamples);
                model.maxDisp = Math.Max(model.maxDisp, max_disp);
                list_max_disps.Add(max_disp);
                double compliance = response.analysis().compliance(lcInd) * 0.5;
                list_compliances.Add(compliance);
            }
            max_displacements = list_max_disps;
            compliances = list_compliances;
        }


    }
}
