namespace Quadaria.Elements
{
  /// <summary>
  /// The Quadaria.Elements namespace contains the structural element classes.
  /// </summary>
  class NamespaceDoc { }
}
