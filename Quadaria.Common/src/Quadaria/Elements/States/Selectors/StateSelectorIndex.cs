/*
 * A base for selectors that pin one load case of a combination. The public AddTo parses the tag as
 * the load-case offset, looks up the combination and passes both to the subclass override, which
 * installs its own selector in the set. If either lookup fails, the set is unchanged. Subclasses
 * call init from their constructors to fill the shared fields, and GetFebLoadCaseIndices then
 * returns that single index.
 */
using Quadaria.Models;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Loads.Combination;

namespace Quadaria.Elements.States.Selectors
{
  public abstract class StateSelectorIndex : IStateSelector
  {
    protected Quadaria.Loads.Combination.LoadCase _loadCase;
    protected Quadaria.Loads.Combination.LoadCaseCombination _loadCaseCombination;
    protected int? _febLoadCaseInd;
    /// <summary>
    /// The offset inside the combination as given, before wrapping, which is reported as the
    /// leading load-case index.
    /// </summary>
    protected int _lccLoadCaseIndex;
    protected int _lccFebIndexStart;

    protected abstract void AddTo(StateSelectorSet selectorSet, Quadaria.Models.Model model,
      Quadaria.Loads.Combination.LoadCaseCombination loadCaseCombination, int loadCaseIndex);

    public Quadaria.Loads.Combination.LoadCase LoadCase => this._loadCase;

    public Quadaria.Loads.Combination.LoadCaseCombination LoadCaseCombination => this._loadCaseCombination;

    public int? febLoadCaseIndex => this._febLoadCaseInd;

    public void AddTo(StateSelectorSet selectorSet, Quadaria.Models.Model model, string loadCaseCombinationName,
      bool minimize, bool maximize, string tag)
    {
      int loadCaseIndex;
      if (!int.TryParse(tag, out loadCaseIndex))
        return;
      Quadaria.Loads.Combination.LoadCaseCombination loadCaseCombination;
      if (!model.lcActivation.TryGetLoadCaseCombination(loadCaseCombinationName, out loadCaseCombination))
        return;
      this.AddTo(selectorSet, model, loadCaseCombination, loadCaseIndex);
    }

    protected void init(Quadaria.Models.Model model,
      Quadaria.Loads.Combination.LoadCaseCombination loadCaseCombination, int indexOffset)
    {
      this._lccFebIndexStart = model.lcActivation.FebLoadCaseInds(loadCaseCombination.Name)[0];
      // Example: a combination that starts at feb index 5, with offset 3 and 6 active load cases,
      // gives (5+3)%6 = 2, so the third load case overall is chosen.
      this._febLoadCaseInd = this._lccFebIndexStart + indexOffset;
      List<Quadaria.Loads.Combination.LoadCase> list = model.lcActivation.LoadCases.ToList();
      this._febLoadCaseInd = this._febLoadCaseInd % list.Count;
      this._loadCase = list[this._febLoadCaseInd.Value];
      this._loadCaseCombination = loadCaseCombination;
      this._lccLoadCaseIndex = indexOffset;
    }

    public IEnumerable<int> GetFebLoadCaseIndices(Quadaria.Loads.Combination.LoadCaseActivation loadCaseActivation)
    {
      if (this._febLoadCaseInd.HasValue)
        return new int[] { this._febLoadCaseInd.Value };
      return Enumerable.Empty<int>();
    }
  }
}
