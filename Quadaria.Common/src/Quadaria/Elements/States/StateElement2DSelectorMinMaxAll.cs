/*
 * Builds membrane element states over every load case of a combination and lets each state pick
 * its leading cases for the chosen leading result. It then reports them as offsets from the
 * combination's first FEB index. If the combination has exactly one load case, the constructor
 * caches that case and its FEB index so that `LoadCase` and `febLoadCaseIndex` can return them.
 * `splitToMinMaxSelector` follows the same rules as the 1D variant: min/max splits in two, and
 * neither becomes one index selector per case.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States
{
  public class StateElement2DSelectorMinMaxAll : StateSelectorMinMaxAll<Element2DResultOption, StateElement2DNodal>, IStateElement2DSelector
  {
    /// <summary>
    /// These stay null unless the combination holds exactly one load case.
    /// </summary>
    private readonly LoadCase _uniqueLoadCase = null;
    private readonly int? _uniqueLoadCaseFebInd = null;

    public StateElement2DSelectorMinMaxAll() { }
    public StateElement2DSelectorMinMaxAll(
      Model model, Element2DResultOption leadingResult, string loadCaseCombinationNameOrIndex,
      bool minimize, bool maximize)
      : base(model, leadingResult, loadCaseCombinationNameOrIndex, minimize, maximize)
    {
      if (LoadCases.Count == 1)
      {
        _uniqueLoadCase = LoadCases[0];
        // The FEB index is looked up once here, so the property does not have to query
        // `lcActivation` again.
        _uniqueLoadCaseFebInd = model.lcActivation.FebLoadCaseInd(_uniqueLoadCase);
      }
    }

    public LoadCase LoadCase => _uniqueLoadCase;
    public int? febLoadCaseIndex => _uniqueLoadCaseFebInd;

    public List<IStateElement2DSelector> splitToMinMaxSelector()
    {
      List<IStateElement2DSelector> selectors = new List<IStateElement2DSelector>();

      if (Minimize && Maximize)
      {
        // Shallow clones share the cached single case and its FEB index with the original.
        var selector = ((StateElement2DSelectorMinMaxAll)MemberwiseClone());
        selector.Maximize = false;
        selectors.Add(selector);

        selector = ((StateElement2DSelectorMinMaxAll)MemberwiseClone());
        selector.Minimize = false;
        selectors.Add(selector);
      }
      else if (!Minimize && !Maximize)
      {
        // Each load case gets its own index selector, which in turn reads the value distribution
        // from the configuration.
        for (int i = 0; i < LoadCaseCombination.LoadCases.Count; i++)
        {
          selectors.Add(new StateElement2DSelectorIndex(Model, LoadCaseCombination, i));
        }
      }
      else
      {
        selectors.Add(this);
      }

      return selectors;
    }

    public IStateElement2D GetStateNodal(ModelMembrane element2D, Model model, out List<List<int>> leadingLoadCaseInds, feb.ValueDistributionType valueDistTyp = feb.ValueDistributionType.average)
    {
      StateElement2DNodal state =
        new StateElement2DNodal(model, LoadCases, element2D, valueDistTyp, Minimize, Maximize);
      state.SetLeadingLoadCase(LeadingResultType);
      // The offset is the FEB index of the combination's first load case. For example, FEB 20 with
      // a start of 18 becomes 2.
      var _lccFebIndexStart = model.lcActivation.FebLoadCaseInds(LoadCaseCombination.Name)[0];
      leadingLoadCaseInds = new List<List<int>>(
        state.febLeadingLoadCaseInds.Select(
          items => { 
          // An entry with several leading cases is reduced to [-1], meaning no single leading
          // case. An entry with one case is converted to an offset.
          if(items.Count() > 1) { return new List<int>{-1}; } else{
          return items.Select(i => i - _lccFebIndexStart).ToList(); } }));
      return state;
    }

    public IStateElement2D GetStateElemental(
      ModelMembrane element2D, Model model,
      out List<List<int>> leadingLoadCaseInds)
    {
      StateElement2DElemental state =
        new StateElement2DElemental(model, LoadCases, element2D, Minimize, Maximize);
      // The leading cases must be set before their FEB indices are read below.
      state.SetLeadingLoadCase(LeadingResultType);
      var _lccFebIndexStart = model.lcActivation.FebLoadCaseInds(LoadCaseCombination.Name)[0];
      leadingLoadCaseInds = new List<List<int>>(
        state.febLeadingLoadCaseInds.Select(
          items => {
            // Same reduction as in `GetStateNodal`: a tie gives [-1], and a single case gives its
            // offset from the combination start.
            if(items.Count() > 1) { return new List<int>{-1}; } else { 
            return items.Select(i => i - _lccFebIndexStart).ToList(); } }));
      return state;
    }
    /// <summary>
    /// The public overload passes the membrane result name options on to the base `AddTo`.
    /// </summary>
    public override void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName, bool minimize, bool maximize, string tag)
      => AddTo(StateElement2DResults.resultNameOptions, selectorSet, model, loadCaseCombinationName, minimize, maximize, tag);

    protected override void AddTo(
      StateSelectorSet selectorSet, Model model, Element2DResultOption resultResultOption,
      string loadCaseCombinationName, bool minimize, bool maximize)
    {
      // Replaces the set's membrane selector with a new one built for the given result option and
      // flags.
      selectorSet.StateElement2DSelector = new StateElement2DSelectorMinMaxAll(model, resultResultOption, loadCaseCombinationName, minimize, maximize);
    }
  }
}
