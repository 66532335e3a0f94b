/*
 * Builds 1D element states from one load case of a combination, picked by its index. The case and
 * its index come from the base-class fields `_loadCase` and `_lccLoadCaseIndex`, which the
 * constructor fills through `base.init`. `GetState` reports that case as the leading one.
 * `splitToMinMaxSelector` returns the selector itself, since a single case has nothing to split.
 */
using System.Collections.Generic;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States
{
  public class StateElement1DSelectorIndex : StateSelectorIndex, IStateElement1DSelector
  {
    public StateElement1DSelectorIndex()
      : base()
    { }
    public StateElement1DSelectorIndex(
      Model model, LoadCaseCombination loadCaseCombination, int indexOffset = 0)
    {
      // `indexOffset` is the position of the wanted load case inside the combination.
      // `splitToMinMaxSelector` of the MinMaxAll selectors passes 0, 1, 2 and so on here.
      base.init(model, loadCaseCombination, indexOffset);
    }

    public List<IStateElement1DSelector> splitToMinMaxSelector()
    {
      return new List<IStateElement1DSelector> { this };
    }

    public IStateElement1D GetState(
      double position, ModelElementStraightLine element1D, Model model, bool isCurveReparametrized,
      out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
    {
      // With only one load case, the leading case is always that case. No weighing is needed.
      leadingLoadCase = _loadCase;
      leadingLoadCaseInd = _lccLoadCaseIndex;
      return new StateElement1D(
        model:model, loadCases:new List<LoadCase> { _loadCase }, 
        element1D:element1D, position:position, isCurveReparametrized:isCurveReparametrized, 
        minimize:true, maximize:true);
    }

    protected override void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination, int loadCaseIndex)
    {
      // This replaces any 1D selector already held by the set with one for `loadCaseIndex`.
      selectorSet.StateElement1DSelector = new StateElement1DSelectorIndex(model, loadCaseCombination, loadCaseIndex);
    }
  }
}
