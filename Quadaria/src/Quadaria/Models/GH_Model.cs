/*
 * Wraps a structural Model as Grasshopper geometric goo, so it can flow between components, be
 * baked into Rhino and be stored in a document. A goo either holds a Model directly or refers to a
 * Rhino object by id, and setting a non-empty reference id drops the held model. Persistence
 * writes the model as Base64 text under "Model_bin". Reading prefers that key and falls back to
 * UTF-8 XML under "Model", then rebuilds the finite-element model. Duplicates share the same Model
 * instance, while Transform replaces the held model with a transformed clone.
 */
using System;
using System.IO;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using System.Runtime.Serialization;
using System.Text;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Utilities;

namespace Quadaria.Models
{
  /// <summary>
  /// This class encapsulates quadaria model as a Grasshopper type.
  /// Access to the data is as follows:
  /// GH_Model gh_mdl; Model mdl = gh_mdl.Value;
  /// </summary>
  public class GH_Model : GH_GeometricGoo<Model>, IGH_BakeAwareData, IGH_PreviewData
  {
    #region Fields

    /// <summary>
    /// Id of a referenced Rhino object; Guid.Empty means the model is held directly.
    /// </summary>
    private Guid m_ref_id;

    #endregion

    #region Constructors

    public GH_Model()
    {
      m_ref_id = Guid.Empty;
    }

    /// <summary>
    /// Value is assigned before ReferenceID, so copying a goo with a non-empty reference id ends
    /// with no model. Otherwise the copy holds the same Model instance, not a clone.
    /// </summary>
    public GH_Model (GH_Model other)
    {
      m_ref_id = Guid.Empty;

      if(other==null)
      {
        throw new ArgumentNullException("other");
      }
      Value = other.Value;
      ReferenceID = other.ReferenceID;
    }

    public GH_Model (Model gr) : base (gr)
    {
      m_ref_id = Guid.Empty;
    }

    /// <summary>
    /// Holds only the reference; LoadGeometry is what sets a model later.
    /// </summary>
    public GH_Model(Guid id)
    {
      m_ref_id = Guid.Empty;
      m_ref_id = id;
      m_value = null;
    }

    #endregion
    #region Members

    /// <summary>
    /// Returns the box from (0,0,0) to (10,10,10) for any transform.
    /// </summary>
    public override BoundingBox GetBoundingBox (Transform xform)
    {
      return new BoundingBox (0, 0, 0, 10, 10, 10);
    }

    /// <summary>
    /// obj_guid is always empty; success is whatever Model.addGeometryToRhinoModel reports.
    /// </summary>
    public bool BakeGeometry (RhinoDoc doc, ObjectAttributes att, out Guid obj_guid)
    {
      obj_guid = Guid.Empty;
      if (!IsValid) { return false; }
      return Value.addGeometryToRhinoModel (doc, att);
    }

    public override bool CastFrom (object source)
    {
      return false;
    }

    /// <summary>
    /// Succeeds only when T is Model or a base type or interface of it. For example, T = object
    /// receives Value; any other T receives default(T) and false.
    /// </summary>
    public override bool CastTo<T> (out T target)
    {
      Type type = typeof (Model);
      Type targetType = typeof (T);
      T result = targetType.IsAssignableFrom (type) ? (T)(object)Value : default (T);
      target = result;
      if (targetType.IsAssignableFrom (type))
      {
        return true;
      }
      return false;
    }

    public override void ClearCaches ()
    {
    }

    public void DrawViewportWires (GH_PreviewWireArgs args)
    {
    }

    public void DrawViewportMeshes (GH_PreviewMeshArgs args)
    {
    }

    public override IGH_GooProxy EmitProxy ()
    {
      return new GH_ModelDataProxy (this);
    }

    /// <summary>
    /// Duplicate and DuplicateGeometry both go through the copy constructor, so they share the
    /// Model.
    /// </summary>
    public override IGH_Goo Duplicate ()
    {
      return DuplicateBox ();
    }

    public GH_Model DuplicateBox ()
    {
      return new GH_Model(this);
    }

    public override IGH_GeometricGoo DuplicateGeometry ()
    {
      return DuplicateBox ();
    }

    /// <summary>
    /// Fails if the referenced object is gone or has no geometry; on success the value becomes a
    /// new Model().
    /// </summary>
    public override bool LoadGeometry (RhinoDoc doc)
    {
      ClearCaches ();
      RhinoObject rhinoObject = doc.Objects.Find (m_ref_id);
      if (rhinoObject == null)
      {
        return false;
      }
      if (rhinoObject.Geometry == null)
      {
        return false;
      }

      m_value = new Model ();
      return true;
    }

    public override IGH_GeometricGoo Morph (SpaceMorph xmorph)
    {
      if (!IsValid) { return this; }
      return null;
    }

    /// <summary>
    /// Binary data is preferred. If it fails to deserialise, the exception is swallowed and Value
    /// keeps what it held before.
    /// </summary>
    public override bool Read (GH_IReader reader)
    {
      string base64 = "";
      if (reader.TryGetString("Model_bin", ref base64))
      {
        IFormatter formatter = ModelSerializer.GetInstance().Formatter;
        MemoryStream stream = new MemoryStream(Convert.FromBase64String(base64));
        try
        {
          Value = (Model)formatter.Deserialize(stream);
        }
        catch(Exception)
        {
        }
      }
      // For backward compatibility to 1.10.x.
      else if(reader.TryGetString("Model", ref base64))
      {
        DataContractSerializer xmlSer = new DataContractSerializer(typeof(Model));
        MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(base64));
        Value = (Model)xmlSer.ReadObject(stream);
      }
      // Finite-element data is rebuilt from whichever model is now in Value, before the base class
      // reads its own fields.
      Value.buildFEModel ();
      return base.Read (reader);
    }

    /// <summary>
    /// If serialisation throws, nothing is written and false is returned. Otherwise the Base64 text
    /// is stored under "Model_bin", the key Read checks first.
    /// </summary>
    public override bool Write (GH_IWriter writer)
    {
      IFormatter formatter = ModelSerializer.GetInstance().Formatter;
      MemoryStream stream = new MemoryStream();
      try
      { 
        formatter.Serialize(stream, Value);
      }
      catch(Exception)
      {
        return false;
      }
      String base64 = Convert.ToBase64String(stream.ToArray());
      writer.SetString("Model_bin", base64);
      return base.Write(writer);
    }

    public override string ToString ()
    {
      return m_value == null ? "Null " + TypeName : m_value.toString ();
    }

    /// <summary>
    /// Works on a clone whose vertex positions are cloned too, then stores it in this goo and
    /// returns this goo. The reference id is cleared because the value no longer matches any
    /// referenced object.
    /// </summary>
    public override IGH_GeometricGoo Transform (Transform xform)
    {
      if (!IsValid) { return null; }
      Model new_model = (Model)m_value.Clone ();
      new_model.cloneVertexPosition ();

      new_model.Transform (xform);
      m_value = new_model;
      m_ref_id = Guid.Empty;
      ClearCaches ();
      return this;
    }

    #endregion
    #region Members: IGH_PreviewData

    /// <summary>
    /// Empty when there is no valid model to bound.
    /// </summary>
    public override BoundingBox Boundingbox
    {
      get
      {
       if(m_value != null && m_value.IsValid)
        {
          return m_value.BoundingBox;
        }
        return BoundingBox.Empty;
      }
    }

    public BoundingBox ClippingBox
    {
      get
      {
        return this.Boundingbox;    
      }
    }

    /// <summary>
    /// Explicit interface implementation giving the same box as the public ClippingBox.
    /// </summary>
    BoundingBox IGH_PreviewData.ClippingBox
    {
      get
      {
        return Boundingbox;
      }
    }

    public override bool IsGeometryLoaded
    {
      get
      {
        return m_value != null && m_value.IsValid;
      }
    }

    public override bool IsValid
    {
      get
      {
        return m_value != null && m_value.IsValid;
      }
    }

    public override Guid ReferenceID
    {
      get
      {
        return m_ref_id;
      }
      // A non-empty id drops the held model, so it must be reloaded through LoadGeometry; an empty
      // id keeps the model.
      set
      {
        m_ref_id = value;
        if (!m_ref_id.Equals (Guid.Empty))
        {
          m_value = null;
        }
        ClearCaches ();
      }
    }

    public override string TypeDescription
    {
      get
      {
        return "Model";
      }
    }

    public override string TypeName
    {
      get
      {
        return "Model";
      }
    }
    #endregion

    /// <summary>
    /// Proxy shown in Grasshopper's data viewer. It exposes the reference id as text, or "none"
    /// when the owner is not referenced geometry.
    /// </summary>
    public class GH_ModelDataProxy : GH_GooProxy<GH_Model>
    {
      #region Constructors

      public GH_ModelDataProxy (GH_Model Value) : base (Value)
      {

      }

      #endregion

      #region Fields

      public string ObjectID
      {
        get
        {
          if (base.Owner.IsReferencedGeometry)
          {
            return string.Format ("{0}",base.Owner.ReferenceID);
          }
          return "none";
        }
        set
        {
          if (base.Owner.IsReferencedGeometry)
          {
            try
            {
              // The Guid constructor throws on malformed text; the exception is ignored and the
              // old reference stays.
              Guid id = new Guid (value);
              base.Owner.ReferenceID = id;
              base.Owner.ClearCaches ();
            }
            catch
            {

            }
          }
        }
      }
      #endregion
    }
  }
}
