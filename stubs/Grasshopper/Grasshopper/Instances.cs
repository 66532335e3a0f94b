// Stand-in of the visual-scripting host: the host's running services (component server, documents, canvas).
using System;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;

namespace Grasshopper
{
  public static class Instances
  {
    public static GH_ComponentServer ComponentServer { get; } = new GH_ComponentServer();
    public static GH_DocumentServer DocumentServer { get; } = new GH_DocumentServer();
    public static GH_Canvas ActiveCanvas { get; set; }
    public static GH_DocumentEditor DocumentEditor { get; set; } = new GH_DocumentEditor();
    public static GH_SettingsServer Settings { get; } = new GH_SettingsServer("grasshopper_kernel");
    public static event GH_Canvas.CanvasCreatedEventHandler CanvasCreated;
    internal static void OnCanvasCreated(GH_Canvas canvas) => CanvasCreated?.Invoke(canvas);
  }

  public static class CentralSettings
  {
    public static bool CanvasFullNames { get; set; } = true;
  }
}

namespace Grasshopper.Kernel
{
  /// <summary>Named settings the host keeps for a plug-in.</summary>
  public class GH_SettingsServer
  {
    /// <summary>
    /// In this stub the values stay only in this dictionary for the life of the process, whereas
    /// the host's settings server also saves them to a file and reads them back.
    /// </summary>
    readonly System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();
    public GH_SettingsServer(string name) { Name = name; }
    /// <summary>
    /// This stub ignores the second argument, so nothing is ever read; in the host it decides
    /// whether stored settings are loaded when the server is made.
    /// </summary>
    public GH_SettingsServer(string name, bool load) : this(name) { }
    public string Name { get; }
    public bool ConstainsEntry(string key) => values.ContainsKey(key);
    public void SetValue(string key, object value) => values[key] = value;
    public bool GetValue(string key, bool @default) => values.TryGetValue(key, out var v) && v is bool b ? b : @default;
    public int GetValue(string key, int @default) => values.TryGetValue(key, out var v) && v is int i ? i : @default;
    public double GetValue(string key, double @default) => values.TryGetValue(key, out var v) && v is double d ? d : @default;
    public string GetValue(string key, string @default) => values.TryGetValue(key, out var v) && v is string s ? s : @default;
    public void DeleteValue(string key) => values.Remove(key);
    public System.Collections.Generic.List<string> EntryNames() => new System.Collections.Generic.List<string>(values.Keys);
  }
}
