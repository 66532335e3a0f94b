/*
 * Shared base of the selector interfaces: AddTo takes a selector set, model, combination name,
 * min/max flags and tag, and GetFebLoadCaseIndices maps a LoadCaseActivation to indices.
 */
using System.Collections.Generic;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States.Selectors {
  public interface IStateSelector {
   
   void AddTo(
      StateSelectorSet selectorSet, Model model,
      string loadCaseCombinationName,
      bool minimize, bool maximize,
      string tag);

    IEnumerable<int> GetFebLoadCaseIndices(LoadCaseActivation loadCaseActivation);
  }
}
