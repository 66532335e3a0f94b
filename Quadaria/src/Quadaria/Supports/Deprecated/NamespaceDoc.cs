/*
 * Declares an empty internal class with no members in this namespace.
 */
namespace Quadaria.Supports.Deprecated
{
  class NamespaceDoc
  {
  }
}
