namespace Quadaria.Geometry {

  /// <summary>Possible values for the continuity test.</summary>
  public enum Continuity3 {
    /// <summary>
    /// No continuity requirement. Finds the next change
    /// in the first derivative.
    /// </summary>
    None = 0,

    /// <summary>
    /// Continuous. A geometric line, arc, or locus is continuous where
    /// the last point of one curve is the first point of the succeeding curve.
    /// </summary>
    C0_continuous = 1,

    /// <summary>
    /// Continuous first derivative.
    /// </summary>
    C1_continuous = 2,

    /// <summary>
    /// Continuous first and second derivative.
    /// </summary>
    C2_continuous = 3,

    /// <summary>
    /// Continuous first derivative at corresponding points.
    /// Automatically true when C1_continuous is true.
    /// </summary>
    G1_continuous = 4,

    /// <summary>
    /// Continuous first and second derivative at corresponding points.
    /// Automatically true when C2_continuous is true.
    /// </summary>
    G2_continuous = 5,

    /// <summary>
    /// Continuous as a geometric locus. A point travels continuously along
    /// a geometric line, arc, or locus where the end of the first curve is
    /// the start of the second. Tthe curve is not necessarily C0 continuous.
    /// </summary>
    C0_locus_continuous = 6,

    /// <summary>
    /// C1 continuous when the locus is continuous. For parameters that document
    /// a locus of points that a point travels, the first derivatives are continuous
    /// independently of the parametrization.
    /// </summary>
    C1_locus_continuous = 7,

    /// <summary>
    /// C2 continuous when the locus is continuous. For parameters that document
    /// a locus of points that a point travels, the second derivatives are continuous
    /// independently of the parametrization.
    /// </summary>
    C2_locus_continuous = 8,

    /// <summary>
    /// G1 continuous at selected parameters even if there is a C0 discontinuity.
    /// </summary>
    G1_locus_continuous = 9,

    /// <summary>
    /// G2 selected parameters even if there is a C0 discontinuity.
    /// </summary>
    G2_locus_continuous = 10,

    /// <summary>
    /// Derivatives of all orders are continuous.
    /// Automatically true when C2_continuous is true.
    /// </summary>
    Cinfinity_continuous = 11,

    /// <summary>
    /// Geometric continuity; all derivatives are continuous at corresponding points.
    /// Automatically true when Cinfinity_continuous is true.
    /// </summary>
    Gsmooth_continuous = 12,
  }
}
