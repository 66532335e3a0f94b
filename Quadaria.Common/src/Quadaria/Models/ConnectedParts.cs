using System.Collections.Generic;

namespace Quadaria.Models
{
  /// <summary>
  /// Groups active elements by the connected node region their first node belongs to.
  /// </summary>
  public static class ConnectedParts
  {
    /// <summary>
    /// Creates lists of active elements that are connected via topologically connected nodes.
    /// </summary>
    /// <param name="model"> Input model.</param>
    /// <param name="parts"> Lists of part numbers to wich a list of element indices is assigned.</param>
    public static void solve(Model model, out List<List<int>> parts)
    {
      parts = new List<List<int>>();

      var renumberer = new feb.ReorderHandler(model.febmodel);
      // Entry i gives the index of the connected part containing finite-element node i.
      feb.VectLong nodeConnectivity = renumberer.connectedNodes();

      for (int elemIndex = 0; elemIndex < model.elems.Count; elemIndex++)
      {
        var elem = model.elems[elemIndex];
        // Inactive elements are left out of every part, so a part can end up empty.
        if (!elem.IsActive)
          continue;

        // Only the first node is looked up; every node of an element lies in the same connected
        // part.
        int partIndex = nodeConnectivity[elem.fe_node_ind[0]];
        // Grows parts up to partIndex so part numbers map directly to list positions, leaving gaps
        // as empty lists.
        for (var counter = parts.Count; counter <= partIndex; ++counter)
          parts.Add(new List<int>());

        parts[partIndex].Add(elemIndex);
      }
    }
  }
}
