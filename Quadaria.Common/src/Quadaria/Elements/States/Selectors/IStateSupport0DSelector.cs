/*
 * Support selector that splits into min/max selectors and returns a support's state with leading
 * load case and index.
 */
using System.Collections.Generic;

using Quadaria.Loads.Combination;
using Quadaria.Supports;

namespace Quadaria.Elements.States.Selectors {
  public interface IStateSupport0DSelector : IStateSelector {
    List<IStateSupport0DSelector> splitToMinMaxSelector();
    IStateSupport0D GetState(
      Support support,
      Quadaria.Models.Model model,
      out LoadCase leadingLoadCase,
      out int leadingLoadCaseInd);
  }
}
