namespace Quadaria.Utilities
{
  /// <summary>
  /// The system of units the configuration names (setting "UnitsSystem").
  /// </summary>
  public enum UnitSystem
  {
    SI,
    imperial
  }
}
