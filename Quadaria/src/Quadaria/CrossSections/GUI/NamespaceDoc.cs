using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Supports;


namespace Quadaria.CrossSections.GUI
{
  /// <summary>
  /// Does nothing. This class exists only to generate the Quadaria.CrossSections.GUI
  /// namespace documentation.
  /// </summary>
  class NamespaceDoc
  { }
}
