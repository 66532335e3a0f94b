/*
 * Aborts Grasshopper loading when the libiomp5md.dll already loaded in the host process has an
 * older file version than the copy in this plugin's folder. If the library is not loaded, or its
 * path cannot be read, loading proceeds. The kernel32 imports and the two static helpers are
 * protected so that CompatibilityChecksQuadariafeb can reuse them.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Grasshopper.Kernel;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Licenses
{
    public class CompatibilityChecksLibiomp5md : GH_AssemblyPriority
    {
        /// <summary>
        /// Module name passed to GetModuleHandle and also used to build the shipped copy's path and
        /// the message text.
        /// </summary>
        const string iomp5mdName = "libiomp5md.dll";


        /// <summary>
        /// Returns a handle only for a module already mapped into this process and never loads one,
        /// so Zero here means "not loaded yet".
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        protected static extern IntPtr GetModuleHandle(string lpModuleName);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        protected static extern int GetModuleFileName(IntPtr hModule, [Out] char[] lpFilename, int nSize);

        public override GH_LoadingInstruction PriorityLoad()
        {
            // Another host component may have loaded its own copy first, and that copy then stays
            // in use for the process.
            IntPtr iomp5Handle = GetModuleHandle(iomp5mdName);
            if (iomp5Handle != IntPtr.Zero)
            {
                string? loadedIomp5PathOnHost = GetModulePath(iomp5Handle);
                if (!string.IsNullOrEmpty(loadedIomp5PathOnHost))
                {
                    // The version is read from the file on disk at the loaded module's path.
                    FileVersionInfo loadedIomp5VersionOnHost = FileVersionInfo.GetVersionInfo(loadedIomp5PathOnHost);
                    string iomp5PathShippedWithAtEnd = PathUtil.PluginPath(iomp5mdName);
                    FileVersionInfo iomp5VersionShippedWithAtEnd = FileVersionInfo.GetVersionInfo(iomp5PathShippedWithAtEnd);

                    // Example: loaded 5.0.2019.0 against shipped 5.0.2021.0 compares to -1, so
                    // loading aborts. An equal or newer loaded copy gives 0 or 1 and loading
                    // proceeds.
                    if (CompareVersions(loadedIomp5VersionOnHost, iomp5VersionShippedWithAtEnd) < 0) // loaded on host is older than new version shipped with this version
                    {
                        Eto.Forms.MessageBox.Show(
                            $"The currently loaded version of {iomp5mdName} is too old for running Quadaria3D." +
                            $" The outdated version can be found in '{loadedIomp5PathOnHost}'." +
                            $" It needs to be replaced with with the one found here: '{iomp5PathShippedWithAtEnd}'." +
                            $" '{iomp5mdName}' should be upwards compatible but Intel does not guarantee it. So keep a backup of the outdated version to be on the safe side." +
                            $"Quadaria3D will not be loaded.",
                            "Quadaria3D compatibility problem",
                            Eto.Forms.MessageBoxButtons.OK,
                            Eto.Forms.MessageBoxType.Error,
                            Eto.Forms.MessageBoxDefaultButton.OK);
                        // Abort stops this assembly from loading instead of continuing against the
                        // older runtime.
                        return GH_LoadingInstruction.Abort;
                    }
                }
            }

            return GH_LoadingInstruction.Proceed;
        }

        /// <summary>
        /// Returns the full file path of a loaded module, or null when GetModuleFileName returns 0
        /// or less. A path longer than the 260-char buffer comes back cut at the buffer length.
        /// </summary>
        protected static string? GetModulePath(IntPtr moduleHandle)
        {
            var buffer = new char[260];
            var length = GetModuleFileName(moduleHandle, buffer, buffer.Length);
            if (length <= 0) return null;
            return new string(buffer, 0, length);
        }

        /// <summary>
        /// Builds System.Version from the four numeric file-version fields rather than the
        /// FileVersion string, so 10.0 sorts above 9.0 as a number. It returns the sign convention
        /// of CompareTo: negative when A is older.
        /// </summary>
        protected static int CompareVersions(FileVersionInfo fileVersionInfoA, FileVersionInfo fileVersionInfoB)
        {
            var versionA = new Version(fileVersionInfoA.FileMajorPart, fileVersionInfoA.FileMinorPart, fileVersionInfoA.FileBuildPart, fileVersionInfoA.FilePrivatePart);
            var versionB = new Version(fileVersionInfoB.FileMajorPart, fileVersionInfoB.FileMinorPart, fileVersionInfoB.FileBuildPart, fileVersionInfoB.FilePrivatePart);
            return versionA.CompareTo(versionB);
        }
    }
}
