/*
 * Declares an empty class with no members in this namespace.
 */
namespace Quadaria.Utilities.AABBTrees
{
    class NamespaceDoc
    {
    }
}
