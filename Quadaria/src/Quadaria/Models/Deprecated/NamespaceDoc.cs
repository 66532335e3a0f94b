namespace Quadaria.Models.Deprecated
{
  /// <summary>
  /// Empty class in the Quadaria.Models.Deprecated namespace. It has no members, and nothing shown
  /// here uses it.
  /// </summary>
  class NamespaceDoc
  {
  }
}
