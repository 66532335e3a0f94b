/*
 * A section 2D selector for no result. It offers no feb indices, returns the first given value or
 * 0.0 when there is none, and never splits. The inherited AddTo puts a fresh None selector in the
 * set and ignores the index.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States.Selectors
{
  public class StateSection2DSelectorNone : StateSelectorIndex, IStateSection2DSelector
  {
    public StateSection2DSelectorNone()
    {
    }

    public List<IStateSection2DSelector> SplitToMinMaxSelector()
    {
      return new List<IStateSection2DSelector> { this };
    }

    public IReadOnlyList<int> FebLoadCaseSelectionIndexes => new List<int>();

    public double GetState(IEnumerable<double> states)
    {
      return states.FirstOrDefault();
    }

    protected override void AddTo(StateSelectorSet selectorSet, Model model,
      LoadCaseCombination loadCaseCombination, int loadCaseIndex)
    {
      selectorSet.StateSection2DSelector = new StateSection2DSelectorNone();
    }
  }
}
