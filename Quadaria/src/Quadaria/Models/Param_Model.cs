/*
 * A Grasshopper parameter that carries structural model values (GH_Model), draws them in the
 * viewport and bakes them into a Rhino document. Each baked or previewed item hands the work to
 * its own bake or preview code, and this class only loops over the stored data and passes along
 * attributes or selection state. Values enter only through casting from Model objects, because
 * both prompts cancel. The preview Hidden flag is kept in a single field, which is shared by the
 * public and explicit interface properties.
 */
using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Exceptions;
using Grasshopper.Kernel.Data;

using Rhino.Geometry;

using System.Drawing;

using Grasshopper.GUI;
using Grasshopper.GUI.HTML;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.DocObjects;
using GH_IO;
using GH_IO.Serialization;

namespace Quadaria.Models
{
  public class Param_Model : GH_PersistentGeometryParam<GH_Model>, IGH_PreviewObject, IGH_BakeAwareObject
  {
    public Param_Model()
      : base(new GH_InstanceDescription("Model (quadaria)", "Model", "Structural model.", "Quadaria", " Params"))
    {
      gd = new Model();
      m_hidden = false;
    }

    public Model gd;

    /// <summary>
    /// Backs both the public Hidden property and the explicit IGH_PreviewObject.Hidden, so a value
    /// set through either is read back through the other.
    /// </summary>
    private bool m_hidden;

    /// <summary>
    /// Bakes with the document's default attributes. Only items that are non-null and report
    /// success add their new object id, so obj_ids can end up shorter than the data. Ids are
    /// appended to the caller's list, not written over it.
    /// </summary>
    public void BakeGeometry(RhinoDoc doc, List<Guid> obj_ids)
    {
      ObjectAttributes att = doc.CreateDefaultAttributes();
      foreach (IGH_BakeAwareData current in this.m_data)
      {
        Guid item;
        if (current != null && current.BakeGeometry(doc, att, out item))
        {
          obj_ids.Add(item);
        }
      }
    }
    public void BakeGeometry (RhinoDoc doc, ObjectAttributes att, List<Guid> obj_ids)
    {
      // A null attributes argument falls back to the document defaults, and the same attributes
      // object is then reused for every item.
      if (att == null) att = doc.CreateDefaultAttributes();

      foreach (IGH_BakeAwareData current in this.m_data)
      {
        Guid item;
        if (current != null && current.BakeGeometry(doc, att, out item))
        {
          obj_ids.Add(item);
        }
      }
    }

    /// <summary>
    /// A fixed cube from -100 to 100 on each axis, not computed from the data. The explicit
    /// interface version returns the same box.
    /// </summary>
    public BoundingBox ClippingBox
    {
      get
      {
        return new BoundingBox(-100.0, -100, -100.0, 100.0, 100.0, 100.0);
      }
    }

    public void DrawViewportMeshes (IGH_PreviewArgs args)
    {
      foreach (GH_Model value in this.m_data)
      {
        if (value != null)
        {
          // Passes this parameter's selection state so each model can draw itself highlighted when
          // the parameter is selected. Null entries are skipped.
          value.Value.preview(args, base.Attributes.Selected);
         }
      }
    }

    public void DrawViewportWires (IGH_PreviewArgs args)
    {

    }

    public override Guid ComponentGuid
    {
      get
      {
        return new Guid ("{5413B5B9-5001-417c-B351-6C33E80DBCBD}");
      }
    }

    protected override string HtmlHelp_Source ()
    {
      var html = new GH_HtmlFormatter(this);
      html.Title = "Model (quadaria)";
      html.Description = "Contains all the data of a structure which can be "+
         "analyzed using the Finite Element Method.";
      html.ContactURI  = "info@vendor.example";
      html.AddRemark("A model contains nodes, elements, supports and loads. When "+
                     "sent through analysis components results are added which "+
                     "can be visualized or retrieved numerically.",
                     GH_HtmlFormatterPalette.Document,GH_HtmlFormatterPalette.Info);
      return html.HtmlFormat();
    }

    protected override GH_Model InstantiateT ()
    {
      return new GH_Model ();
    }

    protected override GH_Model PreferredCast (object data)
    {
      // Only Model instances are wrapped. Any other input returns null, so no value is produced by
      // this cast.
      if (data is Model)
      {
        return new GH_Model ((Model)data);
      }
      return null;
    }

    protected override GH_GetterResult Prompt_Plural (ref List<GH_Model> values)
    {
      // Cancelling means no values can be picked from Rhino. Models reach this parameter only
      // through wires or casting.
      return GH_GetterResult.cancel;
    }

    protected override GH_GetterResult Prompt_Singular (ref GH_Model value)
    {
      return GH_GetterResult.cancel;
    }

    bool IGH_BakeAwareObject.IsBakeCapable
    {
      get
      {
        // Baking is offered only when the stored data holds at least one item.
        return !this.m_data.IsEmpty;
      }
    }
    BoundingBox IGH_PreviewObject.ClippingBox
    {
      get
      {
        return new BoundingBox(-100.0, -100, -100.0, 100.0, 100.0, 100.0);
      }
    }
    bool IGH_PreviewObject.Hidden
    {
      get
      {
        return this.m_hidden;
      }
      set
      {
        this.m_hidden = value;
      }
    }
    bool IGH_PreviewObject.IsPreviewCapable
    {
      get
      {
        return true;
      }
    }
    public bool Hidden
    {
      get
      {
        return this.m_hidden;
      }
      set
      {
        this.m_hidden = value;
      }
    }
    public bool IsBakeCapable
    {
      get
      {
        return !this.m_data.IsEmpty;
      }
    }
    public bool IsPreviewCapable
    {
      get
      {
        return true;
      }
    }
    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.primary;
      }
    }
    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return (Bitmap)Properties.Resources.ParamsModel;
      }
    }
  }
}
