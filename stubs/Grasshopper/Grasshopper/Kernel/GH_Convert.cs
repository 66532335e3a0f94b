// Stand-in of the visual-scripting host: the conversions that goo casts and data access share.
using System;
using System.Drawing;
using System.Globalization;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Grasshopper.Kernel
{
  public enum GH_Conversion { Primary = 1, Secondary = 2, Both = 3 }

  public static class GH_Convert
  {
    static object Unwrap(object data) => data is IGH_Goo goo ? goo.ScriptVariable() : data;

    public static bool ToDouble(object data, out double destination, GH_Conversion conversion)
    {
      destination = 0;
      switch (Unwrap(data))
      {
        case double d: destination = d; return true;
        case float f: destination = f; return true;
        case int i: destination = i; return true;
        case long l: destination = l; return true;
        case short s: destination = s; return true;
        case bool b when conversion != GH_Conversion.Primary: destination = b ? 1 : 0; return true;
        case string str when conversion != GH_Conversion.Primary:
          return double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out destination);
        default: return false;
      }
    }

    public static bool ToInt32(object data, out int destination, GH_Conversion conversion)
    {
      destination = 0;
      switch (Unwrap(data))
      {
        case int i: destination = i; return true;
        case long l: destination = (int)l; return true;
        case short s: destination = s; return true;
        case double d when conversion != GH_Conversion.Primary: destination = (int)Math.Round(d); return true;
        case float f when conversion != GH_Conversion.Primary: destination = (int)Math.Round(f); return true;
        case bool b when conversion != GH_Conversion.Primary: destination = b ? 1 : 0; return true;
        case string str when conversion != GH_Conversion.Primary:
          if (int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out destination)) return true;
          if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out double d2)) { destination = (int)Math.Round(d2); return true; }
          return false;
        default: return false;
      }
    }

    public static bool ToBoolean(object data, out bool destination, GH_Conversion conversion)
    {
      destination = false;
      switch (Unwrap(data))
      {
        case bool b: destination = b; return true;
        case int i when conversion != GH_Conversion.Primary: destination = i != 0; return true;
        case double d when conversion != GH_Conversion.Primary: destination = d != 0; return true;
        case string s when conversion != GH_Conversion.Primary:
          s = s.Trim().ToLowerInvariant();
          if (s == "true" || s == "yes" || s == "1") { destination = true; return true; }
          if (s == "false" || s == "no" || s == "0") { destination = false; return true; }
          return false;
        default: return false;
      }
    }

    public static bool ToString(object data, out string destination, GH_Conversion conversion)
    {
      var v = Unwrap(data);
      destination = v is double d ? d.ToString(CultureInfo.InvariantCulture) : v?.ToString();
      return v != null;
    }

    public static bool ToColor(object data, out Color destination, GH_Conversion conversion)
    {
      destination = Color.Empty;
      switch (Unwrap(data))
      {
        case Color c: destination = c; return true;
        case int i: destination = Color.FromArgb(i); return true;
        case string s:
          var c2 = Color.FromName(s.Trim());
          if (c2.IsKnownColor) { destination = c2; return true; }
          var parts = s.Split(',');
          if (parts.Length == 3 && int.TryParse(parts[0], out int r) && int.TryParse(parts[1], out int g) && int.TryParse(parts[2], out int b))
          { destination = Color.FromArgb(r, g, b); return true; }
          return false;
        default: return false;
      }
    }

    public static bool ToPoint3d(object data, ref Point3d destination, GH_Conversion conversion)
    {
      switch (Unwrap(data))
      {
        case Point3d p: destination = p; return true;
        case Point3f p: destination = p; return true;
        case Vector3d v when conversion != GH_Conversion.Primary: destination = new Point3d(v); return true;
        case Plane pl when conversion != GH_Conversion.Primary: destination = pl.Origin; return true;
        case Circle c when conversion != GH_Conversion.Primary: destination = c.Center; return true;
        case Rhino.Geometry.Point pt: destination = pt.Location; return true;
        case double d when conversion != GH_Conversion.Primary: destination = new Point3d(d, d, d); return true;
        case string s when conversion != GH_Conversion.Primary:
          var n = ParseNumbers(s);
          if (n != null && n.Length == 3) { destination = new Point3d(n[0], n[1], n[2]); return true; }
          return false;
        default: return false;
      }
    }

    public static bool ToVector3d(object data, ref Vector3d destination, GH_Conversion conversion)
    {
      switch (Unwrap(data))
      {
        case Vector3d v: destination = v; return true;
        case Vector3f v: destination = v; return true;
        case Point3d p when conversion != GH_Conversion.Primary: destination = new Vector3d(p); return true;
        case Line l when conversion != GH_Conversion.Primary: destination = l.Direction; return true;
        case Plane pl when conversion != GH_Conversion.Primary: destination = pl.ZAxis; return true;
        case double d when conversion != GH_Conversion.Primary: destination = new Vector3d(d, d, d); return true;
        case string s when conversion != GH_Conversion.Primary:
          var n = ParseNumbers(s);
          if (n != null && n.Length == 3) { destination = new Vector3d(n[0], n[1], n[2]); return true; }
          return false;
        default: return false;
      }
    }

    public static bool ToLine(object data, ref Line destination, GH_Conversion conversion)
    {
      switch (Unwrap(data))
      {
        case Line l: destination = l; return true;
        case Curve c when conversion != GH_Conversion.Primary && c.IsLinear():
          destination = new Line(c.PointAtStart, c.PointAtEnd); return true;
        default: return false;
      }
    }

    public static bool ToPlane(object data, ref Plane destination, GH_Conversion conversion)
    {
      switch (Unwrap(data))
      {
        case Plane p: destination = p; return true;
        case Point3d p when conversion != GH_Conversion.Primary: destination = new Plane(p, Vector3d.ZAxis); return true;
        case Circle c when conversion != GH_Conversion.Primary: destination = c.Plane; return true;
        case Rectangle3d r when conversion != GH_Conversion.Primary: destination = r.Plane; return true;
        case Curve c when conversion != GH_Conversion.Primary && c.TryGetPlane(out Plane cp): destination = cp; return true;
        default: return false;
      }
    }

    public static bool ToCurve(object data, ref Curve destination, GH_Conversion conversion)
    {
      switch (Unwrap(data))
      {
        case Curve c: destination = c; return true;
        case Line l: destination = new LineCurve(l); return true;
        case Polyline p: destination = new PolylineCurve(p); return true;
        case Circle c: destination = new ArcCurve(c); return true;
        case Arc a: destination = new ArcCurve(a); return true;
        case Rectangle3d r: destination = r.ToPolyline().ToPolylineCurve(); return true;
        default: return false;
      }
    }

    public static bool ToMesh(object data, ref Mesh destination, GH_Conversion conversion)
    {
      switch (Unwrap(data))
      {
        case Mesh m: destination = m; return true;
        case Brep b when conversion != GH_Conversion.Primary:
          var ms = Mesh.CreateFromBrep(b, MeshingParameters.Default);
          if (ms == null || ms.Length == 0) return false;
          destination = new Mesh();
          foreach (var m in ms) destination.Append(m);
          return true;
        default: return false;
      }
    }

    public static bool ToBrep(object data, ref Brep destination, GH_Conversion conversion)
    {
      switch (Unwrap(data))
      {
        case Brep b: destination = b; return true;
        case Surface s: destination = s.ToBrep(); return true;
        case Box b: destination = b.ToBrep(); return true;
        case Rectangle3d r: destination = Brep.CreatePlanarBreps(new[] { r.ToNurbsCurve() }, 1e-6)?[0]; return destination != null;
        default: return false;
      }
    }

    public static bool ToSurface(object data, ref Surface destination, GH_Conversion conversion)
    {
      switch (Unwrap(data))
      {
        case Surface s: destination = s; return true;
        case Brep b when b.Faces.Count == 1: destination = b.Faces[0].UnderlyingSurface(); return true;
        default: return false;
      }
    }

    /// <summary>Puts a value into goo of the kind the host uses for it (numbers, text, geometry...).</summary>
    public static IGH_Goo ToGoo(object data)
    {
      switch (data)
      {
        case null: return null;
        case IGH_Goo g: return g;
        case double d: return new GH_Number(d);
        case float f: return new GH_Number(f);
        case int i: return new GH_Integer(i);
        case long l: return new GH_Integer((int)l);
        case bool b: return new GH_Boolean(b);
        case string s: return new GH_String(s);
        case Color c: return new GH_Colour(c);
        case Point3d p: return new GH_Point(p);
        case Vector3d v: return new GH_Vector(v);
        case Line l: return new GH_Line(l);
        case Plane p: return new GH_Plane(p);
        case Circle c: return new GH_Circle(c);
        case Arc a: return new GH_Arc(a);
        case Rectangle3d r: return new GH_Rectangle(r);
        case Box b: return new GH_Box(b);
        case Interval i: return new GH_Interval(i);
        case Transform x: return new GH_Transform(x);
        case Polyline p: return new GH_Curve(new PolylineCurve(p));
        case Curve c: return new GH_Curve(c);
        case Mesh m: return new GH_Mesh(m);
        case Brep b: return new GH_Brep(b);
        case Surface s: return new GH_Surface(s.ToBrep());
        case Guid g: return new GH_Guid(g);
        default: return new GH_ObjectWrapper(data);
      }
    }

    /// <summary>Assigns a number to a target of a numeric, boolean or text type.</summary>
    internal static bool CastNumber<Q>(double value, ref Q target)
    {
      object r = null;
      var t = typeof(Q);
      if (t == typeof(double) || t == typeof(GH_Number)) r = t == typeof(double) ? (object)value : new GH_Number(value);
      else if (t == typeof(int) || t == typeof(GH_Integer)) r = t == typeof(int) ? (object)(int)Math.Round(value) : new GH_Integer((int)Math.Round(value));
      else if (t == typeof(bool) || t == typeof(GH_Boolean)) r = t == typeof(bool) ? (object)(value != 0) : new GH_Boolean(value != 0);
      else if (t == typeof(string) || t == typeof(GH_String)) { var s = value.ToString(CultureInfo.InvariantCulture); r = t == typeof(string) ? (object)s : new GH_String(s); }
      else if (t == typeof(float)) r = (float)value;
      else if (t == typeof(long)) r = (long)Math.Round(value);
      if (r == null) return false;
      target = (Q)r;
      return true;
    }

    static double[] ParseNumbers(string s)
    {
      var parts = s.Trim('{', '}', '(', ')', ' ').Split(',');
      var r = new double[parts.Length];
      for (int i = 0; i < parts.Length; i++)
        if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out r[i])) return null;
      return r;
    }
  }
}
