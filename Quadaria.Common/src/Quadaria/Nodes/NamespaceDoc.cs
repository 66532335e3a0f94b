/*
 * An internal class in Quadaria.Nodes whose only member is an empty constructor.
 */
namespace Quadaria.Nodes
{
  internal class NamespaceDoc
  {
    public NamespaceDoc()
    {
    }
  }
}
