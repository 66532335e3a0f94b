/*
 * Checks before loading that the native quadariafeb library can be used. It sets the process DLL
 * search directory to the plugin folder and constructs a feb.Model, which needs that library. Only
 * if construction throws does it inspect an already loaded quadariafeb module and compare its file
 * version with quadariafeb.dll in the plugin folder. Loading aborts when no module is loaded, when
 * its path cannot be read, or when it is older; otherwise it proceeds. It inherits the kernel32
 * imports from CompatibilityChecksLibiomp5md and overrides its PriorityLoad, so this class runs
 * only the quadariafeb check.
 */
using Grasshopper;
using Grasshopper.Kernel;
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Licenses
{
    /// <summary>
    /// Derives from the libiomp5md check mainly to reach its protected GetModuleHandle and
    /// GetModuleFileName imports.
    /// </summary>
    public class CompatibilityChecksQuadariafeb : CompatibilityChecksLibiomp5md
    {

        /// <summary>
        /// Sets the one extra directory the process searches for DLLs. Its boolean result is not
        /// checked.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetDllDirectory(string lpPathName);

        public override GH_LoadingInstruction PriorityLoad()
        {
            // When construction succeeds, the catch is skipped and loading proceeds with no
            // version comparison.
            try
            {
                // add the quadaria-folder to the DLL search path
                SetDllDirectory(PathUtil.PluginPath());
                // create some test-object from quadariafeb
                new feb.Model();
            }
            catch (Exception)
            {
                // no quadariafeb-entity was loadabled -> look for quadariafeb in other locations
                IntPtr quadariafebHandle = CompatibilityChecksLibiomp5md.GetModuleHandle("quadariafeb");
                // Zero means quadariafeb is not loaded anywhere, so loading aborts with a generic
                // message.
                if (quadariafebHandle != IntPtr.Zero)
                {
                    // determine path of the loaded quadariafeb
                    string? quadariaFebLocation = GetModulePath(quadariafebHandle);
                    // An empty path means GetModuleFileName failed for a handle that does exist,
                    // and this is reported as a separate abort.
                    if (!string.IsNullOrEmpty(quadariaFebLocation))
                    {
                        // get the version of the loaded quadaria.feb
                        FileVersionInfo quadariafebVersion = FileVersionInfo.GetVersionInfo(quadariaFebLocation);
                        // Written to the process console, not the Rhino command line.
                        Console.WriteLine("Loaded version: " + quadariafebVersion.FileVersion);

                        // express the wanted quadaria.feb version
                        string quadariaFebDesiredPath = PathUtil.PluginPath("quadariafeb.dll");
                        // The reference version is the file in the plugin folder, the same folder
                        // placed on the DLL search path above.
                        FileVersionInfo quadariaFebDesiredVersion = FileVersionInfo.GetVersionInfo(quadariaFebDesiredPath);
                        Console.WriteLine("Required version: " + quadariaFebDesiredVersion.FileVersion);

                        if (CompareVersions(quadariafebVersion, quadariaFebDesiredVersion) < 0)
                        {
                            Eto.Forms.MessageBox.Show(
                                "The currently loaded version of quadariafeb.dll is not the correct one." +
                                $" The wrong version can be found in '{quadariaFebLocation}'." +
                                $" The folder which contains this file and the corresponding Quadaria3D installation need to be removed." +
                                $" The correct version is located here: '{quadariaFebDesiredPath}'." +
                                $" Quadaria3D will not be loaded.",
                                "Quadaria3D compatibility problem",
                                Eto.Forms.MessageBoxButtons.OK,
                                Eto.Forms.MessageBoxType.Error,
                                Eto.Forms.MessageBoxDefaultButton.OK);
                            return GH_LoadingInstruction.Abort;
                        }
                    }
                    else
                    {
                        Eto.Forms.MessageBox.Show(
                            "Could not determine path to 'quadariafeb.dll'.",
                            "Quadaria3D DLL loading problem",
                            Eto.Forms.MessageBoxButtons.OK,
                            Eto.Forms.MessageBoxType.Error,
                            Eto.Forms.MessageBoxDefaultButton.OK);
                        return GH_LoadingInstruction.Abort;
                    }
                }
                else
                {
                    Eto.Forms.MessageBox.Show(
                        "Could not load 'quadariafeb.dll'.",
                        "Quadaria3D DLL loading problem",
                        Eto.Forms.MessageBoxButtons.OK,
                        Eto.Forms.MessageBoxType.Error,
                        Eto.Forms.MessageBoxDefaultButton.OK);
                    return GH_LoadingInstruction.Abort;
                }
            }
            // Reached after a successful Model construction, or when the loaded copy is not older.
            return GH_LoadingInstruction.Proceed;
        }

        /// <summary>
        /// Private copy with the same body as the inherited helper. It hides that helper, so calls
        /// inside this class bind here.
        /// </summary>
        private static string? GetModulePath(IntPtr moduleHandle)
        {
            var result = new char[260];
            var length = GetModuleFileName(moduleHandle, result, result.Length);
            if (length <= 0) return null;
            return new string(result, 0, length);
        }

        /// <summary>
        /// Hides the inherited comparison and returns a negative result when A's four-part file
        /// version is lower than B's.
        /// </summary>
        private static int CompareVersions(
            FileVersionInfo fileVersionInfoA,
            FileVersionInfo fileVersionInfoB)
        {
            var versionA = new Version(fileVersionInfoA.FileMajorPart, fileVersionInfoA.FileMinorPart, fileVersionInfoA.FileBuildPart, fileVersionInfoA.FilePrivatePart);
            var versionB = new Version(fileVersionInfoB.FileMajorPart, fileVersionInfoB.FileMinorPart, fileVersionInfoB.FileBuildPart, fileVersionInfoB.FilePrivatePart);
            return versionA.CompareTo(versionB);
        }

    }
}
