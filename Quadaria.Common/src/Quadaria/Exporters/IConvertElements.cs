namespace Quadaria.Exporters {

  /// <summary>
  /// Interface of a factory that translates simple elements to geometrical elements.
  /// </summary>
  public interface IConvertElements<TSource, TTarget> {
    /// <summary>
    /// Converts one source element into one target element.
    /// </summary>
    TTarget Convert(TSource source);
  }
}
