/*
 * Builds membrane element states from one load case of a combination, either per node or per
 * element. Both state kinds are asked for their leading load cases with no leading result. The FEB
 * indices they return are then shifted by `_lccFebIndexStart`, which makes them relative to that
 * offset. The value distribution used for nodal states is read from the configuration when the
 * selector is constructed.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Elements.States
{
  public class StateElement2DSelectorIndex : StateSelectorIndex, IStateElement2DSelector
  {
    /// <summary>
    /// Set only by the model-based constructor. The parameterless constructor leaves the enum
    /// default.
    /// </summary>
    private readonly feb.ValueDistributionType _valueDistTyp;
    public StateElement2DSelectorIndex()
      : base()
    { }
    public StateElement2DSelectorIndex(
      Model model, LoadCaseCombination loadCaseCombination, int indexOffset = 0)
    {
      base.init(model, loadCaseCombination, indexOffset);
      // The `NodalMeshResultsFromElements` setting is converted once here. `GetStateNodal` passes
      // it on to `StateElement2DNodal`.
      _valueDistTyp = 
        (feb.ValueDistributionType)
        Utils.valueDistributionType(IniConfigData.IniConfig.NodalMeshResultsFromElements);
    }

    /// <summary>
    /// Gives an empty list when no load case was set, so the states are built over no cases rather
    /// than over a null entry.
    /// </summary>
    List<LoadCase> loadCases =>
      _loadCase == null ? 
      new List<LoadCase>() : 
      new List<LoadCase>() { _loadCase };
    
    public List<IStateElement2DSelector> splitToMinMaxSelector()
    {
      return new List<IStateElement2DSelector> { this };
    }

    public IStateElement2D GetStateNodal(
      ModelMembrane element2D,
      Model model,
      out List<List<int>> leadingLoadCaseInds,
      feb.ValueDistributionType valueDistTyp = feb.ValueDistributionType.average)
    {
      var state = new StateElement2DNodal(
        model: model,
        loadCases: loadCases,
        element2D: element2D,
        valueDistType: _valueDistTyp,
        minimize: true,
        maximize: true);
      // The leading load cases must be set before `febLeadingLoadCaseInds` is read on the next
      // line.
      state.SetLeadingLoadCase(Element2DResultOption.None);
      // Each FEB index is made relative to `_lccFebIndexStart`. For example, FEB index 13 with a
      // start of 12 becomes 1.
      leadingLoadCaseInds = state.febLeadingLoadCaseInds.Select(
        items => items.Select(i => i - _lccFebIndexStart).ToList()).ToList();
      return state;
    }

    public IStateElement2D GetStateElemental(
      ModelMembrane element2D, Model model,
      out List<List<int>> leadingLoadCaseInds)
    {
      var state = new StateElement2DElemental(
        model: model, loadCases: loadCases, element2D: element2D, minimize:true, maximize: true);
      state.SetLeadingLoadCase(Element2DResultOption.None);
      // Same conversion as for the nodal state, applied per element.
      leadingLoadCaseInds = state.febLeadingLoadCaseInds.Select(
        items => items.Select(i => i - _lccFebIndexStart).ToList()).ToList();
      return state;
    }

    protected override void AddTo(StateSelectorSet selectorSet, Model model, LoadCaseCombination loadCaseCombination, int loadCaseIndex)
    {
      selectorSet.StateElement2DSelector = new StateElement2DSelectorIndex(model, loadCaseCombination, loadCaseIndex);
    }
  }
}
