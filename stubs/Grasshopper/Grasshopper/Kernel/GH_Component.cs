// Stand-in of the visual-scripting host: components, which solve once per iteration of matched input data.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using GH_IO.Serialization;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;

namespace Grasshopper.Kernel
{
  public interface IGH_Component : IGH_ActiveObject
  {
    GH_ComponentParamServer Params { get; }
    string Message { get; set; }
    bool IsPreviewCapable { get; }
    bool IsBakeCapable { get; }
  }

  public abstract partial class GH_Component : GH_ActiveObject, IGH_Component, IGH_PreviewObject, IGH_BakeAwareObject
  {
    protected GH_Component(string name, string nickname, string description, string category, string subCategory)
      : base(name, nickname, description, category, subCategory)
    {
      Params = new GH_ComponentParamServer(this);
      PostConstructor();
    }

    void PostConstructor()
    {
      RegisterInputParams(new GH_InputParamManager(this));
      RegisterOutputParams(new GH_OutputParamManager(this));
    }

    public GH_ComponentParamServer Params { get; }
    public static double DocumentTolerance() => Rhino.RhinoDoc.ActiveDoc?.ModelAbsoluteTolerance ?? 0.001;
    public string Message { get; set; }
    public virtual bool IsPreviewCapable => Params.Output.Any(p => p.IsPreviewCapable);
    public virtual bool IsBakeCapable => IsPreviewCapable;
    public virtual BoundingBox ClippingBox
    {
      get
      {
        var bb = BoundingBox.Empty;
        foreach (var p in Params.Output)
          foreach (var g in p.VolatileData.AllData(true))
            if (g is Types.IGH_GeometricGoo geo) bb.Union(geo.Boundingbox);
        return bb;
      }
    }
    public virtual bool IsValidWhyNot => true;

    protected abstract void RegisterInputParams(GH_InputParamManager pManager);
    protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);
    protected abstract void SolveInstance(IGH_DataAccess DA);
    protected virtual void BeforeSolveInstance() { }
    protected virtual void AfterSolveInstance() { }
    protected virtual void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu) { }
    public override bool AppendMenuItems(System.Windows.Forms.ToolStripDropDown menu) { AppendAdditionalComponentMenuItems(menu); return true; }

    /// <summary>
    /// Both draw methods draw nothing in this stub; the host's base component previews the geometry
    /// held by its output parameters.
    /// </summary>
    public virtual void DrawViewportWires(IGH_PreviewArgs args) { }
    public virtual void DrawViewportMeshes(IGH_PreviewArgs args) { }
    /// <summary>
    /// Both bake methods bake nothing in this stub; the host's base component bakes the geometry of
    /// its bake-capable output parameters into the document.
    /// </summary>
    public virtual void BakeGeometry(Rhino.RhinoDoc doc, List<Guid> obj_ids) { }
    public virtual void BakeGeometry(Rhino.RhinoDoc doc, Rhino.DocObjects.ObjectAttributes att, List<Guid> obj_ids) { }

    public override void CreateAttributes() { Attributes = new GH_ComponentAttributes(this); }

    public override void ClearData()
    {
      base.ClearData();
      foreach (var p in Params.Output) p.ClearData();
    }

    public override void CollectData()
    {
      foreach (var p in Params.Input) p.CollectData();
    }

    /// <summary>Runs SolveInstance for every iteration the input data and access kinds give.</summary>
    public override void ComputeData()
    {
      var watch = Stopwatch.StartNew();
      Phase = GH_SolutionPhase.Computing;
      foreach (var p in Params.Output) p.ClearData();
      foreach (var p in Params.Input)
        foreach (var m in p.RuntimeMessages(GH_RuntimeMessageLevel.Error)) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, m);

      BeforeSolveInstance();
      bool missing = false;
      foreach (var p in Params.Input)
        if (!p.Optional && p.VolatileDataCount == 0)
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Input parameter {p.NickName} failed to collect data");
          missing = true;
        }
      if (!missing)
      {
        var access = new GH_DataAccess(this);
        foreach (var _ in access.Iterations())
        {
          try { SolveInstance(access); }
          catch (Exception e)
          {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Solution exception:" + (e.InnerException ?? e).Message);
          }
          if (access.Aborted) break;
        }
      }
      AfterSolveInstance();
      foreach (var p in Params.Output) p.ComputeData();
      Phase = RuntimeMessageLevel == GH_RuntimeMessageLevel.Error ? GH_SolutionPhase.Failed : GH_SolutionPhase.Computed;
      ProcessorTime = watch.Elapsed.TotalMilliseconds;
    }

    public override void ExpireDownStreamObjects()
    {
      if (Phase == GH_SolutionPhase.Blank) return;
      ClearData();
      foreach (var o in Params.Output)
        foreach (var r in o.Recipients)
          ((r.Attributes?.Parent?.DocObject as IGH_ActiveObject) ?? r).ExpireDownStreamObjects();
    }

    internal override IEnumerable<IGH_ActiveObject> DownstreamObjects() =>
      Params.Output.SelectMany(o => o.Recipients).Select(r => (r.Attributes?.Parent?.DocObject as IGH_ActiveObject) ?? r);
    internal override IEnumerable<IGH_DocumentObject> UpstreamObjects() =>
      Params.Input.SelectMany(i => i.Sources).Select(s => s.Attributes?.Parent?.DocObject ?? s);

    public override bool Write(GH_IWriter writer)
    {
      for (int i = 0; i < Params.Input.Count; i++) Params.Input[i].Write(writer.CreateChunk("param_input", i));
      for (int i = 0; i < Params.Output.Count; i++) Params.Output[i].Write(writer.CreateChunk("param_output", i));
      if (Message != null) writer.SetString("Message", Message);
      return base.Write(writer);
    }
    public override bool Read(GH_IReader reader)
    {
      for (int i = 0; i < Params.Input.Count; i++) { var c = reader.FindChunk("param_input", i); if (c != null) Params.Input[i].Read(c); }
      for (int i = 0; i < Params.Output.Count; i++) { var c = reader.FindChunk("param_output", i); if (c != null) Params.Output[i].Read(c); }
      return base.Read(reader);
    }
  }
}
