/*
 * Samples translations and rotations along straight-line beam elements for a named result
 * selection. The result selection is turned into one or more 1D state selectors, one for each
 * minimum or maximum that has to be searched. Each public overload resolves the requested elements
 * and chooses sample positions, as parameters between 0 and 1 along the element. Every overload
 * then calls GetCollectionsOfDisplacements once per element. Every output is nested as element,
 * then position, then selector; governingLoadCases and governingLoadCaseInds follow the same
 * nesting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Loads;
using Quadaria.Geometry;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Utilities;

namespace Quadaria.Results
{
    public static class BeamDisplacements
    {
        /// <summary>
        /// Forwards to the overload below with an empty GUID list, so elements are looked up by
        /// their string IDs only.
        /// </summary>
        public static void solve(Model model, List<string> elementsIDs, string resultSelection,
            double maxResultsDistance, int minResultsIntervals,
            out List<List<List<Vector3>>> translations, out List<List<List<Vector3>>> rotations,
            out List<List<List<LoadCase>>> governingLoadCases, out List<List<List<int>>> governingLoadCaseInds, out List<int> elementInds)
        {
            solve(model, elementsIDs, new List<Guid>(), resultSelection, maxResultsDistance, minResultsIntervals,
              out translations, out rotations, out governingLoadCases, out governingLoadCaseInds, out elementInds);
        }
        /// <summary>
        /// Sample positions come from a maximum spacing and a minimum interval count. The outputs
        /// hold only active straight-line elements, so elementInds, not the order of the requested
        /// elements, tells which element each entry belongs to.
        /// </summary>
        public static void solve(Model model, List<string> elementsIDs, List<Guid> elementsGUIDs, string resultSelection,
            double maxResultsDistance, int minResultsIntervals,
            out List<List<List<Vector3>>> translations, out List<List<List<Vector3>>> rotations,
            out List<List<List<LoadCase>>> governingLoadCases, out List<List<List<int>>> governingLoadCaseInds, out List<int> elementInds)
        {
            model.check_results_availability();
            model.fe2model();

            // The selector set is built from the model after fe2model has run, and results must be
            // available first.
            StateSelectorSet selectors = StateSelectorFactory.Instance().Selectors(resultSelection, model);

            var selectForEachElem = selectors.StateElement1DSelector;

            // A selection that yields no element selector stops the method before any output is
            // assigned.
            if (selectForEachElem is StateElement1DSelectorNone)
                throw new Exception("Could not select result '" + resultSelection + "'.");

            // We save if mins and maxs need to be searched. For improved performance.
            List<IStateElement1DSelector> selectors1D = selectForEachElem.splitToMinMaxSelector();

            // Elements found by ID come before those found by GUID, and Concat does not remove
            // duplicates. An element named both ways is therefore sampled twice. The query is lazy
            // and runs in the foreach below.
            IEnumerable<ModelElementStraightLine> straightLineElements
                = model.ElementInds(elementsIDs).Concat(model.ElementInds(elementsGUIDs))
                .Select(i => model.elems[i]).OfType<ModelElementStraightLine>();

            translations = new List<List<List<Vector3>>>();
            rotations = new List<List<List<Vector3>>>();
            governingLoadCases = new List<List<List<LoadCase>>>();
            governingLoadCaseInds = new List<List<List<int>>>();
            elementInds = new List<int>();

            // all straight line elements that are active
            IEnumerable<ModelElementStraightLine> activeElements = straightLineElements.Where(e => e.IsActive);

            // maxResultsDistance is an absolute length. Each element divides it by its own length
            // to get a step in parameter space. For example, 0.5 on a 4-long element gives a
            // relative step of 0.125.
            double minAccurDistRel = maxResultsDistance;

            // in how many intervals should the minimum be searched at least?
            int minIntervalsNum = minResultsIntervals;

            // Search for mins and maxs
            foreach (ModelElementStraightLine l in activeElements)
            {
                // equal divison of element's length
                IEnumerable<double> inters = Interval3.Create(0, 1).Split(minAccurDistRel / l.elementLength(model), minIntervalsNum);

                // Each call fills one element's collections, indexed as position, then selector.
                List<List<Vector3>> trans; List<List<Vector3>> rot;
                List<List<LoadCase>> govLC; List<List<int>> govLCInds;
                GetCollectionsOfDisplacements(inters, l, model, selectors1D,
                    out trans, out rot, out govLC, out govLCInds);

                translations.Add(trans);
                rotations.Add(rot);
                governingLoadCases.Add(govLC);
                governingLoadCaseInds.Add(govLCInds);
                elementInds.Add(l.ind);
            }
        }
        /// <summary>
        /// Takes the sample parameters ts directly instead of deriving them from a spacing. Every
        /// requested element gets an entry, so the outputs line up with the requested elements in
        /// order: IDs first, then GUIDs.
        /// </summary>
        public static void solve(Model model, List<string> elementsIDs, List<Guid> elementsGUIDs, string resultSelection,
            List<double> ts,
            out List<List<List<Vector3>>> translations, out List<List<List<Vector3>>> rotations,
            out List<List<List<LoadCase>>> governingLoadCases, out List<List<List<int>>> governingLoadCaseInds, out List<int?> elementInds)
        {
            model.check_results_availability();
            model.fe2model();

            StateSelectorSet selectors = StateSelectorFactory.Instance().Selectors(resultSelection, model);

            var selectForEachElem = selectors.StateElement1DSelector;

            if (selectForEachElem is StateElement1DSelectorNone)
                throw new Exception("Could not select result '" + resultSelection + "'.");

            // We save if mins and maxs need to be searched. For improved performance.
            List<IStateElement1DSelector> selectors1D = selectForEachElem.splitToMinMaxSelector();
            
            // Every value in ts is checked against the range 0 to 1 before any output is built.
            Utils.CheckTRange(ts, 0, 1, true);

            translations = new List<List<List<Vector3>>>();
            rotations = new List<List<List<Vector3>>>();
            governingLoadCases = new List<List<List<LoadCase>>>();
            governingLoadCaseInds = new List<List<List<int>>>();
            elementInds = new List<int?>();
            foreach (ModelElement me in model.ElementInds(elementsIDs).Concat(model.ElementInds(elementsGUIDs)).Select(i => model.elems[i]))
            {
                // Inactive or non-straight-line elements get empty lists and a null index instead
                // of being skipped. Skipping them would shift the positions of all later entries.
                if (!me.IsActive || !(me is ModelElementStraightLine l))
                {
                    translations.Add(new List<List<Vector3>>());
                    rotations.Add(new List<List<Vector3>>());
                    governingLoadCases.Add(new List<List<LoadCase>>());
                    governingLoadCaseInds.Add(new List<List<int>>());
                    elementInds.Add(null);
                }
                else
                {
                    List<List<Vector3>> trans; List<List<Vector3>> rot;
                    List<List<LoadCase>> govLC; List<List<int>> govLCInds;
                    // The same ts list is reused for every element, so each element has the same
                    // number of positions.
                    GetCollectionsOfDisplacements(ts, l, model, selectors1D,
                        out trans, out rot, out govLC, out govLCInds);

                    translations.Add(trans);
                    rotations.Add(rot);
                    governingLoadCases.Add(govLC);
                    governingLoadCaseInds.Add(govLCInds);
                    elementInds.Add(l.ind);
                }
            }
        }

        /// <summary>
        /// For each position, asks every selector for the element's state at that parameter. From
        /// each state it collects the translation and rotation, plus the load case and index the
        /// selector reports as governing. The inner lists follow the order of stateSelectors. With
        /// 3 positions and 2 selectors, translations ends up as 3 lists of 2 vectors.
        /// </summary>
        private static void GetCollectionsOfDisplacements(IEnumerable<double> positions, ModelElementStraightLine element,
            Model model, List<IStateElement1DSelector> stateSelectors,
            out List<List<Vector3>> translations, out List<List<Vector3>> rotations,
            out List<List<LoadCase>> governingLoadCases, out List<List<int>> governingLoadCaseInds)
        {
            int nSelectors = stateSelectors.Count();

            translations = new List<List<Vector3>>(nSelectors);
            rotations = new List<List<Vector3>>(nSelectors);
            governingLoadCases = new List<List<LoadCase>>(nSelectors);
            governingLoadCaseInds = new List<List<int>>(nSelectors);

            // create all states for t in ts, even those that are not needed
            foreach (double t in positions)
            {
                // One list per position, with one slot for each selector.
                List<Vector3> translation = new List<Vector3>(nSelectors);
                List<Vector3> rotation = new List<Vector3>(nSelectors);
                List<LoadCase> govLCs = new List<LoadCase>(nSelectors);
                List<int> govLCInds = new List<int>(nSelectors);

                // support minimum / maximum stuff
                foreach (IStateElement1DSelector selector1D in stateSelectors)
                {
                    // Each selector can choose a different governing load case at the same
                    // position, so the load case is recorded next to each selector's values.
                    IStateElement1D state = selector1D.GetState(t, element, model, true, out LoadCase govLC, out int govLCInd);

                    // The second output of GetTranslation and GetRotation is discarded; only the
                    // vectors are kept.
                    translation.Add(state.GetTranslation(out _));
                    rotation.Add(state.GetRotation(out _));
                    govLCs.Add(govLC);
                    govLCInds.Add(govLCInd);
                }

                translations.Add(translation);
                rotations.Add(rotation);
                governingLoadCases.Add(govLCs);
                governingLoadCaseInds.Add(govLCInds);
            }
        }
    }
}
