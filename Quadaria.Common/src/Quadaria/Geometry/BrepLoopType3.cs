namespace Quadaria.Geometry {
  /// <summary>
  /// Values are explicit; keep them stable when mapping from other geometry types.
  /// </summary>
  public enum BrepLoopType3 {
    /// <summary>
    /// Loop type is unknown
    /// </summary>
    Unknown = 0,
    /// <summary>
    /// Loop is the outer boundary of a face.
    /// </summary>
    Outer = 1,
    /// <summary>
    /// Loop is an inner boundary of a face.
    /// </summary>
    Inner = 2,
    /// <summary>
    /// Loop is a slit loop.
    /// </summary>
    Slit = 3,
    /// <summary>
    /// Loop is a curve on a surface.
    /// </summary>
    CurveOnSurface = 4,
    /// <summary>
    /// Loop is location on a surface.
    /// </summary>
    PointOnSurface = 5
  }
}
