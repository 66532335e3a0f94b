/*
 * Collects internal forces and moments of 1D elements and exposes each element's results as a
 * sequence of CSForce values, ordered position by position and, within a position, state by state.
 * One CollectBeamForces overload works from ids and guids through BeamForces.solve and builds a
 * result for each resolved element slot. The other works on a single element object with explicit
 * state selectors through BeamForces.GetCollectionsOfForces. Max walks the enumerated values and
 * keeps the one with the largest chosen component.
 */
namespace Quadaria.Results.Dimension1
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Quadaria.Elements;
    using Quadaria.Elements.States;
    using Quadaria.Elements.States.Selectors;
    using Quadaria.Geometry;
    using Quadaria.Loads.Combination;
    using Quadaria.Models;

    public class StateElement1DForces : StateElement1DResults<CSForce>
    {
        private StateElement1DForces(
            int elementIndex,
            string elementId,
            IEnumerable<double> positions,
            IEnumerable<IEnumerable<Vector3>> forces,
            IEnumerable<IEnumerable<Vector3>> moments,
            IEnumerable<IEnumerable<LoadCase>> governingLC,
            IEnumerable<IEnumerable<int>> governingLCInd)
            : base(elementIndex, elementId, positions, forces, moments, governingLC, governingLCInd)
        {
        }

        /// <summary>
        /// Every outer list from solve has one entry per slot of elementInds, and a null slot
        /// yields no result object.
        /// </summary>
        public static IEnumerable<StateElement1DForces> CollectBeamForces(
            Model model,
            IEnumerable<string> elementIds,
            IEnumerable<System.Guid> elementGuids,
            string resultSelection,
            IEnumerable<double> positions)
        {
            BeamForces.solve(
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

        /// <summary>
        /// Returns a single result rather than a sequence, with its element index and id taken
        /// straight from the element; eccentricCroSecForces is passed through unchanged and
        /// defaults to true. The nested lists from GetCollectionsOfForces are indexed by position
        /// first and state second, which is the order the enumerator reads them in.
        /// </summary>
        public static StateElement1DForces CollectBeamForces(
            Model model,
            ModelElementStraightLine element,
            IEnumerable<double> positions,
            IEnumerable<IStateElement1DSelector> stateSelectors,
            bool eccentricCroSecForces = true)
        {
            BeamForces.GetCollectionsOfForces(
                positions,
                element,
                model,
                stateSelectors.ToList(),
                out List<List<Vector3>> forces,
                out List<List<Vector3>> moments,
                out List<List<LoadCase>> governingLoadCases,
                out List<List<int>> governingLoadCasesInds,
                eccentricCroSecForces);

            return new StateElement1DForces(
                element.ind,
                element.id,
                positions,
                forces,
                moments,
                governingLoadCases,
                governingLoadCasesInds);
        }

        public override IEnumerator<CSForce> GetEnumerator()
        {
            return new StateElement1DForcesEnumerator(this);
        }

        /// <summary>
        /// The maximum is by signed value, not by magnitude: with N values 2, -7 and 5 over the
        /// states, the value with N = 5 is returned. Ties keep the earlier value because the
        /// comparison is strict. Aggregate without a seed throws InvalidOperationException when
        /// there are no positions or states, and an unknown option throws before any value is read.
        /// </summary>
        public CSForce Max(Element1DOption resultOption)
        {
            Func<CSForce, double> selector;
            switch (resultOption)
            {
                case Element1DOption.Nx:
                    selector = x => x.N;
                    break;
                case Element1DOption.Vy:
                    selector = x => x.Vy;
                    break;
                case Element1DOption.Vz:
                    selector = x => x.Vz;
                    break;
                case Element1DOption.Mt:
                    selector = x => x.Mt;
                    break;
                case Element1DOption.My:
                    selector = x => x.My;
                    break;
                case Element1DOption.Mz:
                    selector = x => x.Mz;
                    break;
                default:
                    throw new InvalidOperationException("Invalid Element1DOption");
            }

            return this.Aggregate((max, current) => selector(current) > selector(max) ? current : max);
        }

        /// <summary>
        /// The loop index picks the nested lists, while the integer inside the slot picks the
        /// element id from model.elems. Every object gets the same positions sequence, and each
        /// copies it into its own list.
        /// </summary>
        private static IEnumerable<StateElement1DForces> FromNestedLists(
            Model model,
            IEnumerable<double> positions,
            List<List<List<Vector3>>> forces,
            List<List<List<Vector3>>> moments,
            List<List<List<LoadCase>>> governingLoadCases,
            List<List<List<int>>> governingLoadCaseInds,
            List<int?> elementInds)
        {
            var result = new List<StateElement1DForces>();

            for (var index = 0; index < elementInds.Count; index++)
            {
                if (elementInds[index] is int elementIndex)
                {
                    result.Add(new StateElement1DForces(
                        elementIndex,
                        model.elems[elementIndex].id,
                        positions,
                        forces[index],
                        moments[index],
                        governingLoadCases[index],
                        governingLoadCaseInds[index]));
                }
            }

            return result;
        }


        private class StateElement1DForcesEnumerator : StateElement1DResultsEnumerator<CSForce>
        {
            public StateElement1DForcesEnumerator(StateElement1DForces owner)
                : base(owner)
            {
            }

            /// <summary>
            /// Builds a CSForce from the owner's lists at the current position and state on every
            /// read of Current, so repeated reads give equal but separate values.
            /// </summary>
            public override CSForce Current => new CSForce(
                    ((StateElement1DForces)this.owner).translational[this.positionIndex][this.stateIndex],
                    ((StateElement1DForces)this.owner).rotational[this.positionIndex][this.stateIndex],
                    ((StateElement1DForces)this.owner).positions[this.positionIndex],
                    ((StateElement1DForces)this.owner).ElementIndex,
                    ((StateElement1DForces)this.owner).governingLoadCase[this.positionIndex][this.stateIndex],
                    ((StateElement1DForces)this.owner).governingLoadCaseIndex[this.positionIndex][this.stateIndex]);
        }
    }
}
