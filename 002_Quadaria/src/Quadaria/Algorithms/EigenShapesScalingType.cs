namespace Quadaria.Algorithms
{
  /// <summary>
  /// How eigen shapes are scaled: normalized by the modal mass, or with unit modal deformations.
  /// </summary>
  public enum EigenShapesScalingType
  {
    mass_normalized,
    ModalDeformationsUnity_PartFactorReports
  }
}
