/*
 * Node selector with an optional feb load case index and a load case; splits into min/max
 * selectors and returns a node's state with leading load case and index.
 */
using System.Collections.Generic;

using Quadaria.Nodes;
using Quadaria.Loads.Combination;

namespace Quadaria.Elements.States.Selectors {
  public interface IStateNodeSelector : IStateSelector {
    int? febLoadCaseIndex { get; }
    LoadCase LoadCase { get; }

    List<IStateNodeSelector> splitToMinMaxSelector();
    IStateNode GetState(
      Quadaria.Models.Model model,
      Node node,
      out LoadCase leadingLoadCase,
      out int leadingLoadCaseInd);
  }
}
