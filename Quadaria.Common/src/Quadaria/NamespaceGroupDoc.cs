/*
 * Declares an empty public class with no members in the Quadaria namespace.
 */
namespace Quadaria {
  public class NamespaceGroupDoc {
  }
}
