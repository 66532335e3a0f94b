using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using System.Collections.Generic;

namespace Quadaria.Elements.States
{
    /// <summary>
    /// Acesses the state without any load-case selection (used when all states are extracted).
    /// </summary>
    public  class StateLoadCaseSelectorNone : IStateLoadCaseSelector
    {
        /// <summary>
        /// Default constructor to generate empty class.
        /// </summary>
        public StateLoadCaseSelectorNone()
        {
            
        }

        /// <summary>
        /// A new empty list is returned on every call, never null.
        /// </summary>
        public IEnumerable<LoadCase> LoadCases { get => new List<LoadCase>(); }

        /// <summary>
        /// Null means no single load case is selected.
        /// </summary>
        public int? uniqueLoadCaseFebIndex { get => default(int?); }

        public string LoadCaseName => string.Empty;

        /// <summary>
        /// This does nothing, so adding a None selector never changes the selector set.
        /// </summary>
        public virtual void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName, bool minimize, bool maximize, string tag)
        {
        }
    }
}
