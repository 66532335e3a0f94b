// Stand-in of the visual-scripting host: parameters that collect, convert and hold data trees.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GH_IO.Serialization;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel
{
  public enum GH_ParamAccess { item = 0, list = 1, tree = 2 }
  public enum GH_ParamKind { unknown, floating, input, output }
  public enum GH_DataMapping { None = 0, Flatten = 1, Graft = 2 }
  public enum GH_GetterResult { success, cancel, accept }
  public enum GH_ParamWireDisplay { @default, faint, hidden }
  public enum GH_ParameterSide { Input, Output }

  public interface IGH_Param : IGH_ActiveObject
  {
    Type Type { get; }
    string TypeName { get; }
    GH_ParamAccess Access { get; set; }
    GH_ParamKind Kind { get; }
    bool Optional { get; set; }
    bool MutableNickName { get; set; }
    GH_DataMapping DataMapping { get; set; }
    bool Reverse { get; set; }
    bool Simplify { get; set; }
    GH_ParamWireDisplay WireDisplay { get; set; }
    IList<IGH_Param> Sources { get; }
    IList<IGH_Param> Recipients { get; }
    int SourceCount { get; }
    IGH_Structure VolatileData { get; }
    int VolatileDataCount { get; }
    void AddSource(IGH_Param source);
    void AddSource(IGH_Param source, int index);
    void RemoveSource(IGH_Param source);
    void RemoveSource(Guid source_id);
    void RemoveAllSources();
    void ReplaceSource(IGH_Param old_source, IGH_Param new_source);
    void AddVolatileData(GH_Path path, int index, object data);
    void AddVolatileDataList(GH_Path path, IEnumerable list);
    void AddVolatileDataTree(IGH_Structure tree);
    bool IsPreviewCapable { get; }
  }

  public abstract class GH_Param<T> : GH_ActiveObject, IGH_Param where T : class, IGH_Goo
  {
    protected GH_Structure<T> m_data = new GH_Structure<T>();
    readonly List<IGH_Param> sources = new List<IGH_Param>();
    readonly List<IGH_Param> recipients = new List<IGH_Param>();

    protected GH_Param(IGH_InstanceDescription tag) : base(tag) { }
    protected GH_Param(IGH_InstanceDescription tag, GH_ParamAccess access) : base(tag) { Access = access; }
    protected GH_Param(string name, string nickname, string description, string category, string subcategory, GH_ParamAccess access)
      : base(name, nickname, description, category, subcategory) { Access = access; }

    public Type Type => typeof(T);
    public virtual string TypeName => typeof(T).Name;
    public GH_ParamAccess Access { get; set; }
    public GH_ParamKind Kind => Attributes?.Parent == null ? GH_ParamKind.floating
      : ((IGH_Component)Attributes.Parent.DocObject).Params.Input.Contains(this) ? GH_ParamKind.input : GH_ParamKind.output;
    public bool Optional { get; set; }
    public bool MutableNickName { get; set; } = true;
    public GH_DataMapping DataMapping { get; set; }
    public bool Reverse { get; set; }
    public bool Simplify { get; set; }
    public GH_ParamWireDisplay WireDisplay { get; set; }
    public virtual bool IsPreviewCapable => typeof(IGH_GeometricGoo).IsAssignableFrom(typeof(T));

    public IList<IGH_Param> Sources => sources;
    public IList<IGH_Param> Recipients => recipients;
    public int SourceCount => sources.Count;
    public GH_Structure<T> VolatileData => m_data;
    IGH_Structure IGH_Param.VolatileData => m_data;
    public int VolatileDataCount => m_data.DataCount;

    public override void CreateAttributes() => Attributes = new GH_FloatingParamAttributes(this);

    public void AddSource(IGH_Param source) => AddSource(source, sources.Count);
    public void AddSource(IGH_Param source, int index)
    {
      if (source == null || sources.Contains(source)) return;
      sources.Insert(Math.Min(index, sources.Count), source);
      if (!source.Recipients.Contains(this)) source.Recipients.Add(this);
      ExpireSolution(false);
    }
    public void RemoveSource(IGH_Param source)
    {
      if (source == null) return;
      sources.Remove(source);
      source.Recipients.Remove(this);
      ExpireSolution(false);
    }
    public void RemoveSource(Guid source_id) => RemoveSource(sources.FirstOrDefault(s => s.InstanceGuid == source_id));
    public void RemoveAllSources() { foreach (var s in sources.ToList()) RemoveSource(s); }
    public void ReplaceSource(IGH_Param old_source, IGH_Param new_source)
    {
      int i = sources.IndexOf(old_source);
      if (i < 0) return;
      RemoveSource(old_source);
      AddSource(new_source, i);
    }

    public override void ClearData()
    {
      base.ClearData();
      m_data.Clear();
    }

    /// <summary>The box of the items that carry preview data.</summary>
    protected Rhino.Geometry.BoundingBox Preview_ComputeClippingBox()
    {
      var bb = Rhino.Geometry.BoundingBox.Empty;
      foreach (var g in m_data.AllData(true).OfType<IGH_PreviewData>()) bb.Union(g.ClippingBox);
      return bb;
    }

    protected void Preview_DrawWires(IGH_PreviewArgs args)
    {
      var wireArgs = new GH_PreviewWireArgs(args.Viewport, args.Display, args.WireColour, args.DefaultCurveThickness);
      foreach (var g in m_data.AllData(true).OfType<IGH_PreviewData>()) g.DrawViewportWires(wireArgs);
    }

    protected void Preview_DrawMeshes(IGH_PreviewArgs args)
    {
      var meshArgs = new GH_PreviewMeshArgs(args.Viewport, args.Display, args.ShadeMaterial, null);
      foreach (var g in m_data.AllData(true).OfType<IGH_PreviewData>()) g.DrawViewportMeshes(meshArgs);
    }

    /// <summary>Converts any value into this parameter's goo type; null when it can't.</summary>
    protected virtual T PreferredCast(object data) => null;

    internal T Convert(object data)
    {
      if (data == null) return null;
      if (data is T t) return t;
      var preferred = PreferredCast(data);
      if (preferred != null) return preferred;
      if (data is IGH_Goo goo)
      {
        var inner = goo.ScriptVariable();
        preferred = inner == null ? null : PreferredCast(inner);
        if (preferred != null) return preferred;
        if (goo.CastTo(out T cast) && cast != null) return cast;
      }
      if (typeof(T).IsAbstract || typeof(T).IsInterface)
      {
        var wrapped = GH_Convert.ToGoo(data is IGH_Goo g ? g.ScriptVariable() : data);
        return wrapped as T;
      }
      var instance = InstantiateT();
      if (instance != null && instance.CastFrom(data)) return instance;
      if (instance != null && data is IGH_Goo g2 && g2.ScriptVariable() != null && instance.CastFrom(g2.ScriptVariable())) return instance;
      return null;
    }

    protected virtual T InstantiateT()
    {
      var ctor = typeof(T).GetConstructor(Type.EmptyTypes);
      return ctor == null ? null : (T)ctor.Invoke(null);
    }

    /// <summary>Appends data converted to this parameter's type; records a conversion failure.</summary>
    internal void AppendConverted(GH_Path path, object data)
    {
      var t = Convert(data);
      if (data != null && t == null)
      {
        string from = data is IGH_Goo g ? g.TypeName : data.GetType().Name;
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Data conversion failed from {from} to {TypeName}");
        return;
      }
      m_data.Append(t, path);
    }

    public void AddVolatileData(GH_Path path, int index, object data)
    {
      if (index < 0) { AppendConverted(path, data); return; }
      m_data.Insert(Convert(data), path, index);
    }
    public void AddVolatileDataList(GH_Path path, IEnumerable list)
    {
      m_data.EnsurePath(path);
      if (list != null) foreach (var o in list) AppendConverted(path, o);
    }
    public void AddVolatileDataTree(IGH_Structure tree)
    {
      foreach (var p in tree.Paths) AddVolatileDataList(p, tree.get_Branch(p));
    }
    public void AddVolatileDataTree<Q>(GH_Structure<Q> tree) where Q : IGH_Goo => AddVolatileDataTree((IGH_Structure)tree);

    /// <summary>Collects data from the sources (or the persistent data), then applies the data mapping.</summary>
    public override void CollectData()
    {
      ClearData();
      Phase = GH_SolutionPhase.Collecting;
      if (sources.Count > 0)
      {
        foreach (var s in sources)
        {
          var tree = s.VolatileData;
          foreach (var p in tree.Paths) AddVolatileDataList(p, tree.get_Branch(p));
        }
      }
      else CollectLocalData();
      PostProcessData();
      Phase = GH_SolutionPhase.Collected;
    }

    protected virtual void CollectLocalData() { }

    protected void PostProcessData()
    {
      if (DataMapping == GH_DataMapping.Flatten) m_data.Flatten();
      else if (DataMapping == GH_DataMapping.Graft) m_data.Graft(GH_GraftMode.GraftAll);
      if (Reverse) foreach (var b in m_data.Branches) b.Reverse();
      if (Simplify) m_data.Simplify(GH_SimplificationMode.CollapseAllOverlaps);
    }

    public override void ComputeData() => Phase = GH_SolutionPhase.Computed;

    /// <summary>An input of a component expires its component; other parameters expire their recipients.</summary>
    public override void ExpireDownStreamObjects()
    {
      if (Attributes?.Parent?.DocObject is IGH_Component owner && owner.Params.Input.Contains(this))
      {
        owner.ExpireDownStreamObjects();
        return;
      }
      base.ExpireDownStreamObjects();
    }

    internal override IEnumerable<IGH_ActiveObject> DownstreamObjects()
    {
      foreach (var r in recipients)
      {
        var owner = r.Attributes?.Parent?.DocObject as IGH_ActiveObject;
        yield return owner ?? r;
      }
    }
    internal override IEnumerable<IGH_DocumentObject> UpstreamObjects()
    {
      foreach (var s in sources) yield return s.Attributes?.Parent?.DocObject ?? s;
    }
    public override GH_Document OnPingDocument() => document ?? (Attributes?.Parent?.DocObject)?.OnPingDocument();

    public override bool Write(GH_IWriter writer)
    {
      writer.SetInt32("Access", (int)Access);
      writer.SetBoolean("Optional", Optional);
      writer.SetInt32("Mapping", (int)DataMapping);
      writer.SetBoolean("Reverse", Reverse);
      writer.SetBoolean("Simplify", Simplify);
      writer.SetInt32("SourceCount", sources.Count);
      for (int i = 0; i < sources.Count; i++) writer.SetGuid("Source" + i, sources[i].InstanceGuid);
      return base.Write(writer);
    }
    /// <summary>
    /// The source ids that Write stores are not read back in this stub, so a loaded parameter keeps
    /// no wires; Grasshopper reconnects the saved sources after loading.
    /// </summary>
    public override bool Read(GH_IReader reader)
    {
      int i = 0; bool b = false;
      if (reader.TryGetInt32("Access", ref i)) Access = (GH_ParamAccess)i;
      if (reader.TryGetBoolean("Optional", ref b)) Optional = b;
      if (reader.TryGetInt32("Mapping", ref i)) DataMapping = (GH_DataMapping)i;
      if (reader.TryGetBoolean("Reverse", ref b)) Reverse = b;
      if (reader.TryGetBoolean("Simplify", ref b)) Simplify = b;
      return base.Read(reader);
    }
  }

  /// <summary>A parameter whose values the user can set and the document stores.</summary>
  public interface IGH_PersistentParam : IGH_Param
  {
    int PersistentDataCount { get; }
    IGH_Structure PersistentData { get; }
    void ClearPersistentData();
  }

  public abstract class GH_PersistentParam<T> : GH_Param<T>, IGH_PersistentParam where T : class, IGH_Goo
  {
    GH_Structure<T> persistent = new GH_Structure<T>();

    protected GH_PersistentParam(IGH_InstanceDescription tag) : base(tag) { }
    protected GH_PersistentParam(IGH_InstanceDescription tag, bool _) : base(tag) { }
    protected GH_PersistentParam(string name, string nickname, string description, string category, string subcategory)
      : base(name, nickname, description, category, subcategory, GH_ParamAccess.item) { }

    public GH_Structure<T> PersistentData => persistent;
    IGH_Structure IGH_PersistentParam.PersistentData => persistent;
    public int PersistentDataCount => persistent.DataCount;
    public void ClearPersistentData() => persistent.Clear();

    public void SetPersistentData(params object[] values)
    {
      persistent.Clear();
      var path = new GH_Path(0);
      persistent.EnsurePath(path);
      foreach (var v in Flatten(values))
      {
        var t = Convert(v);
        if (t != null) persistent.Append(t, path);
      }
    }
    public void SetPersistentData(T value) => SetPersistentData(new object[] { value });
    public void SetPersistentData(IEnumerable<T> values) => SetPersistentData(values.Cast<object>().ToArray());
    public void SetPersistentData(GH_Structure<T> tree) { persistent = tree.Duplicate(); }

    static IEnumerable<object> Flatten(object[] values)
    {
      foreach (var v in values)
      {
        if (v is IEnumerable e && !(v is string) && !(v is IGH_Goo)) foreach (var o in e) yield return o;
        else yield return v;
      }
    }

    protected override void CollectLocalData()
    {
      foreach (var p in persistent.Paths)
      {
        m_data.EnsurePath(p);
        foreach (var t in (List<T>)persistent.get_Branch(p)) m_data.Append((T)t?.Duplicate(), p);
      }
    }

    /// <summary>
    /// Both prompts return cancel without asking the user anything in this stub; in Grasshopper
    /// these let the user pick values for the parameter in Rhino.
    /// </summary>
    protected virtual GH_GetterResult Prompt_Singular(ref T value) => GH_GetterResult.cancel;
    protected virtual GH_GetterResult Prompt_Plural(ref List<T> values) => GH_GetterResult.cancel;

    public override bool Write(GH_IWriter writer)
    {
      var chunk = writer.CreateChunk("PersistentData");
      int k = 0;
      foreach (var p in persistent.Paths)
        foreach (var t in (List<T>)persistent.get_Branch(p))
        {
          var item = chunk.CreateChunk("Item", k++);
          item.SetString("Path", p.ToString());
          if (t != null) t.Write(item);
        }
      chunk.SetInt32("Count", k);
      return base.Write(writer);
    }
    public override bool Read(GH_IReader reader)
    {
      var chunk = reader.FindChunk("PersistentData");
      if (chunk != null)
      {
        persistent.Clear();
        int n = chunk.GetInt32("Count");
        for (int k = 0; k < n; k++)
        {
          var item = chunk.FindChunk("Item", k);
          GH_Path.TryParse(item.GetString("Path"), out var path);
          var t = InstantiateT();
          if (t != null && t.Read(item)) persistent.Append(t, path);
        }
      }
      return base.Read(reader);
    }
  }

  public abstract class GH_PersistentGeometryParam<T> : GH_PersistentParam<T> where T : class, IGH_GeometricGoo
  {
    protected GH_PersistentGeometryParam(IGH_InstanceDescription tag) : base(tag) { }
    protected GH_PersistentGeometryParam(string name, string nickname, string description, string category, string subcategory)
      : base(name, nickname, description, category, subcategory) { }
    public Rhino.Geometry.BoundingBox ClippingBox
    {
      get
      {
        var bb = Rhino.Geometry.BoundingBox.Empty;
        foreach (var g in m_data.AllData(true)) bb.Union(((IGH_GeometricGoo)g).Boundingbox);
        return bb;
      }
    }
  }
}
