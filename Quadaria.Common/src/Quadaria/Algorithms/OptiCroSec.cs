/*
 * Chooses, for selected element groups, a cross section from candidate families, aiming at a
 * target utilization and/or displacement targets, then re-analyzes the changed model. The public
 * solve overloads chain into each other. The shortest fills in load cases and tolerances. The next
 * wraps a MessageLogger and turns its warnings into a string. The last checks the licence and
 * hands everything to solveLicensed. solveLicensed works on a clone: it registers the candidate
 * sections, builds the FE model, turns the chosen load-case combinations into ULS, SLS and
 * virtual-work calculation flows, sets up buckling lengths and an EC3 checker, runs the feb
 * optimizer, logs what could not be met, writes the chosen sections back and calls
 * Analyze.solveLicensed for the results. updateFEModelState is a separate helper that derives
 * per-load-case maximum displacements and compliances from a feb.Response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Algorithms.CalculationFlow;
using Quadaria.Loads.Combination;

namespace Quadaria.Algorithms
{
    public static class OptiCroSec
    {
        /// <summary>
        /// Passed as targetDeformTol by the shortest solve overload, whose signature has no
        /// tolerance parameter.
        /// </summary>
        private const double DefaultTargetDeformTol = 2.0e-02; // 2 cm

        /// <summary>
        /// The false argument means callers get a warning rather than an error.
        /// </summary>
        [Obsolete("This method is obsolete.", false)]
        public static void solve(
            Models.Model inModel,
            int nSamples,
            bool elastDesign,
            int ulsIter,
            int slsIter,
            double targetDeform,
            List<Vector3> targetDeformDirs,
            List<Vector3> targetDeformPlanes,
            double targetUtil,
            List<string> elemIds,
            List<string> elemGrpIds,
            IReadOnlyList<CroSec> inCrosec,
            double gammaM0,
            double gammaM1,
            bool swayFrame,
            out IReadOnlyList<double> maxDisplacements,
            out IReadOnlyList<double> compliances,
            out string message,
            out Models.Model outModel)
        {
            // The same id collection is passed as lCasesUtil and as lCasesDisp, so each
            // combination in the model is checked for both utilization and displacement.
            var combinations = inModel.lcCombinationCollection.LoadCaseIds;

            IEnumerable<string> insufficientSLS, insufficientULS, unconverged;
            // Beyond the load cases, this call fills the remaining parameters: no virtual-work
            // load cases, slsIter reused as the SLS increment count, DefaultTargetDeformTol as
            // tolerance and 1.0 as targetWork. The three element lists it returns are dropped, so
            // only the logged text reaches the caller through message.
            OptiCroSec.solve(
                inModel,
                nSamples,
                elastDesign,
                combinations,
                combinations,
                new List<string>(),
                ulsIter,
                slsIter,
                slsIter,
                targetDeform,
                DefaultTargetDeformTol,
                targetDeformDirs,
                targetDeformPlanes,
                targetUtil,
                1.0,
                elemIds,
                elemGrpIds,
                inCrosec,
                gammaM0,
                gammaM1,
                swayFrame,
                out maxDisplacements,
                out compliances,
                out message,
                out insufficientSLS,
                out insufficientULS,
                out unconverged,
                out outModel);
        }

        /// <summary>
        /// Collects log entries in a fresh MessageLogger and flattens them into one string, for
        /// callers that do not supply a logger themselves.
        /// </summary>
        [Obsolete("This method is obsolete.", false)]
        public static void solve(
            Models.Model inModel,
            int nSamples,
            bool elastDesign,
            IEnumerable<string> lCasesUtil,
            IEnumerable<string> lCasesDisp,
            IEnumerable<string> lCasesVirt,
            int ulsIter,
            int slsIter,
            int slsIncs,
            double targetDeform,
            double targetDeformTol,
            List<Vector3> targetDeformDirs,
            List<Vector3> targetDeformPlanes,
            double targetUtil,
            double targetWork,
            List<string> elemIds,
            List<string> elemGrpIds,
            IReadOnlyList<CroSec> inCrosec,
            double gammaM0,
            double gammaM1,
            bool swayFrame,
            out IReadOnlyList<double> maxDisplacements,
            out IReadOnlyList<double> compliances,
            out string message,
            out IEnumerable<string> insufficientCSOptiElemsSLS,
            out IEnumerable<string> insufficientCSOptiElemsULS,
            out IEnumerable<string> unconvergedCSOptiElemsULS,
            out Models.Model outModel)
        {
            MessageLogger logger = new MessageLogger();

            OptiCroSec.solve(
                inModel,
                nSamples,
                elastDesign,
                lCasesUtil,
                lCasesDisp,
                lCasesVirt,
                ulsIter,
                slsIter,
                slsIncs,
                targetDeform,
                targetDeformTol,
                targetDeformDirs,
                targetDeformPlanes,
                targetUtil,
                targetWork,
                elemIds,
                elemGrpIds,
                inCrosec,
                gammaM0,
                gammaM1,
                swayFrame,
                out maxDisplacements,
                out compliances,
                logger,
                out insufficientCSOptiElemsSLS,
                out insufficientCSOptiElemsULS,
                out unconvergedCSOptiElemsULS,
                out outModel);

            // message is whatever logger.Warnings() renders from the entries gathered during the
            // run.
            message = logger.Warnings();
        }

        /// <summary>
        /// Entry point for callers that hold their own MessageLogger; the other two solve overloads
        /// end up here.
        /// </summary>
        [Obsolete("This method is obsolete.", false)]
        public static void solve(
            Models.Model inModel,
            int nSamples,
            bool elastDesign,
            IEnumerable<string> lCasesUtil,
            IEnumerable<string> lCasesDisp,
            IEnumerable<string> lCasesVirt,
            int ulsIter,
            int slsIter,
            int slsIncs,
            double targetDeform,
            double targetDeformTol,
            List<Vector3> targetDeformDirs,
            List<Vector3> targetDeformPlanes,
            double targetUtil,
            double targetWork,
            List<string> elemIds,
            List<string> elemGrpIds,
            IReadOnlyList<CroSec> inCrosec,
            double gammaM0,
            double gammaM1,
            bool swayFrame,
            out IReadOnlyList<double> maxDisplacements,
            out IReadOnlyList<double> compliances,
            MessageLogger messageLogger,
            out IEnumerable<string> insufficientCSOptiElemsSLS,
            out IEnumerable<string> insufficientCSOptiElemsULS,
            out IEnumerable<string> unconvergedCSOptiElemsULS,
            out Models.Model outModel)
        {
            // A failed licence check aborts before the model is touched, with the licence message
            // as the exception text.
            if (!Licenses.License.license_is_valid(inModel, out string licenseMsg))
                throw new Exception(licenseMsg);
            solveLicensed(inModel, nSamples, elastDesign, lCasesUtil, lCasesDisp, lCasesVirt, ulsIter, slsIter, slsIncs,
                targetDeform, targetDeformTol, targetDeformDirs, targetDeformPlanes, targetUtil, targetWork, elemIds,
                elemGrpIds, inCrosec, gammaM0, gammaM1, swayFrame, out maxDisplacements, out compliances, messageLogger,
                out insufficientCSOptiElemsSLS, out insufficientCSOptiElemsULS, out unconvergedCSOptiElemsULS, out outModel);
        }

        /// <summary>
        /// The optimisation and the analysis of its result that solve runs once the licence check
        /// has passed.
        /// </summary>
        internal static void solveLicensed(
            Models.Model inModel,
            int nSamples,
            bool elastDesign,
            IEnumerable<string> lCasesUtil,
            IEnumerable<string> lCasesDisp,
            IEnumerable<string> lCasesVirt,
            int ulsIter,
            int slsIter,
            int slsIncs,
            double targetDeform,
            double targetDeformTol,
            List<Vector3> targetDeformDirs,
            List<Vector3> targetDeformPlanes,
            double targetUtil,
            double targetWork,
            List<string> elemIds,
            List<string> elemGrpIds,
            IReadOnlyList<CroSec> inCrosec,
            double gammaM0,
            double gammaM1,
            bool swayFrame,
            out IReadOnlyList<double> maxDisplacements,
            out IReadOnlyList<double> compliances,
            MessageLogger messageLogger,
            out IEnumerable<string> insufficientCSOptiElemsSLS,
            out IEnumerable<string> insufficientCSOptiElemsULS,
            out IEnumerable<string> unconvergedCSOptiElemsULS,
            out Models.Model outModel)
        {
            // check input data.
            if (inCrosec.Count == 1)
            {
                // A single candidate leaves the optimizer nothing to choose, so it is rejected up
                // front; the count is taken over the whole list, not per family.
                throw new Exception(
                    $"There is only one cross section in input-plug 'CroSecs' to select from. Define a list of cross sections for the optimizer to select from.");
            }

            // An empty id list is given one empty-string entry before ElementsGroupedByClass.Build
            // sees it; because the List is changed in place, the caller's list keeps that entry
            // after the call.
            if (elemIds.Count == 0)
            {
                elemIds.Add(string.Empty);
            }

            // Clone the model in order not to change it.
            var model = inModel.Clone();
            // The material and cross-section lists are cloned before the loop below registers each
            // candidate section, so the registrations are made on the clone's lists.
            model.cloneMaterialList();
            model.cloneCrossSectionList();

            foreach (var cs in inCrosec)
            {
                model.updateMaterialCroSecLists(cs);
            }

            // The FE model is built only after every candidate section is registered, and
            // CroSecFamilies is then built from the same candidate list.
            model.buildFEModel(true);
            var crosecFamilies = new CroSecFamilies(model);
            crosecFamilies.build(inCrosec);

            // A targetUtil of zero or less switches off the strength check: the ULS load-case list
            // then becomes empty and no ULS steps are created.
            bool checkUtilization = targetUtil > 0;
            var lCasesUlsInModel = checkUtilization ? lCasesUtil : new List<string>();

            // Only optimize for sufficient displacements against loadcases for displacements.
            // - when requested by user with target displacements
            // - when one wants to optimize for minimum material usage (maybe after optimization for strength was done already).
            bool checkDeformation =
                targetDeform > 0.0 ||
                targetDeformDirs?.Count > 0 ||
                targetDeformPlanes?.Count > 0 ||
                (targetWork > 0.0 && lCasesVirt.Any());

            // Likewise, without any displacement or work target the SLS list is empty even if
            // lCasesDisp names cases.
            var lCasesSlsInModel = checkDeformation ? lCasesDisp : new List<string>();

            // At least one of the two checks has to be active, otherwise there is nothing to
            // optimize for.
            if (!checkUtilization && !checkDeformation)
            {
                throw new Exception("There is no target utilization or displacement target defined.");
            }

            // Load cases
            var lCasesUlsLoadCaseCombinations = model.lcCombinationCollection.SelectLoadCaseCombinations(lCasesUlsInModel.ToList()).ToList();
            // Each list of names is resolved to LoadCaseCombination objects from the model's
            // collection; the virtual-work list is resolved whether or not a work target is set.
            var lCasesSlsLoadCaseCombinations = model.lcCombinationCollection.SelectLoadCaseCombinations(lCasesSlsInModel.ToList()).ToList();
            var lCasesVirtLoadCaseCombinations = model.lcCombinationCollection.SelectLoadCaseCombinations(lCasesVirt.ToList()).ToList();

            // The set keeps a combination once even if it appears in several lists, as judged by
            // LoadCaseCombination equality; e.g. util {A,B} and disp {B} activate A and B once
            // each.
            var lCaseCombisInModel = new HashSet<LoadCaseCombination>(lCasesUlsLoadCaseCombinations);
            lCaseCombisInModel.UnionWith(lCasesSlsLoadCaseCombinations);
            lCaseCombisInModel.UnionWith(lCasesVirtLoadCaseCombinations);
            // Throws when all three lists resolve to no combination at all.
            if (lCaseCombisInModel.Count == 0)
            {
                throw new Exception($"There are no load-cases defined for cross section optimization.");
            }

            // Ensure that the loadcases for optimization are active.
            model.lcActivation = new LoadCaseActivation(lCaseCombisInModel.ToList());

            // Loads and supports are added for the activation assigned just above, so this has to
            // follow that assignment; the calculation flows below are converted against the same
            // activation.
            Models.ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

            // CalculationFlow related to utilization
            CalculationFlow.CalculationFlow calculationFlowULS = new CalculationFlow.CalculationFlow();
            // Each ULS combination becomes a calculation step merged into one flow, which is then
            // converted into a feb flow for the FE model and the active load cases with nSamples.
            foreach (var lCase in lCasesUlsLoadCaseCombinations) {
                calculationFlowULS.TryMerge(CalculationStepFactory.Instance().CreateCalculationStep(lCase));
            }

            var febCalcflowULS = (feb.CalculationFlow)calculationFlowULS.febCalculationStep(model.febmodel, model.lcActivation, nSamples);

            // CalculationFlows related to displacements
            var calculationFlowSLS = new CalculationFlow.CalculationFlow();
            foreach (var lCase in lCasesSlsLoadCaseCombinations) {
                calculationFlowSLS.TryMerge(CalculationStepFactory.Instance().CreateCalculationStep(lCase));
            }
            var febCalcflowSLS = (feb.CalculationFlow)calculationFlowSLS.febCalculationStep(model.febmodel, model.lcActivation, nSamples);

            // CalculationFlow for virtual work
            var calculationFlowVirt = new CalculationFlow.CalculationFlow();
            foreach (var lCase in lCasesVirtLoadCaseCombinations) {
                calculationFlowVirt.TryMerge(CalculationStepFactory.Instance().CreateCalculationStep(lCase));
            }
            // The virtual-work flow is built the same way and may hold no steps when lCasesVirt is
            // empty.
            var febCalcflowVirt = (feb.CalculationFlow)calculationFlowVirt.febCalculationStep(model.febmodel, model.lcActivation, nSamples);

            // Only ULS and SLS indices count here. With targetUtil 0, targetWork 1, lCasesVirt set
            // and lCasesDisp empty, checkDeformation is true, yet both flows have no cases and
            // this exception is thrown.
            if (calculationFlowULS.FebLoadCaseInds.Count() + calculationFlowSLS.FebLoadCaseInds.Count() == 0) {
                throw new Exception("No valid displacement targets set for cross section optimization.");
            }

            // Groups the optimizable elements by the given group ids and element ids; the buckling
            // loop and CSOptiElements.build both read this grouping.
            var _elementsGroupedByClass = new ElementsGroupedByClass(model);
            _elementsGroupedByClass.Build(elemGrpIds, elemIds);

            // zero buckling length for the elements that can not buckle.
            var bucklingLength = new feb.BucklingLength(model.febmodel); // every buckling length is set to its standard.
            // Elements flagged as unable to buckle get a zero buckling length at their first FE
            // index, fe_ind_begin; all others keep the standard length set by the constructor.
            foreach (var elem in _elementsGroupedByClass.AllOptiElems) {
                if (!elem.canBuckle) {
                    bucklingLength.zeroElementBucklingLength(elem.fe_ind_begin);
                }
            }

            // Add UtilCheckers (only EC3 for now)
            var utilChecker = new Dictionary<string, feb.UtilChecker>();
            // elastDesign picks the elastic or the plastic EC3 checker. Both share the buckling
            // lengths, the two partial factors and swayFrame, and are stored under the key "EC3".
            if (elastDesign) {
                utilChecker["EC3"] = new feb.UtilChecker_EC3_Elastic(bucklingLength, gammaM0, gammaM1, swayFrame);
            } else {
                utilChecker["EC3"] = new feb.UtilChecker_EC3_Plastic(bucklingLength, gammaM0, gammaM1, swayFrame);
            }

            var csOptiElements = new CSOptiElements();
            // targetUtil is handed to the optimization elements here; an empty result is reported
            // by the check below with a hint about family names.
            csOptiElements.build(model.febmodel, _elementsGroupedByClass, utilChecker, crosecFamilies, targetUtil);

            if (!csOptiElements.elems.Any()) {
                throw new Exception("No elements have been selected for optimization. " +
                    "Do the cross section family names of the elements match those given in the cross section list?");
            }

            // One message per run, worded in singular or plural for the number of groups.
            if (csOptiElements.elems.Count() == 1) {
                messageLogger.Add($"There is {csOptiElements.elems.Count()} group of elements which takes part in the cross section-optimization.");
            } else {
                messageLogger.Add($"There are {csOptiElements.elems.Count()} groups of elements which take part in the cross section-optimization.");
            }

            //ensure that number of iterations are positve
            ulsIter = ulsIter > 0 ? ulsIter : 0;
            // Negative counts are clamped to zero, e.g. slsIter -2 becomes 0; zero passes through
            // unchanged.
            slsIter = slsIter > 0 ? slsIter : 0;
            slsIncs = slsIncs > 0 ? slsIncs : 0;

            // setup optimization problem
            feb.CSOptiModelLCC febCSOptiModel = new feb.CSOptiModelLCC(
                model.febmodel,
                febCalcflowULS,
                febCalcflowSLS,
                febCalcflowVirt,
                nSamples,
                ulsIter,
                slsIter,
                slsIncs,
                targetDeform,
                targetDeformTol,
                ToFeb.ConvertToFebVecVec3d(targetDeformDirs ?? new List<Vector3>(), true),
                ToFeb.ConvertToFebVecVec3d(targetDeformPlanes ?? new List<Vector3>(), true),
                new feb.VectReal { targetWork }
            );
            // Every group contributes all of its feb elements to the single optimization model.
            foreach (var elem in csOptiElements.elems) {
                foreach (var celem in elem.FebCsOptiElems) {
                    febCSOptiModel.add(celem);
                }
            }

            // Solve the optimization problem
            try {
                // A negative result routes each calculation flow through Utils.handleError; any
                // exception thrown inside this try, including one from handleError, is replaced by
                // the generic message below.
                int res = febCSOptiModel.optimize();
                if (res < 0) {
                    Utils.handleError(febCalcflowULS);
                    Utils.handleError(febCalcflowSLS);
                    Utils.handleError(febCalcflowVirt);
                }
            } catch {
                throw new Exception("Could not optimize cross sections.");
            }

            // The optimizer reports element indices; getElementSubSelectionIndex maps them back to
            // the string ids returned to the caller.
            insufficientCSOptiElemsULS = csOptiElements.getElementSubSelectionIndex(febCSOptiModel.insufficientULSCroSecElems());
            unconvergedCSOptiElemsULS = csOptiElements.getElementSubSelectionIndex(febCSOptiModel.unconvergedULSCroSecElems());

            if (insufficientCSOptiElemsULS.Any()) {
                messageLogger.Add(
                    $"Maximum utilization design: {insufficientCSOptiElemsULS.Count()} cross sections reached the maximum cross section size. " +
                    $"Use the output of 'MaxUtilView' to visualize them using the ModelView-component.\n",
                    ErrorLevel.Warning);
            }

            insufficientCSOptiElemsSLS = csOptiElements.getElementSubSelectionIndex(febCSOptiModel.insufficientSLSCroSecElems());

            if (insufficientCSOptiElemsSLS.Any()) {
                messageLogger.Add(
                    $"Maximum displacement design: {insufficientCSOptiElemsSLS.Count()} cross sections reached the maximum cross section size. " +
                    $"Use the output of 'MaxDispView' to visualize them using the ModelView-component.\n",
                    ErrorLevel.Warning);
            }

            // The summed violation is converted with the centimetre conversion and printed with
            // that conversion's unit label.
            if (febCSOptiModel.disp_target_violation() > 0) {
                UnitConversion uc = UnitsConversionFactory.Conv().cm();
                double v = uc.toUnit(febCSOptiModel.disp_target_violation());
                messageLogger.Add(
                    $"Maximum displacement design: Not all displacement targets could be achieved. Sum of displacement target violations: {v}{uc.unitB}." +
                    "\n",
                    ErrorLevel.Warning);
            }

            // update model and cross sections using the results of the optimization
            csOptiElements.update(model, inCrosec);

            // Result combinations are the ULS names first, then the SLS names not yet present;
            // e.g. util [A,B] and disp [B,C] give [A,B,C]. Combinations used only for virtual work
            // are left out.
            List<string> lCaseCombiNames = new List<string>(lCasesUlsInModel);
            foreach (var lc in lCasesSlsInModel.ToList().Where(lc => !lCaseCombiNames.Contains(lc))) {
                lCaseCombiNames.Add(lc);
            }

            // Re-analyzes the clone with the chosen sections; maxDisplacements, compliances and
            // outModel from this call become this method's outputs.
            Analyze.solveLicensed(
                model,
                lCaseCombiNames,
                out maxDisplacements,
                out IReadOnlyList<Vector3> inodes_deformation,
                out compliances,
                out outModel,
                out string warning);

            // i walks maxDisplacements one load case at a time in the activation's combination
            // order, so non-SLS combinations still advance it. E.g. a ULS combination with 2 load
            // cases followed by an SLS one with 1 case skips entries 0 and 1 and tests entry 2.
            int i = 0;
            foreach (var lccomb in model.lcActivation.LoadCaseCombinations) {
                if (lCasesSlsInModel.Contains(lccomb.Name)) {
                    for (int j = 0; j < lccomb.LoadCases.Count; j++) {
                        // A targetDeform of zero or less means there is no absolute target, so no
                        // warning is added. Otherwise a warning is added for each exceeding load
                        // case, not once per run.
                        if (maxDisplacements[i] > targetDeform && targetDeform > 0) {
                            messageLogger.Add(
                                $"Maximum displacement design: the displacement target could not be reached. {insufficientCSOptiElemsSLS.Count()} cross sections reached the maximum cross section size. " +
                                $"Use the output of 'MaxDispView' to visualize them using the ModelView-component.\n",
                                ErrorLevel.Warning);

                            // If none of the sections reached maximum size, a hint to use a
                            // directional target is added as well.
                            if (!insufficientCSOptiElemsSLS.Any()) {
                                messageLogger.Add(
                                    "Try a more directed displacement target: e.g. a vector instead of an absolute value or plane.",
                                    ErrorLevel.Warning);
                            }
                        }

                        i++; // one load case consumed.
                    }
                } else {
                    i += lccomb.LoadCases.Count; // these load cases are not part of the displacement check.
                }
            }

            // Keeps these objects reachable until this point, so the garbage collector cannot
            // finalize them while the optimization model built from them is still in use above.
            GC.KeepAlive(febCSOptiModel);
            GC.KeepAlive(bucklingLength);
            GC.KeepAlive(crosecFamilies);
            GC.KeepAlive(febCalcflowULS);
            GC.KeepAlive(febCalcflowSLS);
            GC.KeepAlive(febCalcflowVirt);
        }


        /// <summary>
        /// Recomputes the response, then returns, for each active load case in index order, the
        /// largest displacement sampled with nInteriorMaxDisplacementSamples and half the
        /// compliance reported by the analysis. model.maxDisp is set to the largest of all; e.g.
        /// maxima of 0.01 and 0.03 give 0.03.
        /// </summary>
        public static void updateFEModelState(Models.Model model, feb.Response response, int nInteriorMaxDisplacementSamples, out IReadOnlyList<double> max_displacements, out IReadOnlyList<double> compliances) {
            // calculate deformation of the model
            try {
                response.update();
            } catch {
                // Any failure in response.update is replaced by this message, so the original
                // exception text is not passed on.
                throw new Exception("Could not calculate deformed model after optimization of cross sections.");
            }
            // Reset to zero so that the running maximum below comes from this response alone.
            model.maxDisp = 0.0;
            var list_max_disps = new List<double>();
            var list_compliances = new List<double>();
            for (int lcInd = 0; lcInd < model.lcActivation.NumberOfLoadCases; lcInd++) {
                double max_disp = response.maxLoadCaseDisplacement(lcInd, nInteriorMaxDisplacementSamples);
                model.maxDisp = Math.Max(model.maxDisp, max_disp);
                list_max_disps.Add(max_disp);
                double compliance = response.analysis().compliance(lcInd) * 0.5;
                list_compliances.Add(compliance);
            }
            max_displacements = list_max_disps;
            compliances = list_compliances;
        }
    } // class OptiCroSec
} // namespace Quadaria.Algorithms
