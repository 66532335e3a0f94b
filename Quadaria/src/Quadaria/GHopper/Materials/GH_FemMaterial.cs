using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization;

using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Quadaria.Utilities;
using Quadaria.Materials;

namespace Quadaria.GHopper.Materials {

  /// <summary>
  /// Grasshopper type wrapper for materials.
  /// </summary>
  public class GH_FemMaterial : GH_Goo<FemMaterial> {

    public GH_FemMaterial() {
    }
    
    /// <summary>
    /// Passes other.Value on unchanged; no clone of the material is made here.
    /// </summary>
    public GH_FemMaterial(GH_FemMaterial other)
      : base(other.Value) {
    }
    
    public GH_FemMaterial(FemMaterial gr)
      : base(gr) {
    }

    #region Properties

    /// <summary>
    /// True if a material is present and the material itself is valid.
    /// </summary>
    public override bool IsValid {
      get {
        return (this.m_value != null) && this.m_value.IsValid;
      }
    }

    /// <summary>
    /// A helpful <see cref="string"/> description of this type.
    /// </summary>
    public override string TypeDescription {
      get {
        return "represents a material for a finite element calculation";
      }
    }

    /// <summary>
    /// The name of this type. This is a static API name, and therefor should be solely alphabetical [a-z].
    /// </summary>
    public override string TypeName {
      get {
        return "Material";
      }
    }

    #endregion

    #region no cast useful
    /// <summary>
    /// No conversion from other types. Param_FemMaterial.PreferredCast wraps plain FemMaterial
    /// objects.
    /// </summary>
    public override bool CastFrom(object source) {
      return false;
    }

    #endregion

    #region Duplication

    /// <summary>
    /// Duplicates this instance.
    /// </summary>
    public override IGH_Goo Duplicate() {
      return new GH_FemMaterial(this);
    }

    #endregion

    #region Proxy management

    /// <summary>
    /// Create a Grasshopper persistent data proxy for this type.
    /// A persistent data proxy "exposes" certain types' functions
    /// via the Grasshopper GUI. This does *NOT* create a proxy
    /// object that can be utilized by the program.
    /// </summary>
    public override IGH_GooProxy EmitProxy() {
      return new GH_MaterialDataProxy(this);
    }

    #endregion

    #region Reading/Writing

    /// <summary>
    /// Reads data from a Grasshopper serializer. The serializer
    /// is responsible for opening and closing tags. This method 
    /// should only read its data, nothing else. 
    /// </summary>
    public override bool Read(GH_IReader reader) {
      // Reads two formats: "FemMaterial_bin" is base64 data for the ModelSerializer formatter, and
      // "FemMaterial" is DataContract XML. An empty payload in either format becomes the default
      // steel. A failed binary deserialization leaves Value unchanged.
      String serial = String.Empty;
      if (reader.TryGetString("FemMaterial_bin", ref serial)) {
        IFormatter brm = ModelSerializer.GetInstance().Formatter;
        MemoryStream ms = new MemoryStream(Convert.FromBase64String(serial));
        if (ms.Length != 0) {
          try {
            Value = (FemMaterial)brm.Deserialize(ms);
          }
          catch (Exception) { }
        }
        else {
          Value = Material_Default.Instance().steel;
        }
      }
      else if (reader.TryGetString("FemMaterial", ref serial)) {
        DataContractSerializer ser = new DataContractSerializer(typeof(FemMaterial));
        MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(serial));
        if (ms.Length != 0) {
          Value = (FemMaterial)ser.ReadObject(ms);
        }
        else {
          Value = Material_Default.Instance().steel;
        }
      }
      return base.Read(reader);
    }

    /// <summary>
    /// Serializes this instance to a Grasshopper serializer. The 
    /// serializer is responsible for opening and closing tags.
    /// This method should only write its data, nothing else.
    /// </summary>
    public override bool Write(GH_IWriter writer) {
      // Only the binary key is ever written. A null Value or a failed serialization writes an
      // empty string, which Read turns into the default steel.
      var formatter = ModelSerializer.GetInstance().Formatter;
      MemoryStream ms = new MemoryStream();
      try {
        if (Value != null) {
          formatter.Serialize(ms, Value);
        }
      }
      catch (Exception) { }
      string serial = System.Convert.ToBase64String(ms.ToArray());
      writer.SetString("FemMaterial_bin", serial);
      return base.Write(writer);
    }
    #endregion

    #region casting

    public override string ToString() {
      if (Value is null) return "Null reference to Material";
      return "Material: " + Value.ToString();
    }

    #endregion

    /// <summary>
    /// Proxy that lets the Grasshopper GUI show persistent material data.
    /// </summary>
    public class GH_MaterialDataProxy : GH_GooProxy<GH_FemMaterial> {
      public GH_MaterialDataProxy(GH_FemMaterial Value)
        : base(Value) {
      }
    }
  }
}
