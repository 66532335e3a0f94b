namespace Quadaria.Utilities {
  /// <summary>
  /// System of units of the configuration; "auto" length units and gravity follow it.
  /// </summary>
  public enum UnitSystem {
    SI,
    imperial
  }
}
