using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using ObjectDumping;
using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.Utilities;
using Grasshopper.Kernel;
using Quadaria.Models;
using Quadaria.PreviewData;

namespace Quadaria.GHopper.Models
{
  /// <summary>
  /// Grasshopper utility for a Quadaria model
  /// </summary>
  public class GH_Model : GH_GeometricGoo<Quadaria.Models.Model>, IGH_BakeAwareData, IGH_PreviewData
  {
    /// <summary>
    /// Specifies whether the model gets drawn in the viewport.
    /// </summary>
    public bool previewEnabled { get; set; }

    private GH_ModelPreview _previewData;
    private Guid _refID = Guid.Empty;

    /// <summary>Initializes a new instance of this class.</summary>
    public GH_Model() : base()
    {
    }

    /// <summary>
    /// duplicating constructor
    /// </summary>
    /// <param name="other"></param>
    public GH_Model(GH_Model other)
    {
      if (other == null)
      {
        throw new ArgumentNullException("other");
      }

      this.Value = other.Value;
      ReferenceID = other.ReferenceID;
      _previewData = other._previewData;
    }

    /// <summary>
    /// normal constructor
    /// </summary>
    /// <param name="gr"></param>
    public GH_Model(Quadaria.Models.Model gr) : base(gr)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GH_Model"/> class.
    /// This is a reference geometry constructor.
    /// </summary>
    public GH_Model(Guid id) : base()
    {
      _refID = id;
      this.m_value = null;
    }

    /// <summary>Gets the max and min of the bounding box.</summary>
    public override BoundingBox Boundingbox
    {
      get
      {
        BoundingBox box = BoundingBox.Empty;
        if (_previewData != null)
        {
          box.Union(_previewData.Boundingbox());
        }
        if (Value != null)
        {
          box.Union(ToRhino.Convert(Value.BoundingBox));
        }

        return box;
      }
    }

    /// <summary>
    /// Gets the bounding box for clipping.
    /// </summary>
    public BoundingBox ClippingBox
    {
      get { return Boundingbox; }
    }

    /// <summary>
    /// Returns true if the model is present and valid; false otherwise.
    /// </summary>
    public override bool IsGeometryLoaded
    {
      get { return m_value != null && m_value.IsValid; }
    }

    /// <summary>Gets a value indicating whether the geometry is valid.</summary>
    public override bool IsValid
    {
      get { return m_value != null && m_value.IsValid; }
    }

    /// <summary>
    /// A string describing the simple type GH_Model.
    /// </summary>
    public override string TypeDescription
    {
      get { return "Model"; }
    }

    /// <summary>
    /// A string describing the exact type of this object, not using any Rhino type format.
    /// </summary>
    public override string TypeName
    {
      get { return "Model"; }
    }

    /// <summary>
    /// ReferenceID of the referenced geometry. A non-empty id clears the model.
    /// </summary>
    public override Guid ReferenceID
    {
      get { return _refID; }
      set
      {
        _refID = value;
        if (!_refID.Equals(Guid.Empty))
        {
          this.m_value = null;
        }

        ClearCaches();
      }
    }

    BoundingBox IGH_PreviewData.ClippingBox
    {
      get { return Boundingbox; }
    }

    /// <summary>
    /// Gets a transformed copy of the boundingbox of the model, taking 
    /// preview data into account.
    /// </summary>
    /// <param name="xform">
    /// The transform to be applied.
    /// </param>
    /// <returns>
    /// The boundingbox.
    /// </returns>
    public override BoundingBox GetBoundingBox(Rhino.Geometry.Transform xform)
    {
      BoundingBox box = BoundingBox.Empty;
      if (Value != null)
      {
        var points = Value.nodes.Select(i => ToRhino.Convert(i.pos));
        var nodeBox = new BoundingBox(points, xform);
        box.Union(nodeBox);
      }
      if (_previewData != null)
      {
        box.Union(_previewData.Boundingbox(xform));
      }

      return box;
    }

    /// <summary>
    /// Adds the active line and membrane elements of the model to the document.
    /// </summary>
    /// <param name="doc"></param>
    public bool BakeGeometry(Rhino.RhinoDoc doc, Rhino.DocObjects.ObjectAttributes att, out Guid obj_guid)
    {
      obj_guid = Guid.Empty;

      if (!this.IsValid)
      {
        return false;
      }

      var nodes = this.m_value.nodes;
      foreach (var elem in this.m_value.elems)
      {
        if (elem.IsActive == false)
        {
          continue;
        }
        if (elem is ModelElementStraightLine line)
        {
          obj_guid = doc.Objects.AddLine(ToRhino.Convert(nodes[line.node_inds[0]].pos), ToRhino.Convert(nodes[line.node_inds[1]].pos), att);
        }
        else if (elem is ModelMembrane membrane)
        {
          obj_guid = doc.Objects.AddMesh(ToRhino.Convert(membrane.mesh), att);
        }
      }

      return true;
    }

    /// <summary>
    /// Casting from other types is not supported.
    /// </summary>
    /// <param name="source"></param>
    public override bool CastFrom(object source)
    {
      return false;
    }

    /// <summary>
    /// Nothing is cached apart from the preview data, which is kept.
    /// </summary>
    public override void ClearCaches()
    {
    }


    /// <summary>
    /// Creates the preview data.
    /// </summary>
    public void CreatePreviewGeometry()
    {
      var mod = m_value;
      var bd = mod.dp.basic;
      var renderSettings = new RenderSettings();
      _previewData = new GH_ModelPreview();
      var renderArg = new RenderArg(mod, renderSettings, mod.dp.StateSelectorSet);
      if (bd.DisplayEccentricitySymbols)
      {
        ModelRenderer.DrawEccentricitiesSymbols(mod, renderArg, _previewData);
      }
      if (bd.DisplayLocalAxes)
      {
        ModelRenderer.DrawElementsLocalAxes(mod, renderArg, _previewData);
      }
      if (bd.DisplayElementsIds || bd.DisplayElementIndices || bd.DisplayCrossSectionsNames || bd.DisplayMaterialsNames)
      {
        ModelRenderer.DrawElementAnnotation(mod, renderArg, _previewData);
      }
      if (bd.DisplayNIIValues)
      {
        ModelRenderer.DrawElementNiiNumber(mod, renderArg, _previewData);
      }
      if (bd.DisplayNodeTags)
      {
        ModelRenderer.DrawNodesIndices(mod, renderArg, _previewData);
      }
      if (bd.DisplayLoads)
      {
        ModelRenderer.DrawLoads(mod, renderArg, _previewData);
      }
      if (bd.DisplayJoints)
      {
        ModelRenderer.DrawJoints(mod, renderArg, _previewData);
      }
      if (bd.DisplaySupports)
      {
        ModelRenderer.DrawSupports(mod, renderArg, _previewData);
      }
      if (bd.DrawReactionForcesTag)
      {
        ModelRenderer.DrawReactionForcesArrows(mod, renderArg, _previewData);
      }


      var beamDisplay = mod.dp.beam;
      if (beamDisplay.DisplayCrossSectionForceNumbers)
      {
        ModelRenderer.DisplayCrossSectionForceNumbers(mod, renderArg, _previewData);
      }
      ModelRenderer.DisplayElement1DValuesColored(beamDisplay.ColoredBeamAxes, beamDisplay.ColoredBeamAxesThickness, renderArg, _previewData);

      var shellDisplay = mod.dp.shell;
      if (shellDisplay.DisplayPrincipalStresses)
      {
        ModelRenderer.DrawPrincipalStrainsDirectionsForElement2D(mod, renderArg, _previewData);
      }
      if (shellDisplay.DisplayLocalAxes)
      {
        ModelRenderer.DrawSurfacesLocalAxes(mod, renderArg, _previewData);
      }

      var reactionDisplay = mod.dp.reaction;
      if (reactionDisplay.DisplayReactions)
      {
        if (reactionDisplay.DisplayPositiveValues || reactionDisplay.DisplayNegativeValues)
        {
          ModelRenderer.DrawReactionForcesVector(mod, renderArg, _previewData);
        }
      }
    }

    /// <summary>
    /// Call from within the preview overrides’ DrawViewportWires.
    /// </summary>
    public void DrawViewportWires(GH_PreviewWireArgs args)
    {
      if (!previewEnabled)
      {
        return;
      }

      if (this.Value == null)
      {
        return;
      }

      if (_previewData == null)
      {
        CreatePreviewGeometry();
      }

      _previewData.DrawWires(args);
    }

    /// <summary>
    /// Call from within the preview overrides’ DrawViewportMeshes.
    /// </summary>
    public void DrawViewportMeshes(GH_PreviewMeshArgs args)
    {
      if (!previewEnabled)
      {
        return;
      }

      if (this.Value == null)
      {
        return;
      }

      if (_previewData == null)
      {
        return;
      }

      _previewData.DrawMeshes(args);
    }


    /// <summary>
    /// Must perform a complete duplication of this object instance.
    /// </summary>
    public override IGH_Goo Duplicate()
    {
      return DuplicateBox();
    }

    /// <summary>Must perform a complete duplication of this instance.</summary>
    public GH_Model DuplicateBox()
    {
      return new GH_Model(this);
    }
    /// <summary>
    /// Must perform a complete duplication of this object instance.
    /// </summary>
    public override IGH_GeometricGoo DuplicateGeometry()
    {
      return DuplicateBox();
    }

    /// <summary>
    /// EmitProxy Emits the GH_GooProxy for the GH_Type.
    /// Proxies can be used to “muck” with the simple data type aspect of the object without actually changing it.
    /// Very useful for making dialogs get input from you that is appropriate for the data type.
    /// </summary>
    public override IGH_GooProxy EmitProxy()
    {
      return new GH_ModelDataProxy(this);
    }

    /// <summary>
    /// Load this object’s geometry from the linked document.
    /// </summary>
    public override bool LoadGeometry(Rhino.RhinoDoc doc)
    {
      ClearCaches();
      if (doc.Objects.Find(_refID)?.Geometry != null)
      {
        m_value = new Quadaria.Models.Model();
        return true;
      }
      return false;
    }


    /// <summary>
    /// Morphing is not supported: returns null for a valid model and this instance otherwise.
    /// </summary>
    public override IGH_GeometricGoo Morph(SpaceMorph xmorph)
    {
      if (IsValid)
      {
        return null;
      }
      return this;
    }

    /// <summary>
    /// Method used when reading this type from a external storage or archive.
    /// </summary>
    public override bool Read(GH_IO.Serialization.GH_IReader reader)
    {
      string serializedModel = string.Empty;
      if (reader.TryGetString("Model_bin", ref serializedModel) && serializedModel != string.Empty)
      {
        IFormatter binaryFormatter = ModelSerializer.GetInstance().Formatter;
        MemoryStream serializationStream = new MemoryStream(System.Convert.FromBase64String(serializedModel));
        try
        {
          this.Value = ((Quadaria.Models.Model)binaryFormatter.Deserialize(serializationStream));
        }
        catch
        {
          return base.Read(reader);
        }
      }
      else if (reader.TryGetString("Model", ref serializedModel) && serializedModel != string.Empty)
      {
        var serializer = new DataContractSerializer(typeof(Quadaria.Models.Model));
        var ms = new MemoryStream(Encoding.UTF8.GetBytes(serializedModel));
        this.Value = (Quadaria.Models.Model)serializer.ReadObject(ms);
      }
      return base.Read(reader);
    }

    /// <summary>
    /// Method used when putting this data into an external storage or archive.
    /// </summary>
    public override bool Write(GH_IO.Serialization.GH_IWriter writer)
    {
      IFormatter binaryFormatter = ModelSerializer.GetInstance().Formatter;
      MemoryStream serializationStream = new MemoryStream();
      try
      {
        if (Value != null)
        {
          binaryFormatter.Serialize(serializationStream, Value);
        }
      }
      catch
      {
      }
      string serializedModel = System.Convert.ToBase64String(serializationStream.ToArray());
      writer.SetString("Model_bin", serializedModel);
      return base.Write(writer);
    }

    /// <summary>
    /// Returns a string representation of the object.
    /// A good idea to override if you have created a user defined type.
    /// </summary>
    public override string ToString()
    {
      if (this.Value != null)
      {
        return this.m_value.ToString();
      }

      return "Null reference to Model";
    }

    /// <summary>
    /// Performs the transformation on this object and returns the result.
    /// </summary>
    public override IGH_GeometricGoo Transform(Rhino.Geometry.Transform xform)
    {
      if (!IsValid)
      {
        return null;
      }

      var result = this.m_value.Clone();
      result.Transform(ToSynoRo.Convert(xform));
      this.m_value = result;
      _refID = Guid.Empty;
      _previewData = null;
      ClearCaches();

      return this;
    }

    /// <summary>
    /// Own DataProxy class allows mucking with geometry without changing object.
    /// </summary>
    public class GH_ModelDataProxy : GH_GooProxy<GH_Model>
    {
      public GH_ModelDataProxy(GH_Model Value) : base(Value)
      {
      }

      public string ObjectID
      {
        get
        {
          if (!this.Owner.IsReferencedGeometry)
          {
            return "none";
          }

          return String.Format("{0}", Owner.ReferenceID);
        }
        set
        {
          if (Owner.IsReferencedGeometry)
          {
            try
            {
              Guid newRefID = new Guid(value);
              Owner.ReferenceID = newRefID;
              Owner.ClearCaches();
            }
            catch { }
          }
        }//set
      }//prop
    }
  }
}
