/*
 * Empty internal class that only carries the Quadaria.Exporters.GUI namespace.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;
using Rhino.Geometry;


namespace Quadaria.Exporters.GUI
{
  internal class NamespaceDoc { }
}
