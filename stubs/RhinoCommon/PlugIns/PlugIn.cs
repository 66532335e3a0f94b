// Stand-in of the CAD program's RhinoCommon: plug-in registry (no other plug-ins are installed).
using System;

namespace Rhino.PlugIns
{
  public class PlugIn
  {
    public string Name { get; protected set; }
    public Guid Id { get; protected set; }
    public static Guid IdFromName(string pluginName) => Guid.Empty;
    public static string[] GetInstalledPlugInNames() => new string[0];
    public static bool LoadPlugIn(Guid pluginId) => false;
    public static PlugIn Find(Guid plugInId) => null;
    public static bool PlugInExists(Guid id, out bool loaded, out bool loadProtected) { loaded = false; loadProtected = false; return false; }
  }
}

namespace Rhino.Runtime
{
  public static class HostUtils
  {
    public static bool RunningOnWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;
    /// <summary>
    /// RunningOnOSX and RunningInRhino are always false here, unlike RhinoCommon, which reports the
    /// actual host.
    /// </summary>
    public static bool RunningOnOSX => false;
    public static bool RunningInRhino => false;
    public static void DebugString(string msg) => System.Diagnostics.Debug.WriteLine(msg);
    public static void DebugString(string format, params object[] args) => System.Diagnostics.Debug.WriteLine(string.Format(format, args));
  }
}
