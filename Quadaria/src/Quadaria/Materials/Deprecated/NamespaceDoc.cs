/*
 * Declares an empty internal class with no members in the deprecated materials namespace.
 */
namespace Quadaria.Materials.Deprecated {
    class NamespaceDoc {
    }
}
