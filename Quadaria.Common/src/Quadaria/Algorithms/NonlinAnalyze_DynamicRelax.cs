using feb;
using Quadaria.Models;
using System;
using System.Collections.Generic;
using Model = Quadaria.Models.Model;
using License = Quadaria.Licenses.License;

namespace Quadaria.Algorithms {
    /// <summary>
    /// Runs an incremental nonlinear analysis by dynamic relaxation on a clone of the input model
    /// and returns per-load-case peak displacement and elastic energy, the load factors of
    /// converged steps, and a text table of every step.
    /// </summary>
    public static class NonlinAnalyze_DynamicRelax {
        public static void solve(
                // input
                Model in_model,
                int n_load_steps,
                int n_load_inc,
                int max_equi_iter,
                double equi_tol,
                int max_limit_iter,
                double limit_tol,
                double step_size_fac,
                // output
                out List<double> lc_max_disp,
                out List<double> lc_elastic_energy,
                out List<double> lambdas,
                out string info,
                out Model model) {
            if (!License.license_is_valid(in_model, out string info_)) throw new Exception(info_);
            solveLicensed(in_model, n_load_steps, n_load_inc, max_equi_iter, equi_tol, max_limit_iter, limit_tol, step_size_fac,
                out lc_max_disp, out lc_elastic_energy, out lambdas, out info, out model);
        }

        /// <summary>
        /// The analysis that solve runs once the licence check has passed.
        /// </summary>
        internal static void solveLicensed(Model in_model, int n_load_steps, int n_load_inc, int max_equi_iter,
                double equi_tol, int max_limit_iter, double limit_tol, double step_size_fac,
                out List<double> lc_max_disp, out List<double> lc_elastic_energy, out List<double> lambdas,
                out string info, out Model model) {
            model = in_model.Clone();
            model.deepCloneFEModel();
            ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

            // The step size factor scales the pseudo time step of the relaxation.
            DynamicRelax deform = new DynamicRelax(
                model.febmodel,
                n_load_steps, n_load_inc, max_equi_iter, equi_tol,
                max_limit_iter, limit_tol, true, step_size_fac);
            NonlinAnalyze_NewtonRaph.results(in_model, model, deform, deform.solutionInfo, equi_tol,
                out lc_max_disp, out lc_elastic_energy, out lambdas, out info);
        }
    }
}
