/*
 * Picks beam cross-sections for 1D structure elements and writes the chosen one into both the
 * solver model and the analysis model. CreateCroSecOptiElem1Ds builds the optimization items. A
 * continuous item is built when the first checker builder supports direct optimization. Otherwise
 * a family-based item is built that searches a cross-section family with a stepping-bisection
 * iterator. Either kind covers a whole group of elements or a single sub-element. Optimize sets
 * CurrentCroSecItem, and the update overloads then assign it to every covered sub-element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.CroSecChecker;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;


namespace Quadaria.Algorithms.CroSecOpti
{
    public abstract class CroSecOpti_Element1D : CroSecOpti_Element
    {
        #region members

        /// <summary>
        /// Holds one info for a per-sub-element item, or every grouped info for a group item.
        /// </summary>
        private readonly List<CheckerModelInfo1D> checkModel1DInfos = new();

        public IEnumerable<CheckerModelInfo1D> CheckModel1DInfos => checkModel1DInfos;

        /// <summary>
        /// Checker builders run during Optimize, in the order set by the constructor.
        /// </summary>
        private IEnumerable<CheckerBuilderElement1D> _checkerBuilders = new List<CheckerBuilderElement1D>();

        protected IEnumerable<CheckerBuilderElement1D> CheckerBuilders => _checkerBuilders;

        #endregion

        #region lifecycle

        /// <summary>
        /// Covers only the sub-element at subElementIdx of this info's element and uses that info's
        /// builders unchanged.
        /// </summary>
        protected CroSecOpti_Element1D(CheckerModelInfo1D info1D,
            int subElementIdx)
        {
            checkModel1DInfos.Add(info1D);
            _checkerBuilders = info1D.CheckerBuilders;
            SubElementIdx = subElementIdx;
        }

        protected CroSecOpti_Element1D(IEnumerable<CheckerModelInfo1D> infos)
        {
            checkModel1DInfos.AddRange(infos);

            // Interleaves the builder lists by position and then removes duplicates, keeping first
            // appearances. For example, [A,B] and [A,C,D] give A,A,B,C,D and then A,B,C,D. Max
            // throws on an empty sequence, so infos must not be empty.
            List<List<CheckerBuilderElement1D>> builderLists =
                checkModel1DInfos.Select(info => info.CheckerBuilders.ToList()).ToList();
            int maxBuilderCount = builderLists.Max(list => list.Count);
            _checkerBuilders = Enumerable.Range(0, maxBuilderCount).SelectMany(i =>
                builderLists.Where(list => i < list.Count).Select(list => list[i])).ToList();
            _checkerBuilders = new List<CheckerBuilderElement1D>(_checkerBuilders.Distinct());
        }

        #endregion

        #region methods

        /// <summary>
        /// A SubElementIdx of -1 selects every sub-element. Any other value selects the one at that
        /// position, and ElementAt throws if it is out of range.
        /// </summary>
        private IEnumerable<ModelElementStraightLine> GetSubElements(StructureElement1D element)
        {
            if (SubElementIdx == -1)
            {
                return element.SubElems1D;
            }

            return new[] { element.SubElems1D.ElementAt(SubElementIdx) };
        }

        /// <summary>
        /// Returns true if any covered sub-element held a solver cross-section whose native handle
        /// differed from the current item's. This compares object identity, not equal properties.
        /// </summary>
        public override bool update(feb.Model febModel)
        {
            bool changedAnything = false;

            foreach (CheckerModelInfo1D info in CheckModel1DInfos)
            {
                foreach (int feId in GetSubElements(info.Element).Select(i => i.fe_id))
                {
                    // The |= keeps the loop going, so every sub-element is still reassigned after
                    // the first change is found.
                    changedAnything |= feb.ElementCroSec.getCPtr(febModel.element(feId).crosec()).Handle !=
                                       feb.ElementCroSec.getCPtr(CurrentCroSecItem.FebElementCroSec).Handle;
                    febModel.element(feId).crosec(CurrentCroSecItem.FebElementCroSec);
                }
            }

            return changedAnything;
        }

        public override void update(Model model)
        {
            foreach (CheckerModelInfo1D info in CheckModel1DInfos)
            {
                foreach (ModelElementStraightLine subElem in GetSubElements(info.Element))
                {
                    model.elems[subElem.ind] = model.elems[subElem.ind].Clone();
                    model.elems[subElem.ind].crosec = CurrentCroSecItem.CroSec;
                }
            }
        }

        /// <summary>
        /// Lists the sub-element indexes of each info's whole element and ignores SubElementIdx. A
        /// per-sub-element item therefore reports all sub-elements of its element.
        /// </summary>
        public override IEnumerable<string> GetElementIndexes() =>
            CheckModel1DInfos.SelectMany(info =>
                info.Element.SubElems1D.Select(elem =>
                    elem.ind.ToString()));

        /// <summary>
        /// Builds the optimization items for the given infos, as one item for the whole group or
        /// one item per sub-element.
        /// </summary>
        public static IEnumerable<CroSecOpti_Element> CreateCroSecOptiElem1Ds(
            bool asGroup,
            IEnumerable<CheckerModelInfo1D> structureElement1DCheckerInfos,
            CroSecFamilyFactory croSecFamilyCollection,
            double linearSearchRatio)
        {
            List<CroSecOpti_Element> optiElems = new List<CroSecOpti_Element>();
            // No infos gives an empty list, which also keeps the group constructor's Max call away
            // from an empty sequence.
            if (!structureElement1DCheckerInfos.Any())
            {
                return optiElems;
            }

            // Only the first info's first builder decides the strategy for every info.
            if (structureElement1DCheckerInfos.First().CheckerBuilders.Any() &&
                structureElement1DCheckerInfos.First().CheckerBuilders.First().SupportsDirectOptimization)
            {
                if (asGroup)
                {
                    optiElems.Add(new CroSecOptiItem_Element1D_Continuous(structureElement1DCheckerInfos));
                }
                else
                {
                    foreach (var info in structureElement1DCheckerInfos)
                    {
                        // The Select index becomes the SubElementIdx that GetSubElements uses
                        // later.
                        optiElems.AddRange(info.Element.SubElems.Select(
                            (elem, subElemIdx)
                                => new CroSecOptiItem_Element1D_Continuous(info, elem, subElemIdx)));
                    }
                }
            }
            else
            {
                if (asGroup)
                {
                    // The group's starting section and its family both come from the first
                    // sub-element of the first info. If that family name is not found, no item is
                    // created and the group is left unoptimized.
                    var crosec = structureElement1DCheckerInfos.First().Element.SubElems1D.First().crosec;
                    string crosecFamilyName = crosec.family;
                    if (croSecFamilyCollection.Crosec1DFamilies.TryGetValue(crosecFamilyName,
                            out CroSecFamily crosecFamily))
                    {
                        // The search starts from the current section's position in its family.
                        int crosecFamilyItemIndex = crosecFamily.IndexOf(crosec);
                        var croSecFamilyItr = new SteppingBisectionCroSecFamilyIterator(crosecFamily,
                            linearSearchRatio, crosecFamilyItemIndex);
                        optiElems.Add(
                            new CroSecOptiItem_Element1D_FamilyBased(structureElement1DCheckerInfos, croSecFamilyItr));
                    }
                }
                else
                {
                    foreach (var info in structureElement1DCheckerInfos)
                    {
                        {
                            // The counter advances for every sub-element, including those whose
                            // family is not found, so each index still matches its position in
                            // SubElems.
                            int subElemIdx = 0;
                            foreach (var elem in info.Element.SubElems)
                            {
                                var crosec = elem.crosec;
                                string crosecFamilyName = crosec.family;
                                if (croSecFamilyCollection.Crosec1DFamilies.TryGetValue(crosecFamilyName,
                                        out CroSecFamily crosecFamily))
                                {
                                    int crosecFamilyItemIndex = crosecFamily.IndexOf(crosec);
                                    var croSecFamilyItr = new SteppingBisectionCroSecFamilyIterator(crosecFamily,
                                        linearSearchRatio, crosecFamilyItemIndex);
                                    optiElems.Add(new CroSecOptiItem_Element1D_FamilyBased(info, subElemIdx,
                                        croSecFamilyItr));
                                }

                                subElemIdx++;
                            }
                        }
                    }
                }
            }

            return optiElems;
        }

        #endregion
    }

    public class CroSecOptiItem_Element1D_Continuous : CroSecOpti_Element1D
    {
        /// <summary>
        /// Optimize always starts from this cloned starting section, not from the previous result.
        /// </summary>
        private readonly CroSecFamilyItem _initialCroSecFamilyItem;

        public CroSecOptiItem_Element1D_Continuous(IEnumerable<CheckerModelInfo1D> infos) : base(infos)
        {
            // The cast throws if the first sub-element's section is not a CroSec_Beam.
            CrossSections.CroSec_Beam crosec = (CrossSections.CroSec_Beam)infos.First().Element.SubElems.First()
                .crosec.Clone();
            feb.Material croSecMaterial = crosec.material.FebMaterial();
            _initialCroSecFamilyItem = new CroSecFamilyItem(crosec, croSecMaterial);
        }

        public CroSecOptiItem_Element1D_Continuous(CheckerModelInfo1D info, ModelElement subElem, int subElementIdx)
            : base(info, subElementIdx)
        {
            CrossSections.CroSec_Beam crosec = (CrossSections.CroSec_Beam)subElem.crosec.Clone();
            feb.Material croSecMaterial = crosec.material.FebMaterial();
            _initialCroSecFamilyItem = new CroSecFamilyItem(crosec, croSecMaterial);
        }

        /// <summary>
        /// Passes the section through each builder's checker in turn, and each checker's Optimize
        /// receives the previous checker's result. Builders that cannot optimize directly use a
        /// checker from checkModel and are skipped if none is available. isSufficient is set to
        /// true unconditionally.
        /// </summary>
        public override void Optimize(double targetUtilization, Model model,
            CheckerModel checkModel, out bool isSufficient)
        {
            CrossSections.CroSec_Beam crosec = (CrossSections.CroSec_Beam)_initialCroSecFamilyItem.CroSec;
            // Pairs each element with its cached forces per builder. Indexing by a builder missing
            // from a cache throws KeyNotFoundException.
            IEnumerable<(StructureElement1D Element, IReadOnlyDictionary<CheckerBuilderElement1D,
                IEnumerable<Force1DIterator>> backedCheckerBuilderForces)> elementCheckerBuilderForces =
                CheckModel1DInfos.Select(info =>
                    (info.Element, info.CheckerBuilderForcesCache));

            foreach (CheckerBuilderElement1D checkerBuilder in CheckerBuilders)
            {
                CheckElement1D checker;
                if (checkerBuilder.SupportsDirectOptimization)
                {
                    checker = checkerBuilder.Build(crosec);
                }
                else
                {
                    if (!checkModel.TryGetChecker(crosec, checkerBuilder, out checker))
                    {
                        continue;
                    }
                }

                var elementForces = elementCheckerBuilderForces.Select(
                    i => (i.Element, i.backedCheckerBuilderForces[checkerBuilder]));

                crosec = checker.Optimize(targetUtilization, crosec, elementForces);
            }

            isSufficient = true;

            // Wraps the final section together with the starting item to form the new current
            // item.
            CurrentCroSecItem = new CroSecFamilyItem(crosec, _initialCroSecFamilyItem);
        }
    }

    public class
        CroSecOptiItem_Element1D_FamilyBased : CroSecOpti_Element1D
    {
        /// <summary>
        /// Kept as a template and cloned on each Optimize call, so every call restarts from the
        /// same family position.
        /// </summary>
        private readonly CroSecFamilyIterator _crosecFamilyItr;

        public CroSecOptiItem_Element1D_FamilyBased(CheckerModelInfo1D info,
            int subElementIdx,
            CroSecFamilyIterator crosecFamilyItr) :
            base(info, subElementIdx)
        {
            _crosecFamilyItr = crosecFamilyItr;
        }

        public CroSecOptiItem_Element1D_FamilyBased(IEnumerable<CheckerModelInfo1D> infos,
            CroSecFamilyIterator crosecFamilyItr) :
            base(infos)
        {
            _crosecFamilyItr = crosecFamilyItr;
        }

        public override void Optimize(double targetUtilization, Model model, CheckerModel checkModel,
            out bool isSufficient)
        {
            // Walks the iterator until it converges and passes the sufficiency result to Step at
            // each visited section. isSufficient ends true if any visited section passed, and
            // bestUtilization holds the utilization of the last passing section.
            CroSecFamilyIterator crosecFamilyItr = (CroSecFamilyIterator)_crosecFamilyItr.Clone();

            isSufficient = false;

            // Starts empty dictionaries for each info, which every CheckerBuilderForces call in
            // this run shares.
            var elementForces =
                CheckModel1DInfos.Select(i =>
                        (I: i, LccForce: new Dictionary<LoadCaseCombination, IEnumerable<Force1DIterator>>()))
                    .ToList();


            // After the first iteration, if the last prediction was positive, records the actual
            // maximum utilization of the section chosen last time.
            if (checkModel.currentOptiIterIdx > 0 &&
                PredictedUtilizationHistory.Last() > 0)
            {
                UtilizationHistory.Add(ComputeMaxUtilization((CrossSections.CroSec_Beam)CurrentCroSecItem.CroSec,
                    elementForces, model, checkModel));
            }

            // The predictor can shift the target with the iteration index. Once the largest family
            // member is reached, the real target is used instead.
            double adjustedTargetUtilization = GetTargetUtilizationPredictor(targetUtilization,
                checkModel.currentOptiIterIdx,
                checkModel.maxOptiIter);
            double bestUtilization = -1;

            CurrentCroSecItem = crosecFamilyItr.Current;
            while (!crosecFamilyItr.IsConverged)
            {
                if (crosecFamilyItr.CurrentIsLargest)
                    adjustedTargetUtilization = targetUtilization;

                CrossSections.CroSec_Beam croSec = (CrossSections.CroSec_Beam)CurrentCroSecItem.CroSec;
                bool stepForward = IsSufficient(croSec, elementForces, model, checkModel,
                    adjustedTargetUtilization, out double maxUtilization);

                crosecFamilyItr.Step(stepForward);
                if (stepForward)
                {
                    isSufficient = true;
                    bestUtilization = maxUtilization;
                }

                CurrentCroSecItem = crosecFamilyItr.Current;
            }

            // Records -1 when no section passed, which makes the next iteration skip the
            // actual-utilization record.
            PredictedUtilizationHistory.Add(bestUtilization);
        }

        /// <summary>
        /// Returns the highest utilization over every available checker, info and force iterator,
        /// or 0 if no checker is available.
        /// </summary>
        private double ComputeMaxUtilization(CrossSections.CroSec_Beam croSec,
            List<(CheckerModelInfo1D I,
                Dictionary<LoadCaseCombination, IEnumerable<Force1DIterator>>
                    LccForce)> infoLcc2Forces,
            Model model,
            CheckerModel checkModel)
        {
            double maxUtilization = 0;
            foreach (CheckerBuilderElement1D checkerBuilder in CheckerBuilders)
            {
                if (!checkModel.TryGetChecker(croSec, checkerBuilder, out CheckElement1D checker))
                {
                    continue;
                }

                for (int i = 0; i < infoLcc2Forces.Count(); i++)
                {
                    (CheckerModelInfo1D info,
                        Dictionary<LoadCaseCombination,
                            IEnumerable<Force1DIterator>> lcc2Force) = infoLcc2Forces[i];

                    var localForces =
                        info.CheckerBuilderForces(model, checkModel, lcc2Force, checkerBuilder);

                    foreach (Force1DIterator localForce in localForces)
                    {
                        UtilizationResults_Item checkResult = checker.Check(info.Element, localForce, false);
                        maxUtilization = Math.Max(maxUtilization, checkResult.Utilization);
                    }
                }
            }

            return maxUtilization;
        }

        /// <summary>
        /// Returns false as soon as one check exceeds the target, leaving maxUtilization as a
        /// partial maximum. If no checker is available it returns true with 0. For example, with a
        /// target of 0.9, results of 0.5 and 0.8 give true and 0.8, while a result of 0.95 gives
        /// false.
        /// </summary>
        private bool IsSufficient(CrossSections.CroSec_Beam croSec,
            List<(CheckerModelInfo1D I,
                Dictionary<LoadCaseCombination,
                    IEnumerable<Force1DIterator>>
                    LccForce)> infoLcc2Forces,
            Model model,
            CheckerModel checkModel,
            double targetUtilization, out double maxUtilization)
        {
            maxUtilization = 0;
            foreach (CheckerBuilderElement1D checkerBuilder in CheckerBuilders)
            {
                if (!checkModel.TryGetChecker(croSec, checkerBuilder, out CheckElement1D checker))
                {
                    continue;
                }

                for (int i = 0; i < infoLcc2Forces.Count(); i++)
                {
                    (CheckerModelInfo1D info,
                        Dictionary<LoadCaseCombination,
                            IEnumerable<Force1DIterator>> lcc2Force) = infoLcc2Forces[i];

                    var localForces =
                        info.CheckerBuilderForces(model, checkModel, lcc2Force, checkerBuilder);
                    foreach (Force1DIterator localForce in localForces)
                    {
                        UtilizationResults_Item checkResult = checker.Check(info.Element, localForce, false);
                        // The comparison is strict, so a utilization exactly equal to the target
                        // still passes.
                        if (checkResult.Utilization > targetUtilization)
                        {
                            return false;
                        }

                        maxUtilization = Math.Max(maxUtilization, checkResult.Utilization);
                    }
                }
            }

            return true;
        }
    }
}
