/*
 * Wraps a Quadaria Joint as Grasshopper data and supplies the matching persistent parameter. On
 * write, the joint is stored as a Base64 string of the ModelSerializer formatter's binary output
 * under the key Joint_bin. On read, that key is tried first, and failing it a data-contract XML
 * string under CroSec. The parameter's preferred cast wraps only Joint instances, and both prompts
 * cancel, so values are never picked interactively.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using Grasshopper.GUI;
using Grasshopper.GUI.HTML;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Quadaria.GHopper.Utilities;
using Quadaria.Joints;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Joints
{
  public class GH_Joint : GH_Goo<Quadaria.Joints.Joint>
  {
    public GH_Joint() { }

    /// <summary>
    /// Passes the other wrapper's Value to the base constructor; Duplicate builds its result this
    /// way.
    /// </summary>
    public GH_Joint(GH_Joint other) : base(other.Value) { }

    public GH_Joint(Joint gr) : base(gr) { }

    /// <summary>
    /// Every instance reports valid, including one whose Value is null.
    /// </summary>
    public override bool IsValid => true;

    public override string TypeDescription =>
      "represents a joint for a finite element calculation";        

    public override string TypeName => "Joint";

    /// <summary>
    /// Refuses every cast from another object.
    /// </summary>
    public override bool CastFrom(object source) { return false; }

    public override IGH_Goo Duplicate() { return new GH_Joint(this); }

    public override IGH_GooProxy EmitProxy() { return new GH_JointProxy(this); }

    /// <summary>
    /// The binary key takes priority, so CroSec is read only when Joint_bin is absent. A failed
    /// deserialization is swallowed and leaves Value as it was, and the base reader still runs
    /// afterwards.
    /// </summary>
    public override bool Read(GH_IReader reader)
    {
      string str = string.Empty;
      // A memory of a binary formatter
      if (reader.TryGetString("Joint_bin", ref str))
      {
        IFormatter formatter = ModelSerializer.GetInstance().Formatter;
        MemoryStream stream = new MemoryStream(Convert.FromBase64String(str));
        try { Value = (Quadaria.Joints.Joint)formatter.Deserialize(stream); }
        catch (Exception) { }
      }
      // oldstyle; a data contract serialized joint
      else if (reader.TryGetString("CroSec", ref str))
      {        
        // The CroSec entry is treated as UTF-8 text and deserialized with a DataContractSerializer
        // for the Joint type.
        DataContractSerializer formatter =
          new DataContractSerializer(typeof(Quadaria.Joints.Joint));
        MemoryStream stream =
          new MemoryStream(Encoding.UTF8.GetBytes(str));
        try { Value = (Quadaria.Joints.Joint)formatter.ReadObject(stream); }
        catch (Exception) { }
      }
      return base.Read(reader);
    }

    /// <summary>
    /// A null Value or a failed serialization leaves the stream empty, so Joint_bin is still
    /// written, as an empty string; Read then catches the failed deserialization and keeps its
    /// current Value.
    /// </summary>
    public override bool Write(GH_IWriter writer)
    {
      // memory to hold the formatted joint
      IFormatter formatter = ModelSerializer.GetInstance().Formatter;
      MemoryStream stream = new MemoryStream();
      try
      {
        if (Value != null)
          formatter.Serialize(stream, Value);
      }
      catch (Exception) { }
      string folded = Convert.ToBase64String(stream.ToArray());
      writer.SetString("Joint_bin", folded);
      return base.Write(writer);
    }

    /// <summary>
    /// Gives fixed text for a null Value and otherwise defers to the joint's own ToString.
    /// </summary>
    public override string ToString()
    { return null == Value ? "Null reference to Joint" : Value.ToString(); }

    public class GH_JointProxy : GH_GooProxy<GH_Joint>
    { public GH_JointProxy(GH_Joint Value) : base(Value) { } }
  }

  /// <summary>
  /// Persistent parameter holding GH_Joint values; InstantiateT supplies empty wrappers for the
  /// base class to fill.
  /// </summary>
  public class Param_Joint : GH_PersistentParam<GH_Joint>
  {
    public Param_Joint()
      : base(new GH_InstanceDescription(
        "Joint (Quadaria3D)", "Joint",
        "Joint properties of a beam or shell",
        CategoryName.name(), SubCategoryName.parameter()))
    { }

    public override System.Guid ComponentGuid =>
      new Guid("{3DA77E3E-7AAA-4C44-8032-65C6B39DBF53}");

    public override GH_Exposure Exposure => GH_Exposure.primary;

    protected override System.Drawing.Bitmap Icon => Properties.Resources.Joints;

    protected override string HtmlHelp_Source()
    {
      GH_HtmlFormatter gh_ShdInfo = new GH_HtmlFormatter(this)
      {
        Title = "Joint (Quadaria3D)",
        Description = "Represents a joint to be used for a finite element",
        ContactURI = "info@structures.example"
      };
      gh_ShdInfo.AddRemark("A joint is defined by its degree of freedoms and stiffness properties.");
      return gh_ShdInfo.HtmlFormat();
    }

    protected override GH_Joint InstantiateT() { return new GH_Joint(); }

    /// <summary>
    /// Only Joint objects are wrapped; anything else yields null.
    /// </summary>
    protected override GH_Joint PreferredCast(object data)
    { return data is Joint ? new GH_Joint((Joint)data) : null; }

    /// <summary>
    /// Both prompts return cancel, so the parameter offers no interactive setting of values.
    /// </summary>
    protected override GH_GetterResult Prompt_Plural(ref System.Collections.Generic.List<GH_Joint> values)
    { return GH_GetterResult.cancel; }

    protected override GH_GetterResult Prompt_Singular(ref GH_Joint value)
    { return GH_GetterResult.cancel; }
  }
}
