/*
 * Base for per-element 1D results, held as lists indexed first by position and then by state. Each
 * entry has one translational vector, one rotational vector, a governing load case and that load
 * case's index. The constructor copies every input sequence into new outer and inner lists.
 * Derived classes supply GetEnumerator through a subclass of the nested enumerator. That
 * enumerator owns the walk over positions and states and leaves only Current to the derived type.
 */
namespace Quadaria.Results.Dimension1
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Quadaria.Geometry;
    using Quadaria.Loads.Combination;

    public abstract class StateElement1DResults<T> : IEnumerable<T>
    {
        /// <summary>
        /// Current reads positions at the same index as the outer list of translational, so it
        /// needs at least as many entries as translational has positions.
        /// </summary>
        protected List<double> positions;
        protected List<List<Vector3>> translational;
        protected List<List<Vector3>> rotational;
        protected List<List<LoadCase>> governingLoadCase;
        protected List<List<int>> governingLoadCaseIndex;

        protected StateElement1DResults(
            int elementIndex,
            string elementId,
            IEnumerable<double> positions,
            IEnumerable<IEnumerable<Vector3>> translational,
            IEnumerable<IEnumerable<Vector3>> rotational,
            IEnumerable<IEnumerable<LoadCase>> governingLC,
            IEnumerable<IEnumerable<int>> governingLCInd)
        {
            this.ElementIndex = elementIndex;
            this.ElementId = elementId;

            this.positions = positions.ToList();

            this.translational = translational.Select(x => x.ToList()).ToList();
            this.rotational = rotational.Select(x => x.ToList()).ToList();
            this.governingLoadCase = governingLC.Select(x => x.ToList()).ToList();
            this.governingLoadCaseIndex = governingLCInd.Select(x => x.ToList()).ToList();
        }

        public int ElementIndex { get; internal set; }

        public string ElementId { get; internal set; }

        public IEnumerable<double> Positions => this.positions;

        public int PositionCount => this.positions.Count;

        /// <summary>
        /// Counts the states at the first position of translational; all positions share that count.
        /// </summary>
        public int StateCount => this.translational.Count == 0 ? 0 : this.translational[0].Count;

        public abstract IEnumerator<T> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        protected abstract class StateElement1DResultsEnumerator<T1> : IEnumerator<T1>
        {
            protected StateElement1DResults<T1> owner;
            protected int positionIndex = 0;
            protected int stateIndex = -1;

            public StateElement1DResultsEnumerator(StateElement1DResults<T1> owner)
            {
                this.owner = owner;
            }

            object IEnumerator.Current => this.Current;

            public abstract T1 Current { get; }

            /// <summary>
            /// Advances the state first and rolls over to state 0 of the next position once the
            /// current position is used up, so positions with no states are passed over. With two
            /// positions of two states each, calls yield (0,0), (0,1), (1,0), (1,1) and then false.
            /// Every later call also returns false, because positionIndex no longer passes the loop
            /// test.
            /// </summary>
            public bool MoveNext()
            {
                if (this.owner.translational.Count == 0)
                {
                    return false;
                }

                this.stateIndex++;
                while (this.positionIndex < this.owner.translational.Count)
                {
                    if (this.stateIndex < this.owner.translational[this.positionIndex].Count)
                    {
                        return true;
                    }

                    this.positionIndex++;
                    this.stateIndex = 0;
                }

                return false;
            }

            public void Reset()
            {
                this.positionIndex = 0;
                this.stateIndex = -1;
            }

            public void Dispose()
            {
            }
        }
    }
}
