namespace Quadaria.Models
{
  /// <summary>
  /// By what the structure's elements are coloured in the model view.
  /// </summary>
  public enum StructureColorType
  {
    ColorNone,
    ColorElements,
    ColorCrossSection,
    ColorMaterials,

    // Names under which the view components use the values above.
    Default = ColorNone,
    none = ColorNone,
    NoStructure = ColorNone,
    elem = ColorElements,
    StandardGeometry = ColorElements,
    croSec = ColorCrossSection,
    CrossSectionsColors = ColorCrossSection,
    material = ColorMaterials,
    MaterialsColors = ColorMaterials
  }
}
