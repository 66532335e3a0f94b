/*
 * Collects displacement results of 1D elements and exposes each element's results as a sequence of
 * CSDisplacement values. CollectDisplacements passes its inputs to BeamDisplacements.solve, which
 * fills nested lists indexed by element slot, position and state, plus a nullable model index for
 * each slot. FromNestedLists then builds one object for each slot whose index is set. The base
 * class keeps the translation and rotation lists, and the nested enumerator turns each position
 * and state pair into a CSDisplacement on demand.
 */
namespace Quadaria.Results.Dimension1
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Quadaria.Geometry;
    using Quadaria.Loads.Combination;
    using Quadaria.Models;
    using Quadaria.Elements.States.Selectors;

    public class StateElement1DDisplacements : StateElement1DResults<CSDisplacement>
    {
        private StateElement1DDisplacements(
            int elementIndex,
            string elementId,
            IEnumerable<double> positions,
            IEnumerable<IEnumerable<Vector3>> translation,
            IEnumerable<IEnumerable<Vector3>> rotation,
            IEnumerable<IEnumerable<LoadCase>> governingLC,
            IEnumerable<IEnumerable<int>> governingLCInd)
            : base(elementIndex, elementId, positions, translation, rotation, governingLC, governingLCInd)
        {
        }

        /// <summary>
        /// The first two output lists of solve become the translations and rotations of each
        /// result, in that order, and every outer list has one entry per slot of elementInds.
        /// </summary>
        public static IEnumerable<StateElement1DDisplacements> CollectDisplacements(
            Model model,
            IEnumerable<string> elementIds,
            IEnumerable<System.Guid> elementGuids,
            string resultSelection,
            IEnumerable<double> positions)
        {
            BeamDisplacements.solve(
                model,
                elementIds.ToList(),
                elementGuids.ToList(),
                resultSelection,
                positions.ToList(),
                out List<List<List<Vector3>>> forces,
                out List<List<List<Vector3>>> moments,
                out List<List<List<LoadCase>>> governingLoadCases,
                out List<List<List<int>>> governingLoadCasesIndex,
                out List<int?> elementInds);

            return FromNestedLists(model, positions, forces, moments, governingLoadCases, governingLoadCasesIndex, elementInds);
        }

        public override IEnumerator<CSDisplacement> GetEnumerator()
        {
            return new StateElement1DDisplacementsEnumerator(this);
        }

        /// <summary>
        /// Slots whose element index is null are skipped, so the result can hold fewer objects than
        /// elementInds has entries. The loop counter picks the nested lists, while the model index
        /// stored in the slot picks the element id from model.elems. For example, elementInds [4,
        /// null, 7] gives two objects, for model elements 4 and 7, built from nested lists 0 and 2.
        /// </summary>
        private static IEnumerable<StateElement1DDisplacements> FromNestedLists(
            Model model,
            IEnumerable<double> positions,
            List<List<List<Vector3>>> forces,
            List<List<List<Vector3>>> moments,
            List<List<List<LoadCase>>> governingLoadCases,
            List<List<List<int>>> governingLoadCaseInds,
            List<int?> elementInds)
        {
            var result = new List<StateElement1DDisplacements>();

            for (int elementIndex = 0; elementIndex < elementInds.Count; elementIndex++)
            {
                if (elementInds[elementIndex].HasValue)
                {
                    var element = new StateElement1DDisplacements(
                        elementInds[elementIndex].Value,
                        model.elems[elementInds[elementIndex].Value].id,
                        positions,
                        forces[elementIndex],
                        moments[elementIndex],
                        governingLoadCases[elementIndex],
                        governingLoadCaseInds[elementIndex]);

                    result.Add(element);
                }
            }

            return result;
        }

        private class StateElement1DDisplacementsEnumerator : StateElement1DResultsEnumerator<CSDisplacement>
        {
            public StateElement1DDisplacementsEnumerator(StateElement1DDisplacements owner)
                : base(owner)
            {
            }

            /// <summary>
            /// Each read builds a fresh value from the owner's lists at the enumerator's current
            /// position and state; position is the outer index, so all states of one position come
            /// before the next position.
            /// </summary>
            public override CSDisplacement Current => new CSDisplacement(
                    ((StateElement1DDisplacements)this.owner).translational[this.positionIndex][this.stateIndex],
                    ((StateElement1DDisplacements)this.owner).rotational[this.positionIndex][this.stateIndex],
                    ((StateElement1DDisplacements)this.owner).positions[this.positionIndex],
                    ((StateElement1DDisplacements)this.owner).ElementIndex,
                    ((StateElement1DDisplacements)this.owner).governingLoadCase[this.positionIndex][this.stateIndex],
                    ((StateElement1DDisplacements)this.owner).governingLoadCaseIndex[this.positionIndex][this.stateIndex]);
        }
    }
}
