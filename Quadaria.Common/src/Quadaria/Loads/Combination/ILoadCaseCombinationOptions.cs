namespace Quadaria.Loads.Combination
{
  /// <summary>
  /// The kind of analysis a load-case combination is calculated with.
  /// </summary>
  public enum CalculationType
  {
    SmallDisp,
    SmallDispThII,
    EigenModes
  }

  /// <summary>
  /// Options by which a load-case combination is calculated; the calculation type selects the
  /// calculation step that computes it.
  /// </summary>
  public interface ILoadCaseCombinationOptions
  {
    CalculationType CalculationType { get; }
  }
}
