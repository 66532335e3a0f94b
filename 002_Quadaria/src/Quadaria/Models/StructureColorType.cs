namespace Quadaria.Models
{
  /// <summary>
  /// Where the colour of the structure display comes from.
  /// </summary>
  public enum StructureColorType
  {
    ColorNone,
    ColorElements,
    ColorCrossSection,
    ColorMaterials
  }
}
