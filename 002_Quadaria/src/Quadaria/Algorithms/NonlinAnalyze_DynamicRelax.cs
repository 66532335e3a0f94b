using feb;
using Quadaria.Licenses;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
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

            model = in_model.Clone();
            model.deepCloneFEModel();
            ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

            // The step size factor scales the pseudo time step of the relaxation.
            DynamicRelax deform = new DynamicRelax(
                model.febmodel,
                n_load_steps, n_load_inc, max_equi_iter, equi_tol,
                max_limit_iter, limit_tol, true, step_size_fac);
            results(in_model, model, deform, () => deform.solutionInfo(), equi_tol,
                out lc_max_disp, out lc_elastic_energy, out lambdas, out info);
        }

        /// <summary>
        /// Solves the deformation, then reads its step table, the load factors of the steps whose
        /// error is below equi_tol, and per load case the peak displacement and elastic energy.
        /// </summary>
        internal static void results(Model in_model, Model model, Deform deform,
                Func<VectSolutionInfo> solutionInfo, double equi_tol,
                out List<double> lc_max_disp, out List<double> lc_elastic_energy,
                out List<double> lambdas, out string info) {
            Response response = new Response(deform);
            Utils.handleError(response.update(), deform);

            lambdas = new List<double>();
            info = "    Factor |      Step |      Iter | Disp.Err. | Force Err. \n";
            info += "------------------------------------------------------------\n";
            foreach (SolutionInfo si in solutionInfo()) {
                var entries = new[] {
                    si.load_fac.ToString("0.000E+00"),
                    (si.load_step_ind + 1).ToString("#"),
                    si.n_iter.ToString("#"),
                    si.disp_err_rel.ToString("0.000E+00"),
                    si.force_err_rel.ToString("0.000E+00") };
                info += string.Concat(entries.Select(se => se.PadLeft(10, ' ') + " |")) + "\n";
                if (si.overall_err < equi_tol) lambdas.Add(si.load_fac);
            }

            lc_max_disp = new List<double>();
            lc_elastic_energy = new List<double>();
            for (int i = 0; i < in_model.lcActivation.NumberOfLoadCases; ++i) {
                lc_max_disp.Add(response.maxLoadCaseDisplacement(i, 1));
                var e = new EnergyNumericIntegrationVisitor(model.febmodel, 2, model.febmodel.state(i), i);
                e.visit(model.febmodel);
                lc_elastic_energy.Add(e.elasticEnergy());
            }
            model.fe2model_update_NII();
            model.result_type = "LoadInc";
            model.dp.SetDisplayLoadCase(model,
                model.lcCombinationCollection.OrderedLoadCaseCombinations
                        .Select(i => i.Name).First());

            GC.KeepAlive(deform);
            GC.KeepAlive(response);
        }
    }
}
