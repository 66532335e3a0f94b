/*
 * Declares an empty internal class with no members in this namespace.
 */
namespace Quadaria.Results.Deprecated
{
	internal class NamespaceDoc
	{
	}
}
