using Grasshopper.Kernel;
using System.Windows.Forms;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Utilities;
using feb;
using Quadaria.Loads;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Properties;
using Quadaria.Supports;

namespace Quadaria.Loads.Deprecated
{
	/// <summary>
	/// This class will only contain documentation
	/// for the namespace Quadaria.Loads.Deprecated
	/// </summary>
	class NamespaceDoc
	{
	}
}
