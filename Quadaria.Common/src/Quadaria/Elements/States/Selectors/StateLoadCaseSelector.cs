/*
 * Chooses the load cases whose results are read, in one of two modes: one load case picked by
 * offset within a combination, or every load case of a combination. The single mode stores a feb
 * index, and GetFebLoadCaseIndices returns only that index. The combination mode leaves the index
 * null and collects the indices of each load case by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States.Selectors
{
  public class StateLoadCaseSelector : IStateLoadCaseSelector
  {
    private readonly int? _uniqueLoadCaseFebInd;
    private readonly IEnumerable<LoadCase> _loadCases;

    public StateLoadCaseSelector()
    {
    }

    public StateLoadCaseSelector(Model model, LoadCaseCombination loadCaseCombination, int indexOffset)
    {
      var loadCases = model.lcActivation.LoadCases.ToList();
      // The offset is added to the combination's first feb index and wrapped by the total
      // load-case count. For example, first index 3, offset 2 and 4 load cases give (3+2)%4 = 1.
      _uniqueLoadCaseFebInd =
        (model.lcActivation.FebLoadCaseInds(loadCaseCombination.Name)[0] + indexOffset) % loadCases.Count();
      _loadCases = new List<LoadCase> { loadCases[_uniqueLoadCaseFebInd.Value] };
    }

    public StateLoadCaseSelector(Model model, LoadCaseCombination loadCaseCombination)
    {
      _loadCases = loadCaseCombination.LoadCases;
    }

    public IEnumerable<LoadCase> LoadCases => _loadCases;

    public int? uniqueLoadCaseFebIndex => _uniqueLoadCaseFebInd;
    public virtual void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName,
      bool minimize, bool maximize, string tag)
    {
      if (!model.lcActivation.TryGetLoadCaseCombination(loadCaseCombinationName, out LoadCaseCombination lcc)) {
        return;
      }
      if (int.TryParse(tag, out int loadCaseInd)) {
        selectorSet.StateLoadCaseSelector = new StateLoadCaseSelector(model, lcc, loadCaseInd);
      } else {
        // A non-integer tag only fills a slot that is still empty, so a concrete selector already
        // in the set is kept.
        if (selectorSet.StateLoadCaseSelector is StateLoadCaseSelectorNone) {
          selectorSet.StateLoadCaseSelector = new StateLoadCaseSelector(model, lcc);
        }
      }
    }

    public IEnumerable<int> GetFebLoadCaseIndices(LoadCaseActivation loadCaseActivation)
    {
      if (_uniqueLoadCaseFebInd.HasValue) {
        return new [] { _uniqueLoadCaseFebInd.Value };
      }
      return _loadCases.SelectMany(i => loadCaseActivation.FebLoadCaseInds(i.Name));
    }
  }
}
