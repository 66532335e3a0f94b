namespace Quadaria.Algorithms
{
  /// <summary>
  /// How the eigen-shapes of a natural vibration analysis are scaled.
  /// </summary>
  public enum EigenShapesScalingType
  {
    mass_normalized,
    ModalDeformationsUnity_PartFactorReports
  }
}
