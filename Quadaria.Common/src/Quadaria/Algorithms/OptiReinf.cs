/*
 * Designs reinforcement for the selected elements of a cloned model against all activated
 * load-case combinations. It deep-clones the FE model, adds loads and supports, sets up a
 * feb.DeformThII response, gathers the feb load-case indices of every combination and collects
 * internal forces for them. RCOptiElements builds the feb elements, which a feb.CSOptiModel with
 * one ULS and no SLS iteration optimizes. The results are then written back, the reinforcement
 * mass and crushed concrete faces are reported, and displacements and compliances come from
 * OptiCroSecEC3.updateFEModelState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Utilities;

namespace Quadaria.Algorithms
{
    [Obsolete("This class is deprecated. Use the new OptimizeCroSec-class with a corresponding reinforcement optimizer.")]
    public static class OptiReinf
    {
        public static void solve(
          Models.Model in_model,
          double target_util,
          List<string> elem_ids,
          List<string> elem_grp_ids,
          double gamma_mc,
          double gamma_ms,
          out IReadOnlyList<double> max_displacements,
          out IReadOnlyList<double> compliances,
          out string message,
          out double reinf_mass,
          out Models.Model model)
        {
            // From here on, the message is built by appending.
            message = string.Empty;
            reinf_mass = 0;

            // clone the model
            model = in_model.Clone();
            model.deepCloneFEModel();

            // add load cases and supports
            Models.ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

            // analyze
            feb.DeformThII deform = new feb.DeformThII(model.febmodel);
            feb.Response response = new feb.Response(deform);

            feb.VectIndexes load_case_indices = new feb.VectIndexes();
            // Indices are gathered per combination name, so each combination contributes all of
            // its feb load cases, each checked before it is added.
            foreach (string lcName in model.lcActivation.LoadCaseCombinationNames)
            {
                foreach (int lcInd in model.lcActivation.febLoadCaseInds(lcName))
                {
                    model.lcActivation.checkLoadCaseIndex(lcInd);
                    load_case_indices.Add(lcInd);
                }
            }
            if (load_case_indices.Count == 0)
            {
                throw new Exception("No load-cases selected for reinforcement optimization.");
            }

            // calc and collect forces
            int n = 2;
            // Forces are collected with n = 2 for every gathered load case.
            feb.CSForceCollection forces = new feb.CSForceCollection(model.febmodel, load_case_indices, n);

            // prepare reinforcement optimization objects
            var _elementsGroupedByClass = new ElementsGroupedByClass(model);
            _elementsGroupedByClass.Build(elem_grp_ids, elem_ids);

            RCOptiElements celems = new RCOptiElements();
            // build returns the number of invalid cross sections. An empty elems list stops the
            // run, while invalid sections only produce a message.
            int invalidCount = celems.build(model.febmodel, _elementsGroupedByClass, target_util, gamma_mc, gamma_ms);
            if (celems.elems.Count == 0)
            {
                throw new Exception("No suitable elements have been selected for reinforcement design.");
            }
            if (invalidCount > 0)
            {
                message = "Detected " + invalidCount.ToString() + " invalid cross-section";
                // E.g. 1 gives "Detected 1 invalid cross-section" and 3 gives "Detected 3 invalid
                // cross-sections", each followed by the layer requirement.
                if (invalidCount > 1)
                {
                    message += "s";
                };
                message += " . There need to be 4 layers of reinforcement " +
                  "with orientation 0[deg], 90[deg], 90[deg] and 0[deg].\n";
            }

            // setup optimization problem
            int uls_iter = 1; int sls_iter = 0;
            // One ULS iteration and no SLS iterations are requested.
            feb.CSOptiModel rc_model = new feb.CSOptiModel(model.febmodel, response, forces, uls_iter, sls_iter);
            foreach (RCOptiElement celem in celems.elems)
            {
                foreach (feb.CSOptiElement rc_celem in celem.feb_rc_opti_elems)
                {
                    rc_model.add(rc_celem);
                }
            }

            // "solve" the optimization problem
            try
            {
                int ind_stop = rc_model.optimize();
                // A positive result counts cross sections that could not be optimized and is only
                // reported. A negative one is negated and passed to Utils.handleError, and any
                // exception inside this try becomes the generic message.
                if (ind_stop > 0)
                {
                    message += string.Empty + ind_stop.ToString() +
                      " reinforced concrete cross sections could not be optimized.\n";
                }

                if (ind_stop < 0)
                {
                    Utils.handleError(-ind_stop, deform);
                }
            }catch
            {
                throw new Exception("Could not optimize cross sections.");
            }

            // update cross sections using the results of the optimization
            celems.update(model);

            // Read after update, so the mass comes from the written-back reinforcement.
            reinf_mass = celems.reinfMass();

            int number_crushed_concrete_faces = celems.nCrushedConcrete();
            // Only a non-zero count is reported.
            if (number_crushed_concrete_faces != 0)
            {
                message += "number of shell faces with crushed concrete: " + number_crushed_concrete_faces.ToString() + "\n";
            }

            // calculate deformation of the model
            OptiCroSecEC3.updateFEModelState(model, response, 1, out max_displacements, out compliances);

            // Set active loadcase for displaying of results to the first one.
            model.result_type = "LoadCase";
            // Shows the first combination in order; First() throws on an empty collection.
            model.dp.SetDisplayLoadCase(
                model,
                model.lcCombinationCollection.OrderedLoadCaseCombinations.Select(i => i.Name).First());

            // Keeps the feb objects reachable until the method ends.
            GC.KeepAlive(load_case_indices);
            GC.KeepAlive(forces);
            GC.KeepAlive(rc_model);
            GC.KeepAlive(deform);
            GC.KeepAlive(response);
        }
    }
}
