using System.Collections.Generic;

namespace Quadaria.CroSecChecker
{
  /// <summary>
  /// A set of check method plugins; the plugin manager finds every implementation and registers
  /// its plugins.
  /// </summary>
  public interface ICheckerPluginCollection : IEnumerable<ICheckerPlugin>
  {
  }
}
