/*
 * Holds an empty class for the Quadaria.GHopper namespace.
 */
namespace Quadaria.GHopper
{
    class NamespaceDoc
    {
    }
}
