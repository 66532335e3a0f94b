using Quadaria.Utilities;

namespace Quadaria.CroSecChecker {
  /// <summary>
  /// Adds no parameters, so every 2D plugin starts from an empty set and adds its own.
  /// </summary>
  public class PluginParametersElement2D : PluginParameters {
    #region ctor
    /// <summary>
    /// Provides information about parameters that are relevant for 2D element checkers
    /// </summary>
    public PluginParametersElement2D() {

    }
    #endregion
  }
}
