/*
 * Contains only an empty internal class with no members.
 */
namespace Quadaria.Utilities.GUI {
    internal class NamespaceDoc {
    }
}
