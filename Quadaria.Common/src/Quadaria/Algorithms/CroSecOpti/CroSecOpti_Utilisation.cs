/*
 * Sizes the cross-sections of checked elements by repeating analysis and code checks until no
 * element changes or the round limit is reached. solve checks its inputs, builds a CheckerModel
 * and a working model with analysis load cases, and prepares the calculation flow once. Each round
 * re-solves that flow, passes the forces to the checkers, optimizes all elements in parallel and
 * then writes changes into the FE model one element at a time. Afterwards the sections are applied
 * to the model, the FE model takes ownership of the cross-sections, and a final resolve yields
 * displacements and energies in load-case order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Algorithms.CalculationFlow;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Algorithms.CroSecOpti;

public static class CroSecOpti_Utilisation
{
    private const double DefaultTargetDeform = 0.02d;

    public static void solve(Model inModel,
        IEnumerable<CheckerBuilder> codeCheckerBuilders,
        IEnumerable<string> elementGrpIds,
        IEnumerable<CroSec> inCrosecs,
        double maxUtil,
        int utilIter,
        double linearSearchRatio,
        out IReadOnlyList<double> maxDisplacements,
        out IReadOnlyList<double> compliances,
        out IEnumerable<string> insufficientCSOptiElemsULS,
        MessageLogger messageLogger,
        out Model outModel)
    {
        // utilIter is the maximum number of analysis-and-resize rounds.
        if (utilIter < 1)
            throw new ArgumentException("The number of iterations for the ultimate limit state must be at least 1.");

        // With no checkers, All is true, so this block is skipped and the empty-checker error
        // below is raised instead; when every checker supports direct optimization, even an empty
        // cross-section list passes.
        if (!codeCheckerBuilders.All(b => b.SupportsDirectOptimization))
        {
            if (!inCrosecs.Any()) throw new Exception(
                "There are no cross-sections in input-plug 'CroSecs' to select from. Define a list of cross-sections for the optimizer to select from.");
            if (inCrosecs.Count() == 1) throw new Exception(
                "There is only one cross-section in input-plug 'CroSecs' to select from. Define a list of cross-sections for the optimizer to select from.");
        }

        if (!codeCheckerBuilders.Any())
            throw new Exception(
                "There are no code checkers in input-plug 'CodeCheckers' to check the cross-sections. Define a list of code checkers to check the cross-sections during optimization.");

        var croSecFamilyCollection = new CroSecFamilyFactory();
        croSecFamilyCollection.Add(inCrosecs);
        var checkerBuilders = codeCheckerBuilders.ToList();

        // The working model comes from the out parameter, and everything after this uses it;
        // inModel is not read again.
        var checkModel = new CheckerModel(inModel, checkerBuilders, new HashSet<string>(),
            new HashSet<Guid>(),
            out var model);

        if (checkModel.UnusedCheckerBuilders.Any())
            messageLogger.Add(checkModel.UnusedCheckerBuilders.Select(i => i.ToString()).ToList(),
                "There is an unused CodeChecker that does not apply to any elements:\n",
                "There are unused CodeCheckers that do not apply to any elements:\n",
                ErrorLevel.Warning, "\n"); // send warning that there is an unused checker that does not apply to any elements

        var combinations = checkModel.LoadCaseCombinations;
        model.lcActivation = new LoadCaseActivation(combinations);
        var calcFlow = model.lcActivation.CalculationFlow;
        var analysisCombination = model.lcActivation.AnalysisLoadCaseCombinations;
        // The activation is rebuilt from the analysis combinations alone, and loads and supports
        // are added for that activation.
        model.lcActivation = new LoadCaseActivation(analysisCombination.ToList());

        ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

        checkModel.AddCroSecToCheckersMapping(croSecFamilyCollection);
        // The flow is taken from the rebuilt activation, after loads, supports and the
        // cross-section to checker mapping are in place.
        calcFlow = model.lcActivation.CalculationFlow;

        //Generate CroSecOpti_Element of Element_0 and Element_1 
        var croSecOptElem = generateCroSecOptiElems(elementGrpIds, checkModel, croSecFamilyCollection,
            linearSearchRatio);

        var insufficientCroSecOptiElemsULS = new List<CroSecOpti_Element>();

        // Prepare runs once; each round then calls only Resolve on the same flow.
        calcFlow.Prepare(model, model.lcActivation);
        checkModel.maxOptiIter = utilIter;

        for (var i = 0; i < utilIter; i++)
        {
            // The round index is stored on checkModel, which is shared with every Optimize call in
            // this round.
            checkModel.currentOptiIterIdx = i;

            insufficientCroSecOptiElemsULS.Clear();

            calcFlow.Resolve(model, out var warnings);

            // Forces from the fresh solution reach the checkers before any element is optimized,
            // so every element in a round works from the same solution.
            checkModel.UpdateForces(model);

            var mergeLock = new object();
            var insufficientCroSecOptiElemsULS_Iter = new List<CroSecOpti_Element>();

            // Each worker fills its own list and merges it once under mergeLock in the final
            // callback, so the lock is taken once per worker and not once per element. The merged
            // order depends on scheduling, which is why the list is sorted before logging.
            System.Threading.Tasks.Parallel.ForEach(
                croSecOptElem,
                new System.Threading.Tasks.ParallelOptions
                {
                    MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount)
                },
                () => new List<CroSecOpti_Element>(),
                (croSecOptElem, _, localInsufficient) =>
                {
                    croSecOptElem.Optimize(maxUtil, model, checkModel, out var feasibilityViolated);
                    // Elements whose call leaves feasibilityViolated false are collected in the
                    // worker's list.
                    if (!feasibilityViolated)
                        localInsufficient.Add(croSecOptElem);
                    return localInsufficient;
                },
                localInsufficient =>
                {
                    if (localInsufficient.Count == 0) return;
                    lock (mergeLock)
                    {
                        insufficientCroSecOptiElemsULS_Iter.AddRange(localInsufficient);
                    }
                });

            // Replacing the list keeps only the latest round's elements; after an early break,
            // that is the round in which nothing changed.
            insufficientCroSecOptiElemsULS = insufficientCroSecOptiElemsULS_Iter;

            // update runs sequentially on every element, with no short-circuit; the sum counts the
            // elements that reported a change.
            var numberOfUpdatedElems =
                croSecOptElem.Sum(croSecOptElem => croSecOptElem.update(model.febmodel) ? 1 : 0);

            // Stop further iteration if no element has been modified since the last iteration
            if (numberOfUpdatedElems == 0) break;

            // touch runs only after a round that changed something, before the next Resolve.
            model.febmodel.touch();
        }

        if (insufficientCroSecOptiElemsULS.Any())
        {
            insufficientCroSecOptiElemsULS.Sort();
            messageLogger.Add(
                $"Maximum utilization design: {insufficientCroSecOptiElemsULS.Count} cross-sections reached the maximum cross-section size. Use the output of 'MaxUtilView' to visualize them using the ModelView-component.\n",
                ErrorLevel.Warning);
        }

        // Update and the ownership transfer come before the final Resolve, so the returned
        // displacements and energies are computed with the final sections.
        Update(model, croSecOptElem);
        TransferCrossSectionOwnership(model, croSecOptElem);

        //Update All Displacements 
        calcFlow.Resolve(model, out var warning);

        // Displacements and energies are reordered into load-case index order.
        maxDisplacements = calcFlow.LCMaxDispOrdered();
        compliances = calcFlow.LCElasticEnergyOrdered();
        // Each collected entry is expanded into its element indices, so a group contributes all of
        // its members.
        insufficientCSOptiElemsULS =
            insufficientCroSecOptiElemsULS.SelectMany(croSecOptElem => croSecOptElem.GetElementIndexes()).ToList();
        outModel = model;
    }

    private static void cloneModelCrossSections(Model model, CheckerModel checkerModel)
    {
        model.cloneMaterialList();
        model.cloneCrossSectionList();
        foreach (var elementIdx in checkerModel.Element2DIndexes)
            if (model.elems[elementIdx] is Elements.ModelMembrane m)
                m.crosec = m.crosec.Clone();

        foreach (var elementIdx in checkerModel.Element1DIndexes)
            if (model.elems[elementIdx] is Elements.ModelBeam b)
                b.crosec = b.crosec.Clone();
    }

    /// <summary>
    /// Refreshes the response, then fills each load case's maximum displacement and a compliance
    /// equal to half of analysis().compliance(i); model.maxDisp ends at the largest displacement,
    /// for example 5 for displacements 3 and 5. Any failure in update surfaces as one fixed
    /// message.
    /// </summary>
    public static void updateFEModelState(Model model,
        feb.Response response,
        int nInteriorMaxDisplacementSamples,
        out IReadOnlyList<double> max_displacements,
        out IReadOnlyList<double> compliances)
    {
        try
        {
            response.update();
        }
        catch
        {
            throw new Exception("Could not calculate deformed model after optimization of cross-sections.");
        }

        // Reset so that the maximum covers this response only; with no load cases it stays 0 and
        // both lists are empty.
        model.maxDisp = 0d;

        var maxDisplacements = new List<double>();
        var lcCompliances = new List<double>();
        for (var i = 0; i < model.lcActivation.NumberOfLoadCases; i++)
        {
            var maxLoadCaseDisplacement = response.maxLoadCaseDisplacement(i, nInteriorMaxDisplacementSamples);
            model.maxDisp = Math.Max(model.maxDisp, maxLoadCaseDisplacement);
            maxDisplacements.Add(maxLoadCaseDisplacement);

            var compliance = 0.5 * response.analysis().compliance(i);
            lcCompliances.Add(compliance);
        }

        max_displacements = maxDisplacements;
        compliances = lcCompliances;
    }

    /// <summary>
    /// Each element index is handled once: groups run in the given order and skip indices already
    /// claimed, and the remaining checked elements are created one by one with false. For example,
    /// with groups A {1,2} and B {2,3} and 1D elements {1,2,3,4}, A takes 1 and 2, B takes 3, and 4
    /// is created alone.
    /// </summary>
    private static List<CroSecOpti_Element> generateCroSecOptiElems(IEnumerable<string> elementGrpIds,
        CheckerModel checkModel, CroSecFamilyFactory croSecFamilyCollection, double linearSearchRatio)
    {
        var croSecOptElems = new List<CroSecOpti_Element>();
        var handledElemIdxs = new HashSet<int>();
        foreach (var grpId in elementGrpIds)
        {
            var elementIndexesToCheck = checkModel.elementIdxsToCheck(grpId);

            var handleInd = new List<int>();
            foreach (var idx in elementIndexesToCheck)
                if (!handledElemIdxs.Contains(idx))
                {
                    handledElemIdxs.Add(idx);
                    handleInd.Add(idx);
                }

            // Indices without 1D checker info are filtered out here and looked up in the 2D map
            // below, so each element goes to whichever map holds it.
            var checkerModelInfo1D = handleInd.Where(idx => checkModel.Ind2CheckerModel1DInfo.ContainsKey(idx))
                .Select(idx => checkModel.Ind2CheckerModel1DInfo[idx]);

            croSecOptElems.AddRange(CroSecOpti_Element1D.CreateCroSecOptiElem1Ds(
                true,
                checkerModelInfo1D,
                croSecFamilyCollection,
                linearSearchRatio));

            var checkerModel2DInfo = handleInd.Where(idx => checkModel.Ind2CheckerModel2DInfo.ContainsKey(idx))
                .Select(idx => checkModel.Ind2CheckerModel2DInfo[idx]);

            croSecOptElems.AddRange(CroSecOpti_Element2D.createCroSecOptiElem2Ds(
                true,
                checkerModel2DInfo,
                croSecFamilyCollection,
                linearSearchRatio));
        }

        foreach (var idx in checkModel.Element1DIndexes)
            if (!handledElemIdxs.Contains(idx))
            {
                // Every index in Element1DIndexes must have an entry in Ind2CheckerModel1DInfo, or
                // the lookup throws KeyNotFoundException; the same holds for the 2D loop below.
                var checkerModel1DInfo = new[] { checkModel.Ind2CheckerModel1DInfo[idx] };

                croSecOptElems.AddRange(CroSecOpti_Element1D.CreateCroSecOptiElem1Ds(
                    false,
                    checkerModel1DInfo,
                    croSecFamilyCollection,
                    linearSearchRatio));
            }

        foreach (var idx in checkModel.Element2DIndexes)
            if (!handledElemIdxs.Contains(idx))
            {
                var checkerModel2DInfo = new[] { checkModel.Ind2CheckerModel2DInfo[idx] };

                croSecOptElems.AddRange(CroSecOpti_Element2D.createCroSecOptiElem2Ds(
                    false,
                    checkerModel2DInfo,
                    croSecFamilyCollection,
                    linearSearchRatio));
            }

        return croSecOptElems;
    }

    /// <summary>
    /// Calls the update overload that takes the model, not the FE model overload used in the loop,
    /// on each element, then rebuilds the model's material and cross-section lists.
    /// </summary>
    private static void Update(Model model, List<CroSecOpti_Element> croSecOptElems)
    {
        foreach (var element in croSecOptElems)
            element.update(model);

        model.initMaterialCroSecLists();
    }

    // This method can not be part of CheckerModel because the CrossSections that each CheckerModelInfo stores do not own any memory
    private static void TransferCrossSectionOwnership(Model model, List<CroSecOpti_Element> croSecOptElems)
    {
        model.febmodel.acquire_cross_sections_ownership();
    }
}
