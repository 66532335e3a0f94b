/*
 * An empty internal class in the Quadaria.Algorithms.Deprecated namespace.
 */
namespace Quadaria.Algorithms.Deprecated
{
    internal class NamespaceDoc
    {
    }
}
