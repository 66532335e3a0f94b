/*
 * Empty internal class that declares no members and does nothing.
 */
namespace Quadaria.Supports
{
  internal class NamespaceDoc {
  }
}
