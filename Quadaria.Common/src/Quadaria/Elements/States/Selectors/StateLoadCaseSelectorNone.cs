/*
 * An empty load-case selector: it lists no load cases and returns no feb indices. Its unique index
 * stays null because the property is never assigned, and AddTo leaves the selector set untouched.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States.Selectors
{
  public class StateLoadCaseSelectorNone : IStateLoadCaseSelector
  {
    public StateLoadCaseSelectorNone()
    {
    }
    public IEnumerable<LoadCase> LoadCases => new List<LoadCase>();
    public int? uniqueLoadCaseFebIndex { get; }
    public string LoadCaseName => string.Empty;
    public virtual void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName, bool minimize, bool maximize, string tag)
    {
    }

    public IEnumerable<int> GetFebLoadCaseIndices(LoadCaseActivation loadCaseActivation)
    {
      return Enumerable.Empty<int>();
    }
  }
}
