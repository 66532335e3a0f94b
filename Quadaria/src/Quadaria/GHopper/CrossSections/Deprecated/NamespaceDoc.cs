namespace Quadaria.GHopper.CrossSections.Deprecated
{
  /// <summary>
  /// This is the generated namespace.
  /// </summary>
  internal class NamespaceDoc
  { }
}
