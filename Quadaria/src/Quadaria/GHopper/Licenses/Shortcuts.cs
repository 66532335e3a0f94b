/*
 * Creates a Windows shell shortcut named Quadaria3D.lnk at plugin priority load, using the WSH
 * runtime COM library. The shortcut sits in the user config directory and points at the plugin
 * directory. Any exception is written to the Rhino command line with its message, and loading
 * proceeds either way.
 */
using System;
using Grasshopper.Kernel;
using Quadaria.Utilities;
namespace Quadaria.GHopper.Licenses
{

public class Shortcuts : GH_AssemblyPriority
{
  public override GH_LoadingInstruction PriorityLoad()
  {

    string strPluginDir = PathUtil.PluginPath();
    string strPropsDir = PathUtil.UserConfigDirectory(true);
    
    try {
      var shell = new IWshRuntimeLibrary.WshShell();
      string linkLoc = System.IO.Path.Combine(
                         strPropsDir
                         , "Quadaria3D.lnk" );
      Rhino.Runtime.HostUtils.DebugString(
        $"Shortcut link from {strPluginDir} to {linkLoc}.");
      IWshRuntimeLibrary.IWshShortcut link = 
        (IWshRuntimeLibrary.IWshShortcut)
        shell.CreateShortcut(linkLoc);
      link.Description = "Link to Quadaria3D-folder";
      link.TargetPath = strPluginDir;
      link.Save();      
    } catch ( Exception e) {
      // The verbatim message spans two source lines, so the regex collapses each whitespace run,
      // including the line break and its indentation, into one space.
      Rhino.RhinoApp.WriteLine ( System.Text.RegularExpressions
           .Regex.Replace(
             @"Could not set shortcuts in " + strPropsDir + 
             @"
                             (e.g. C:\ProgramData\Quadaria\) to " + strPluginDir + ":",
             @"\s+"," "));
      Rhino.RhinoApp.WriteLine(e.Message);
    }
    return GH_LoadingInstruction.Proceed;
  }
}
} // end ns Quadaria.GHopper.Licenses
