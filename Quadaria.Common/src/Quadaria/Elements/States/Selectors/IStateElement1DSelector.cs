/*
 * Selector bound to a LoadCaseCombination that splits into min/max selectors and returns the state
 * of a straight-line element at a position, with the leading load case and its index.
 */
using Quadaria.Loads.Combination;

namespace Quadaria.Elements.States.Selectors {
  public interface IStateElement1DSelector : IStateSelector {
    LoadCaseCombination LoadCaseCombination { get; }
    System.Collections.Generic.List<IStateElement1DSelector> splitToMinMaxSelector();
    IStateElement1D GetState(
      double position, ModelElementStraightLine element1D,
      Quadaria.Models.Model model, bool isCurveReparametrized,
      out LoadCase leadingLoadCase, out int leadingLoadCaseInd);
  }
}
