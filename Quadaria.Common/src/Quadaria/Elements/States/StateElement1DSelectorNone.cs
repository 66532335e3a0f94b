/*
 * A 1D selector that selects no load case. It has no combination, and `GetState` returns a
 * `StateElement1DNone` with leading index -1 and no leading case. It splits into just itself.
 */
using System.Collections.Generic;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States
{
  public class StateElement1DSelectorNone : IStateElement1DSelector
  {
    public StateElement1DSelectorNone() { }

    public LoadCaseCombination LoadCaseCombination => null;
    /// <summary>
    /// Reports 0 here, while the MinMaxAll selector reports null.
    /// </summary>
    public int? LoadCaseIndex => 0;

    public IStateElement1D GetState(
      double position, ModelElementStraightLine element1D, Model model, bool isCurveReparametrized,
      out LoadCase leadingLoadCase, out int leadingLoadCaseInd)
    {
      leadingLoadCaseInd = -1;
      leadingLoadCase = null;
      return new StateElement1DNone(model, element1D, position, isCurveReparametrized, true);
    }

    public List<IStateElement1DSelector> splitToMinMaxSelector()
    {
      return new List<IStateElement1DSelector> { this };
    }

    /// <summary>
    /// Adds nothing, so the set keeps whatever 1D selector it already had.
    /// </summary>
    public void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName, bool minimize, bool maximize, string tag)
    {
    }
  }
}
