namespace Quadaria.Geometry {

  /// <summary>
  /// Discontinuity types that may be recognized in domains of height fields,
  /// curves and brep edges.
  /// </summary>
  public enum DiscontinuityTypes {
    /// <summary>
    /// None is zero, the default value.
    /// </summary>
    None = 0,
    Cusp = 1,
    Gap = 2,
  }
}
