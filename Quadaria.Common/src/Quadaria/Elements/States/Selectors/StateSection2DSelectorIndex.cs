/*
 * A section 2D selector for one load case of a combination, picked by offset through
 * StateSelectorIndex.init. Its feb selection list holds that single wrapped index, or nothing when
 * init was not run. GetState takes the first value it is given.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States.Selectors
{
  public class StateSection2DSelectorIndex : StateSelectorIndex, IStateSection2DSelector
  {
    public StateSection2DSelectorIndex()
    {
    }

    public StateSection2DSelectorIndex(Model model, LoadCaseCombination loadCaseCombination,
      int indexOffset = 0)
    {
      init(model, loadCaseCombination, indexOffset);
    }

    public List<IStateSection2DSelector> SplitToMinMaxSelector()
    {
      return new List<IStateSection2DSelector> { this };
    }

    public IReadOnlyList<int> FebLoadCaseSelectionIndexes
    {
      get
      {
        if (!_febLoadCaseInd.HasValue) {
          return new List<int>();
        }
        return new List<int> { _febLoadCaseInd.Value };
      }
    }

    public double GetState(IEnumerable<double> states)
    {
      // An empty sequence gives 0.0, the default value for double.
      return states.FirstOrDefault();
    }

    protected override void AddTo(StateSelectorSet selectorSet, Model model,
      LoadCaseCombination loadCaseCombination, int loadCaseIndex)
    {
      selectorSet.StateSection2DSelector =
        new StateSection2DSelectorIndex(model, loadCaseCombination, loadCaseIndex);
    }
  }
}
