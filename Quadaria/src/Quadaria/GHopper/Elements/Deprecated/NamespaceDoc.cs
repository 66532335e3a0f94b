/*
 * Declares an empty class with no members in this namespace.
 */
namespace Quadaria.GHopper.Elements.Deprecated
{
    class NamespaceDoc
    {

    }
}
