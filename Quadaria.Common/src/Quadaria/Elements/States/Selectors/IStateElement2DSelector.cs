/*
 * Selector holding a load case and an optional feb index, splitting into min/max selectors. It
 * looks up nodal or elemental state for a ModelMembrane, each giving nested leading load case
 * indexes.
 */
using System.Collections.Generic;

using Quadaria.Loads.Combination;

namespace Quadaria.Elements.States.Selectors {
  public interface IStateElement2DSelector : IStateSelector {
    LoadCase LoadCase { get; }
    int? febLoadCaseIndex { get; }
    List<IStateElement2DSelector> splitToMinMaxSelector();

    /// <summary>
    /// valueDistTyp defaults to average; GetStateElemental takes no such option.
    /// </summary>
    IStateElement2D GetStateNodal(
      ModelMembrane element2D, Quadaria.Models.Model model,
      out List<List<int>> leadingLoadCaseInds,
      feb.ValueDistributionType valueDistTyp = feb.ValueDistributionType.average);

    IStateElement2D GetStateElemental(
      ModelMembrane element2D, Quadaria.Models.Model model,
      out List<List<int>> leadingLoadCaseInds);
  }
}
