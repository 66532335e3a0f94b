/*
 * Empty class in the Quadaria.Utilities namespace, holding no members or logic.
 */
namespace Quadaria.Utilities
{
  class NamespaceDoc
  {
  }
}
