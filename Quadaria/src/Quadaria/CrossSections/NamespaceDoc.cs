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
using Grasshopper;

namespace Quadaria.CrossSections
{
	/// <summary>
	/// his class will only contain documentation
	/// for the namespace Quadaria.CrossSections
	/// </summary>
	class NamespaceDoc
	{
	}
}
