/*
 * Before Grasshopper finishes loading, adds the "Plug-ins/CodeCheckers" folder under the plugin
 * path to the checker plugin manager singleton and runs plugin discovery. Loading proceeds in
 * every case.
 */
using System;
using System.IO;
using Quadaria.CroSecChecker;
using Grasshopper.Kernel;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Licenses
{
    public class CodeCheckerPlugins : GH_AssemblyPriority
    {
        public override GH_LoadingInstruction PriorityLoad()
        {
            var pm = CheckerPluginManager.Instance;
            var codeCheckerPluginPath = Path.Combine(PathUtil.PluginPath(), "Plug-ins", "CodeCheckers");
            // A failure to register the folder is only written to the Rhino command line, and
            // discovery still runs on whatever paths the manager already holds.
            try { pm.AddPluginPath(codeCheckerPluginPath); } catch (Exception e) { Rhino.RhinoApp.WriteLine(e.Message); }
            pm.DiscoverPlugins();
            return GH_LoadingInstruction.Proceed;
        }
    }
}
