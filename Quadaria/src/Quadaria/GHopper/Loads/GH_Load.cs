/*
 * Wraps a structural Load in Grasshopper goo so it can pass between components, and defines a
 * persistent parameter that holds such loads. GH_Load saves its value through Write under
 * "Load_byte". Read accepts that key or two other stored forms. Param_Load creates empty goo in
 * InstantiateT, converts incoming text and raw Load objects in PreferredCast, and refuses
 * interactive picking. The Grasshopper base classes handle the rest of persistence and casting.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Utilities;
using Rhino.DocObjects;
using Rhino.Geometry;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quadaria.GHopper.Loads
{
  public class GH_Load : GH_Goo<Load>
  {
    /// <summary>
    /// Only the Guid constructor sets this field, and no member shown here reads it.
    /// </summary>
    System.Guid _ref_id = System.Guid.Empty;

    public GH_Load( ) { }

    /// <summary>
    /// Used by Duplicate. The new goo holds the same Load reference as the source instead of a
    /// separate copy.
    /// </summary>
    public GH_Load(GH_Load other)
    {
      if ( other == null )
        throw new ArgumentNullException( nameof( other ) );
      this.Value = other.Value;
    }

    public GH_Load( Load gr ) : base( gr ) { }

    /// <summary>
    /// Holds only a reference id. The value stays null, so IsValid reports false until a value is
    /// assigned.
    /// </summary>
    public GH_Load( System.Guid id )
    {
      _ref_id = id;
      m_value = null;
    }

    /// <summary>
    /// Valid only when a load is held and that load itself reports valid.
    /// </summary>
    public override bool IsValid => m_value != null && m_value.IsValid;

    public override string TypeDescription => "Load";

    public override string TypeName => "Load";

    /// <summary>
    /// Adds no Rhino object. An invalid load yields false; a valid one yields true but still hands
    /// back Guid.Empty as the id.
    /// </summary>
    public bool BakeGeometry( Rhino.RhinoDoc doc, ObjectAttributes att, out System.Guid obj_guid)
    {
      if (!this.IsValid)
      {
        obj_guid = System.Guid.Empty;
        return false;
      }

      obj_guid = System.Guid.Empty;
      return true;
    }

    /// <summary>
    /// Only plain strings are accepted here, each wrapped in a DummyLoad that carries the text.
    /// GH_String goo is refused by this method but is handled by Param_Load.PreferredCast.
    /// </summary>
    public override bool CastFrom( Object source )
    {
      if (source is string)
      {
        Value = new DummyLoad((string) source);
        return true;
      }
      return false;
    }

    public override IGH_Goo Duplicate( )
    {
      return new GH_Load( this );
    }

    public override IGH_GooProxy EmitProxy( )
    {
      return new GH_LoadProxy( this );
    }

    /// <summary>
    /// Tries three stored forms in order: a byte array under "Load_byte", then Base64 text under
    /// "Load_bin", then DataContract XML under "Load". The first key found decides, and each
    /// completed path finishes with base.Read.
    /// </summary>
    public override bool Read( GH_IReader reader )
    {
      if (reader.ItemExists("Load_byte"))
      {
        IFormatter formatter = ModelSerializer.GetInstance().Formatter;
        MemoryStream encodedData = new MemoryStream(reader.GetByteArray("Load_byte"));
        Value = (Load)formatter.Deserialize(encodedData);
        return base.Read(reader);
      }

      string lazyData = string.Empty;
      if ( reader.TryGetString( "Load_bin", ref lazyData ) )
      {
        // An empty Base64 string leaves Value as it was.
        if ( lazyData == string.Empty )
          return base.Read( reader );

        IFormatter formatter = Quadaria.Utilities.ModelSerializer.GetInstance( ).Formatter;
        var bytes = System.Convert.FromBase64String( lazyData );
        MemoryStream encodedData = new MemoryStream(bytes);
        // A payload that fails to deserialize is dropped, and Value keeps whatever it held before.
        try
        {
          Value = (Load)formatter.Deserialize(encodedData);
        }
        catch (Exception)
        {
        }
      }
      else if ( reader.TryGetString( "Load", ref lazyData ) )
      {
        // The stored string is taken as XML; its UTF-8 bytes are parsed back into a Load.
        DataContractSerializer dc = new DataContractSerializer( typeof( Load ) );
        MemoryStream m = new MemoryStream( System.Text.Encoding.UTF8.GetBytes( lazyData ) );
        Value = (Load)dc.ReadObject( m );
      }
      return base.Read( reader );
    }

    /// <summary>
    /// Only the "Load_byte" form is written, so the two other keys in Read are read but never
    /// produced here. A null value or a serializer exception writes no payload, and base.Write runs
    /// either way.
    /// </summary>
    public override bool Write(GH_IWriter writer)
    {
      try
      {
        if (this.Value != null)
        {
          IFormatter formatter = Quadaria.Utilities.ModelSerializer.GetInstance().Formatter;
          MemoryStream encodedData = new MemoryStream();
          formatter.Serialize(encodedData, this.Value);
          writer.SetByteArray("Load_byte", encodedData.ToArray());
        }
      }
      catch (Exception)
      {
      }
      return base.Write(writer);
    }

    public override string ToString()
    {
      if (this.Value == null)
        return "Null reference to Load";
      return m_value.ToString();
    }

    public class GH_LoadProxy : GH_GooProxy<GH_Load>
    {
      public GH_LoadProxy( GH_Load Value ) : base( Value ) { }
    }
  }

  public class Param_Load : GH_PersistentParam<GH_Load>
  {

    public Param_Load() : base(new GH_InstanceDescription("Load (Quadaria3D)", "Load",
      "External load for a statical system", Quadaria.GHopper.Utilities.CategoryName.name(),
      Quadaria.GHopper.Utilities.SubCategoryName.parameter() ) )
    {
    }

    public override System.Guid ComponentGuid
    {
      get
      {
        return new System.Guid("{E5268973-00DA-429C-B8D8-93D22A0AA118}");
      }
    }

    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.primary;
      }
    }

    /// <summary>
    /// Both overloads bake each stored item that implements IGH_BakeAwareData and collect the ids
    /// of successful bakes. This overload always uses the document's default attributes.
    /// </summary>
    public void BakeGeometry( Rhino.RhinoDoc doc, List<System.Guid> obj_ids )
    {
      Rhino.DocObjects.ObjectAttributes att = doc.CreateDefaultAttributes();
      foreach (var value in m_data)
      {
        Grasshopper.Kernel.IGH_BakeAwareData bake_data
          = value as Grasshopper.Kernel.IGH_BakeAwareData;
        if (bake_data == null)
          continue;

        System.Guid obj_guid;
        if ( bake_data.BakeGeometry( doc, att, out obj_guid ) )
          obj_ids.Add( obj_guid );
      }
    }

    public void BakeGeometry( Rhino.RhinoDoc doc, ObjectAttributes att, List<System.Guid> obj_ids )
    {
      // A null attribute set falls back to the document defaults, matching the other overload.
      if (att == null)
        att = doc.CreateDefaultAttributes( );
      foreach (var value in m_data)
      {
        Grasshopper.Kernel.IGH_BakeAwareData bake_data
          = value as Grasshopper.Kernel.IGH_BakeAwareData;
        if ( bake_data == null)
          continue;

        System.Guid obj_guid;
        if ( bake_data.BakeGeometry( doc, att, out obj_guid ) )
          obj_ids.Add( obj_guid );
      }
    }

    protected override GH_Load InstantiateT()
    {
      return new GH_Load();
    }

    /// <summary>
    /// Text becomes a DummyLoad holding the string, and a bare Load is wrapped directly. Returning
    /// null leaves any other input to the base class conversion.
    /// </summary>
    protected override GH_Load PreferredCast( object data )
    {
      GH_String ghString = data as GH_String;
      if (ghString != null)
        return new GH_Load(new DummyLoad( ghString.Value));
      Load gr = data as Load;
      if (gr != null)
        return new GH_Load(gr);
      return null;
    }

    /// <summary>
    /// Both prompts return cancel, so loads cannot be picked in Rhino; they must come from upstream
    /// components or stored data.
    /// </summary>
    protected override GH_GetterResult Prompt_Plural( ref List<GH_Load> values )
    {
      return GH_GetterResult.cancel;
    }

    protected override GH_GetterResult Prompt_Singular( ref GH_Load value )
    {
      return GH_GetterResult.cancel;
    }

    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get
      {
        return Quadaria.Properties.Resources.ParamsPointLoads;
      }
    }
  }
}
