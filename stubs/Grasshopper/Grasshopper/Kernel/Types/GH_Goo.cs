// Stand-in of the visual-scripting host: goo, the wrapper every value in a data tree lives in.
using System;
using GH_IO;
using GH_IO.Serialization;
using Rhino.Geometry;

namespace Grasshopper.Kernel.Types
{
  public interface IGH_Goo : GH_ISerializable
  {
    bool IsValid { get; }
    string IsValidWhyNot { get; }
    string TypeName { get; }
    string TypeDescription { get; }
    IGH_Goo Duplicate();
    IGH_GooProxy EmitProxy();
    bool CastFrom(object source);
    bool CastTo<T>(out T target);
    object ScriptVariable();
    string ToString();
  }

  public abstract class GH_Goo<T> : IGH_Goo
  {
    protected T m_value;

    protected GH_Goo() { }
    protected GH_Goo(T internal_data) { m_value = internal_data; }
    protected GH_Goo(GH_Goo<T> other) { m_value = other.m_value; }

    public virtual T Value { get => m_value; set => m_value = value; }
    public virtual bool IsValid => m_value != null;
    public virtual string IsValidWhyNot => IsValid ? string.Empty : "Invalid " + TypeName;
    public abstract string TypeName { get; }
    public abstract string TypeDescription { get; }
    public abstract IGH_Goo Duplicate();
    public abstract override string ToString();
    public virtual IGH_GooProxy EmitProxy() => null;
    public virtual object ScriptVariable() => m_value;

    /// <summary>Accepts a value of the wrapped type (or the goo holding one).</summary>
    public virtual bool CastFrom(object source)
    {
      // Values of the wrapped type, bare or inside another goo, are accepted here; the host's base
      // CastFrom returns false and leaves every conversion to the derived goo.
      if (source is IGH_Goo goo && !(source is T)) source = goo.ScriptVariable();
      if (source is T t) { m_value = t; return true; }
      return false;
    }

    /// <summary>Hands out the wrapped value (or this goo) when the target type accepts it.</summary>
    public virtual bool CastTo<Q>(ref Q target)
    {
      if (m_value is Q q) { target = q; return true; }
      if (this is Q self) { target = self; return true; }
      return false;
    }

    bool IGH_Goo.CastTo<Q>(out Q target)
    {
      target = default(Q);
      return CastTo(ref target);
    }

    public virtual bool Write(GH_IWriter writer) => true;
    public virtual bool Read(GH_IReader reader) => true;
  }

  /// <summary>A value the host does not know, carried as is.</summary>
  public class GH_ObjectWrapper : GH_Goo<object>
  {
    public GH_ObjectWrapper() { }
    public GH_ObjectWrapper(object value) : base(value) { }
    public override string TypeName => m_value?.GetType().Name ?? "Object";
    public override string TypeDescription => "A wrapped object";
    public override IGH_Goo Duplicate() => new GH_ObjectWrapper(m_value);
    public override string ToString() => m_value?.ToString() ?? "<null>";
    public override bool CastFrom(object source) { m_value = source is IGH_Goo g ? g.ScriptVariable() : source; return true; }
  }

  /// <summary>Goo that holds geometry: it can be bounded, transformed and morphed.</summary>
  public interface IGH_GeometricGoo : IGH_Goo
  {
    BoundingBox Boundingbox { get; }
    Guid ReferenceID { get; set; }
    bool IsReferencedGeometry { get; }
    bool IsGeometryLoaded { get; }
    BoundingBox GetBoundingBox(Transform xform);
    IGH_GeometricGoo DuplicateGeometry();
    IGH_GeometricGoo Transform(Transform xform);
    IGH_GeometricGoo Morph(SpaceMorph xmorph);
    bool LoadGeometry();
    bool LoadGeometry(Rhino.RhinoDoc doc);
    void ClearCaches();
  }

  public abstract class GH_GeometricGoo<T> : GH_Goo<T>, IGH_GeometricGoo
  {
    protected GH_GeometricGoo() { }
    protected GH_GeometricGoo(T internal_data) : base(internal_data) { }

    public abstract BoundingBox Boundingbox { get; }
    public virtual Guid ReferenceID { get; set; } = Guid.Empty;
    public virtual bool IsReferencedGeometry => ReferenceID != Guid.Empty;
    public virtual bool IsGeometryLoaded => m_value != null;
    public abstract BoundingBox GetBoundingBox(Transform xform);
    public abstract IGH_GeometricGoo DuplicateGeometry();
    public abstract IGH_GeometricGoo Transform(Transform xform);
    public abstract IGH_GeometricGoo Morph(SpaceMorph xmorph);
    public override IGH_Goo Duplicate() => DuplicateGeometry();
    public virtual bool LoadGeometry() => LoadGeometry(Rhino.RhinoDoc.ActiveDoc);
    public virtual bool LoadGeometry(Rhino.RhinoDoc doc) => IsGeometryLoaded;
    public virtual void ClearCaches() { }
  }

  /// <summary>An editable view of a goo (the host's property grid).</summary>
  public interface IGH_GooProxy
  {
    IGH_Goo ProxyOwner { get; }
    bool Valid { get; }
    string UserString { get; set; }
    void Construct();
    void FromString(string @in);
  }

  public abstract class GH_GooProxy<T> : IGH_GooProxy where T : IGH_Goo
  {
    protected GH_GooProxy(T owner) { Owner = owner; }
    public T Owner { get; set; }
    public IGH_Goo ProxyOwner => Owner;
    public virtual bool Valid => Owner != null && Owner.IsValid;
    public virtual string UserString { get => Owner?.ToString(); set => FromString(value); }
    public virtual void Construct() { }
    public virtual bool FromString(string @in) => Owner != null && Owner.CastFrom(@in);
    void IGH_GooProxy.FromString(string @in) => FromString(@in);
  }
}
