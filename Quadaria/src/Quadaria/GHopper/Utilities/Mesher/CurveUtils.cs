/*
 * Helpers for meshing curves: a tolerance test for whether a point lies on a curve, a division of
 * a curve into parameters spaced by a refinement field sampled at each placed point, and a split
 * that falls back to the whole curve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities.Mesher
{
  public static class CurveUtils
  {
    public static bool IsPointOnCurve 
      (Curve curve, Point3d point, double epsilon = 1e-3)
    {
      if (curve == null)
        return false;

      curve.ClosestPoint(point, out double t);
      // The point is projected to its closest curve point, and the gap between the two must be
      // under epsilon.
      return curve.PointAt(t).DistanceTo(point) < epsilon;
    }

    public static List<double> DivideCurveByRefinement 
      ( Curve curve, MeshRefinement refinement, bool includeEndpoints = true) 
    {
      if (curve == null)
        return new List<double>();

      double minDist = 0.01;
      double epsilon = refinement.density * 0.5;

      var destParams = new List<double>();
      double curveLength = curve.GetLength();
      // The first division sits one field step from the start, so the start parameter itself
      // appears only through includeEndpoints.
      double cumulDist = refinement.GetValueAt(curve.PointAtStart);

      while (cumulDist < curveLength) 
      {
        if (!curve.LengthParameter(cumulDist, out double destT))
          break;

        destParams.Add(destT);
        var destPoint = curve.PointAt(destT);
        double segmentLength = 
          Math.Max(refinement.GetValueAt(destPoint), minDist);
        cumulDist += segmentLength;
      }

      int destCount = destParams.Count();
      if (destCount > 0) 
      {
        // This drops a sliver tail: with density 1, epsilon is 0.5, so a last division 0.3 from
        // the end is removed.
        if (curve.GetLength(new Interval(destParams[destCount - 1], curve.Domain.T1)) < epsilon)
          destParams.RemoveAt(destCount - 1);
      }

      if (includeEndpoints) 
      {
        destParams.Insert(0, curve.Domain.T0);
        destParams.Add(curve.Domain.T1);
      }

      return destParams;
    }

    public static Curve[] SplitSafe(Curve curve, IEnumerable<double> ts)
    {
      if (curve == null)
        return new Curve[0];

      var curves = curve.Split(ts);
      // When Split yields no pieces, the original curve is returned as the single piece.
      return curves.Length == 0 ? new[] { curve } : curves;
    }
  }
}
