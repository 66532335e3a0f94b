/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Quadaria.Utilities
{
  internal class NamespaceGroupDoc
  {
  }
}
