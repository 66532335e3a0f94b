/*
 * Wraps a Mapping so that Grasshopper can carry and save it. Write serializes the value with the
 * shared ModelSerializer formatter and stores it as Base64 under "Mapping_bin". Read prefers that
 * key and falls back to DataContract XML stored under "Mapping". Duplicate wraps the same Mapping
 * instance rather than a copy, and casting from other types is refused.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;

namespace Quadaria.Utilities.Mappings
{
  public class GH_Mapping : GH_Goo<Mapping>
  {
    public GH_Mapping()
    {
    }

    public GH_Mapping(GH_Mapping other) : base(other.Value)
    {
    }

    public GH_Mapping(Mapping gr) : base(gr)
    {
    }

    public override bool CastFrom(object source)
    {
      // Every source is rejected, so wrapping happens only through the explicit constructors or
      // Param_Mapping's PreferredCast.
      return false;
    }

    public override IGH_Goo Duplicate()
    {
      return new GH_Mapping(this);
    }

    public override IGH_GooProxy EmitProxy()
    {
      return new GH_ForceProxy(this);
    }

    public override string ToString()
    {
      // Delegates to the Mapping's own lowercase toString.
      return m_value.toString();
    }

    public override bool Read(GH_IReader reader)
    {
      string data = "";
      if (reader.TryGetString("Mapping_bin", ref data))
      {
        IFormatter formatter = ModelSerializer.GetInstance().Formatter;
        MemoryStream stream = new MemoryStream(Convert.FromBase64String(data));
        try
        {
          // If deserialization throws, the exception is swallowed and Value keeps whatever it held
          // before.
          Value = (Mapping)formatter.Deserialize(stream);
        }
        catch (Exception)
        {
        }
      }
      else if (reader.TryGetString("Mapping", ref data))
      {
        // This XML path has no try/catch, so a malformed payload throws out of Read.
        DataContractSerializer serializer = new DataContractSerializer(typeof(Mapping));
        MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(data));
        Value = (Mapping)serializer.ReadObject(stream);
      }
      return base.Read(reader);
    }

    public override bool Write(GH_IWriter writer)
    {
      IFormatter formatter = ModelSerializer.GetInstance().Formatter;
      MemoryStream stream = new MemoryStream();
      try
      {
        // A serialization failure is not reported, and the key is still written with whatever
        // bytes the stream holds.
        formatter.Serialize(stream, Value);
      }
      catch (Exception)
      {
      }
      string data = Convert.ToBase64String(stream.ToArray());
      // Only the binary key is produced, and the "Mapping" XML key is read but never written here.
      writer.SetString("Mapping_bin", data);
      return base.Write(writer);
    }

    public override bool IsValid
    {
      // Validity is delegated to the wrapped Mapping.
      get { return m_value.IsValid; }
    }

    public override string TypeDescription
    {
      get { return "functor for operating directly on quadaria models"; }
    }

    public override string TypeName
    {
      get { return "Mapping"; }
    }

    public class GH_ForceProxy : GH_GooProxy<GH_Mapping>
    {
      public GH_ForceProxy(GH_Mapping Value) : base(Value)
      {
      }
    }
  }
}
