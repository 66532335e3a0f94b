/*
 * A Grasshopper parameter that carries GH_Mapping values. Both prompt methods cancel, so values
 * arrive only through wires or saved data, never through the right-click setters. PreferredCast
 * wraps any Mapping, including subclasses such as InterShape, and returns null for everything
 * else. The parameter is hidden from the toolbar.
 */
using System;
using System.Collections.Generic;
using Grasshopper.GUI.HTML;
using Grasshopper.Kernel;

namespace Quadaria.Utilities.Mappings
{
  public class Param_Mapping : GH_PersistentParam<GH_Mapping>
  {
    public Param_Mapping()
      : base(new GH_InstanceDescription("Mapping", "Mapping", "Represents a Mapping", "Quadaria", "Params"))
    {
    }

    protected override string HtmlHelp_Source()
    {
      GH_HtmlFormatter formatter = new GH_HtmlFormatter(this);
      formatter.Title = "Mapping (quadaria)";
      formatter.Description = "Represents an operation which can be invoked on a quadaria model by using a Mapper.";
      formatter.ContactURI = "info@plugin-vendor.example";
      formatter.AddRemark("This object encapsulates an operation and is thus a functor. The advantage of this concept is that operations can be applied on a model without having to use Grasshopper components. This makes the process fast.", GH_HtmlFormatterPalette.Black, GH_HtmlFormatterPalette.Red);
      return formatter.HtmlFormat();
    }

    protected override GH_Mapping InstantiateT()
    {
      return new GH_Mapping();
    }

    protected override GH_Mapping PreferredCast(object data)
    {
      // Subclasses such as InterShape also pass this test and are wrapped unchanged.
      if (data is Mapping)
      {
        return new GH_Mapping((Mapping)data);
      }
      // null means no preferred conversion exists, and GH_Mapping.CastFrom also refuses every
      // source.
      return null;
    }

    protected override GH_GetterResult Prompt_Plural(ref List<GH_Mapping> values)
    {
      // Canceling leaves the parameter's data unchanged when a user tries to set values by hand.
      return GH_GetterResult.cancel;
    }

    protected override GH_GetterResult Prompt_Singular(ref GH_Mapping value)
    {
      return GH_GetterResult.cancel;
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{58B654C3-5151-4D1B-A33A-9F2FBF7947EE}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }
  }
}
