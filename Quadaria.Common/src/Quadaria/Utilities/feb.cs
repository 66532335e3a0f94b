/*
 * Converts between Quadaria geometry and load types and the feb native wrapper types. ToFeb builds
 * feb vectors, points and load orientations, and ToSynoRo turns feb vectors and coordinate systems
 * back into Point3, Vector3 and CoordinateSystem3. The single-value and VectReal overloads write
 * their cMemOwn flag to swigCMemOwn on the new wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using feb;
using Quadaria.Geometry;
using Quadaria.Loads;


namespace Quadaria.Utilities
{
  public static class ToFeb
  {
    public static feb.Load.loadOrientation ToFebLoadOrientation(this LoadOrientation loadOrientation)
    {
      switch (loadOrientation)
      {
        case LoadOrientation.global:
          return feb.Load.loadOrientation.global;

        case LoadOrientation.local:
          return feb.Load.loadOrientation.local;

        case LoadOrientation.proj:
          return feb.Load.loadOrientation.proj;
      }

      // Any value outside the three mapped cases falls back to local orientation.
      return feb.Load.loadOrientation.local;
    }

    public static VectReal Convert(this IEnumerable<double> reals, bool cMemOwn)
    {
      return new VectReal(reals.ToList()) {swigCMemOwn = cMemOwn};
    }

    public static Vec3d ConvertToFebVec3d(this Point3 point, bool cMemOwn)
    {
      return new Vec3d(point.X, point.Y, point.Z) {swigCMemOwn = cMemOwn};
    }


    public static Vec3d ConvertToFebVec3d(this Vector3 vector, bool cMemOwn)
    {
      return new Vec3d(vector.X, vector.Y, vector.Z) {swigCMemOwn = cMemOwn};
    }


    public static Vec3d ConvertToFebVec3d(this Vector3 vector)
    {
      // swigCMemOwn keeps whatever default the Vec3d constructor gives it.
      return new Vec3d(vector.X, vector.Y, vector.Z);
    }


    public static VectVec3d ConvertToFebVecVec3d(this IEnumerable<Point3> points, bool cMemOwn)
    {
      // Each element wrapper is made with swigCMemOwn set to false.
      return new VectVec3d(points.Select(i => i.ConvertToFebVec3d(false)));
    }


    public static VectVec3d ConvertToFebVecVec3d(this IEnumerable<Vector3> vectors, bool cMemOwn)
    {
      return new VectVec3d(vectors.Select(i => i.ConvertToFebVec3d(false)));
    }
  }


  internal static class ToSynoRo
  {
    public static Point3 ToPoint3(this Vec3d vector)
    {
      return new Point3(vector.x(), vector.y(), vector.z());
    }


    public static Vector3 Convert(this Vec3d vector)
    {
      return new Vector3(vector.x(), vector.y(), vector.z());
    }


    /// <summary>
    /// The given origin becomes the system's point, and axes 0, 1 and 2 become its three axis
    /// vectors in that order.
    /// </summary>
    public static CoordinateSystem3 Convert(this CooSys coordinateSystem, Vec3d origin)
    {
      return new CoordinateSystem3(
        new Point3(origin.Convert()),
        coordinateSystem.axis(0).Convert(),
        coordinateSystem.axis(1).Convert(),
        coordinateSystem.axis(2).Convert());
    }
  }
}
