/*
 * Declares an empty internal class in the deprecated exporters namespace.
 */
using Grasshopper.Kernel.Types;

namespace Quadaria.Exporters.Deprecated
{
    class NamespaceDoc
    {
    }
}
