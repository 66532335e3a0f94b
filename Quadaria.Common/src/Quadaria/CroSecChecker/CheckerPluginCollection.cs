using System.Collections;
using System.Collections.Generic;

namespace Quadaria.CroSecChecker
{
  /// <summary>
  /// Collection of check method plugins. This is a thin wrapper around a list.
  /// </summary>
  public class CheckerPluginCollection : ICheckerPluginCollection
  {
    public IEnumerator<ICheckerPlugin> GetEnumerator()
    {
      return plugins_.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    /// Nothing in this class adds to the list, so only derived classes can fill it.
    /// </summary>
    protected readonly List<ICheckerPlugin> plugins_ = new List<ICheckerPlugin>();
  }
}
