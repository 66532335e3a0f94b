/*
 * A node selector that stands for no result: GetState returns a StateNodeNone with -1 and no
 * leading load case. init is never called, so the inherited load case and feb index stay null. The
 * inherited AddTo puts a fresh None selector into the set and ignores the parsed index.
 */
using System.Collections.Generic;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Nodes;

namespace Quadaria.Elements.States.Selectors
{
  public class StateNodeSelectorNone : StateSelectorIndex, IStateNodeSelector
  {
    public StateNodeSelectorNone()
    {
    }

    public IStateNode GetState(Model model, Node node, out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
    {
      leadingLoadCase = null;
      leadingLoadCaseInd = -1;
      return new StateNodeNone(node);
    }

    public List<IStateNodeSelector> splitToMinMaxSelector()
    {
      return new List<IStateNodeSelector> { this };
    }

    protected override void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination,
      int loadCaseIndex)
    {
      selectorSet.StateNodeSelector = new StateNodeSelectorNone();
    }
  }
}
