// Stand-in of the visual-scripting host: goo for numbers, integers, text, booleans, colours, intervals, guids.
using System;
using System.Drawing;
using System.Globalization;
using GH_IO.Serialization;
using Rhino.Geometry;

namespace Grasshopper.Kernel.Types
{
  public class GH_Number : GH_Goo<double>
  {
    public GH_Number() { }
    public GH_Number(double value) : base(value) { }
    public GH_Number(GH_Number other) : base(other.Value) { }
    public override bool IsValid => Rhino.RhinoMath.IsValidDouble(m_value);
    public override string TypeName => "Number";
    public override string TypeDescription => "A double precision floating point number";
    public override IGH_Goo Duplicate() => new GH_Number(m_value);
    public override string ToString() => m_value.ToString(CultureInfo.InvariantCulture);
    public override bool CastFrom(object source) { if (GH_Convert.ToDouble(source, out double d, GH_Conversion.Both)) { m_value = d; return true; } return false; }
    public override bool CastTo<Q>(ref Q target) => GH_Convert.CastNumber(m_value, ref target) || base.CastTo(ref target);
    public override bool Write(GH_IWriter writer) { writer.SetDouble("number", m_value); return true; }
    public override bool Read(GH_IReader reader) { m_value = reader.GetDouble("number"); return true; }
  }

  public class GH_Integer : GH_Goo<int>
  {
    public GH_Integer() { }
    public GH_Integer(int value) : base(value) { }
    public GH_Integer(GH_Integer other) : base(other.Value) { }
    public override bool IsValid => true;
    public override string TypeName => "Integer";
    public override string TypeDescription => "A 32-bit signed integer";
    public override IGH_Goo Duplicate() => new GH_Integer(m_value);
    public override string ToString() => m_value.ToString(CultureInfo.InvariantCulture);
    public override bool CastFrom(object source) { if (GH_Convert.ToInt32(source, out int i, GH_Conversion.Both)) { m_value = i; return true; } return false; }
    public override bool CastTo<Q>(ref Q target) => GH_Convert.CastNumber(m_value, ref target) || base.CastTo(ref target);
    public override bool Write(GH_IWriter writer) { writer.SetInt32("number", m_value); return true; }
    public override bool Read(GH_IReader reader) { m_value = reader.GetInt32("number"); return true; }
  }

  public class GH_Boolean : GH_Goo<bool>
  {
    public GH_Boolean() { }
    public GH_Boolean(bool value) : base(value) { }
    public GH_Boolean(GH_Boolean other) : base(other.Value) { }
    public override bool IsValid => true;
    public override string TypeName => "Boolean";
    public override string TypeDescription => "A boolean value (true or false)";
    public override IGH_Goo Duplicate() => new GH_Boolean(m_value);
    public override string ToString() => m_value ? "True" : "False";
    public override bool CastFrom(object source) { if (GH_Convert.ToBoolean(source, out bool b, GH_Conversion.Both)) { m_value = b; return true; } return false; }
    public override bool CastTo<Q>(ref Q target) => GH_Convert.CastNumber(m_value ? 1 : 0, ref target) || base.CastTo(ref target);
    public override bool Write(GH_IWriter writer) { writer.SetBoolean("boolean", m_value); return true; }
    public override bool Read(GH_IReader reader) { m_value = reader.GetBoolean("boolean"); return true; }
  }

  public class GH_String : GH_Goo<string>
  {
    public GH_String() { m_value = string.Empty; }
    public GH_String(string value) : base(value) { }
    public GH_String(GH_String other) : base(other.Value) { }
    public override string TypeName => "Text";
    public override string TypeDescription => "A text string";
    public override IGH_Goo Duplicate() => new GH_String(m_value);
    public override string ToString() => m_value;
    public override bool CastFrom(object source) { if (GH_Convert.ToString(source, out string s, GH_Conversion.Both)) { m_value = s; return true; } return false; }
    public override bool CastTo<Q>(ref Q target)
    {
      if (typeof(Q) == typeof(GH_String) || typeof(Q) == typeof(string) || typeof(Q) == typeof(object) || typeof(Q) == typeof(IGH_Goo)) return base.CastTo(ref target);
      if (double.TryParse(m_value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return GH_Convert.CastNumber(d, ref target);
      if (bool.TryParse(m_value, out bool b)) return GH_Convert.CastNumber(b ? 1 : 0, ref target) && (typeof(Q) == typeof(bool) || typeof(Q) == typeof(GH_Boolean));
      return base.CastTo(ref target);
    }
    public override bool Write(GH_IWriter writer) { writer.SetString("string", m_value); return true; }
    public override bool Read(GH_IReader reader) { m_value = reader.GetString("string"); return true; }
  }

  public class GH_Colour : GH_Goo<Color>
  {
    public GH_Colour() { }
    public GH_Colour(Color value) : base(value) { }
    public GH_Colour(GH_Colour other) : base(other.Value) { }
    public override bool IsValid => true;
    public override string TypeName => "Colour";
    public override string TypeDescription => "An ARGB colour";
    public override IGH_Goo Duplicate() => new GH_Colour(m_value);
    public override string ToString() => $"{m_value.R},{m_value.G},{m_value.B}";
    public override bool CastFrom(object source) { if (GH_Convert.ToColor(source, out Color c, GH_Conversion.Both)) { m_value = c; return true; } return false; }
    public override bool Write(GH_IWriter writer) { writer.SetDrawingColor("color", m_value); return true; }
    public override bool Read(GH_IReader reader) { m_value = reader.GetDrawingColor("color"); return true; }
  }

  /// <summary>
  /// Write and Read are not overridden here, so serialization neither stores nor restores the
  /// domain; the host's domain goo writes its bounds.
  /// </summary>
  public class GH_Interval : GH_Goo<Interval>
  {
    public GH_Interval() { }
    public GH_Interval(Interval value) : base(value) { }
    public GH_Interval(GH_Interval other) : base(other.Value) { }
    public override bool IsValid => m_value.IsValid;
    public override string TypeName => "Domain";
    public override string TypeDescription => "A numeric domain";
    public override IGH_Goo Duplicate() => new GH_Interval(m_value);
    public override string ToString() => m_value.T0.ToString(CultureInfo.InvariantCulture) + " To " + m_value.T1.ToString(CultureInfo.InvariantCulture);
    public override bool CastFrom(object source)
    {
      if (GH_Convert.ToDouble(source, out double d, GH_Conversion.Both) && !(source is Interval) && !(source is GH_Interval)) { m_value = new Interval(0, d); return true; }
      return base.CastFrom(source);
    }
  }

  /// <summary>
  /// Write and Read are not overridden here, so serialization neither stores nor restores the guid;
  /// the host's guid goo writes its value.
  /// </summary>
  public class GH_Guid : GH_Goo<Guid>
  {
    public GH_Guid() { }
    public GH_Guid(Guid value) : base(value) { }
    public override bool IsValid => true;
    public override string TypeName => "Guid";
    public override string TypeDescription => "A globally unique identifier";
    public override IGH_Goo Duplicate() => new GH_Guid(m_value);
    public override string ToString() => m_value.ToString();
  }
}
