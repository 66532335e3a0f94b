/*
 * A node selector for one load case of a combination, chosen by an offset that
 * StateSelectorIndex.init turns into a wrapped feb index. GetState reports that load case and the
 * offset as the leading pair. It builds a StateNode from that load case alone, with minimize and
 * maximize both set, and the selector is never split further.
 */
using System.Collections.Generic;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Nodes;

namespace Quadaria.Elements.States.Selectors
{
  public class StateNodeSelectorIndex : StateSelectorIndex, IStateNodeSelector
  {
    public StateNodeSelectorIndex()
    {
    }

    public StateNodeSelectorIndex(Model model, LoadCaseCombination loadCaseCombination, int indexOffset = 0)
    {
      init(model, loadCaseCombination, indexOffset);
    }

    /// <summary>
    /// Rebuilt on every access, and empty when init was never run, as with the parameterless
    /// constructor.
    /// </summary>
    private List<LoadCase> loadCases =>
      _loadCase == null ? new List<LoadCase>() : new List<LoadCase> { _loadCase };

    public List<IStateNodeSelector> splitToMinMaxSelector()
    {
      return new List<IStateNodeSelector> { this };
    }

    public IStateNode GetState(Model model, Node node, out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
    {
      leadingLoadCase = _loadCase;
      leadingLoadCaseInd = _lccLoadCaseIndex;
      return new StateNode(node, model, loadCases, true, true);
    }

    protected override void AddTo(StateSelectorSet selectorSet, Model model,
      LoadCaseCombination loadCaseCombination, int loadCaseIndex)
    {
      selectorSet.StateNodeSelector = new StateNodeSelectorIndex(model, loadCaseCombination, loadCaseIndex);
    }
  }
}
