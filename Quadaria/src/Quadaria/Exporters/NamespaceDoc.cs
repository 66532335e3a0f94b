/*
 * Declares an empty internal class in the Quadaria.Exporters namespace.
 */
namespace Quadaria.Exporters
{
    internal class NamespaceDoc
    {
    }
}
