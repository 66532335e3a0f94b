namespace Quadaria.Geometry {
  /// <summary>
  /// Values are explicit integers; do not renumber, since other code may map them by value.
  /// </summary>
  public enum BrepTrimType3 {
    Unknown = 0,
    /// <summary>
    /// The trim is the side of a surface.
    /// </summary>
    Boundary = 1,
    /// <summary>
    /// The trim is a portion of a seam edge or an edge with g1_continuous adjacent face edges.
    /// </summary>
    Mated = 2,
    /// <summary>
    /// The trim is a portion of a seam edge that is used in only one direction.
    /// </summary>
    Seam = 3,
    /// <summary>
    /// Defines a trim that runs along a singular iso parameter.
    /// </summary>
    Singular = 4,
    /// <summary>
    /// Indeed, the trim is associated with a curve on a surface.
    /// Therfore, it lies on a loop of least three curves on a surface.
    /// </summary>
    CurveOnSurface = 5,
    /// <summary>
    /// Defines a Trim lying on a singular point surface.
    /// </summary>
    PointOnSurface = 6,
    /// <summary>
    /// Its loop consists of exactly two trimming curves on a surface
    /// and those two curves are coincident when projected to the surface.
    /// </summary>
    Slit = 7,
  }
}
