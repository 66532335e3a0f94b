/*
 * Declares an empty internal class, with no members, in the Quadaria.Materials namespace.
 */
namespace Quadaria.Materials
{
    class NamespaceDoc { }
}
