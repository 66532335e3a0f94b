namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// Empty class that carries documentation for the namespace.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}

// Namespaces some components import; the controls they use stand in the namespace above.
namespace Quadaria.GHopper.Utilities.UIWidgets.MenuTypes { }

namespace Quadaria.GHopper.Utilities.UIWidgets.ResultViz { }
