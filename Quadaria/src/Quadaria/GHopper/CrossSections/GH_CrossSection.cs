/*
 * Wraps a `CroSec` as Grasshopper data. It supplies validity, a cast to a rectangle outline, and
 * persistence inside Grasshopper documents. Writing always stores the binary form produced by the
 * shared `ModelSerializer` formatter as base64 under "CroSec_bin". Reading accepts that form, or
 * else an older XML form under "CroSec" read with `DataContractSerializer`.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Rhino.Geometry;

using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.GHopper.CrossSections;

namespace Quadaria.GHopper.CrossSections
{
  public class GH_CrossSection : GH_Goo<CroSec>
  {
    #region constructors
    public GH_CrossSection() { }

    public GH_CrossSection(GH_CrossSection other) : base(other.Value) { }

    public GH_CrossSection(CroSec gr) : base(gr) { }

    /// <summary>
    /// The id argument is ignored, giving an empty wrapper.
    /// </summary>
    public GH_CrossSection(Guid id) : base() { }

    #endregion

    #region properties

    public override bool IsValid => m_value != null && m_value.IsValid;

    public override string TypeDescription => "represents a cross section for a finite element calculation";

    public override string TypeName => "CrossSection";

      #endregion


    #region casting

    /// <summary>
    /// No conversion is done here; `Param_CrossSection.PreferredCast` handles incoming `CroSec` and
    /// text.
    /// </summary>
    public override bool CastFrom(object source) { return false; }

    public override bool CastTo<Q>(ref Q target)
    {
        if (typeof(Q).IsAssignableFrom(typeof(GH_Rectangle)))
        {
            if (Value == null)
                return false;
            // The outline lies in the world YZ plane, spans the full maximum width centred on 0,
            // and runs from `zs` down by the first height. For example, a width of 0.2, height of
            // 0.4 and zs of 0.1 give x from -0.1 to 0.1 and y from 0.1 to -0.3.
            double w_2 = Value.maxWidth() * 0.5;
            double h = Value.heights()[0];
            double z = Value.zs;
            var rec = new GH_Rectangle(
              new Rectangle3d(Plane.WorldYZ,
              new Interval(-w_2, w_2), new Interval(z, z - h)));
            target = (Q)(object)rec;

            return true;
        }
        else
            return base.CastTo<Q>(ref target);
    }
    #endregion

    #region duplication

    public override IGH_Goo Duplicate() { return new GH_CrossSection(this); }

    public override IGH_GooProxy EmitProxy() { return new GH_CrossSectionProxy(this); }

    #endregion

    #region (de)serialization

    public override bool Read(GH_IReader reader)
    {
      string base64string = string.Empty;
      // The binary key is tried first. If deserialization fails, the exception is swallowed and
      // `Value` stays as it was.
      if (reader.TryGetString("CroSec_bin", ref base64string))
      {
        IFormatter formatter = ModelSerializer.GetInstance().Formatter;
        MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(base64string));
        try
        {
          Value = (CroSec)formatter.Deserialize(memoryStream);
        }
        catch (Exception)
        {
        }
      }
      else if (reader.TryGetString("CroSec", ref base64string))
      {

        // try to read legacy version using DataContractSerializer
        DataContractSerializer serializer = new DataContractSerializer(typeof(CroSec));
        // The legacy entry is parsed from the UTF-8 bytes of the stored string, not decoded as
        // base64.
        MemoryStream memStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(base64string));
        try
        {
          Value = (CroSec)serializer.ReadObject(memStream);
        }
        catch (Exception) { }
      }
      return base.Read(reader);
    }

    public override bool Write(GH_IWriter writer)
    {
      IFormatter formatter = ModelSerializer.GetInstance().Formatter;
      MemoryStream memStream = new MemoryStream();
      try
      {
        if (Value != null)
        {
          // A null `Value`, or a serialization error, leaves the stream empty, so an empty string
          // is written under "CroSec_bin".
          formatter.Serialize(memStream, Value);
        }
      }
      catch (Exception) { }
      var base64string = Convert.ToBase64String(memStream.ToArray());
      writer.SetString("CroSec_bin", base64string);
      return base.Write(writer);
    }

    public override string ToString() => Value == null ? "Null reference to CrossSection" : Value.ToString();


      #endregion

      #region proxy
      public class GH_CrossSectionProxy : GH_GooProxy<GH_CrossSection>
    {
      public GH_CrossSectionProxy(GH_CrossSection Value) : base(Value) { }
    }
    #endregion proxy

  }
}
