/*
 * Holds only an empty internal class for the CrossSections namespace.
 */
namespace Quadaria.CrossSections
{
  internal class NamespaceDoc
  {
    public NamespaceDoc() { }
  }
}
