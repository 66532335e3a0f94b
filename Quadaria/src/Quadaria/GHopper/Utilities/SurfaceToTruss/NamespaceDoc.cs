/*
 * Empty class that only carries this namespace; it has no members.
 */
namespace Quadaria.GHopper.Utilities.SurfaceToTruss
{
    internal class NamespaceDoc
    {
    }
}
