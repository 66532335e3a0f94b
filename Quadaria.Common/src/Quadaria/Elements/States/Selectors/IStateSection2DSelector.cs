using System.Collections.Generic;

namespace Quadaria.Elements.States.Selectors {
  public interface IStateSection2DSelector : IStateSelector {

    /// <summary>
    /// Returns a list of feb load case selection indexes.
    /// </summary>
    IReadOnlyList<int> FebLoadCaseSelectionIndexes { get; }

    /// <summary>
    /// The desired state depends on the load case, so it has to be computed for all load cases.
    /// Thus, we need to split that selector into an enumeration or list of minimizing and maximizing
    /// load case selectors.
    /// </summary>
    List<IStateSection2DSelector> SplitToMinMaxSelector();

    /// <summary>
    /// Reduces the per load case states to the single selected value.
    /// </summary>
    double GetState(IEnumerable<double> states);
  }
}
