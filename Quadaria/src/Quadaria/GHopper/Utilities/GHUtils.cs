/*
 * Static helpers for Grasshopper components that turn goo items and Rhino geometry into Quadaria
 * geometry types, build geometry selections from mixed inputs, merge runtime messages and reset
 * cached singletons. Each convert overload checks the item's exact runtime type and returns false
 * rather than throwing, so callers can try one overload after another. createSelection relies on
 * this and tries the overloads in a fixed order for each item. Numeric input goes through
 * convert_double, which also accepts strings holding numbers or arithmetic expressions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Materials;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.Models;
using Quadaria.Licenses;
using Rhino.Geometry;
using Eto.Forms;
using Quadaria.CrossSections;
using Quadaria.Materials;


namespace Quadaria.GHopper.Utilities
{
  public partial class GHUtils
  {
    /// <summary>
    /// Curves shorter than this are treated as a single degenerate segment by GetLineInput.
    /// </summary>
    private const double LimitLength = 1e-10;
    /// <summary>
    /// Splits a curve into straight Line3 pieces; a polyline with n points yields n-1 lines, and a
    /// linear curve that is not a polyline yields one chord from start to end.
    /// </summary>
    public static IEnumerable<Line3> GetLineInput(Curve curve, double maxAngleRadians, double tolerance, double minEdgeLength)
    {
      if (curve == null)
      {
        throw new ArgumentNullException(nameof(curve));
      }
      var results = new List<Line3>();

      if (curve.GetLength() < LimitLength)
      {
        results.Add(new Line3(ToSynoRo.Convert(curve.PointAtStart), ToSynoRo.Convert(curve.PointAtEnd)));
        return results;
      }
      // Polylines are checked before IsLinear, so a straight polyline keeps all of its segments
      // instead of collapsing to one chord.
      if (curve.TryGetPolyline(out var polyline))
      {
        results.AddRange(polyline.GetSegments().Select(i => ToSynoRo.Convert(i)));
      }
      else if (!curve.IsLinear())
      {
        // Convert in a polyline that is within the deviation limit of the
        // input curve.
        PolylineCurve curve1 = curve.ToPolyline(0, 0, maxAngleRadians, 0.1, 0, tolerance, minEdgeLength, 0, true);
        // Consecutive sample points become lines, starting at 1 so each line joins point i-1 to
        // point i.
        for (int i = 1; i < curve1.PointCount; i++)
        {
          Line3 ell = new Line3(ToSynoRo.Convert(curve1.Point(i - 1)), ToSynoRo.Convert(curve1.Point(i)));
          results.Add(ell);
        }
      }
      else
      {
        results.Add(new Line3(ToSynoRo.Convert(curve.PointAtStart), ToSynoRo.Convert(curve.PointAtEnd)));
      }
      return results;
    }

    /// <summary>
    /// Reads the cross-section list from the Default_CroSec_Table singleton, which
    /// ClearAllSingletons resets.
    /// </summary>
    public static List<GH_CrossSection> readDefaultCrosecTable()
    {
      return Default_CroSec_Table.Instance.gh_crosecs;
    }

    public static List<GH_CrossSection> readDefaultCrosecTable_prior_to_250912()
    {
      return Default_CroSec_Table_prior_to_250912.Instance.gh_crosecs;
    }

    /// <summary>
    /// Reads a number through convert_double and truncates it toward zero, so 2.7 gives 2 and -2.7
    /// gives -2.
    /// </summary>
    public static bool convert(IGH_Goo item, ref int value)
    {
      if (item == null)
        return false;
      double dVal = 0.0;
      if (convert_double(item, ref dVal))
      {
        value = (int)dVal;
        return true;
      }
      else
        return false;
    }

    public static bool convert(IGH_Goo item, ref double value)
    {
      return convert_double(item, ref value);
    }

    /// <summary>
    /// Accepts exactly GH_Vector, GH_Point or GH_Plane, using the plane's origin for GH_Plane;
    /// subclasses and other goo return false and leave value unchanged.
    /// </summary>
    public static bool convert(
      IGH_Goo item,
      ref Point3 value)
    {
      if (item == null)
        return false;
      Rhino.Geometry.Vector3d vector;
      if (item.GetType() == typeof (GH_Vector))
      {
        item.CastTo<Rhino.Geometry.Vector3d>(out vector);
        value = new Point3(ToSynoRo.Convert(vector));
        return true;
      }
      Rhino.Geometry.Point3d point3d;
      if (item.GetType() == typeof (GH_Point))
      {
        item.CastTo<Rhino.Geometry.Point3d>(out point3d);
        value = new Point3(ToSynoRo.Convert(point3d));
        return true;
      }
      if (item.GetType() != typeof (GH_Plane))
        return false;
      Plane plane;
      item.CastTo<Plane>(out plane);
      value = new Point3(ToSynoRo.Convert(plane.Origin));
      return true;
    }

    /// <summary>
    /// Delegates to the Vector3 overload, so it accepts the same types and assigns value only on
    /// success.
    /// </summary>
    public static bool convert(
      IGH_Goo item,
      ref Vector3? value)
    {
      if (item == null)
        return false;
      Vector3 vector = new Vector3();
      if (!convert(item, ref vector))
        return false;
      value = new Vector3?(vector);
      return true;
    }

    /// <summary>
    /// A GH_Point is read as the vector from the origin to that point; planes are not accepted
    /// here, unlike the Point3 overload.
    /// </summary>
    public static bool convert(
      IGH_Goo item,
      ref Vector3 value)
    {
      if (item == null)
        return false;
      if (item.GetType() == typeof (GH_Vector))
      {
        Rhino.Geometry.Vector3d vector;
        item.CastTo<Rhino.Geometry.Vector3d>(out vector);
        value = new Vector3(ToSynoRo.Convert(vector));
        return true;
      }
      if (item.GetType() != typeof (GH_Point))
        return false;
      Rhino.Geometry.Point3d point3d;
      item.CastTo<Rhino.Geometry.Point3d>(out point3d);
      value = new Vector3(ToSynoRo.Convert(point3d));
      return true;
    }

    public static bool convert(
      IGH_Goo item,
      ref Line3 value)
    {
      if (item == null)
        return false;
      if (!(item.GetType() == typeof (GH_Line)))
        return false;
      Line line;
      item.CastTo<Line>(out line);
      value = ToSynoRo.Convert(line);
      return true;
    }

    public static bool convert(
      IGH_Goo item,
      ref Curve value)
    {
      if (item == null)
        return false;
      if (!(item.GetType() == typeof (GH_Curve)))
        return false;
      Curve curve;
      item.CastTo<Curve>(out curve);
      value = curve;
      return true;
    }

    public static bool convert(
      IGH_Goo item,
      ref Rhino.Geometry.Surface value)
    {
      if (item == null)
        return false;
      if (!(item.GetType() == typeof (GH_Surface)))
        return false;
      Rhino.Geometry.Surface surface;
      item.CastTo<Rhino.Geometry.Surface>(out surface);
      value = surface;
      return true;
    }

    public static bool convert(
      IGH_Goo item,
      ref Rhino.Geometry.Brep value)
    {
      if (item == null)
        return false;
      if (!(item.GetType() == typeof (GH_Brep)))
        return false;
      Rhino.Geometry.Brep brep;
      item.CastTo<Rhino.Geometry.Brep>(out brep);
      value = brep;
      return true;
    }

    public static bool convert(
      IGH_Goo item,
      ref Plane3 value)
    {
      if (item == null)
        return false;
      if (!(item.GetType() == typeof (GH_Plane)))
        return false;
      Plane plane = new Plane();
      item.CastTo<Plane>(out plane);
      value = ToSynoRo.Convert(plane);
      return true;
    }

    public static bool convert(IGH_Goo item, ref string value)
    {
      if (item == null)
        return false;
      if (!(item.GetType() == typeof(GH_String)))
        return false;
      value = ((GH_String)item).Value;
      return true;
    }

    public static bool convert(IGH_Goo item, ref FemMaterial value)
    {
      if (item == null)
        return false;
      if (!(item.GetType() == typeof (GH_FemMaterial)))
        return false;
      value = ((GH_FemMaterial) item).Value;
      return true;
    }

    /// <summary>
    /// Sorts each non-null item into a label, plane or surface bucket, then builds at most one
    /// selection per bucket, in the order brep, plane, surface. The try order matters: a string is
    /// tested first, then plane, line, curve, surface and finally brep, and any item matching none
    /// of these throws ArgumentException.
    /// </summary>
    public static (List<IGeometrySelection> selections, List<string> shellLabels) createSelection(
      Model model, List<IGH_Goo> selectingGeometry)
    {
      var shellLabels = new List<string>();
      var selections = new List<IGeometrySelection>();
      var solids = new List<Rhino.Geometry.Brep>();
      var planes = new List<Rhino.Geometry.Plane>();
      var surfaces = new List<Rhino.Geometry.Surface>();

      // These variables are reused across iterations; each successful convert overwrites them
      // before use.
      string sLabel = string.Empty;
      Rhino.Geometry.Brep rhinoBrep = null;
      Plane3 karPlane3 = null;
      Line3 karLine3 = new Line3();
      Curve rhinoCurve = new LineCurve();
      Rhino.Geometry.Surface rhinoSurf = null;
      foreach (IGH_Goo item in selectingGeometry.Where<IGH_Goo>(item => item != null))
      {
        if (GHUtils.convert(item, ref sLabel))
        {
          sLabel = StringUtil.RemoveInvisibleChars(sLabel);
          if (!string.IsNullOrEmpty(sLabel))
            shellLabels.Add(sLabel);
        }
        else if (GHUtils.convert(item, ref karPlane3))
        {
          planes.Add(ToRhino.Convert(karPlane3));
        }
        else if (GHUtils.convert(item, ref karLine3))
        {
          // The plane passes through the line's start, with normal tangent × Z, so it contains
          // both the line and the vertical direction. A vertical line gives a zero cross product,
          // and whether that plane is kept rests on IsValid.
          Plane3 plane = new Plane3(karLine3.PointAtStart, Vector3.Cross(karLine3.Tangent, Vector3.UnitZ));
          if (plane.IsValid)
            planes.Add(ToRhino.Convert(plane));
        }
        else if (GHUtils.convert(item, ref rhinoCurve))
        {
          Plane3 plane = new Plane3(ToSynoRo.Convert(rhinoCurve.PointAtStart), Vector3.Cross(ToSynoRo.Convert(rhinoCurve.TangentAtStart), Vector3.UnitZ));
          if (plane.IsValid)
            planes.Add(ToRhino.Convert(plane));
        }
        else if (GHUtils.convert(item, ref rhinoSurf))
        {
          surfaces.Add(rhinoSurf);
        }
        else
        {
          if (!GHUtils.convert(item, ref rhinoBrep))
            throw new ArgumentException(
              $"Could not convert {item} to string, brep, line, curve or surface.");

          // A closed solid goes to the inside-brep selection; an open brep contributes its
          // surfaces instead.
          if (rhinoBrep.IsSolid)
            solids.Add(rhinoBrep);
          else
            surfaces.AddRange(rhinoBrep.Surfaces);
        }
      }

      if (solids.Count != 0)
        selections.Add(new InsideBrep(solids, model));

      if (planes.Count != 0)
        selections.Add(new InsidePlane(planes, model, 1E-08));

      if (surfaces.Count != 0)
        selections.Add(new InsideSurface(surfaces, model, 1E-06));

      return (selections, shellLabels);
    }

    public static void issueWarning(string msg)
    {
      Rhino.RhinoApp.WriteLine("--- Quadaria: WARNING ---");
      Rhino.RhinoApp.WriteLine(msg);
      Rhino.RhinoApp.WriteLine("---");
    }

    /// <summary>
    /// Joins two messages with a newline; an empty first message returns msg2 alone, so "" and "b"
    /// give "b", while "a" and "b" give "a\nb".
    /// </summary>
    public static string AddMessage(string msg1, string msg2)
    {
      return msg1 != string.Empty ? msg1 + "\n" + msg2 : msg2;
    }

    /// <summary>
    /// Returns the more severe of two levels, ranked Error, Warning, Remark, Blank; for example
    /// Remark and Warning give Warning.
    /// </summary>
    public static GH_RuntimeMessageLevel AddMessageLevel(
      GH_RuntimeMessageLevel level1,
      GH_RuntimeMessageLevel level2)
    {
      return level1 == GH_RuntimeMessageLevel.Error ? level1 : (level2 == GH_RuntimeMessageLevel.Error ? level2 : (level1 == GH_RuntimeMessageLevel.Warning ? level1 : (level2 == GH_RuntimeMessageLevel.Warning ? level2 : (level1 == GH_RuntimeMessageLevel.Remark ? level1 : (level2 == GH_RuntimeMessageLevel.Remark ? level2 : GH_RuntimeMessageLevel.Blank)))));
    }

    public static BoundingBox GetBoundingBox(
      Quadaria.GHopper.Models.GH_Model model,
      List<GH_Mesh> meshes = null,
      List<GH_Curve> curves = null)
    {
      // Preview geometry is created before model.Boundingbox is read.
      model.CreatePreviewGeometry();
      BoundingBox boundingBox = model.Boundingbox;
      // Null mesh or curve lists are skipped; each item's box is unioned into the local copy that
      // is returned.
      var ghMeshes = meshes;
      if (ghMeshes != null)
      {
        foreach (GH_Mesh ghMesh in ghMeshes)
          boundingBox.Union(ghMesh.Boundingbox);
      }
      List<GH_Curve> ghCurveList = curves;
      if (ghCurveList != null)
      {
        foreach (GH_Curve ghCurve in ghCurveList)
          boundingBox.Union(ghCurve.Boundingbox);
      }
      return boundingBox;
    }

    /// <summary>
    /// Forces the License type to initialize; a TypeInitializationException means it could not
    /// load, which is reported in a message box and then rethrown as an Exception before the
    /// expiration test runs.
    /// </summary>
    public static void TestSupportExpiration(string componentName)
    {
      try
      {
        // Trigger static constructor
        License.getLicense("", "").unload(); 
        License.getLicense("", ""); 
      }
      catch (TypeInitializationException)
      {
        MessageBox.Show(LicenseUtil.MissingQuadariaDllMsg, MessageBoxType.Information);
        throw new Exception(LicenseUtil.MissingQuadariaDllMsg);
      }

      Utils.TestSupportExpiration(componentName);
    }

    /// <summary>
    /// Accepts GH_Number directly and widens GH_Integer to double. A GH_String is tried in turn as
    /// a Grasshopper number cast, an invariant-culture parse and finally a DataTable expression, so
    /// "2*3" gives 6.
    /// </summary>
    private static bool convert_double(IGH_Goo item, ref double value)
    {
      if (item == null)
        return false;
      if (item.GetType() == typeof(GH_Number))
      {
        value = ((GH_Number)item).Value;
        return true;
      }
      if (item.GetType() == typeof(GH_Integer))
      {
        value = (double)((GH_Integer)item).Value;
        return true;
      }
      if (item.GetType() == typeof(GH_String))
      {
        try
        {
          // First try to convert to double
          var conv = new GH_Number();
          if (conv.CastFrom(item))
          {
            value = conv.Value;
            return true;
          }

          // Try to minimize locale dependent conversion issues
          if (double.TryParse(((GH_String)item).Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value)) 
            return true;

          // Eval string, e.g. ((3+2)/2)*2 = 5
          var input = ((GH_String)item).Value;
          value = Convert.ToDouble(new DataTable().Compute(input, null));
          return true;
        }
        catch
        {
          // Any exception while converting the string, including an expression DataTable cannot
          // evaluate, ends in false.
          return false;
        }
      }
      else
        return false;
    }

    /// <summary>
    /// Drops the cached unit, material and cross-section singletons, reloads the cached ini values
    /// and then refreshes the component texts with a null document.
    /// </summary>
    public static void ClearAllSingletons()
    {
      UnitsConversionFactory.ClearSingleton();
      Material_Default.ClearSingleton();
      CroSec_Default.ClearSingleton();
      Default_Material_Table_220.ClearSingleton();
      Default_Material_Table.ClearSingleton();
      Default_CroSec_Table.ClearSingleton();
      IniConfigData.IniConfig.InitializeCachedValues();
      UpdateComponentTexts.OfDocument(null);
    }
  }
}
