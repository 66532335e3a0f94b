using System;
using System.Collections.Generic;
using System.IO;
using Grasshopper.GUI;
using Grasshopper.GUI.HTML;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Nodes;
using Quadaria.Properties;
using Quadaria.Supports;
using Quadaria.Utilities;
using Rhino.Geometry;


namespace Quadaria.GHopper.Supports
{
  /// <summary>
  /// Represents new custom Grasshopper type. Defines properties and helper methods that are used by
  /// Grasshopper to present the types to plugin user.
  /// </summary>
  public class GH_Support
    : GH_Goo<Support>
  {
    /// <summary>
    /// Initializes an empty instance, equivalent to Grasshopper.Kernel.Types.GH_Goo!1 :: .ctor()
    /// </summary>
    public GH_Support() {}

    /// <summary>
    /// Performs a shallow copy of an existing GH_Support. Equivalent to GH_Goo!1 :: .ctor(GH_Goo!1)
    /// </summary>
    /// <param name="other"></param>
    public GH_Support(GH_Support other)
      : base(other.Value) {}


    /// <summary>
    /// Initializes a new instance of GH_Support based on Quadaria.Support.
    /// </summary>
    /// <param name="gr">Data source.</param>
    public GH_Support(Support gr)
      : base(gr) {}


    /// <summary>
    /// Returns whether the wrapped support is valid.
    /// </summary>
    public override bool IsValid => m_value != null && m_value.IsValid;


    /// <summary>
    /// Returns a description of the type Support. Equivalent to GH_Goo!1 :: TypeDescription
    /// </summary>
    public override string TypeDescription =>
        "represents a support in a finite element model";


    /// <summary>
    /// Returns the plain type name (Support). Equivalent to GH_Goo!1 :: TypeName
    /// </summary>
    public override string TypeName => "Support";


    /// <summary>
    /// Used to support explicit casting.
    /// </summary>
    public override bool CastFrom(object source) =>
      // We have no casting from other types to Quadaria's Support class.
      false;


    /// <summary>
    /// Duplication support. Equivalent to GH_Goo!1 :: Duplicate
    /// </summary>
    public override IGH_Goo Duplicate() =>
        new GH_Support(this);


    public override IGH_GooProxy EmitProxy() => new GH_SupportProxy(this);


    /// <summary>
    /// Decoding support from Grasshopper.IO.GH_IReader. This method is called by Grasshopper when
    /// loading a graph from a file on disk. Equivalent to IGH_Goo :: Read(GH_IReader)
    /// </summary>
    /// <param name="reader">Deserializer.</param>
    public override bool Read(GH_IO.Serialization.GH_IReader reader) {
      string support_bin_string = string.Empty;
      if (reader.TryGetString("Support_bin", ref support_bin_string)) {
        var support_serformatter = ModelSerializer.GetInstance().Formatter;
        MemoryStream memoryStream =
          new MemoryStream(
            Convert.FromBase64String(support_bin_string));
        try {
          Value = (Support)support_serformatter.Deserialize(memoryStream);
        } catch (Exception e) { }
      }

      else if (reader.TryGetString("Support", ref support_bin_string)) {
        var t_serialiser =
          new System.Runtime.Serialization.DataContractSerializer(
            typeof(Support));


        var stream_bin =
          new MemoryStream(
            System.Text.Encoding.UTF8.GetBytes(support_bin_string));
        Value = (Support)t_serialiser.ReadObject(stream_bin);
      }

      return base.Read(reader);
    }


    /// <summary>
    /// Encoding support for Grasshopper.IO.IO.GH_IWriter. This method is called by Grasshopper
    /// when saving a graph to disk. Equivalent to IGH_Goo :: Write(GH_IWriter)
    /// </summary>
    /// <param name="writer">Serializer.</param>
    public override bool Write(GH_IO.Serialization.GH_IWriter writer) {
      var support_serformatter = ModelSerializer.GetInstance().Formatter;
      MemoryStream memoryStream = new MemoryStream();
      try {
        if (Value != null)
          support_serformatter.Serialize(memoryStream, Value);
      } catch (Exception e) { }

      String support_bin_string =
          Convert.ToBase64String(
            memoryStream.ToArray());

      writer.SetString("Support_bin", support_bin_string);
      return base.Write(writer);
    }

    /// <summary>
    /// Returns a string representation of the reference.
    /// </summary>
    public override string ToString() {
      if (Value == null)
        return "Null reference to Support";

      return m_value.ToString();
    }

    /// <summary>
    /// Support for casting to Grasshopper.Kernel.Types.GH_Point(nt) and
    /// Grasshopper.Kernel.Types.GH_Plane.
    /// </summary>
    /// <param name="target">For conversion to point: conversion target - a point. For conversion
    /// to plane: conversion target - a plane.
    /// </param>
    /// <typeparam name="T"></typeparam>
    /// <returns>True if the conversion was successful.
    /// </returns>
    public override bool CastTo<T>(ref T target) {
      Support s = Value;

      if (s == null) {
        target = default(T);
        return false;
      }

      // first case: cast to point

      if (typeof(T) == typeof(GH_Point) && s.positionSet) {
        target = (T)(object)new GH_Point(ToRhino.Convert(s.position));
        return true;
      }

      // second case: cast to plane

      if (typeof(T) == typeof(GH_Plane) && s.positionSet) {
        Plane plane = new Plane(ToRhino.Convert(s.position), Vector3d.XAxis, Vector3d.YAxis);
        if (s.hasLocalCoosys) {
          Plane local_plane = ToRhino.Convert(s.local_coosys);
          plane = new Plane(ToRhino.Convert(s.position), local_plane.XAxis, local_plane.YAxis);
        }
        target = (T)(object)new GH_Plane(plane);
        return true;
      }

      target = default(T);
      return false;
    }
    public class GH_SupportProxy : GH_GooProxy<GH_Support>
    {
      public GH_SupportProxy(GH_Support Value) : base(Value) {}
    }
  }


  public class Param_Support : GH_PersistentParam<GH_Support>
  {
    public Param_Support() : base(new GH_InstanceDescription("Support (Quadaria3D)",
        "Support", "Support with or without prescribed displacements", CategoryName.name(),
        SubCategoryName.parameter())) {}

    public override Guid ComponentGuid =>
      // Do not reuse between GH_Goo and GH_Param.
        new Guid("{BFA32B4D-F295-4b19-99A9-F969F6D7CDC8}");

    public override GH_Exposure Exposure => GH_Exposure.primary;

    /// <summary>
    /// The input standed (the small socket left of '-O-') icon ito be displayed
    /// </summary>
    /// <returns></returns>
    protected override System.Drawing.Bitmap Icon => Resources.ParamsSupport;

    /// <summary>
    /// HTML label description
    /// </summary>
    /// <returns>the description as HTML string</returns>
    protected override string HtmlHelp_Source() {
      GH_HtmlFormatter html_formatter = new GH_HtmlFormatter(this);
      {
        html_formatter.Title = "Support (Quadaria3D)";
        html_formatter.Description = "Is a class for defining the support conditions at nodes of " +
                                     "the finite element model.";
        html_formatter.ContactURI = "info@support.example";
      }
      html_formatter.AddRemark(
        "At supports each of the six degrees of freedom (three translations, three rotations) of a" +
        " node can either be suppressed or given a predefined value.",
        GH_HtmlFormatterPalette.Black, GH_HtmlFormatterPalette.Red);

      return html_formatter.HtmlFormat();
    }

    protected override GH_Support InstantiateT() =>
      // Create an empty instance.
        new GH_Support();


    /// <summary>
    /// Preferred conversion of incoming support data to a support.
    /// </summary>
    protected override GH_Support PreferredCast(Object data) {
      if (data is Support)
        return new GH_Support((Support)data);

      return null;
    }

    protected override GH_GetterResult Prompt_Plural(ref List<GH_Support> values) =>
        GH_GetterResult.cancel;


    protected override GH_GetterResult Prompt_Singular(ref GH_Support value) =>
        GH_GetterResult.cancel;
  }


  internal class NamespaceDoc {}
}
