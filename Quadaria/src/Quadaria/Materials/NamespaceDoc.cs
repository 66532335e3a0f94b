/*
 * Declares an empty internal class with no members in the materials namespace.
 */
namespace Quadaria.Materials {
    class NamespaceDoc {
    }
}
