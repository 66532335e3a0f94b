/*
 * Forwards each request to a static solve routine in the Quadaria.Algorithms namespace and returns
 * the model that routine hands back through an out parameter. The methods keep no state: each
 * declares a local for the resulting model, calls solve, and returns it, while the other out
 * values pass straight through to the caller. A few methods fill in arguments before the call,
 * such as turning null element ID lists into lists, or fixing solve parameters that are not
 * exposed here.
 */
using System;
using System.Collections.Generic;
using Quadaria.Algorithms;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Models;

namespace Quadaria.Factories
{
    public class FactoryAlgorithms
    {
        /// <summary>
        /// The load-case combination names and all out lists go straight to Analyze.solve, and the
        /// model that solve writes to outModel is returned.
        /// </summary>
        public virtual Model Analyze(
          Model model,
          IReadOnlyList<string> loadCaseCombiNames,
          out IReadOnlyList<double> maxDisplacement,
          out IReadOnlyList<Vector3> resultantForce,
          out IReadOnlyList<double> elasticEnergy,
          out string warning)
        {
            Model outModel;
            // The namespace-qualified name is needed because inside this class the bare name
            // Analyze would bind to this method rather than to the algorithm type; the same holds
            // for the other wrappers that share their algorithm's name.
            Algorithms.Analyze.solve(model, loadCaseCombiNames, out maxDisplacement, out resultantForce, out elasticEnergy, out outModel, out warning);
            return outModel;
        }

        /// <summary>
        /// The order of the out arguments differs from Analyze: this solve takes warning before
        /// outModel, so the positions here must match that signature.
        /// </summary>
        [Obsolete]
        public virtual Model AnalyzeThI(
          Model model,
          out IReadOnlyList<double> maxDisplacement,
          out IReadOnlyList<double> gravityForce,
          out IReadOnlyList<double> elasticEnergy,
          out string warning)
        {
            Model outModel;
            Algorithms.AnalyzeThI.solve(model, out maxDisplacement, out gravityForce, out elasticEnergy, out warning, out outModel);
            return outModel;
        }

        [Obsolete]
        public virtual Model AnalyzeThII(
          Model model,
          string lcNii,
          double rTol,
          int maxIter,
          bool niiLT0,
          out List<double> maxDisplacement,
          out List<double> gravityForce,
          out List<double> elasticEnergy,
          out string warning)
        {
            Model outModel;
            // The iteration settings lcNii, rTol, maxIter and niiLT0 are passed unchanged, and the
            // List-typed outputs come straight from solve.
            Algorithms.AnalyzeThII.solve(model, lcNii, rTol, maxIter, niiLT0, out maxDisplacement, out gravityForce, out elasticEnergy, out outModel, out warning);
            return outModel;
        }

        public virtual Model Eigenmodes(
          Model inModel,
          int fromShapeInd,
          int shapesNum,
          int maxIter,
          double eps,
          int sign,
          EigenShapesScalingType scaling,
          out List<double> eigenValues,
          out Model outModel)
        {
            // The warning from EigenModes.solve is kept in a local and dropped, so callers of
            // Eigenmodes receive no warning text; the returned model is the same object written to
            // the outModel parameter.
            string warning;
            EigenModes.solve(inModel, fromShapeInd, shapesNum, maxIter, eps, sign, out eigenValues, out outModel, out warning);
            return outModel;
        }

        public virtual Model NaturalVibes(
          Model in_model,
          int from_shape_ind,
          int shapes_num,
          int max_iter,
          double eps,
          List<double> disp,
          EigenShapesScalingType scaling,
          out List<double> nat_frequencies,
          out List<double> modal_masses,
          out List<Vector3> participation_facs,
          out List<double> participation_facs_disp,
          out Model out_model)
        {
            // This overload passes false for the lumped-mass flag and keeps the lumped masses in a
            // local that is then dropped; the overload below passes true and returns them to the
            // caller.
            List<Vector3> lumped_masses;
            Algorithms.NaturalVibes.solve(in_model, from_shape_ind, shapes_num, max_iter, eps, disp, scaling, out nat_frequencies, out modal_masses, false, out lumped_masses, out participation_facs, out participation_facs_disp, out out_model);
            return out_model;
        }

        public virtual Model NaturalVibes(
          Model in_model,
          int from_shape_ind,
          int shapes_num,
          int max_iter,
          double eps,
          List<double> disp,
          EigenShapesScalingType scaling,
          out List<double> nat_frequencies,
          out List<double> modal_masses,
          out List<Vector3> lumped_masses,
          out List<Vector3> participation_facs,
          out List<double> participation_facs_disp,
          out Model out_model)
        {
            Algorithms.NaturalVibes.solve(in_model, from_shape_ind, shapes_num, max_iter, eps, disp, scaling, out nat_frequencies, out modal_masses, true, out lumped_masses, out participation_facs, out participation_facs_disp, out out_model);
            return out_model;
        }

        public virtual Model OptiCroSec(
            Model model,
            IReadOnlyList<CroSec> crosecs,
            out IReadOnlyList<double> maxDisplacements,
            out IReadOnlyList<double> compliances,
            out string message,
            out IEnumerable<string> insufficientCSOptiElemsSLS,
            out IEnumerable<string> insufficientCSOptiElemsULS,
            IEnumerable<string> ulsLcNames,
            IEnumerable<string> slsLcNames,
            int ulsIter = 5,
            double targetUtil = 1.0,
            int slsDesignIter = 5,
            int slsDeformIter = 5,
            double targetDeform = -1.0,
            double targetDeformTol = 0.01,
            int nSamples = 3,
            bool elastDesign = true,
            bool bisectionSearch = true,
            List<string> elemIds = null,
            List<string> elemGrpIds = null,
            double gammaM0 = 1.0,
            double gammaM1 = 1.0,
            bool swayFrame = true)
        {
            // Null element and group ID lists become empty lists, so solve never receives null for
            // these two arguments.
            elemIds = elemIds ?? new List<string>();
            elemGrpIds = elemGrpIds ?? new List<string>();

            // Several solve parameters are fixed here rather than exposed: a new empty list after
            // slsLcNames, two nulls after targetDeformTol, and 1.0 after targetUtil; the extra
            // string sequence that solve outputs is discarded.
            Algorithms.OptiCroSec.solve(
                model,
                nSamples,
                elastDesign,
                ulsLcNames,
                slsLcNames,
                new List<string>(),
                ulsIter,
                slsDesignIter,
                slsDeformIter,
                targetDeform,
                targetDeformTol,
                null,
                null,
                targetUtil,
                1.0,
                elemIds,
                elemGrpIds,
                crosecs,
                gammaM0,
                gammaM1,
                swayFrame,
                out maxDisplacements,
                out compliances,
                out message,
                out insufficientCSOptiElemsSLS,
                out insufficientCSOptiElemsULS,
                out IEnumerable<string> _,
                out Model outModel);

            return outModel;
        }

        [Obsolete("This method is obsolete. Use a different implementation instead.")]
        public virtual Model OptiCroSec(
          Model model,
          IReadOnlyList<CroSec> crosecs,
          out IReadOnlyList<double> maxDisplacements,
          out IReadOnlyList<double> compliances,
          out string message,
          int ulsIter = 5,
          double targetUtil = 1.0,
          int slsIter = 5,
          double maxDeformLimit = -1.0,
          int nSamples = 3,
          bool elastDesign = true,
          bool bisectionSearch = true,
          List<string> elemIds = null,
          List<string> elemGrpIds = null,
          double gammaM0 = 1.0,
          double gammaM1 = 1.0,
          bool swayFrame = true)
        {
            elemIds = elemIds ?? new List<string>();
            elemGrpIds = elemGrpIds ?? new List<string>();
            Model outModel;
            // new Vector3?() passes a nullable vector with no value, and this older overload uses
            // OptiCroSecEC3 with a single SLS iteration count and maxDeformLimit instead of the
            // separate design and deformation settings.
            OptiCroSecEC3.solve(model, nSamples, elastDesign, ulsIter, slsIter, maxDeformLimit, new Vector3?(), targetUtil, elemIds, elemGrpIds, crosecs, bisectionSearch, gammaM0, gammaM1, swayFrame, out maxDisplacements, out compliances, out message, out outModel);
            return outModel;
        }

        public virtual Model OptiReinf(
          Model model,
          out IReadOnlyList<double> maxDisplacements,
          out IReadOnlyList<double> compliances,
          out string message,
          out double reinfMass,
          double targetUtil = 1.0,
          List<string> elemIds = null,
          List<string> elemGrpIds = null,
          double gammaMC = 1.5,
          double gammaMS = 1.15)
        {
            // Unlike OptiCroSec, a null elemIds here becomes a list with a single empty-string
            // entry, while elemGrpIds still becomes an empty list.
            elemIds = elemIds ?? new List<string>() { string.Empty };
            elemGrpIds = elemGrpIds ?? new List<string>();
            Model outModel;

            Algorithms.OptiReinf.solve(model, targetUtil, elemIds, elemGrpIds, gammaMC, gammaMS, out maxDisplacements, out compliances, out message, out reinfMass, out outModel);
            return outModel;
        }
    }
}
