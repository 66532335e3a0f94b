/*
 * Empty internal class with no members or behavior.
 */
namespace Quadaria.Utilities.AABBTrees
{
  internal class NamespaceDoc
  {
  }
}
