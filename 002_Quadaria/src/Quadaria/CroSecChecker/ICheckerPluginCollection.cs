using System.Collections.Generic;

namespace Quadaria.CroSecChecker
{
  /// <summary>
  /// A set of code checker plugins that CheckerPluginManager registers together, e.g. all
  /// collections a plugin assembly holds.
  /// </summary>
  public interface ICheckerPluginCollection : IEnumerable<ICheckerPlugin>
  {
  }

  /// <summary>
  /// The material a code checker plugin applies to.
  /// </summary>
  public enum CheckerPluginMaterialCategory
  {
    AnyMaterial,
    Steel,
    Timber,
    ReinforcedConcrete,
    Aluminum
  }
}
