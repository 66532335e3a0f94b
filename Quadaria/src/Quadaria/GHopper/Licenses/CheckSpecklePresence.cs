/*
 * When Grasshopper loads this assembly, this code checks the names of the installed Rhino plug-ins
 * for "speckle" in any letter case. If one matches, loading simply continues. Otherwise it prints
 * a notice to the Rhino command line saying that a load error for the Speckle export component is
 * expected, and loading still continues.
 */
using System;
using Grasshopper.Kernel;
using Rhino;
using Rhino.PlugIns;

namespace Quadaria.GHopper.Licenses
{
  public class CheckSpecklePresence : GH_AssemblyPriority
  {
    public override GH_LoadingInstruction PriorityLoad()
    {
      var names = PlugIn.GetInstalledPlugInNames();
      foreach (var name in names)
      {
        // Lower-casing each name makes the match case-insensitive, so names like "Speckle" also
        // count.
        string lowerCaseName = name.ToLower();
        if (lowerCaseName.Contains("speckle"))
          return GH_LoadingInstruction.Proceed;
      }

      RhinoApp.WriteLine("---");
      var desc1 = "Do not worry about the error message below! It only indicates that Speckle is not installed";
      var desc2 = "on your system and that the Quadaria3D Speckle export-component can therefore not be loaded.";
      desc1 = $"vvvvvv {desc1} {desc2}";
      RhinoApp.WriteLine(desc1);
      return GH_LoadingInstruction.Proceed;
    }
  }
}
