/*
 * A node selector that compares the load cases of one combination by a leading result and keeps
 * the minimum, the maximum or the largest magnitude. GetState builds one StateNode per load case
 * and weights each by the first value of its leading result. StatesWithOptimumWeight then picks
 * the winners: a single winner is returned as it is, and ties are merged into one StateNode.
 * splitToMinMaxSelector breaks a selector into simpler ones, and AddTo maps a result-name tag onto
 * a result type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Nodes;

namespace Quadaria.Elements.States.Selectors
{
  public class StateNodeSelectorMinMaxAll : StateSelectorMinMaxAll<StateNodeOption, StateNode>, IStateNodeSelector
  {
    /// <summary>
    /// Set only when the combination holds exactly one load case, and null otherwise.
    /// </summary>
    protected readonly int? _febLoadCaseInd;

    public StateNodeSelectorMinMaxAll()
    {
    }
    public StateNodeSelectorMinMaxAll(Model model, StateNodeOption leadingResultType,
      string loadCaseCombinationNameOrIndex, bool minimize, bool maximize) : base(model, leadingResultType,
      loadCaseCombinationNameOrIndex, minimize, maximize)
    {
      if (LoadCases.Count == 1) {
        _febLoadCaseInd = model.lcActivation.FebLoadCaseInd(LoadCases[0]);
      }
    }
    public int? febLoadCaseIndex => _febLoadCaseInd;
    public LoadCase LoadCase => null;

    public List<IStateNodeSelector> splitToMinMaxSelector()
    {
      var result = new List<IStateNodeSelector>();
      if (Minimize && Maximize) {
        // MemberwiseClone is shallow, so both halves share Model and the combination and differ
        // only in their flags.
        var selectors = (StateNodeSelectorMinMaxAll)MemberwiseClone();
        selectors.Maximize = false;
        result.Add(selectors);
        selectors = (StateNodeSelectorMinMaxAll)MemberwiseClone();
        selectors.Minimize = false;
        result.Add(selectors);
      } else if (!Minimize && !Maximize) {
        // With neither flag set, this makes one index selector per load case, with offsets 0 to
        // n-1.
        for (int i = 0; i < LoadCaseCombination.LoadCases.Count; i++) {
          result.Add(new StateNodeSelectorIndex(Model, LoadCaseCombination, i));
        }
      } else {
        result.Add(this);
      }

      return result;
    }

    public IStateNode GetState(Model model, Node node, out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
    {
      var states = GetStates(node, model);
      // A single state comes back when the result type is None or the combination has one load
      // case. A leading load case is reported only when the combination has exactly one load case.
      if (states.Count == 1) {
        leadingLoadCase = LoadCases.Count == 1 ? LoadCases[0] : null;
        leadingLoadCaseInd = LoadCases.Count == 1 ? 0 : -1;
        return states[0];
      }

      var stateValues = states.Select(i => i.GetResult(LeadingResultType, out _).First()).ToList();
      // Example when maximizing: values 2, 9 and 9 within tolerance give indices 1 and 2, so the
      // result merges LoadCases[1] and LoadCases[2] and reports -1 and null.
      var loadCaseInds = StatesWithOptimumWeight(states, stateValues, StateNode.Tolerance);
      if (loadCaseInds.Count == 1) {
        leadingLoadCaseInd = loadCaseInds[0];
        leadingLoadCase = LoadCases[loadCaseInds[0]];
        return states[loadCaseInds[0]];
      }

      leadingLoadCaseInd = -1;
      leadingLoadCase = null;
      return new StateNode(node, model, loadCaseInds.Select(i => LoadCases[i]).ToList(), Minimize, Maximize);
    }

    public override void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName,
      bool minimize, bool maximize, String tag)
    {
      AddTo(StateNodeResults.resultNameOptions, selectorSet, model, loadCaseCombinationName, minimize, maximize,
        tag);
    }

    protected List<StateNode> GetStates(Node node, Model model)
    {
      // None means there is no comparison, so all load cases go into one combined state.
      if (LeadingResultType == StateNodeOption.None) {
        return new List<StateNode> { new StateNode(node, model, LoadCases, Minimize, Maximize) };
      }
      return LoadCases.Select(i => new StateNode(node, model, new List<LoadCase> { i }, Minimize, Maximize))
        .ToList();
    }

    protected override void AddTo(StateSelectorSet selectorSet, Model model, StateNodeOption resultType,
      string loadCaseCombinationName, bool minimize, bool maximize)
    {
      selectorSet.StateNodeSelector =
        new StateNodeSelectorMinMaxAll(model, resultType, loadCaseCombinationName, minimize, maximize);
    }
  }
}
