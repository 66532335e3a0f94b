using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters.Hints;
using Grasshopper.Kernel.Special;

using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Properties;

namespace Quadaria.GHopper.Results
{
    /// <summary>
    /// A dummy class just for documentation purposes.
    /// </summary>
    class NamespaceDoc
    {
    }
}
