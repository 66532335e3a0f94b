/*
 * Declares an empty class, NamespaceDoc, with no members, inside this namespace.
 */
namespace Quadaria.GHopper.Materials.Deprecated
{
    class NamespaceDoc
    {
    }
}
