namespace Quadaria.Loads.Combination
{
  /// <summary>
  /// The kind of calculation a load-case combination asks for.
  /// </summary>
  public enum CalculationType
  {
    SmallDisp,
    SmallDispThII,
    EigenModes
  }

  /// <summary>
  /// Calculation options of a load-case combination (see LoadCaseCombinationOptionsThI and its kin).
  /// </summary>
  public interface ILoadCaseCombinationOptions
  {
    CalculationType CalculationType { get; }
  }
}
