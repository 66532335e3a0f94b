/*
 * Declares an empty class, so the Loads GUI namespace holds a type.
 */
namespace Quadaria.Loads.GUI
{
  class NamespaceDoc
  {
    public NamespaceDoc() { }
  }
}
