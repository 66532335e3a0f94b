/*
 * A placeholder 2D-element selector that gives empty states and no load-case indices until AddTo
 * puts an index-based selector in its place. It has no load case and no feb index. Both state
 * getters return a StateElement2DNone with an empty leading-index list. AddTo replaces it in the
 * selector set only when the tag parses as an integer and the named combination is active.
 */
using feb;
using System;
using System.Collections.Generic;

namespace Quadaria.Elements.States.Selectors
{
  public class StateElement2DSelectorNone : IStateElement2DSelector
  {
    public Quadaria.Loads.Combination.LoadCase LoadCase => null;
    public int? febLoadCaseIndex => null;

    public List<IStateElement2DSelector> splitToMinMaxSelector()
    {
      return new List<IStateElement2DSelector>() {this};
    }

    /// <summary>
    /// valueDistTyp is not read, so every distribution type gives the same empty state.
    /// </summary>
    public IStateElement2D GetStateNodal(ModelMembrane element2D, Models.Model model, out List<List<int>> leadingLoadCaseInds,
      ValueDistributionType valueDistTyp = ValueDistributionType.average)
    {
      leadingLoadCaseInds = new List<List<int>>();
      return new StateElement2DNone(model, element2D);
    }

    public IStateElement2D GetStateElemental(ModelMembrane element2D, Models.Model model,
      out List<List<int>> leadingLoadCaseInds)
    {
      leadingLoadCaseInds = new List<List<int>>();
      return new StateElement2DNone(model, element2D);
    }

    public void AddTo(StateSelectorSet selectorSet, Models.Model model, string loadCaseCombinationName,
      bool minimize, bool maximize, string tag)
    {
      // A non-integer tag or an inactive combination leaves the set's current selector in place.
      if (!int.TryParse(tag, out int loadCaseIndex)) {
        return;
      }
      if (!model.lcActivation.TryGetLoadCaseCombination(loadCaseCombinationName,
            out Quadaria.Loads.Combination.LoadCaseCombination loadCaseCombination)) {
        return;
      }

      selectorSet.StateElement2DSelector = new StateElement2DSelectorIndex(model,
        loadCaseCombination, loadCaseIndex);
    }

    public IEnumerable<int> GetFebLoadCaseIndices(Loads.Combination.LoadCaseActivation loadCaseActivation)
    {
      return Array.Empty<int>();
    }
  }
}
