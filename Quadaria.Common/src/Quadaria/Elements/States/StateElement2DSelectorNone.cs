/*
 * A membrane selector that selects no load case. Both state methods return a `StateElement2DNone`
 * and an empty list of leading indices. Unlike the 1D variant, `AddTo` can install an index
 * selector: if the tag is an integer and the combination exists, it places a
 * `StateElement2DSelectorIndex` for that position in the set.
 */
using System.Collections.Generic;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States
{
  public class StateElement2DSelectorNone : IStateElement2DSelector
  {
    public StateElement2DSelectorNone() { }

    public LoadCase LoadCase => null;
    public int? febLoadCaseIndex => null;

    public List<IStateElement2DSelector> splitToMinMaxSelector()
    {
      return new List<IStateElement2DSelector> { this };
    }

    public IStateElement2D GetStateNodal(
      ModelMembrane element2D, Model model,
      out List<List<int>> leadingLoadCaseInds, feb.ValueDistributionType valueDistTyp = feb.ValueDistributionType.average)
    {
      // Returns an empty list rather than null, so callers that iterate over it simply do nothing.
      leadingLoadCaseInds = new List<List<int>>();
      return new StateElement2DNone(model, element2D);
    }
    public IStateElement2D GetStateElemental(
      ModelMembrane element2D, Model model,
      out List<List<int>> leadingLoadCaseInds)
    {
      leadingLoadCaseInds = new List<List<int>>();
      return new StateElement2DNone(model, element2D);
    }

    public void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName, bool minimize, bool maximize, string tag)
    {
      // A tag such as "2" selects the third load case of the combination. A non-numeric or null
      // tag leaves the set unchanged.
      if (!int.TryParse(tag, out int index))
        return;

      // An unknown combination name also leaves the set unchanged.
      if (model.lcActivation.TryGetLoadCaseCombination(loadCaseCombinationName, out LoadCaseCombination loadCaseCombination))
        selectorSet.StateElement2DSelector = new StateElement2DSelectorIndex(model, loadCaseCombination, index);
    }
  }
}
