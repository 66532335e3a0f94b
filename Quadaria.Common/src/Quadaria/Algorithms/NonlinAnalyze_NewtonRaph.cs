/*
 * Runs a licensed, load-stepped nonlinear analysis on a copy of the model and reports its outcome.
 * solve checks the licence and throws with its message on failure. solveLicensed clones the model
 * and its FE model, adds loads and supports, and sets up a DeformBisec with the step, equilibrium
 * and limit settings. results then solves it and builds a text table of the steps. It also
 * collects the load factors of converged steps and, per load case, the peak displacement and
 * elastic energy. The analysed copy comes back through model.
 */
using feb;
using Quadaria.Licenses;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Model = Quadaria.Models.Model;
using License = Quadaria.Licenses.License;

namespace Quadaria.Algorithms {
    public static class NonlinAnalyze_NewtonRaph {
        public static void solve(
                // input
                Model in_model,
                int n_load_steps,
                int n_load_inc,
                int max_equi_iter,
                double equi_tol,
                int max_limit_iter,
                double limit_tol,
                // output
                out List<double> lc_max_disp,
                out List<double> lc_elastic_energy, //the elastic energy is an indicator for overall deformation
                out List<double> lambdas,
                out string info,
                out Model model) {
            string info_;
            bool licensed = License.license_is_valid(in_model, out info_);
            if (!licensed) throw new Exception(info_);
            solveLicensed(in_model, n_load_steps, n_load_inc, max_equi_iter, equi_tol, max_limit_iter, limit_tol,
                out lc_max_disp, out lc_elastic_energy, out lambdas, out info, out model);
        }

        /// <summary>
        /// The analysis that solve runs once the licence check has passed.
        /// </summary>
        internal static void solveLicensed(Model in_model, int n_load_steps, int n_load_inc, int max_equi_iter,
                double equi_tol, int max_limit_iter, double limit_tol,
                out List<double> lc_max_disp, out List<double> lc_elastic_energy, out List<double> lambdas,
                out string info, out Model model) {

            model = in_model.Clone();
            model.deepCloneFEModel();
            ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

            // The constructor takes n_load_steps, equi_tol and max_equi_iter before n_load_inc,
            // limit_tol and max_limit_iter, an order that differs from solve's parameters.
            DeformBisec deform = new DeformBisec(
                model.febmodel,
                n_load_steps, equi_tol, max_equi_iter,
                n_load_inc, limit_tol, max_limit_iter);
            results(in_model, model, deform, deform.solutionInfo, equi_tol,
                out lc_max_disp, out lc_elastic_energy, out lambdas, out info);
        }

        /// <summary>
        /// Solves the deformation of the prepared clone, then reads the step table, the load
        /// factors of the converged steps and, per load case, the peak displacement and elastic
        /// energy; the other nonlinear analyses share it.
        /// </summary>
        internal static void results(Model in_model, Model model, Deform deform,
                Func<VectSolutionInfo> solutionInfo, double equi_tol,
                out List<double> lc_max_disp, out List<double> lc_elastic_energy,
                out List<double> lambdas, out string info) {
            // The response is updated first; its result goes to Utils.handleError together with
            // the deform.
            Response response = new Response(deform);
            Utils.handleError(response.update(), deform);

            lambdas = new List<double>();
            info = "    Factor |      Step |      Iter | Disp.Err. | Force Err. \n";
            info += "------------------------------------------------------------\n";
            // Each step becomes one row of five right-aligned 10-character cells, each followed by
            // " |"; the step number is shown one-based.
            foreach (SolutionInfo si in solutionInfo()) {
                List<string> entries = new List<string>();
                entries.Add(si.load_fac.ToString("0.000E+00"));
                entries.Add((si.load_step_ind + 1).ToString("#"));
                entries.Add(si.n_iter.ToString("#"));
                entries.Add(si.disp_err_rel.ToString("0.000E+00"));
                entries.Add(si.force_err_rel.ToString("0.000E+00"));
                foreach (string se in entries) info += se.PadLeft(10, ' ') + " |";
                info += "\n";
                // Only steps whose overall error is below equi_tol add their load factor, so
                // lambdas can be shorter than the table.
                if (si.overall_err < equi_tol) lambdas.Add(si.load_fac);
            }

            lc_max_disp = new List<double>();
            lc_elastic_energy = new List<double>();
            // Loops over the load cases of in_model, while the displacement, state and energy for
            // case i are read from the analysed copy.
            for (int i = 0; i < in_model.lcActivation.NumberOfLoadCases; ++i) {
                double max_disp = response.maxLoadCaseDisplacement(i, 1);
                lc_max_disp.Add(max_disp);
                EnergyNumericIntegrationVisitor e =
                    new EnergyNumericIntegrationVisitor(
                        model.febmodel, 2, model.febmodel.state(i), i);
                e.visit(model.febmodel);
                double energy_ = e.elasticEnergy();
                lc_elastic_energy.Add(energy_);
            }
            model.fe2model_update_NII();
            model.result_type = "LoadInc";
            // Enumerable.First throws if the model has no ordered load case combinations.
            model.dp.SetDisplayLoadCase(model,
                model.lcCombinationCollection.OrderedLoadCaseCombinations
                        .Select(i => i.Name).First());

            // Keeps deform and response from being collected before this point, although neither
            // is referenced after its last use above.
            GC.KeepAlive(deform);
            GC.KeepAlive(response);
        }
    }
}
