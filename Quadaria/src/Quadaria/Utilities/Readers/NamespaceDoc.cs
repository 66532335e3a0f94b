/*
 * Empty class used only to carry documentation for the namespace.
 */
namespace Quadaria.Utilities.Readers
{
    internal class NamespaceDoc
    {
    }
}
