// Stand-in of the visual-scripting host: a component's input and output parameters and their registration.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Grasshopper.Kernel
{
  public class GH_ComponentParamServer : IEnumerable<IGH_Param>
  {
    readonly IGH_Component owner;
    public GH_ComponentParamServer(IGH_Component owner) { this.owner = owner; }

    public List<IGH_Param> Input { get; } = new List<IGH_Param>();
    public List<IGH_Param> Output { get; } = new List<IGH_Param>();
    public IGH_Component Owner => owner;

    internal void Adopt(IGH_Param p) => p.Attributes = new GH_LinkedParamAttributes(p, (IGH_DocumentObject)owner);

    public bool RegisterInputParam(IGH_Param p) => RegisterInputParam(p, Input.Count);
    public bool RegisterInputParam(IGH_Param p, int index)
    {
      if (p == null || Input.Contains(p)) return false;
      Adopt(p);
      Input.Insert(Math.Min(index, Input.Count), p);
      return true;
    }
    public bool RegisterOutputParam(IGH_Param p) => RegisterOutputParam(p, Output.Count);
    public bool RegisterOutputParam(IGH_Param p, int index)
    {
      if (p == null || Output.Contains(p)) return false;
      Adopt(p);
      Output.Insert(Math.Min(index, Output.Count), p);
      return true;
    }
    public bool UnregisterInputParameter(IGH_Param p) => UnregisterInputParameter(p, true);
    public bool UnregisterInputParameter(IGH_Param p, bool isolate)
    {
      if (!Input.Remove(p)) return false;
      if (isolate) p.RemoveAllSources();
      return true;
    }
    public bool UnregisterOutputParameter(IGH_Param p) => UnregisterOutputParameter(p, true);
    public bool UnregisterOutputParameter(IGH_Param p, bool isolate)
    {
      if (!Output.Remove(p)) return false;
      if (isolate) foreach (var r in new List<IGH_Param>(p.Recipients)) r.RemoveSource(p);
      return true;
    }
    public int IndexOfInputParam(string name) => Input.FindIndex(p => p.Name == name);
    public int IndexOfOutputParam(string name) => Output.FindIndex(p => p.Name == name);
    public int IndexOfInputParam(Guid id) => Input.FindIndex(p => p.InstanceGuid == id);
    public int IndexOfOutputParam(Guid id) => Output.FindIndex(p => p.InstanceGuid == id);
    /// <summary>
    /// Empty in this stub, so adding, removing or reordering parameters sends no notice to the
    /// owning component, whereas in Grasshopper this call is what tells the component that its
    /// parameter layout has changed.
    /// </summary>
    public void OnParametersChanged() { }

    public IEnumerator<IGH_Param> GetEnumerator()
    {
      foreach (var p in Input) yield return p;
      foreach (var p in Output) yield return p;
    }
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  /// <summary>Base of the input and output registration helpers handed to RegisterInput/OutputParams.</summary>
  public abstract class GH_ParamManager
  {
    protected readonly GH_Component owner;
    protected GH_ParamManager(GH_Component owner) { this.owner = owner; }
    protected abstract List<IGH_Param> List { get; }
    public int ParamCount => List.Count;
    public IGH_Param this[int index] => List[index];

    protected int Add(IGH_Param p, string name, string nickname, string description, GH_ParamAccess access)
    {
      p.Name = name; p.NickName = nickname; p.Description = description; p.Access = access;
      if (this is GH_Component.GH_InputParamManager) owner.Params.RegisterInputParam(p); else owner.Params.RegisterOutputParam(p);
      return List.Count - 1;
    }
    protected int Add<P>(P p, string name, string nickname, string description, GH_ParamAccess access, object[] defaults) where P : IGH_Param
    {
      int i = Add(p, name, nickname, description, access);
      if (defaults != null && p is IGH_PersistentParam)
        p.GetType().GetMethod("SetPersistentData", new[] { typeof(object[]) }).Invoke(p, new object[] { defaults });
      return i;
    }
  }

  public abstract partial class GH_Component
  {
    public class GH_InputParamManager : GH_ParamManager
    {
      public GH_InputParamManager(GH_Component owner) : base(owner) { }
      protected override List<IGH_Param> List => owner.Params.Input;

      public int AddParameter(IGH_Param parameter) => Add(parameter, parameter.Name, parameter.NickName, parameter.Description, parameter.Access);
      public int AddParameter(IGH_Param parameter, string name, string nickname, string description, GH_ParamAccess access) => Add(parameter, name, nickname, description, access);
      public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Number(), name, nickname, description, access);
      public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access, double @default) => Add(new Param_Number(), name, nickname, description, access, new object[] { @default });
      public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access, IEnumerable<double> @default) => Add(new Param_Number(), name, nickname, description, access, ToArray(@default));
      public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Integer(), name, nickname, description, access);
      public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access, int @default) => Add(new Param_Integer(), name, nickname, description, access, new object[] { @default });
      public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access, IEnumerable<int> @default) => Add(new Param_Integer(), name, nickname, description, access, ToArray(@default));
      public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_String(), name, nickname, description, access);
      public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access, string @default) => Add(new Param_String(), name, nickname, description, access, new object[] { @default });
      public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access, IEnumerable<string> @default) => Add(new Param_String(), name, nickname, description, access, ToArray(@default));
      public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Boolean(), name, nickname, description, access);
      public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access, bool @default) => Add(new Param_Boolean(), name, nickname, description, access, new object[] { @default });
      public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access, IEnumerable<bool> @default) => Add(new Param_Boolean(), name, nickname, description, access, ToArray(@default));
      public int AddColourParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Colour(), name, nickname, description, access);
      public int AddColourParameter(string name, string nickname, string description, GH_ParamAccess access, Color @default) => Add(new Param_Colour(), name, nickname, description, access, new object[] { @default });
      public int AddIntervalParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Interval(), name, nickname, description, access);
      public int AddIntervalParameter(string name, string nickname, string description, GH_ParamAccess access, Interval @default) => Add(new Param_Interval(), name, nickname, description, access, new object[] { @default });
      public int AddGenericParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_GenericObject(), name, nickname, description, access);
      public int AddGeometryParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Geometry(), name, nickname, description, access);
      public int AddPointParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Point(), name, nickname, description, access);
      public int AddPointParameter(string name, string nickname, string description, GH_ParamAccess access, Point3d @default) => Add(new Param_Point(), name, nickname, description, access, new object[] { @default });
      public int AddVectorParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Vector(), name, nickname, description, access);
      public int AddVectorParameter(string name, string nickname, string description, GH_ParamAccess access, Vector3d @default) => Add(new Param_Vector(), name, nickname, description, access, new object[] { @default });
      public int AddLineParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Line(), name, nickname, description, access);
      public int AddPlaneParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Plane(), name, nickname, description, access);
      public int AddPlaneParameter(string name, string nickname, string description, GH_ParamAccess access, Plane @default) => Add(new Param_Plane(), name, nickname, description, access, new object[] { @default });
      public int AddCurveParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Curve(), name, nickname, description, access);
      public int AddMeshParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Mesh(), name, nickname, description, access);
      public int AddBrepParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Brep(), name, nickname, description, access);
      public int AddSurfaceParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Surface(), name, nickname, description, access);

      static object[] ToArray<Q>(IEnumerable<Q> values) { var l = new List<object>(); if (values != null) foreach (var v in values) l.Add(v); return l.ToArray(); }
    }

    public class GH_OutputParamManager : GH_ParamManager
    {
      public GH_OutputParamManager(GH_Component owner) : base(owner) { }
      protected override List<IGH_Param> List => owner.Params.Output;

      public int AddParameter(IGH_Param parameter, string name, string nickname, string description, GH_ParamAccess access) => Add(parameter, name, nickname, description, access);
      public void RegisterParam(IGH_Param parameter) => Add(parameter, parameter.Name, parameter.NickName, parameter.Description, GH_ParamAccess.list);
      public void RegisterParam(IGH_Param parameter, string name, string nickname, string description) => Add(parameter, name, nickname, description, GH_ParamAccess.list);
      public void RegisterParam(IGH_Param parameter, string name, string nickname, string description, GH_ParamAccess access) => Add(parameter, name, nickname, description, access);
      public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Number(), name, nickname, description, access);
      public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Integer(), name, nickname, description, access);
      public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_String(), name, nickname, description, access);
      public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Boolean(), name, nickname, description, access);
      public int AddGenericParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_GenericObject(), name, nickname, description, access);
      public int AddPointParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Point(), name, nickname, description, access);
      public int AddGeometryParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Geometry(), name, nickname, description, access);
      public int AddVectorParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Vector(), name, nickname, description, access);
      public int AddLineParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Line(), name, nickname, description, access);
      public int AddCurveParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Curve(), name, nickname, description, access);
      public int AddMeshParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Mesh(), name, nickname, description, access);
      public int AddBrepParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Brep(), name, nickname, description, access);
      public int AddColourParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Colour(), name, nickname, description, access);
      public int AddPlaneParameter(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Plane(), name, nickname, description, access);

      public void Register_DoubleParam(string name, string nickname, string description) => Add(new Param_Number(), name, nickname, description, GH_ParamAccess.list);
      public void Register_DoubleParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Number(), name, nickname, description, access);
      public void Register_IntegerParam(string name, string nickname, string description) => Add(new Param_Integer(), name, nickname, description, GH_ParamAccess.list);
      public void Register_IntegerParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Integer(), name, nickname, description, access);
      public void Register_StringParam(string name, string nickname, string description) => Add(new Param_String(), name, nickname, description, GH_ParamAccess.list);
      public void Register_StringParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_String(), name, nickname, description, access);
      public void Register_BooleanParam(string name, string nickname, string description) => Add(new Param_Boolean(), name, nickname, description, GH_ParamAccess.list);
      public void Register_BooleanParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Boolean(), name, nickname, description, access);
      public void Register_ColourParam(string name, string nickname, string description) => Add(new Param_Colour(), name, nickname, description, GH_ParamAccess.list);
      public void Register_ColourParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Colour(), name, nickname, description, access);
      public void Register_GenericParam(string name, string nickname, string description) => Add(new Param_GenericObject(), name, nickname, description, GH_ParamAccess.list);
      public void Register_GenericParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_GenericObject(), name, nickname, description, access);
      public void Register_PointParam(string name, string nickname, string description) => Add(new Param_Point(), name, nickname, description, GH_ParamAccess.list);
      public void Register_PointParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Point(), name, nickname, description, access);
      public void Register_VectorParam(string name, string nickname, string description) => Add(new Param_Vector(), name, nickname, description, GH_ParamAccess.list);
      public void Register_VectorParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Vector(), name, nickname, description, access);
      public void Register_LineParam(string name, string nickname, string description) => Add(new Param_Line(), name, nickname, description, GH_ParamAccess.list);
      public void Register_LineParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Line(), name, nickname, description, access);
      public void Register_PlaneParam(string name, string nickname, string description) => Add(new Param_Plane(), name, nickname, description, GH_ParamAccess.list);
      public void Register_PlaneParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Plane(), name, nickname, description, access);
      public void Register_CurveParam(string name, string nickname, string description) => Add(new Param_Curve(), name, nickname, description, GH_ParamAccess.list);
      public void Register_CurveParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Curve(), name, nickname, description, access);
      public void Register_MeshParam(string name, string nickname, string description) => Add(new Param_Mesh(), name, nickname, description, GH_ParamAccess.list);
      public void Register_MeshParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Mesh(), name, nickname, description, access);
      public void Register_BRepParam(string name, string nickname, string description) => Add(new Param_Brep(), name, nickname, description, GH_ParamAccess.list);
      public void Register_BRepParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Brep(), name, nickname, description, access);
      public void Register_BoxParam(string name, string nickname, string description) => Add(new Param_Box(), name, nickname, description, GH_ParamAccess.list);
      public void Register_BoxParam(string name, string nickname, string description, GH_ParamAccess access) => Add(new Param_Box(), name, nickname, description, access);
    }
  }
}
