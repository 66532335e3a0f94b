/*
 * Runs load-time housekeeping that always lets loading proceed. It appends the plugin folder to
 * the process PATH, then scans installed Rhino plug-in names and Grasshopper library names for a
 * fixed list of keywords. It warns only when the set of matches differs from the one stored in a
 * text file in the user config directory, and rewrites that file afterwards, so the warning shows
 * once per new set. Finally it prints any ini parsing errors collected earlier to the Rhino
 * command line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.PlugIns;
using System.IO;
using System.Runtime.InteropServices;
using Eto.Forms;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Licenses
{
    public class CompatibilityChecksOtherPlugins : GH_AssemblyPriority
    {
        public override GH_LoadingInstruction PriorityLoad()
        {
            // add Quadarias plugin directory to 'PATH' for Eto
            Environment.SetEnvironmentVariable("PATH", Environment.GetEnvironmentVariable("PATH") + ";" + PathUtil.PluginPath());
            
            // Holds the names matched on the previous load, one per line, and is compared against
            // the current scan.
            string pathOfIncompatiblePluginIdentifierFile = Path.Combine(PathUtil.UserConfigDirectory(), "PotentiallyIncompatiblePlugins.txt");
            // A missing file counts as an empty previous list, so a first run with no matches
            // shows nothing.
            var previousIncompatiblePlugins = (File.Exists(pathOfIncompatiblePluginIdentifierFile))? File.ReadAllLines(pathOfIncompatiblePluginIdentifierFile).ToList() : new List<string>();
            
            // Matching is a lower-cased substring test, so any name containing one of these words,
            // in any case, is collected.
            var potentiallyIncompatibleKeywords = new List<string> { "evolute", "peregrin", "monolith", "fenix", "monoceros" };
            List<string> incompatiblePlugins = new List<string>();

            // search for plug-ins with the potential of incompatibility
            foreach (var x in PlugIn.GetInstalledPlugInNames())
                foreach (string keyword in potentiallyIncompatibleKeywords)
                    if (x.ToLower().Contains(keyword))
                        incompatiblePlugins.Add(x);
            // Library names are appended after plug-in names. A name matching two keywords is
            // added twice.
            foreach (var library in Grasshopper.Instances.ComponentServer.Libraries)
                foreach (string keyword in potentiallyIncompatibleKeywords)
                    if (library.Name.ToLower().Contains(keyword))
                        incompatiblePlugins.Add(library.Name);

            // SequenceEqual is order- and count-sensitive, so the same names in a different order,
            // or a duplicate, also count as a change and re-show the dialog.
            if (!previousIncompatiblePlugins.SequenceEqual(incompatiblePlugins))
            { 
                // if the plug-ins with the potential incompatibility aren't the same as the last time tell the user about the potential problem
                Eto.Forms.MessageBox.Show("There are plug-ins installed which are potentially incompatible with Quadaria3D:\n"
                    + string.Join("\n", incompatiblePlugins.ToArray()) + "\n" + "In case you experience crashes when executing Quadaria3D try the following: Remove all occurrences of 'libiomp5md.dll' from your harddrive (or rename them to e.g. 'libiomp5md.dll.backup'). Then download the latest Intel Redistributable Libraries Installer from https://www.intel.com/content/www/us/en/developer/articles/tool/compilers-redistributable-libraries-by-version.html?wapkw=ALL%28redistributable+package+software.intel.com%29 and run it.", 
                    "Quadaria3D compatibility problem", MessageBoxButtons.OK, MessageBoxType.Warning, MessageBoxDefaultButton.OK);
                // Saved only after the dialog, so the same set stays silent next time. A set that
                // becomes empty is also written, as an empty file.
                File.WriteAllLines(pathOfIncompatiblePluginIdentifierFile, incompatiblePlugins);
            }


            // if there occurred any ini file parsing errors tell them to the user
            if (IniConfigData.IniConfig.OccurredErrors.Count > 0)
                Rhino.RhinoApp.WriteLine(String.Join(", ",IniConfigData.IniConfig.OccurredErrors));

            // Loading proceeds whatever was found.
            return GH_LoadingInstruction.Proceed;
        }
    }
}
