namespace Quadaria.Geometry {

  /// <summary>
  /// Possible point containment values.
  /// </summary>
  public enum PointContainment3 {
    /// <summary>
    /// Unset is zero, the default value.
    /// </summary>
    Unset = 0,
    Inside = 1,
    Outside = 2,
    Coincident = 3
  }
}
