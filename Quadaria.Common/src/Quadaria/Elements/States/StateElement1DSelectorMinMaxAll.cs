/*
 * Finds, for a 1D element at a given position, the load case or cases of a combination that give
 * the optimum leading result. `GetStates` builds one state per load case, or a single combined
 * state when `LeadingResultType` is `None`. `GetState` weighs each state by the first value of its
 * leading result and keeps the optimum ones within 1e-10. If that leaves a tie, it weighs again at
 * a slightly shifted position. `splitToMinMaxSelector` splits a combined min/max selector into a
 * min selector and a max selector. It turns a selector that does neither into one index selector
 * per load case.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States
{
  public class StateElement1DSelectorMinMaxAll : StateSelectorMinMaxAll<Element1DOption, StateElement1D>, IStateElement1DSelector
  {
    public StateElement1DSelectorMinMaxAll() { }
    public StateElement1DSelectorMinMaxAll(
      Model model, Element1DOption leadingResultType, string loadCaseCombinationNameOrIndex, bool minimize, bool maximize)
      : base(model, leadingResultType, loadCaseCombinationNameOrIndex, minimize, maximize) { }

    /// <summary>
    /// Always null, because this selector covers every load case of the combination rather than
    /// one.
    /// </summary>
    public int? LoadCaseIndex => null;

    public List<IStateElement1DSelector> splitToMinMaxSelector()
    {
      List<IStateElement1DSelector> selectors = new List<IStateElement1DSelector>();

      if (Minimize && Maximize)
      {
        // `MemberwiseClone` makes shallow copies, so both halves share the model, the combination
        // and the load-case list. Only their `Minimize` and `Maximize` flags differ.
        StateElement1DSelectorMinMaxAll selector = ((StateElement1DSelectorMinMaxAll)MemberwiseClone());
        selector.Maximize = false;
        selectors.Add(selector);

        selector = ((StateElement1DSelectorMinMaxAll)MemberwiseClone());
        selector.Minimize = false;
        selectors.Add(selector);
      }
      else if (!Minimize && !Maximize)
      {
        // With neither flag set, each load case is handled on its own. A combination of 3 cases
        // yields index selectors 0, 1 and 2.
        for (int i = 0; i < LoadCaseCombination.LoadCases.Count; i++)
        {
          selectors.Add(new StateElement1DSelectorIndex(Model, LoadCaseCombination, i));
        }
      }
      else
      {
        selectors.Add(this);
      }

      return selectors;
    }
    public IStateElement1D GetState(
      double position, ModelElementStraightLine element1D, Model model, bool isCurveReparametrized,
      out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
    {
      List<StateElement1D> states = GetStates(position, element1D, model, isCurveReparametrized);

      // If there is only one state, return it.
      if (states.Count == 1)
      {
        // A single state arises either from one combined state (`LeadingResultType` `None`) or
        // from a combination with one case. A leading case is reported only in the second case;
        // otherwise the outputs are null and -1.
        leadingLoadCase = LoadCases.Count == 1 ? LoadCases[0] : null;
        leadingLoadCaseInd = LoadCases.Count == 1 ? 0 : -1;
        return states[0];
      }

      // Compute the weights/leading result at this point for all states.
      List<double> weights = states.Select(i =>
      {
        List<int> inds;
        // Only the first value of the leading result is used as the weight. This assumes
        // `GetResult` returns at least one value.
        return i.GetResult(LeadingResultType, out inds).First();
      }).ToList();

      // Chose the state with the optimum weight.
      List<int> optimumWeightIndices = StatesWithOptimumWeight(
        states, weights, 1e-10);

      // If there is only one such state, return it.
      if (optimumWeightIndices.Count == 1)
      {
        // Positions in `states` match positions in `LoadCases`, because `GetStates` maps
        // `LoadCases` in order. The optimum index therefore also names the leading case.
        leadingLoadCaseInd = optimumWeightIndices[0];
        leadingLoadCase = LoadCases[optimumWeightIndices[0]];
        return states[optimumWeightIndices[0]];
      }

      // If there are states with the same weight value at post 1, compare them at post2.
      double position2 = slightlyChangedPosition(position, element1D, model, isCurveReparametrized);
      // The tie-break weights come from states at the shifted position. The returned state is
      // still taken from `states`, which were built at the original position.
      weights = GetStates(position2, element1D, model, isCurveReparametrized).Select(i =>
      {
        List<int> inds;
        return i.GetResult(LeadingResultType, out inds).First();
      }).ToList();

      // The original states are passed with the new weights, so the indices still refer to the
      // same load cases.
      optimumWeightIndices = StatesWithOptimumWeight(states, weights, 1e-10);
      if (optimumWeightIndices.Count == 1)
      {
        leadingLoadCaseInd = optimumWeightIndices[0];
        leadingLoadCase = LoadCases[optimumWeightIndices[0]];
        return states[optimumWeightIndices[0]];
      }

      // If cases are still tied, they are merged into one state and no single leading case is
      // reported.
      leadingLoadCaseInd = -1;
      leadingLoadCase = null;
      return new StateElement1D(
        model, optimumWeightIndices.Select(i => LoadCases[i]).ToList(),
        element1D, position, isCurveReparametrized:isCurveReparametrized, minimize:Minimize, maximize:Maximize);
    }

    public override void AddTo(
      StateSelectorSet selectorSet, Model model,
      string loadCaseCombinationName,
      bool minimize, bool maximize, string tag)
      => AddTo(StateElement1DResults.resultNameOptions, selectorSet, model, loadCaseCombinationName, minimize, maximize, tag);

    protected double slightlyChangedPosition(
      double position, ModelElementStraightLine element1D, Model model, bool isCurveReparametrized)
    {
      // Select values near to results at post1.
      double length = isCurveReparametrized ? 1.0 : element1D.elementLength(model);
      // The position is pushed forward by 0.1% of the length. For example, with length 10 and
      // position 5, the result is 5.01. A reparametrized curve uses length 1.
      position += length * 1e-3;
      // Near the end, the shift would leave the element. Position 9.995 on length 10 gives 10.005,
      // which is clamped back to 9.99.
      if (position > length)
      {
        position = length * (1.0 - 1e-3);
      }

      return position;
    }
    /// <summary>
    /// Without a leading result, all cases go into one state because nothing needs to be ranked.
    /// </summary>
    protected List<StateElement1D> GetStates(
      double position, ModelElementStraightLine element1D, Model model, bool isCurveReparametrized = true)
      => LeadingResultType == Element1DOption.None ?
        new List<StateElement1D>() { new StateElement1D(model, LoadCases, element1D, position, isCurveReparametrized, Minimize, Maximize) } :
        LoadCases.Select(i => new StateElement1D(model, new List<LoadCase> { i }, element1D, position, isCurveReparametrized, Minimize, Maximize)).ToList();

    protected override void AddTo(StateSelectorSet selectorSet, Model model, Element1DOption option, string loadCaseCombinationName, bool minimize, bool maximize)
    {
      // This installs a new selector in the set for the given option and flags, replacing the
      // previous 1D selector.
      selectorSet.StateElement1DSelector = new StateElement1DSelectorMinMaxAll(model, option, loadCaseCombinationName, minimize, maximize);
    }
  }
}
