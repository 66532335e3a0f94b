/*
 * Wraps the plugin's element and element-set objects so Grasshopper can carry, copy, show and
 * store them, and declares the two canvas parameters that hold them. GH_Element turns a beam into
 * a straight curve and a shell into a mesh. It embeds a Base64 binary copy of the object in the
 * geometry's user dictionary so CastFrom can rebuild it from that geometry. Both goo types save
 * their value as a Base64 string of ModelSerializer's formatter output. When reading, they fall
 * back to DataContract XML under a second key if the binary key is absent. The parameter classes
 * create empty goo, wrap raw objects, and cancel manual value prompts.
 */
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Quadaria.GHopper.Elements
{
  /// <summary>
  /// Grasshopper goo around a BuilderElement, which may be a beam, a shell or another element kind;
  /// only beams and shells can leave as geometry.
  /// </summary>
  public class GH_Element : Grasshopper.Kernel.Types.GH_Goo<BuilderElement>
  {
    public GH_Element()
    { }

    /// <summary>
    /// Used by Duplicate; it hands the other wrapper's Value to the base constructor and does no
    /// cloning itself.
    /// </summary>
    public GH_Element(GH_Element other) : base(other.Value) {}

    public GH_Element(BuilderElement ed) : base(ed) { }

    /// <summary>
    /// A missing value counts as invalid rather than throwing.
    /// </summary>
    public override bool IsValid => m_value?.IsValid ?? false;

    public override string TypeDescription
      => "A finite element to be assembled into a model";

    public override string TypeName => "Element";

    /// <summary>
    /// Handles only GH_Curve and GH_Mesh targets; every other target, a non-matching element kind
    /// or too few points ends at the default-and-false exit.
    /// </summary>
    public override bool CastTo<T>(ref T target)
    {
      // Convert Element to Curve
      if (typeof(T) == typeof(Grasshopper.Kernel.Types.GH_Curve))
      {
        // For a non-beam value the as-cast gives null, so pts is null and this branch is skipped.
        var edge = Value as BuilderBeam;
        IReadOnlyList<Point3> pts = edge?.Pos.Points();
        // Needs at least two points, and only the first two are used, so a beam reporting three
        // points still becomes the line pts[0]–pts[1].
        if(!(pts is null) && pts.Count > 1)
        {
          Rhino.Geometry.Line rl = new Rhino.Geometry.Line(
            Quadaria.GHopper.Geometry.ToRhino.Convert(pts[0]),
            Quadaria.GHopper.Geometry.ToRhino.Convert(pts[1]));

          Rhino.Geometry.NurbsCurve c = rl.ToNurbsCurve();

          // Associate Beam as UserData
          MemoryStream stream = new MemoryStream();
          BinaryFormatter formatter = new BinaryFormatter();
          formatter.Serialize(stream, Value as BuilderBeam);
          byte[] byteArray = stream.ToArray();
          string data = Convert.ToBase64String(byteArray);
          c.UserDictionary.Set("K3D_BuilderBeam", data);

          object d = new Grasshopper.Kernel.Types.GH_Curve(c);

          // Boxing through object lets the concrete GH_Curve be cast to the generic T, which the
          // compiler will not do directly.
          target = (T)d;
          return true;
        }
      }

      // Convert Element to Mesh
      if (typeof(T) == typeof(Grasshopper.Kernel.Types.GH_Mesh))
      {
        var edge = Value as BuilderShell;
        IReadOnlyList<Point3> pts = edge?.Pos.Points();
        // Same two-point guard as for beams, though the mesh itself is built from sh.mesh, not
        // from these points.
        if (!(pts is null) && pts.Count > 1)
        {
          BuilderShell sh = Value as BuilderShell;
          if (sh == null) { return false; }
          Rhino.Geometry.Mesh rm = Quadaria.GHopper.Geometry.ToRhino.Convert(sh.mesh);

          // Associate Shell as UserData
          MemoryStream stream = new MemoryStream();
          BinaryFormatter formatter = new BinaryFormatter();
          formatter.Serialize(stream, sh);
          byte[] byteArray = stream.ToArray();
          string data = Convert.ToBase64String(byteArray);
          rm.UserDictionary.Set("K3D_BuilderShell", data);

          object o = new Grasshopper.Kernel.Types.GH_Mesh(rm);

          target = (T)o;
          return true;
        }
      }

      target = default(T);
      return false;
    }

    /// <summary>
    /// A curve without the beam key falls through to return false, but a mesh without the shell key
    /// throws; any other source type returns false.
    /// </summary>
    public override bool CastFrom(object source)
    {
      if (source is Grasshopper.Kernel.Types.GH_Curve x)
      {
        if (x.Value.UserDictionary.TryGetString("K3D_BuilderBeam", out var xData))
        {
          MemoryStream stream = new MemoryStream(Convert.FromBase64String(xData));
          IFormatter formatter = ModelSerializer.GetInstance().Formatter;
          object obj = formatter.Deserialize(stream);
          // Throws InvalidCastException if the stored payload is not a BuilderBeam, for example a
          // shell key copied onto a curve.
          Value = (BuilderBeam)obj;
          return true;
        }
      }
      else if (source is Grasshopper.Kernel.Types.GH_Mesh m)
      {
        if (m.Value.UserDictionary.TryGetString("K3D_BuilderShell", out var mData))
        {
          MemoryStream stream = new MemoryStream(Convert.FromBase64String(mData));
          IFormatter formatter = ModelSerializer.GetInstance().Formatter;
          object obj = formatter.Deserialize(stream);
          Value = (BuilderShell)obj;
          return true;
        }
        else
        {
          // Unlike the curve branch, a missing key on a mesh is reported as an exception instead
          // of a failed cast.
          throw new Exception("Could not find Quadaria3D user data attached to the mesh.");
        }
      }
      return false;
    }

    public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
      => new GH_Element(this);

    public override Grasshopper.Kernel.Types.IGH_GooProxy EmitProxy()
      => new GH_ElementProxy(this);

    /// <summary>
    /// Prefers the Base64 key Element_bin; if its payload fails to deserialize the exception is
    /// swallowed and Value keeps whatever it held. The XML key is consulted only when Element_bin
    /// is absent, and the base reader runs in both cases.
    /// </summary>
    public override bool Read(GH_IO.Serialization.GH_IReader reader)
    {
      string str = string.Empty;
      if (reader.TryGetString("Element_bin", ref str))
      {
        IFormatter formatter = ModelSerializer.GetInstance().Formatter;
        MemoryStream stream = new MemoryStream(Convert.FromBase64String(str));
        try
        {
          Value = (BuilderElement)formatter.Deserialize(stream);
        }
        catch(Exception)
        {}
      }
      else if (reader.TryGetString("Element", ref str))
      {
        // The XML form is a UTF-8 DataContract document of BuilderElement.
        DataContractSerializer xmlSzr = 
          new DataContractSerializer(typeof(BuilderElement));
        MemoryStream stream = 
          new MemoryStream(Encoding.UTF8.GetBytes(str));
        Value = (BuilderElement)xmlSzr.ReadObject(stream);
      }
      return base.Read(reader);
    }

    /// <summary>
    /// Always writes Element_bin, so Read takes the binary branch for anything saved here. A null
    /// Value yields an empty byte array and thus an empty string.
    /// </summary>
    public override bool Write(GH_IO.Serialization.GH_IWriter writer)
    {
      IFormatter formatter = ModelSerializer.GetInstance().Formatter;
      MemoryStream stream = new MemoryStream();
      try
      {
        if (!(Value is null)) { formatter.Serialize(stream, Value); }
      }
      catch(Exception)
      { }
      string str = Convert.ToBase64String(stream.ToArray());
      writer.SetString("Element_bin", str);
      return base.Write(writer);
    }

    /// <summary>
    /// Gives a readable placeholder for an empty wrapper instead of throwing on a null value.
    /// </summary>
    public override string ToString()
    {
      if (Value is null)
      { return "Null reference to Element"; }
      return m_value.ToString();
    }

    /// <summary>
    /// Proxy used by Grasshopper's data viewer; it adds nothing beyond the generic base.
    /// </summary>
    public class GH_ElementProxy : Grasshopper.Kernel.Types.GH_GooProxy<GH_Element>
    {
      public GH_ElementProxy(GH_Element Value) : base(Value)
      { }
    }
  }

  /// <summary>
  /// Goo for an ElemSet, persisted exactly like GH_Element but under the keys BeamSet_bin and
  /// BeamSet.
  /// </summary>
  public class GH_ElemSet : Grasshopper.Kernel.Types.GH_Goo<ElemSet>
  {
    public GH_ElemSet()
    { }

    public GH_ElemSet(GH_ElemSet other) : base(other.Value) { }

    public GH_ElemSet(ElemSet gr) : base(gr) {}

    public override bool IsValid => m_value?.IsValid ?? false;

    public override string TypeDescription
      => "Groups elements under a common name";

    public override string TypeName => "ElemSet";

    /// <summary>
    /// No conversion into an element set is accepted, whatever the source.
    /// </summary>
    public override bool CastFrom(object source)
      => false;

    public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
      => new GH_ElemSet(this);

    public override Grasshopper.Kernel.Types.IGH_GooProxy EmitProxy()
      => new GH_ElemSetProxy(this);

    public override bool Read(GH_IO.Serialization.GH_IReader reader)
    {
      string str = string.Empty;
      // Binary payload first, with deserialization errors swallowed; the XML key is read only when
      // the binary key is missing.
      if (reader.TryGetString("BeamSet_bin", ref str))
      {
        IFormatter formatter = ModelSerializer.GetInstance().Formatter;
        MemoryStream stream = new MemoryStream(Convert.FromBase64String(str));
        try
        {
          Value = (ElemSet) formatter.Deserialize(stream);
        }
        catch (Exception)
        { }
      }
      else if (reader.TryGetString("BeamSet", ref str))
      {
        DataContractSerializer xmlSzr = 
          new DataContractSerializer(typeof(ElemSet));
        MemoryStream stream = 
          new MemoryStream(Encoding.UTF8.GetBytes(str));
        Value = (ElemSet) xmlSzr.ReadObject(stream);
      }
      return base.Read(reader);
    }

    /// <summary>
    /// A null set still writes an empty BeamSet_bin string.
    /// </summary>
    public override bool Write(GH_IO.Serialization.GH_IWriter writer)
    {
      IFormatter formatter = ModelSerializer.GetInstance().Formatter;
      MemoryStream stream = new MemoryStream();
      try
      {
        if (!(Value is null)) { formatter.Serialize(stream, Value); }
      }
      catch (Exception)
      { }
      string str = Convert.ToBase64String(stream.ToArray());
      writer.SetString("BeamSet_bin", str);
      return base.Write(writer);
    }

    public override string ToString()
    {
      if (Value is null)
      { return "Null reference to ElementSet"; }
      return m_value.ToString();
    }

    public class GH_ElemSetProxy : Grasshopper.Kernel.Types.GH_GooProxy<GH_ElemSet>
    {
      public GH_ElemSetProxy(GH_ElemSet Value) : base(Value) { }
    }
  }

  public class Param_Element : Grasshopper.Kernel.GH_PersistentParam<GH_Element>
  {
    public BuilderElement edge;

    /// <summary>
    /// Name, nickname and description shown on the canvas; category and subcategory come from the
    /// plugin's shared naming helpers.
    /// </summary>
    public Param_Element()
    : base(
        new Grasshopper.Kernel.GH_InstanceDescription(
            "Element (Quadaria3D)",
            "Element",
            "Beam, truss, shell or spring element",
            Utilities.CategoryName.name(),
            Utilities.SubCategoryName.parameter()))
    {}

    /// <summary>
    /// Builds the HTML help page with a title, description and two remarks on naming and property
    /// assignment.
    /// </summary>
    protected override string HtmlHelp_Source()
    {
      Grasshopper.GUI.HTML.GH_HtmlFormatter formatter = 
        new Grasshopper.GUI.HTML.GH_HtmlFormatter(this)
        {
            Title = "Element (Quadaria3D)",
            Description = "Represents a structural element.",
            ContactURI = "info@structures.example"
        };
      formatter.AddRemark(
        "A structural element knows to which nodes it connects and can have a name. By default it index is its name.",
        Grasshopper.GUI.HTML.GH_HtmlFormatterPalette.letter_a,
        Grasshopper.GUI.HTML.GH_HtmlFormatterPalette.pastel_blue_plus);

      formatter.AddRemark(
        "Properties like cross section type, material and element-loads get attached to it in the Assemble-component via their name or index.",
        Grasshopper.GUI.HTML.GH_HtmlFormatterPalette.letter_a,
        Grasshopper.GUI.HTML.GH_HtmlFormatterPalette.pastel_blue_plus);
      return formatter.HtmlFormat();
    }

    /// <summary>
    /// Grasshopper identifies this parameter type in saved documents by this id, so changing it
    /// stops existing files from finding the parameter.
    /// </summary>
    public override Guid ComponentGuid
    => new Guid("{DBC62D71-77FA-4EC4-9587-DBB4D41F0BE2}");

    public override Grasshopper.Kernel.GH_Exposure Exposure 
      => Grasshopper.Kernel.GH_Exposure.primary;

    protected override Bitmap Icon => Properties.Resources.ParamsBeam;

    /// <summary>
    /// Empty goo the base class fills when it reads persistent data.
    /// </summary>
    protected override GH_Element InstantiateT()
      => new GH_Element();

    /// <summary>
    /// Only a raw BuilderElement is wrapped directly; returning null lets the base fall back to its
    /// general conversion path, such as GH_Element.CastFrom.
    /// </summary>
    protected override GH_Element PreferredCast(object data)
    {
      if (data is BuilderElement)
      { return new GH_Element((BuilderElement)data); }
      else
      { return null; }
    }

    /// <summary>
    /// Cancelling both prompts means values cannot be set by hand from the parameter's menu; they
    /// must come from wires or stored data.
    /// </summary>
    protected override Grasshopper.Kernel.GH_GetterResult
      Prompt_Plural(ref List<GH_Element> values)
      => Grasshopper.Kernel.GH_GetterResult.cancel;

    protected override Grasshopper.Kernel.GH_GetterResult
      Prompt_Singular(ref GH_Element value)
      => Grasshopper.Kernel.GH_GetterResult.cancel;
  }

  /// <summary>
  /// Canvas parameter for element sets, built the same way as Param_Element.
  /// </summary>
  public class Param_ElemSet :
    Grasshopper.Kernel.GH_PersistentParam<GH_ElemSet>
  {

    public Param_ElemSet()
    : base(
        new Grasshopper.Kernel.GH_InstanceDescription(
            "ElementSet (Quadaria3D)",
            "ElemSet",
            "Collection of elements",
            Utilities.CategoryName.name(),
            Utilities.SubCategoryName.parameter()))
    { }

    protected override string HtmlHelp_Source()
    {
      Grasshopper.GUI.HTML.GH_HtmlFormatter formatter = 
        new Grasshopper.GUI.HTML.GH_HtmlFormatter(this)
        {
          Title = "ElementSet (Quadaria3D)",
          Description = "Represents a group of elements.",
          ContactURI = "info@structures.example"
        };
      formatter.AddRemark(
        "The identifier of an ElementSet can be used as input where an element identifier is expected" 
        +" (for e.g. defining materials or cross sections on elements).",
        Grasshopper.GUI.HTML.GH_HtmlFormatterPalette.letter_a,
        Grasshopper.GUI.HTML.GH_HtmlFormatterPalette.pastel_blue_plus);
      return formatter.HtmlFormat();
    }

    public override Guid ComponentGuid
      => new Guid("{94D8D580-7F5D-4E50-B7BE-0B624A98265E}");

    public override Grasshopper.Kernel.GH_Exposure Exposure
      => Grasshopper.Kernel.GH_Exposure.primary;

    protected override Bitmap Icon => Properties.Resources.BeamSet;

    protected override GH_ElemSet InstantiateT()
      => new GH_ElemSet();

    /// <summary>
    /// Wraps a raw ElemSet; anything else returns null and is left to the base conversion.
    /// </summary>
    protected override GH_ElemSet PreferredCast(object data)
    {
      if (data is ElemSet)
      { return new GH_ElemSet((ElemSet)data); }
      else
      { return null; }
    }

    /// <summary>
    /// Manual entry is disabled for sets too, for both the list and the single-value prompt.
    /// </summary>
    protected override Grasshopper.Kernel.GH_GetterResult
      Prompt_Plural(ref List<GH_ElemSet> values)
      => Grasshopper.Kernel.GH_GetterResult.cancel;

    protected override Grasshopper.Kernel.GH_GetterResult
      Prompt_Singular(ref GH_ElemSet value)
      => Grasshopper.Kernel.GH_GetterResult.cancel;
  }
}
