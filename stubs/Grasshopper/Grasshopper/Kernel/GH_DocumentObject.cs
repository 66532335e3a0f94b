// Stand-in of the visual-scripting host: the objects a document holds (description, icon, messages, expiry).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GH_IO;
using GH_IO.Serialization;

namespace Grasshopper.Kernel
{
  public enum GH_Exposure
  {
    hidden = -1, primary = 2, secondary = 4, tertiary = 8, quarternary = 16, quinary = 32, senary = 64, septenary = 128, octonary = 256, obscure = 65536
  }

  public enum GH_RuntimeMessageLevel { Blank = 0, Remark = 1, Warning = 10, Error = 20 }

  public enum GH_SolutionPhase { Blank, Collecting, Collected, Computing, Computed, Failed }

  public enum GH_ObjectState { Enabled, Disabled }

  public interface IGH_InstanceDescription
  {
    string Name { get; set; }
    string NickName { get; set; }
    string Description { get; set; }
    string Category { get; set; }
    string SubCategory { get; set; }
    Guid InstanceGuid { get; }
    bool HasCategory { get; }
    bool HasSubCategory { get; }
    void NewInstanceGuid();
    void NewInstanceGuid(Guid uuid);
  }

  public class GH_InstanceDescription : IGH_InstanceDescription
  {
    public GH_InstanceDescription() { }
    public GH_InstanceDescription(string name, string nickname, string description, string category, string subcategory)
    {
      Name = name; NickName = nickname; Description = description; Category = category; SubCategory = subcategory;
    }
    public GH_InstanceDescription(IGH_InstanceDescription other)
      : this(other.Name, other.NickName, other.Description, other.Category, other.SubCategory) { }

    public string Name { get; set; } = string.Empty;
    public string NickName { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string Category { get; set; } = string.Empty;
    public string SubCategory { get; set; } = string.Empty;
    public Guid InstanceGuid { get; private set; } = Guid.NewGuid();
    public bool HasCategory => !string.IsNullOrEmpty(Category);
    public bool HasSubCategory => !string.IsNullOrEmpty(SubCategory);
    public virtual bool Obsolete => false;
    public void NewInstanceGuid() => InstanceGuid = Guid.NewGuid();
    public void NewInstanceGuid(Guid uuid) => InstanceGuid = uuid;
  }

  public class GH_ObjectChangedEventArgs : EventArgs
  {
    public GH_ObjectChangedEventArgs(IGH_DocumentObject sender, GH_ObjectEventType type) { Sender = sender; Type = type; }
    public IGH_DocumentObject Sender { get; }
    public GH_ObjectEventType Type { get; }
  }

  public enum GH_ObjectEventType { Custom, NickName, Icon, IconDisplayMode, Layout, Enabled, Preview, Sources, PersistentData, DataMatching, Options }

  public delegate void ObjectChangedEventHandler(IGH_DocumentObject sender, GH_ObjectChangedEventArgs e);

  public interface IGH_DocumentObject : IGH_InstanceDescription, GH_ISerializable
  {
    Guid ComponentGuid { get; }
    GH_Exposure Exposure { get; }
    Bitmap Icon_24x24 { get; }
    IGH_Attributes Attributes { get; set; }
    bool Obsolete { get; }
    void CreateAttributes();
    GH_Document OnPingDocument();
    void ExpireSolution(bool recompute);
    void ExpirePreview(bool redraw);
    void AddedToDocument(GH_Document document);
    void RemovedFromDocument(GH_Document document);
    void DocumentContextChanged(GH_Document document, GH_DocumentContext context);
    event ObjectChangedEventHandler ObjectChanged;
  }

  public abstract class GH_DocumentObject : GH_InstanceDescription, IGH_DocumentObject
  {
    internal GH_Document document;
    IGH_Attributes attributes;

    protected GH_DocumentObject(IGH_InstanceDescription tag) : base(tag) { }
    protected GH_DocumentObject(string name, string nickname, string description, string category, string subcategory)
      : base(name, nickname, description, category, subcategory) { }

    public abstract Guid ComponentGuid { get; }
    public virtual GH_Exposure Exposure => GH_Exposure.primary;
    protected virtual Bitmap Icon => null;
    protected virtual Bitmap Internal_Icon_24x24 => Icon;
    public Bitmap Icon_24x24 => Internal_Icon_24x24;
    public virtual string Keywords => null;

    public IGH_Attributes Attributes
    {
      get { if (attributes == null) CreateAttributes(); return attributes; }
      set => attributes = value;
    }
    public abstract void CreateAttributes();

    public event ObjectChangedEventHandler ObjectChanged;
    public void OnObjectChanged(GH_ObjectEventType type) => ObjectChanged?.Invoke(this, new GH_ObjectChangedEventArgs(this, type));
    public void OnObjectChanged(GH_ObjectChangedEventArgs e) => ObjectChanged?.Invoke(this, e);
    public void OnDisplayExpired(bool redraw) { }

    /// <summary>The document this object (or the object that owns it) belongs to.</summary>
    public virtual GH_Document OnPingDocument() => document ?? (Attributes?.Parent?.DocObject as GH_DocumentObject)?.OnPingDocument();

    public virtual void ExpireSolution(bool recompute)
    {
      ExpireDownStreamObjects();
      if (recompute) OnPingDocument()?.NewSolution(false);
    }
    public virtual void ExpireDownStreamObjects() { }
    /// <summary>
    /// Does nothing in this stub; in Grasshopper, expiring the preview clears the cached preview,
    /// and a true argument redraws the Rhino viewports.
    /// </summary>
    public virtual void ExpirePreview(bool redraw) { }

    public virtual void AddedToDocument(GH_Document document) { }
    public virtual void RemovedFromDocument(GH_Document document) { }
    public virtual void DocumentContextChanged(GH_Document document, GH_DocumentContext context) { }

    protected virtual string HtmlHelp_Source() => Description;
    public string HtmlHelp() => HtmlHelp_Source();
    public virtual bool AppendMenuItems(System.Windows.Forms.ToolStripDropDown menu) { AppendAdditionalMenuItems(menu); return true; }
    public virtual bool AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu) => false;
    /// <summary>
    /// Both overloads do nothing in this stub; Grasshopper writes an autosave copy of the document
    /// here.
    /// </summary>
    public virtual void TriggerAutoSave() { }
    public virtual void TriggerAutoSave(GH_UndoRecord record) { }
    /// <summary>
    /// Both overloads record nothing in this stub; Grasshopper adds an undo record to the document,
    /// so the change can be undone.
    /// </summary>
    public void RecordUndoEvent(string name) { }
    public void RecordUndoEvent(string name, object action) { }

    public static System.Windows.Forms.ToolStripMenuItem Menu_AppendItem(System.Windows.Forms.ToolStrip menu, string text)
      => Menu_AppendItem(menu, text, null, null, true, false);
    public static System.Windows.Forms.ToolStripMenuItem Menu_AppendItem(System.Windows.Forms.ToolStrip menu, string text, EventHandler click)
      => Menu_AppendItem(menu, text, click, null, true, false);
    public static System.Windows.Forms.ToolStripMenuItem Menu_AppendItem(System.Windows.Forms.ToolStrip menu, string text, EventHandler click, bool enabled)
      => Menu_AppendItem(menu, text, click, null, enabled, false);
    public static System.Windows.Forms.ToolStripMenuItem Menu_AppendItem(System.Windows.Forms.ToolStrip menu, string text, EventHandler click, bool enabled, bool @checked)
      => Menu_AppendItem(menu, text, click, null, enabled, @checked);
    public static System.Windows.Forms.ToolStripMenuItem Menu_AppendItem(System.Windows.Forms.ToolStrip menu, string text, EventHandler click, Image icon)
      => Menu_AppendItem(menu, text, click, icon, true, false);
    public static System.Windows.Forms.ToolStripMenuItem Menu_AppendItem(System.Windows.Forms.ToolStrip menu, string text, EventHandler click, Image icon, bool enabled, bool @checked)
    {
      var item = new System.Windows.Forms.ToolStripMenuItem(text, icon, click) { Enabled = enabled, Checked = @checked };
      menu?.Items.Add(item);
      return item;
    }
    public static System.Windows.Forms.ToolStripSeparator Menu_AppendSeparator(System.Windows.Forms.ToolStrip menu)
    {
      var s = new System.Windows.Forms.ToolStripSeparator();
      menu?.Items.Add(s);
      return s;
    }

    public virtual bool Write(GH_IWriter writer)
    {
      writer.SetString("Name", Name);
      writer.SetString("NickName", NickName);
      writer.SetString("Description", Description);
      writer.SetGuid("InstanceGuid", InstanceGuid);
      return true;
    }
    /// <summary>
    /// Only the nickname is read back in this stub, although Write also stores the name,
    /// description and instance id; Grasshopper restores those as well.
    /// </summary>
    public virtual bool Read(GH_IReader reader)
    {
      string s = null;
      if (reader.TryGetString("NickName", ref s)) NickName = s;
      return true;
    }
  }

  public class GH_UndoRecord { public GH_UndoRecord(string name) { Name = name; } public string Name { get; } }

  /// <summary>A message that a component or parameter raised while solving.</summary>
  public interface IGH_ActiveObject : IGH_DocumentObject
  {
    GH_SolutionPhase Phase { get; set; }
    bool Locked { get; set; }
    bool Hidden { get; set; }
    GH_RuntimeMessageLevel RuntimeMessageLevel { get; }
    IList<string> RuntimeMessages(GH_RuntimeMessageLevel level);
    void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text);
    void ClearRuntimeMessages();
    void ClearData();
    void CollectData();
    void ComputeData();
    void ExpireDownStreamObjects();
    bool IsDataProvider { get; }
    double ProcessorTime { get; }
  }

  public abstract class GH_ActiveObject : GH_DocumentObject, IGH_ActiveObject
  {
    readonly List<(GH_RuntimeMessageLevel level, string text)> messages = new List<(GH_RuntimeMessageLevel, string)>();

    protected GH_ActiveObject(IGH_InstanceDescription tag) : base(tag) { }
    protected GH_ActiveObject(string name, string nickname, string description, string category, string subcategory)
      : base(name, nickname, description, category, subcategory) { }

    public GH_SolutionPhase Phase { get; set; } = GH_SolutionPhase.Blank;
    public bool Locked { get; set; }
    public virtual bool Hidden { get; set; }
    public virtual bool IsDataProvider => true;
    public double ProcessorTime { get; protected set; }

    public GH_RuntimeMessageLevel RuntimeMessageLevel => messages.Count == 0 ? GH_RuntimeMessageLevel.Blank : messages.Max(m => m.level);
    public IList<string> RuntimeMessages(GH_RuntimeMessageLevel level) => messages.Where(m => m.level == level).Select(m => m.text).ToList();
    public virtual void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text)
    {
      if (!messages.Contains((level, text))) messages.Add((level, text));
    }
    public virtual void ClearRuntimeMessages() => messages.Clear();

    public virtual void ClearData() { ClearRuntimeMessages(); Phase = GH_SolutionPhase.Blank; }
    public abstract void CollectData();
    public abstract void ComputeData();

    public override void ExpireDownStreamObjects()
    {
      if (Phase == GH_SolutionPhase.Blank) return;
      ClearData();
      foreach (var r in DownstreamObjects()) r.ExpireDownStreamObjects();
    }
    /// <summary>The active objects whose data depends on this one.</summary>
    internal abstract IEnumerable<IGH_ActiveObject> DownstreamObjects();
    /// <summary>The top-level objects whose data this one reads.</summary>
    internal abstract IEnumerable<IGH_DocumentObject> UpstreamObjects();

    public override bool Write(GH_IWriter writer)
    {
      writer.SetBoolean("Locked", Locked);
      writer.SetBoolean("Hidden", Hidden);
      return base.Write(writer);
    }
    public override bool Read(GH_IReader reader)
    {
      bool b = false;
      if (reader.TryGetBoolean("Locked", ref b)) Locked = b;
      if (reader.TryGetBoolean("Hidden", ref b)) Hidden = b;
      return base.Read(reader);
    }
  }
}
