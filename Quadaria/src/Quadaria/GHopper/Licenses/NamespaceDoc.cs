/*
 * Empty class in the Quadaria.GHopper.Licenses namespace.
 */
namespace Quadaria.GHopper.Licenses
{
	internal class NamespaceDoc
	{
	}
}
