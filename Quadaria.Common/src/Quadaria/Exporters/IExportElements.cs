using System.Collections.Generic;

namespace Quadaria.Exporters {

  /// <summary>
  /// Interface of a factory that produces beam and shell geometry elements.
  /// </summary>
  public interface IExportElements<TTarget> {
    /// <summary>
    /// Call Export before reading the result.
    /// </summary>
    void Export();
    IReadOnlyCollection<TTarget> GetResult();
  }
}
