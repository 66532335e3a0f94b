/*
 * Declares an empty, non-public class with no members in this namespace.
 */
using Grasshopper.Kernel;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Materials
{
    class NamespaceDoc
    {
    }
}
