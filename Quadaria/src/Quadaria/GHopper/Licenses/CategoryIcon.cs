using static Grasshopper.Instances;
using Grasshopper.Kernel;

namespace Quadaria.GHopper.Licenses
{
  /// <summary>
  /// When loading the .gha add-in, we want to set the category icon and symbol.
  /// </summary>
  public class CategoryIcon : GH_AssemblyPriority
  {
    /// <summary>
    /// Runs when the .gha loads, before the components, so the toolbar tab shows its icon and
    /// symbol right away.
    /// </summary>
    public override GH_LoadingInstruction PriorityLoad()
    {
      // Set up cat. icon 
      ComponentServer.AddCategoryIcon(
          "Quadaria3D", Properties.Resources.AssemblyInfo);

      // Set up cat. symbol
      ComponentServer.AddCategorySymbolName("Quadaria3D", 'K');

      //Now tell GH to proceed loading other assemblies.
      return GH_LoadingInstruction.Proceed;
    }
  }
}
