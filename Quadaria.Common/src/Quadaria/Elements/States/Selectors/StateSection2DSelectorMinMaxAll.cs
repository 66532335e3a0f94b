/*
 * A section 2D selector that reduces the values of all load cases in a combination to their
 * minimum or maximum. The generic result type is the constant true, because no leading result is
 * chosen. Splitting works as it does for nodes: both flags give a min-only clone and a max-only
 * clone, and neither flag gives one index selector per load case.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;

namespace Quadaria.Elements.States.Selectors
{
  public class StateSection2DSelectorMinMaxAll :
    StateSelectorMinMaxAll<bool, List<List<double>>>, IStateSection2DSelector
  {
    public StateSection2DSelectorMinMaxAll()
    {
    }

    public StateSection2DSelectorMinMaxAll(Model model, string loadCaseCombinationNameOrIndex, bool minimize,
      bool maximize) : base(model, true, loadCaseCombinationNameOrIndex, minimize, maximize)
    {
    }

    /// <summary>
    /// Gives one feb index per load case, in combination order, and is recomputed on every access.
    /// </summary>
    public IReadOnlyList<int> FebLoadCaseSelectionIndexes =>
      LoadCaseCombination.LoadCases.Select(i => Model.lcActivation.FebLoadCaseInd(i)).ToList();

    public List<IStateSection2DSelector> SplitToMinMaxSelector()
    {
      var result = new List<IStateSection2DSelector>();
      if (Minimize && Maximize) {
        var selectors = (StateSection2DSelectorMinMaxAll)MemberwiseClone();
        selectors.Maximize = false;
        result.Add(selectors);
        selectors = (StateSection2DSelectorMinMaxAll)MemberwiseClone();
        selectors.Minimize = false;
        result.Add(selectors);
      } else if (!Minimize && !Maximize) {
        for (int i = 0; i < LoadCaseCombination.LoadCases.Count; i++) {
          result.Add(new StateSection2DSelectorIndex(Model, LoadCaseCombination, i));
        }
      } else {
        result.Add(this);
      }

      return result;
    }

    public double GetState(IEnumerable<double> states)
    {
      // Maximize wins when both flags are set. An empty sequence makes Max or Min throw
      // InvalidOperationException.
      return Maximize ? states.Max() : states.Min();
    }

    protected override void AddTo(StateSelectorSet selectorSet, Model model, bool resultType,
      string loadCaseCombinationName, bool minimize, bool maximize)
    {
      selectorSet.StateSection2DSelector =
        new StateSection2DSelectorMinMaxAll(model, loadCaseCombinationName, minimize, maximize);
    }
  }
}
