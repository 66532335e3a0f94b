/// <summary>
/// This namespace holds all components for inserting the element's node into the <see cref="Quadaria.Models.Model"/>.
/// </summary>
namespace Quadaria.Nodes
{
  /// <summary>
  /// Empty class that only carries the documentation for the namespace.
  /// </summary>
  class NamespaceDoc
  {
  }
}
