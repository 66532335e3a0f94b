// Stand-in of the visual-scripting host: a document that holds objects and solves the expired ones in dependency order.
using System;
using System.Collections.Generic;
using System.Linq;
using GH_IO.Serialization;

namespace Grasshopper.Kernel
{
  public enum GH_DocumentContext { None, Loaded, Unloaded, Open, Close, Lock, Unlock }
  public enum GH_ProcessStep { Prepare, Process, PostProcess }

  public class GH_DocContextEventArgs : EventArgs
  {
    public GH_DocContextEventArgs(GH_Document document, GH_DocumentContext context) { Document = document; Context = context; }
    public GH_Document Document { get; }
    public GH_DocumentContext Context { get; }
  }

  public class GH_DocObjectEventArgs : EventArgs
  {
    public GH_DocObjectEventArgs(GH_Document document, IEnumerable<IGH_DocumentObject> objects) { Document = document; Objects = objects.ToList(); }
    public GH_Document Document { get; }
    public IList<IGH_DocumentObject> Objects { get; }
  }

  public class GH_SolutionEventArgs : EventArgs
  {
    public GH_SolutionEventArgs(GH_Document document, double duration) { Document = document; Duration = duration; }
    public GH_Document Document { get; }
    public double Duration { get; }
  }

  public class GH_DocumentProperties
  {
    readonly GH_Document owner;
    public GH_DocumentProperties(GH_Document owner) { this.owner = owner; }
    public string Description { get; set; }
    public string ProjectFileName => System.IO.Path.GetFileName(owner.FilePath ?? string.Empty);
  }

  public class GH_Document : GH_IO.GH_ISerializable
  {
    readonly List<IGH_DocumentObject> objects = new List<IGH_DocumentObject>();

    public GH_Document() { Properties = new GH_DocumentProperties(this); }

    public IList<IGH_DocumentObject> Objects => objects;
    public int ObjectCount => objects.Count;
    public string FilePath { get; set; }
    public bool Enabled { get; set; } = true;
    public GH_ProcessStep SolutionState { get; private set; } = GH_ProcessStep.PostProcess;
    public GH_DocumentContext Context { get; private set; } = GH_DocumentContext.None;
    public GH_DocumentProperties Properties { get; }
    /// <summary>Named values stored with the document.</summary>
    public GH_SettingsServer ValueTable { get; } = new GH_SettingsServer("document");
    public bool IsModified { get; set; }
    public double SolutionSerial { get; private set; }

    public event EventHandler<GH_DocObjectEventArgs> ObjectsAdded;
    public event EventHandler<GH_DocObjectEventArgs> ObjectsDeleted;
    public event EventHandler<GH_SolutionEventArgs> SolutionStart;
    public event EventHandler<GH_SolutionEventArgs> SolutionEnd;
    public event EventHandler<GH_DocContextEventArgs> ContextChanged;

    public bool AddObject(IGH_DocumentObject obj, bool update) => AddObject(obj, update, objects.Count);
    public bool AddObject(IGH_DocumentObject obj, bool update, int index)
    {
      if (obj == null || objects.Contains(obj)) return false;
      if (obj.Attributes == null) obj.CreateAttributes();
      objects.Insert(Math.Min(index, objects.Count), obj);
      if (obj is GH_DocumentObject d) d.document = this;
      obj.AddedToDocument(this);
      ObjectsAdded?.Invoke(this, new GH_DocObjectEventArgs(this, new[] { obj }));
      IsModified = true;
      if (update) obj.ExpireSolution(true);
      return true;
    }

    public bool RemoveObject(IGH_DocumentObject obj, bool update)
    {
      if (!objects.Remove(obj)) return false;
      foreach (var p in Params(obj))
      {
        p.RemoveAllSources();
        foreach (var r in p.Recipients.ToList()) r.RemoveSource(p);
      }
      obj.RemovedFromDocument(this);
      if (obj is GH_DocumentObject d) d.document = null;
      ObjectsDeleted?.Invoke(this, new GH_DocObjectEventArgs(this, new[] { obj }));
      if (update) NewSolution(false);
      return true;
    }

    static IEnumerable<IGH_Param> Params(IGH_DocumentObject obj) =>
      obj is IGH_Component c ? c.Params : obj is IGH_Param p ? new[] { p } : Enumerable.Empty<IGH_Param>();

    public IEnumerable<IGH_ActiveObject> ActiveObjects() => objects.OfType<IGH_ActiveObject>();
    public void CreateDefaultAttributes() { foreach (var o in objects) if (o.Attributes == null) o.CreateAttributes(); }

    /// <summary>Solves every expired object, each after the objects it reads from.</summary>
    bool solving, expiredWhileSolving;

    /// <summary>
    /// Solves the expired objects. Asked for while a solution runs (an object expiring itself), it runs
    /// again once the current one ends.
    /// </summary>
    public void NewSolution(bool expireAllObjects)
    {
      if (!Enabled) return;
      if (solving) { expiredWhileSolving = true; return; }
      solving = true;
      try
      {
        for (int pass = 0; pass < 10; pass++)
        {
          expiredWhileSolving = false;
          Solve(expireAllObjects && pass == 0);
          if (!expiredWhileSolving) break;
        }
      }
      finally { solving = false; }
    }

    void Solve(bool expireAllObjects)
    {
      if (expireAllObjects) foreach (var o in ActiveObjects()) o.ClearData();
      SolutionState = GH_ProcessStep.Prepare;
      SolutionStart?.Invoke(this, new GH_SolutionEventArgs(this, 0));
      var watch = System.Diagnostics.Stopwatch.StartNew();
      SolutionState = GH_ProcessStep.Process;
      var busy = new HashSet<IGH_DocumentObject>();
      foreach (var o in objects.ToList()) Solve(o, busy);
      SolutionState = GH_ProcessStep.PostProcess;
      SolutionSerial++;
      SolutionEnd?.Invoke(this, new GH_SolutionEventArgs(this, watch.Elapsed.TotalMilliseconds));
    }

    void Solve(IGH_DocumentObject obj, HashSet<IGH_DocumentObject> busy)
    {
      if (!(obj is GH_ActiveObject a) || a.Phase == GH_SolutionPhase.Computed || a.Phase == GH_SolutionPhase.Failed) return;
      if (!busy.Add(obj))
      {
        a.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "A recursive data stream was found");
        return;
      }
      foreach (var up in a.UpstreamObjects()) Solve(up, busy);
      if (a.Locked) { a.Phase = GH_SolutionPhase.Computed; return; }
      a.ClearRuntimeMessages();
      a.CollectData();
      a.ComputeData();
    }

    /// <summary>
    /// The delay is ignored in this stub: the solution runs at once, inside this call, whereas
    /// Grasshopper waits the given number of milliseconds and solves later.
    /// </summary>
    public void ScheduleSolution(int delay) => NewSolution(false);
    /// <summary>
    /// The callback runs at once, followed at once by the solution, inside this call; Grasshopper
    /// calls it only when the delayed solution is about to start.
    /// </summary>
    public void ScheduleSolution(int delay, Action<GH_Document> callback) { callback?.Invoke(this); NewSolution(false); }
    public void ExpireSolution() { foreach (var o in ActiveObjects()) o.ExpireDownStreamObjects(); }

    public void NewContext(GH_DocumentContext context)
    {
      Context = context;
      foreach (var o in objects) o.DocumentContextChanged(this, context);
      ContextChanged?.Invoke(this, new GH_DocContextEventArgs(this, context));
    }

    public bool Write(GH_IWriter writer)
    {
      var defs = writer.CreateChunk("Definition");
      defs.SetInt32("ObjectCount", objects.Count);
      for (int i = 0; i < objects.Count; i++)
      {
        var c = defs.CreateChunk("Object", i);
        c.SetGuid("GUID", objects[i].ComponentGuid);
        objects[i].Write(c.CreateChunk("Container"));
      }
      return true;
    }
    public bool Read(GH_IReader reader)
    {
      var defs = reader.FindChunk("Definition");
      if (defs == null) return false;
      int n = defs.GetInt32("ObjectCount");
      for (int i = 0; i < n; i++)
      {
        var c = defs.FindChunk("Object", i);
        var obj = Instances.ComponentServer.EmitObject(c.GetGuid("GUID"));
        if (obj == null) continue;
        obj.Read(c.FindChunk("Container"));
        AddObject(obj, false);
      }
      return true;
    }
  }
}
