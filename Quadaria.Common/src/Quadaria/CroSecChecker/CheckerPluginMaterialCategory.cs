namespace Quadaria.CroSecChecker
{
  /// <summary>
  /// The material a code-checker plugin checks; the code-checker components offer the plugins of
  /// one category each.
  /// </summary>
  public enum CheckerPluginMaterialCategory
  {
    AnyMaterial,
    Steel,
    Timber,
    ReinforcedConcrete,
    Aluminum,

    // Names under which the components use the categories above.
    ANY = AnyMaterial,
    STEEL = Steel,
    TIMBER = Timber,
    REINFORCED_CONCRETE = ReinforcedConcrete,
    ALUMINUM = Aluminum
  }
}
