using System;
using System.Collections.Generic;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System.Collections.Specialized;
using System.Linq;
using Grasshopper.GUI.Gradient;
using Quadaria.Elements;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;

namespace Quadaria.GHopper.Utilities
{
  /// <summary>
  /// Some utilities for dealing with Rhino user dictionaries.
  /// </summary>
  public static class UserDictUtilities
  {
    /// <summary>
    /// Collects user strings from Grasshopper goos.
    /// </summary>
    public static IEnumerable<NameValueCollection> CollectUserStrings<T>(IEnumerable<GH_GeometricGoo<T>> gooList)
      where T : GeometryBase
    {
      foreach (var goo in gooList)
      {
        yield return GetUserStrings(goo);
      }
    }

    /// <summary>
    /// Gets user strings from a geometric element's value or, if empty,
    /// from the Rhino document with the corresponding GUID.
    /// </summary>
    /// <typeparam name="T">Geometry type</typeparam>
    /// <param name="goo">The goo dressed element.</param>
    /// <returns>User strings</returns>
    public static NameValueCollection GetUserStrings<T>(GH_GeometricGoo<T> goo)
      where T : GeometryBase
    {
      // Geometry user strings take precedence; the referenced Rhino object is consulted only when
      // there are none.
      var userStringsFromGooValue = GetUserStrings(goo.Value);
      if (userStringsFromGooValue == null || userStringsFromGooValue.Count == 0)
      {
        return GetUserStringsFromRhinoDoc(goo);
      }

      return userStringsFromGooValue;
    }

    /// <summary>
    /// Gets user strings from a geometry instance.
    /// </summary>
    /// <param name="geometryBase">Geometry.</param>
    /// <returns>User strings, or null, if the geometry is null or its
    /// user dictionary is empty.</returns>
    public static NameValueCollection GetUserStrings(GeometryBase geometryBase)
    {
      if (geometryBase == null)
        return null;
      // An empty user-data list returns null, not an empty collection, and callers must handle
      // null.
      if (geometryBase.UserData.Count == 0)
        return null;

      return geometryBase.GetUserStrings();
    }

    /// <summary>
    /// Gets user strings from the Rhino document.
    /// </summary>
    /// <param name="goo">The IGH_GeometricGoo instance</param>
    /// <returns>User strings, or null, if the given goo has no reference,
    /// or the geometry referenced is not present in the document.</returns>
    public static NameValueCollection GetUserStringsFromRhinoDoc(IGH_GeometricGoo goo)
    {
      // Only referenced geometry has a Rhino object to look up; internalised geometry yields null.
      if (goo == null || !goo.IsReferencedGeometry)
      {
        return null;
      }

      Guid id = goo.ReferenceID;
      if (id == Guid.Empty)
     {
        return null;
      }

      // The lookup always goes to the active Rhino document, so a reference into another document
      // gives null.
      var rObj = RhinoDoc.ActiveDoc.Objects.Find(id);
      if (rObj == null)
      {
        return null;
      }

      return rObj.Attributes.GetUserStrings();
    }
  }
}
