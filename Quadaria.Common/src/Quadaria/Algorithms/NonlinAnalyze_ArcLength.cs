using feb;
using Quadaria.Models;
using System;
using System.Collections.Generic;
using Model = Quadaria.Models.Model;
using License = Quadaria.Licenses.License;

namespace Quadaria.Algorithms {
    /// <summary>
    /// Runs an arc-length analysis on a clone of the input model, which follows the load path past
    /// limit points, and returns per-load-case peak displacement and elastic energy, the load
    /// factors of converged steps, and a text table of every step.
    /// </summary>
    public static class NonlinAnalyze_ArcLength {
        public static void solve(
                // input
                Model in_model,
                int n_load_steps,
                double ini_load_fac,
                int max_equi_iter,
                int target_equi_iter,
                double equi_tol,
                int max_load_inc,
                // output
                out List<double> lc_max_disp,
                out List<double> lc_elastic_energy,
                out List<double> lambdas,
                out string info,
                out Model model) {
            if (!License.license_is_valid(in_model, out string info_)) throw new Exception(info_);
            solveLicensed(in_model, n_load_steps, ini_load_fac, max_equi_iter, target_equi_iter, equi_tol, max_load_inc,
                out lc_max_disp, out lc_elastic_energy, out lambdas, out info, out model);
        }

        /// <summary>
        /// The analysis that solve runs once the licence check has passed.
        /// </summary>
        internal static void solveLicensed(Model in_model, int n_load_steps, double ini_load_fac, int max_equi_iter,
                int target_equi_iter, double equi_tol, int max_load_inc,
                out List<double> lc_max_disp, out List<double> lc_elastic_energy, out List<double> lambdas,
                out string info, out Model model) {
            model = in_model.Clone();
            model.deepCloneFEModel();
            ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

            ArcLength deform = new ArcLength(
                model.febmodel,
                n_load_steps, equi_tol, max_equi_iter,
                target_equi_iter, max_load_inc, ini_load_fac);
            NonlinAnalyze_NewtonRaph.results(in_model, model, deform, deform.solutionInfo, equi_tol,
                out lc_max_disp, out lc_elastic_energy, out lambdas, out info);
        }
    }
}
