/*
 * Splits breps into single-face breps and builds a flat counterpart of each face from its trim
 * curves on the world XY plane, then compares and aligns those pairs and builds per-brep polyline
 * lists. SingleFaceBrepList keeps a face and its flat brep only when both are usable, and it keeps
 * the two lists index-aligned. MapIsomorphicBrepTrims and DoBrepsTrimsMatch compare trims by
 * sampled points. TransferTrimDomains and the two face-domain methods copy intervals between
 * breps. MakeUVBrepPolylinesSimple fills a shared PolylineBuildContext and walks each split
 * curve's brep indices through a SplitCurveContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Collections;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;

namespace Quadaria.GHopper.Utilities.Mesher
{
  public static partial class UVGeometry
  {
    
        /// <summary>
        /// returns the indices of the trims of toBrep that correspond to the 
        /// trims in fromBrep based on sample points
        /// </summary>
        public static List<int> MapIsomorphicBrepTrims(Brep fromBrep, Brep toBrep, out Exception error)
        {
            // With no trims on either side there is nothing to match, so the error is set and an
            // empty list returned; on every other path error is assigned too, null or not.
            if (fromBrep.Trims.Count == 0 || toBrep.Trims.Count == 0)
            {
                error = new Exception("Breps contain no Trims");
                return new List<int>();
            }

            // Samples use normalized parameters, so a trim with domain [2,6] is sampled at 3, 4
            // and 5.
            double[] paramsToQuery = { 0.25, 0.5, 0.75 };
            var fromTrimsPoints = 
                fromBrep.Trims.Select(
                    trim => paramsToQuery.Select(d => trim.Domain.ParameterAt(d))
                                        .Select(d => trim.PointAt(d)).ToList()).ToList();
            var toTrimsPoints =
                toBrep.Trims.Select(
                    trim => paramsToQuery.Select(d => trim.Domain.ParameterAt(d))
                                        .Select(d => trim.PointAt(d)).ToList()).ToList();

            // This result is discarded, and it indexes toTrimsPoints by fromBrep's trim index, so
            // only the trim indices present in both breps are read.
            fromTrimsPoints.Take(toTrimsPoints.Count).Select(
                (points, t) => points.Select((point, p) => point.DistanceToSquared(toTrimsPoints[t][p])).Aggregate(0.0, (x, y) => x + y)).ToList();
            // distances[t][k] sums the squared gaps between from-trim t and to-trim k, pairing
            // samples by order, so a reversed copy of a trim scores high rather than zero.
            var distances = fromBrep.Trims.Select(
                (trim, t) => toTrimsPoints.Select(
                    points => points.Select((point, p) => point.DistanceToSquared(fromTrimsPoints[t][p])).Aggregate(0.0, (x, y) => x + y)).ToList()).ToList();
            // Each from-trim's row goes through NumberUtils.MinimumIndex, and the index it returns
            // is the to-trim reported for it; nothing here stops two rows from picking the same
            // to-trim.
            var result = distances.Select(NumberUtils.MinimumIndex).ToList();
            var maximumSquaredDifference = distances.Select((trimDistances, i) => trimDistances[result[i]]).ToList().Max();
            // The threshold applies to the summed squares, so a total of 0.09 passes; the message
            // reports its square root, and the mapping is returned even when the error is set.
            error = maximumSquaredDifference > 0.1 ? new Exception($"Brep and UV Brep's trims are not isomorphic by a {Math.Sqrt(maximumSquaredDifference)} difference") : null;
            return result;
        }

        public static bool PointsEquivalent(Point3d p1, Point3d p2, double ep = 0.001)
        {
            // Comparing squares avoids a square root: the default ep of 0.001 means a squared
            // distance below 1e-6.
            return p1.DistanceToSquared(p2) < ep * ep;
        }


        public static bool DoBrepsTrimsMatch(Brep brep, Brep uvBrep)
        {
            // Trims are paired by index, so equal counts are required and trim order must agree.
            if(brep.Trims.Count != uvBrep.Trims.Count)
            {
                return false;
            }
            
            for(int i = 0; i < brep.Trims.Count; i++)
            {
                var trim = brep.Trims[i];
                var uvTrim = uvBrep.Trims[i];
                // Start, domain midpoint and end must each lie within 0.001; the first mismatch
                // ends the check.
                if(!PointsEquivalent(trim.PointAtStart, uvTrim.PointAtStart, 0.001))
                {
                    return false;
                }
                if (!PointsEquivalent(trim.PointAt(trim.Domain.Mid), uvTrim.PointAt(uvTrim.Domain.Mid), 0.001))
                {
                    return false;
                }
                if (!PointsEquivalent(trim.PointAtEnd, uvTrim.PointAtEnd, 0.001))
                {
                    return false;
                }
            }
            return true;
        }

        public static void TransferTrimDomains(Brep fromBrep, Brep toBrep)
        {
            // The check runs before any change, so on a count mismatch toBrep is left untouched.
            if(toBrep.Trims.Count != fromBrep.Trims.Count)
            {
                throw new Exception("trim counts do not match");
            }

            for (int i = 0; i < toBrep.Trims.Count; i++)
            {
                // Copies by index, so trim i of both breps must be the same trim.
                toBrep.Trims[i].Domain =
                    new Interval(fromBrep.Trims[i].Domain.T0, fromBrep.Trims[i].Domain.T1);
            }
        }

        /// <summary>
        /// Reads and writes only Faces[0], which fits the single-face breps from
        /// SingleFaceBrepList; both breps need at least one face.
        /// </summary>
        public static void TransferFaceDomainToFaceDomain(Brep fromBrep, Brep toBrep)
        {
            var u0 = fromBrep.Faces[0].Domain(0).T0;
            var v0 = fromBrep.Faces[0].Domain(1).T0;
            var u1 = fromBrep.Faces[0].Domain(0).T1;
            var v1 = fromBrep.Faces[0].Domain(1).T1;
            toBrep.Faces[0].SetDomain(0, new Interval(u0, u1));
            toBrep.Faces[0].SetDomain(1, new Interval(v0, v1));
        }
        /// <summary>
        /// Same as the face version, but the interval is set on toBrep's first underlying surface.
        /// </summary>
        public static void TransferFaceDomainToSurfaceDomain(Brep fromBrep, Brep toBrep)
        {
            var u0 = fromBrep.Faces[0].Domain(0).T0;
            var v0 = fromBrep.Faces[0].Domain(1).T0;
            var u1 = fromBrep.Faces[0].Domain(0).T1;
            var v1 = fromBrep.Faces[0].Domain(1).T1;
            toBrep.Surfaces[0].SetDomain(0, new Interval(u0, u1));
            toBrep.Surfaces[0].SetDomain(1, new Interval(v0, v1));
        }

        public static (List<Brep> fromBreps, List<Brep> allUVBreps) SingleFaceBrepList(
            List<Brep> inputBreps,
            UVProjectionMethod uvProjectionMethod = UVProjectionMethod.Project,
            double epsilon = 0.001)
        {
            // Null inputs are skipped, and each face of every brep becomes its own brep via
            // DuplicateFace.
            var allFaceBreps = inputBreps.Where(brep => brep != null)
                                         .SelectMany(brep => brep.Faces, (brep, face) => face.DuplicateFace(true)).ToList();

            // Used when the projection method is anything other than Project; it builds the plane
            // from the trim curves on WorldXY.
            var createPlanarBrep = new Func<Brep, Brep>(brep =>
            {
                var trimCurves = 
                    brep.Trims.Select(trim => trim.DuplicateCurve()).ToList();
                // Each copied curve gets its trim's domain, so parameters on the flat brep match
                // the original trims.
                for (int i = 0; i < trimCurves.Count; i ++)
                {
                    trimCurves[i].Domain = new Interval(brep.Trims[i].Domain.T0, brep.Trims[i].Domain.T1);
                }
                var uvBrep = Brep.CreateTrimmedPlane(
                   Plane.WorldXY,
                   trimCurves);
                    
                if (uvBrep == null)
                {
                    return null;
                }
                // Drops inner loops, leaving only the outer boundary.
                uvBrep.RemoveHoles(0.001);

                return uvBrep;
            });

            Func<Brep, Brep> createTrimmedPlane = new Func<Brep, Brep>(brep =>
            {
                var trimCurves = brep.Trims.Select(trim => trim.DuplicateCurve()).ToList();
                for (int i = 0; i < trimCurves.Count; i++)
                {
                    trimCurves[i].Domain = new Interval(brep.Trims[i].Domain.T0, brep.Trims[i].Domain.T1);
                }
                // Only the first planar brep is used.
                var uvBreps = Brep.CreatePlanarBreps(trimCurves, epsilon);
                if (uvBreps == null)
                {
                    return null;
                }
                // When the trims already agree the brep is returned as built; otherwise the face
                // domain is copied over first.
                if (DoBrepsTrimsMatch(brep, uvBreps[0]))
                {
                    return uvBreps[0];
                }

                TransferFaceDomainToFaceDomain(brep, uvBreps[0]);
                return uvBreps[0];
            });

            var allUVBreps = allFaceBreps.Select(uvProjectionMethod == UVProjectionMethod.Project ? createTrimmedPlane : createPlanarBrep).ToList();

            // A pair is kept only if the surface size is known, neither width nor height is zero,
            // and a flat brep was built; filtering both lists with the same mask keeps index i
            // paired.
            var isValid = allFaceBreps.Select((brep, i) =>
                brep.Faces[0].GetSurfaceSize(out var width, out var height) && width != 0 &&
                height != 0 && allUVBreps[i] != null).ToList();

            return (allFaceBreps.Where((_, i) => isValid[i]).ToList(), allUVBreps.Where((_, i) => isValid[i]).ToList());
        }



            public static List<List<Polyline>> MakeUVBrepPolylinesSimple(
            List<Brep> breps,
            List<Brep> uvBreps,
            List<Curve> splitCurves,
            List<List<int>> splitCurvesBreps,
            List<List<double>> splitCurvesPolylinePointParams,
            out List<List<Point3d>> outSplitCurvesPolylinePoints)
            {
                var context = new PolylineBuildContext();
                context.splitCurves = splitCurves;
                context.breps = breps;
                context.uvBreps = uvBreps;
                context.splitCurvesPolylinePoints = splitCurvesPolylinePointParams.Select(context.PolylinePointsAtParams).ToList();



                // One empty polyline list per brep, indexed like breps.
                context.uvBrepPolylines = context.breps.Select(_ => new List<Polyline>()).ToList();

                var curveContext = new SplitCurveContext();
                curveContext.Context = context;
                for (curveContext.CurveIndex = 0; curveContext.CurveIndex < context.splitCurves.Count; curveContext.CurveIndex++)
                {
                    // splitCurvesBreps needs an entry for each split curve; the loop counter is
                    // curveContext.CurveIndex itself, so the current curve travels with the
                    // context that receives each (brep index, position) pair.
                    splitCurvesBreps[curveContext.CurveIndex].Select((b, i) => new IndexedValue<int, int>(b, i)).ToList().ForEach(curveContext.AddBrepPolyline);
                }
                outSplitCurvesPolylinePoints = context.splitCurvesPolylinePoints;
                return context.uvBrepPolylines;
            }
            
        }
    }
