// Stand-in of the visual-scripting host: what a plug-in assembly tells the host about itself and how it loads.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace Grasshopper.Kernel
{
  public enum GH_LibraryLicense { unset, free, opensource, commercial, evaluation, developer, expired }
  public enum GH_LoadingInstruction { Proceed, Abort }

  public abstract class GH_AssemblyInfo
  {
    public virtual string Name => null;
    public virtual string Description => null;
    public virtual Bitmap Icon => null;
    public virtual Guid Id => Guid.Empty;
    public virtual string AuthorName => null;
    public virtual string AuthorContact => null;
    public virtual string Version => null;
    public virtual GH_LibraryLicense License => GH_LibraryLicense.unset;
    public Assembly Assembly { get; internal set; }
    public string Location => Assembly?.Location;
  }

  public abstract class GH_AssemblyPriority
  {
    public abstract GH_LoadingInstruction PriorityLoad();
  }

  /// <summary>A component type the host can create (what its palette shows).</summary>
  public interface IGH_ObjectProxy
  {
    Guid Guid { get; }
    IGH_InstanceDescription Desc { get; }
    GH_Exposure Exposure { get; set; }
    Type Type { get; }
    Guid LibraryGuid { get; }
    bool Obsolete { get; }
    IGH_DocumentObject CreateInstance();
  }

  internal class GH_ObjectProxy : IGH_ObjectProxy
  {
    readonly IGH_DocumentObject prototype;
    public GH_ObjectProxy(IGH_DocumentObject prototype, Guid library) { this.prototype = prototype; LibraryGuid = library; }
    public Guid Guid => prototype.ComponentGuid;
    public IGH_InstanceDescription Desc => prototype;
    GH_Exposure? exposure;
    public GH_Exposure Exposure { get => exposure ?? prototype.Exposure; set => exposure = value; }
    public Type Type => prototype.GetType();
    public Guid LibraryGuid { get; }
    public bool Obsolete => prototype.Obsolete;
    public IGH_DocumentObject CreateInstance() => (IGH_DocumentObject)Activator.CreateInstance(Type);
  }

  /// <summary>Loads plug-in assemblies and creates their components.</summary>
  public class GH_ComponentServer
  {
    readonly List<GH_AssemblyInfo> libraries = new List<GH_AssemblyInfo>();
    readonly List<IGH_ObjectProxy> proxies = new List<IGH_ObjectProxy>();
    readonly Dictionary<string, Bitmap> categoryIcons = new Dictionary<string, Bitmap>();
    readonly Dictionary<string, char> categorySymbols = new Dictionary<string, char>();

    public List<GH_AssemblyInfo> Libraries => libraries;
    public List<IGH_ObjectProxy> ObjectProxies => proxies;
    /// <summary>Messages of the objects that failed to load.</summary>
    public List<string> LoadingExceptions { get; } = new List<string>();

    public void AddCategoryIcon(string category, Bitmap icon) => categoryIcons[category] = icon;
    public void AddCategorySymbolName(string category, char symbol) => categorySymbols[category] = symbol;
    public Bitmap GetCategoryIcon(string category) => categoryIcons.TryGetValue(category, out var b) ? b : null;
    public char GetCategorySymbolName(string category) => categorySymbols.TryGetValue(category, out var c) ? c : '\0';

    /// <summary>Loads a plug-in as the host does: its assembly info, every priority load, then every object type.</summary>
    public bool LoadLibrary(string path) => LoadAssembly(Assembly.LoadFrom(path));

    public bool LoadAssembly(Assembly assembly)
    {
      Type[] types;
      try { types = assembly.GetTypes(); }
      catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }

      var infoType = types.FirstOrDefault(t => typeof(GH_AssemblyInfo).IsAssignableFrom(t) && !t.IsAbstract);
      if (infoType == null) return false;
      var info = (GH_AssemblyInfo)Activator.CreateInstance(infoType);
      info.Assembly = assembly;

      foreach (var t in types.Where(t => typeof(GH_AssemblyPriority).IsAssignableFrom(t) && !t.IsAbstract))
      {
        try
        {
          if (((GH_AssemblyPriority)Activator.CreateInstance(t)).PriorityLoad() == GH_LoadingInstruction.Abort) return false;
        }
        catch (Exception e) { LoadingExceptions.Add($"{t.FullName}: {(e.InnerException ?? e).Message}"); }
      }
      libraries.Add(info);

      foreach (var t in types.Where(t => t.IsPublic && !t.IsAbstract && typeof(IGH_DocumentObject).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null))
      {
        try
        {
          var obj = (IGH_DocumentObject)Activator.CreateInstance(t);
          proxies.Add(new GH_ObjectProxy(obj, info.Id));
        }
        catch (Exception e) { LoadingExceptions.Add($"{t.FullName}: {(e.InnerException ?? e).Message}"); }
      }
      return true;
    }

    public IGH_ObjectProxy EmitObjectProxy(Guid id) => proxies.FirstOrDefault(p => p.Guid == id);
    public IGH_DocumentObject EmitObject(Guid id) => EmitObjectProxy(id)?.CreateInstance();
    public IGH_ObjectProxy FindObjectByName(string name, bool ignoreWhiteSpace, bool ignoreCapitalization) =>
      proxies.FirstOrDefault(p => string.Equals(p.Desc.Name, name, ignoreCapitalization ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
  }

  public class GH_DocumentServer : IEnumerable<GH_Document>
  {
    readonly List<GH_Document> documents = new List<GH_Document>();
    public delegate void DocumentAddedEventHandler(GH_DocumentServer sender, GH_Document doc);
    public delegate void DocumentRemovedEventHandler(GH_DocumentServer sender, GH_Document doc);
    public event DocumentAddedEventHandler DocumentAdded;
    public event DocumentRemovedEventHandler DocumentRemoved;
    public int DocumentCount => documents.Count;
    public GH_Document this[int index] => documents[index];
    public void AddDocument(GH_Document doc)
    {
      if (documents.Contains(doc)) return;
      documents.Add(doc);
      DocumentAdded?.Invoke(this, doc);
    }
    public void RemoveDocument(GH_Document doc) { if (documents.Remove(doc)) DocumentRemoved?.Invoke(this, doc); }
    public IEnumerator<GH_Document> GetEnumerator() => documents.GetEnumerator();
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
