/*
 * At load time, checks that the EPPlus assembly the host resolves has exactly the expected
 * version, and shows an error dialog naming its version and location if it does not. A separate
 * dialog appears when the assembly cannot be loaded at all. Both dialogs only inform the user,
 * because the method returns Proceed on every path.
 */
using System;
using Grasshopper;
using Grasshopper.Kernel;
using System.Reflection;
using System.Linq;

namespace Quadaria.GHopper.Licenses
{
    public class CompatibilityCheckEPPlus : GH_AssemblyPriority
 {
        public override GH_LoadingInstruction PriorityLoad()
        {
            // check EpPlus version:
            var neededVersion = new Version(4,5,3,3);
            // Appended to both dialog texts so the user sees which features depend on EPPlus.
            var impactDescription = "The SAF export-components and the creation of Excel-files for calculation reports probably will not work.";
            try
            {
                // Loading by simple name returns whatever EPPlus the runtime resolves, which may
                // be a copy already loaded by another plug-in. That is why the location is
                // reported.
                var assemblyEPP = Assembly.Load("EPPlus");
                var loadedVersion = assemblyEPP.GetName().Version;
                var location = assemblyEPP.Location;
                if (loadedVersion != neededVersion)
                    Eto.Forms.MessageBox.Show($"The currently loaded version of EPPlus ({loadedVersion}) is not compatible with Quadaria3D." +
                    $" It was loaded from '{location}'." +
                    $" Version {neededVersion} is required. {impactDescription}",
                    "Quadaria3D compatibility problem",
                    Eto.Forms.MessageBoxButtons.OK,
                    Eto.Forms.MessageBoxType.Error,
                    Eto.Forms.MessageBoxDefaultButton.OK);
                
            }
            catch (Exception)
            {
                Eto.Forms.MessageBox.Show(
                    "Could not load 'EPPlus'. Quadaria3D will not be loaded. " + impactDescription,
                    "Quadaria3D DLL loading problem",
                    Eto.Forms.MessageBoxButtons.OK,
                    Eto.Forms.MessageBoxType.Error,
                    Eto.Forms.MessageBoxDefaultButton.OK);
            }

            // Reached after either dialog as well, so an EPPlus problem never stops loading here.
            return GH_LoadingInstruction.Proceed;
        }
    }
}
