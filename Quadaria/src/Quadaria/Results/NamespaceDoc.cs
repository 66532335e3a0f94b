/*
 * Declares an empty internal class in the Quadaria.Results namespace.
 */
namespace Quadaria.Results
{
   class NamespaceDoc
   {
   }
}
