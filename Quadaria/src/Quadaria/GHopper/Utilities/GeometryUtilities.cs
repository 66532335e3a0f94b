/*
 * Builds a wireframe of a Brep as Grasshopper goo. Every boundary loop becomes a curve, each
 * spherical face adds three great circles, and each cylindrical face adds its two end circles
 * joined by four straight lines. Faces of any other kind contribute only through their loops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities
{
  public static class GeometryUtilities
  {
    public static List<IGH_GeometricGoo> ToCurves(Brep geom)
    {
      var geoms = new List<IGH_GeometricGoo>();

      geoms.AddRange(geom.Loops.Select(l => new GH_Curve(l.To3dCurve())).ToList());

      foreach (var surface in geom.Surfaces)
      {
        Sphere sphere;
        if (surface.TryGetSphere(out sphere))
        {
          // Each circle lies in a plane through the sphere's centre whose normal is the X, Y or Z
          // axis.
          geoms.AddRange(new[] {Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis}
            .Select(dir => new GH_Circle(new Circle(new Plane(sphere.Center, dir), sphere.Radius))).Cast<IGH_GeometricGoo>());
          continue;
        }
        Cylinder cylinder;
        if (!surface.TryGetCylinder(out cylinder)) { continue; }

        var c0 = cylinder.CircleAt(cylinder.Height1);
        // End circles sit at Height1 and Height2 along the cylinder axis.
        var c1 = cylinder.CircleAt(cylinder.Height2);
        geoms.AddRange(new[] {c0, c1}.Select(c => new GH_Circle(c)).Cast<IGH_GeometricGoo>());

        for (var x = 0; x < 4; x++)
        {
          // x from 0 to 3 gives angles 0, π/2, π and 3π/2, so the four lines are spaced a quarter
          // turn apart around the axis.
          var param = x / 4.0 * 2 * Math.PI;
          var p0 = c0.PointAt(param);
          var p1 = c1.PointAt(param);
          geoms.Add(new GH_Line(new Line(p0, p1)));
        }
      }
      return geoms;
    }
  }
}
