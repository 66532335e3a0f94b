/*
 * Defines the Grasshopper parameter that carries structural model values. Incoming Model objects
 * are wrapped as GH_Model through PreferredCast. The preview members pass through to the base
 * class's preview helpers, and baking hands each stored item to its own bake routine. Interactive
 * value prompting is not offered, because both prompt overrides cancel.
 */
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Quadaria.Properties;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using GH_IO.Serialization;
using Grasshopper.GUI.HTML;
using Grasshopper.Kernel;

namespace Quadaria.GHopper.Models
{
  public class Param_Model : GH_PersistentGeometryParam<GH_Model>, IGH_PreviewObject, IGH_BakeAwareObject
  {
    /// <summary>
    /// Static default model assigned in the constructor and shared by all instances.
    /// </summary>
    private static Quadaria.Models.Model _initialModel = new Quadaria.Models.Model();
    private Quadaria.Models.Model gd;
    private bool _hidden;

    public Param_Model() : base(new GH_InstanceDescription("Model (Quadaria3D)", "Model",
      "Structural model.", CategoryName.name(), SubCategoryName.parameter()))
    {
      this.gd = _initialModel;
      this._hidden = false;
    }



    public BoundingBox ClippingBox => Preview_ComputeClippingBox();

    public override Guid ComponentGuid => new Guid("{5413B5B9-5001-417c-B351-6C33E80DBCBD}");

    /// <summary>
    /// Baking is offered only when the stored data is not empty.
    /// </summary>
    public bool IsBakeCapable => !m_data.IsEmpty;

    public bool IsPreviewCapable => true;

    public override GH_Exposure Exposure => GH_Exposure.primary;

    public bool Hidden
    {
      get => _hidden;
      set => _hidden = value;
    }

    /// <summary>
    /// These explicit interface members report the same values as the public ones, so the same
    /// state is seen whichever way they are reached.
    /// </summary>
    bool IGH_BakeAwareObject.IsBakeCapable => !m_data.IsEmpty;


    BoundingBox IGH_PreviewObject.ClippingBox => Preview_ComputeClippingBox();

    bool IGH_PreviewObject.IsPreviewCapable => true;

    bool IGH_PreviewObject.Hidden
    {
      get => _hidden;
      set => _hidden = value;
    }

    protected override Bitmap Icon => Resources.ParamsModel;


    /// <summary>
    /// Each stored item bakes itself using the document's default attributes. Null items and items
    /// whose own bake reports failure are skipped, so only the ids of created objects are added to
    /// obj_ids.
    /// </summary>
    public void BakeGeometry(RhinoDoc doc, List<Guid> obj_ids)
    {
      ObjectAttributes docAtts = doc.CreateDefaultAttributes();
      IEnumerator enumerator = m_data.GetEnumerator();
      while (enumerator.MoveNext())
      {
        IGH_BakeAwareData item = (IGH_BakeAwareData)enumerator.Current;
        if (item != null && item.BakeGeometry(doc, docAtts, out var obj_guid))
        {
          obj_ids.Add(obj_guid);
        }
      }
    }

    public void BakeGeometry(RhinoDoc doc, ObjectAttributes att, List<Guid> obj_ids)
    {
      // Without attributes passed in, document defaults are used, as in the other overload.
      if (att == null)
        att = doc.CreateDefaultAttributes();
      IEnumerator enumerator = m_data.GetEnumerator();
      while (enumerator.MoveNext())
      {
        IGH_BakeAwareData item = (IGH_BakeAwareData)enumerator.Current;
        if (item != null && item.BakeGeometry(doc, att, out var obj_guid))
        {
          obj_ids.Add(obj_guid);
        }
      }
    }



    /// <summary>
    /// Both viewport hooks delegate to the base class's preview routines for the stored data.
    /// </summary>
    public void DrawViewportMeshes(IGH_PreviewArgs args)
    {
      Preview_DrawMeshes(args);
    }

    public void DrawViewportWires(IGH_PreviewArgs args)
    {
      Preview_DrawWires(args);
    }

    protected override string HtmlHelp_Source()
    {
      GH_HtmlFormatter htmlFormatter = new GH_HtmlFormatter(this)
      {
        Title = "Model (Quadaria3D)",
        Description = "Contains all the data of a structure which can be analyzed using the Finite Element Method.",
        ContactURI = "info@structural-tools.example"
      };
      htmlFormatter.AddRemark("A model contains nodes, elements, supports and loads. When sent through analysis components results are added which can be visualized or retrieved numerically.");
      return htmlFormatter.HtmlFormat();
    }

    protected override GH_Model InstantiateT()
    {
      return new GH_Model();
    }

    /// <summary>
    /// Only Model instances are wrapped; each one gets a new GH_Model.
    /// </summary>
    protected override GH_Model PreferredCast(object data)
    {
      // Only Quadaria Model instances are wrapped. Anything else returns null, leaving the
      // conversion to the base casting.
      Quadaria.Models.Model model = data as Quadaria.Models.Model;
      if (model == null)
      {
        return null;
      }
      return new GH_Model(model);
    }

    /// <summary>
    /// Ends the multiple-value prompt as cancelled, leaving the values unchanged; the singular
    /// prompt below does the same.
    /// </summary>
    protected override GH_GetterResult Prompt_Plural(ref List<GH_Model> values)
    {
      return GH_GetterResult.cancel;
    }

    protected override GH_GetterResult Prompt_Singular(ref GH_Model value)
    {
      return GH_GetterResult.cancel;
    }
  }
}
