/*
 * Selector exposing its load cases and an optional unique feb load case index.
 */
using Quadaria.Loads.Combination;
using System.Collections.Generic;

namespace Quadaria.Elements.States.Selectors {
  public interface IStateLoadCaseSelector : IStateSelector {
    IEnumerable<LoadCase> LoadCases { get; }
    int? uniqueLoadCaseFebIndex { get; }
  }
}
