/*
 * A support selector for one load case of a combination, chosen by an offset that
 * StateSelectorIndex.init wraps into a feb index. GetState reports that load case and the offset
 * as the leading pair. It builds a StateSupport0D from that load case alone, with both the min and
 * max flags set.
 */
using System.Collections.Generic;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Supports;

namespace Quadaria.Elements.States.Selectors
{
  public class StateSupport0DSelectorIndex : StateSelectorIndex, IStateSupport0DSelector
  {
    public StateSupport0DSelectorIndex()
    {
    }

    public StateSupport0DSelectorIndex(Model model, LoadCaseCombination loadCaseCombination, int indexOffset = 0)
    {
      init(model, loadCaseCombination, indexOffset);
    }

    /// <summary>
    /// A fresh list on every access, and empty when init has not run.
    /// </summary>
    private List<LoadCase> loadCases =>
      _loadCase == null ? new List<LoadCase>() : new List<LoadCase> { _loadCase };

    public IStateSupport0D GetState(Support support, Model model, out LoadCase leadingLoadCase,
      out int leadingLoadCaseInd)
    {
      leadingLoadCase = _loadCase;
      leadingLoadCaseInd = _lccLoadCaseIndex;
      return new StateSupport0D(support, model, loadCases, true, true);
    }

    public List<IStateSupport0DSelector> splitToMinMaxSelector()
    {
      return new List<IStateSupport0DSelector> { this };
    }

    protected override void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination,
      int loadCaseIndex)
    {
      selectorSet.StateSupport0DSelector = new StateSupport0DSelectorIndex(model, loadCaseCombination, loadCaseIndex);
    }
  }
}
