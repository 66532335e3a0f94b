/*
 * Builds a triangle mesh for every face of the input Breps by placing points in the face's
 * normalized (u,v) space, triangulating them in 2d with the Grasshopper Delaunay solver, and
 * rebuilding the triangles from the matching 3d points. solve runs one pass of stages whose lists
 * are all indexed by face number j, so each stage reads what earlier stages filled: face
 * duplication, border edge splitting and sampling, interior grid points, optional culling through
 * uniqueVertexIndexes, triangulation, triangle filtering and optional smoothing. Points and their
 * (u,v) parameters are kept in parallel lists, and a point's position in those lists becomes its
 * vertex index in both the 2d and the 3d mesh. Besides the meshes, solve returns a warning for
 * clamped smoothing inputs and an info text describing the settings.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Geometry;
using Grasshopper.Kernel.Geometry.Delaunay;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;
using Rhino.Geometry.Intersect;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace Quadaria.GHopper.Utilities.Mesher
{
    /// <summary>
    /// Meshes Brep faces by a 2d Delaunay triangulation in parameter space and remaps the result to 3d.
    /// </summary>
    public static class MeshBrepsDalrotra
    {
        #region reMesh

        /// <summary>
        /// Meshes every face of inputBrep and returns one mesh per face in remappedMeshes, in face
        /// order. inclusionPoints is extended in place with edge intersection points, so the
        /// caller's list grows. Apart from the info text, mMode only distinguishes zero from
        /// nonzero, and cullDist is the distance handed to uniqueVertexIndexes. Throws when a face
        /// collects fewer than three points.
        /// </summary>
        public static void solve(List<Brep> inputBrep,
                                    List<Point3d> inclusionPoints,
                                    double mResolution,
                                    int mMode,
                                    double refineEdgeResFactor,
                                    double cullDist,
                                    double tolerance,
                                    double smooth,
                                    int steps,
                                    out string warning,
                                    out string info,
                                    out List<Mesh> remappedMeshes)
        {

            warning = string.Empty;
            info = string.Empty;
            remappedMeshes = new List<Mesh>();
            // brInput holds one single-face Brep per input face; every later per-face list uses
            // the same index j into it.
            List<Brep> brInput = new List<Brep>();
            // brParUStart and brParVStart hold each face's approximate width and height, used to
            // size the planar parameter copy and the parameter mesh.
            List<double> brParUStart = new List<double>();
            List<double> brParVStart = new List<double>();
            List<Brep> brInputCopy = new List<Brep>();
            List<List<Point3d>> customPoints = new List<List<Point3d>>();
            List<List<Vector3d>> customPointsParams = new List<List<Vector3d>>();
            List<Point3d> brepEdgeVertices = new List<Point3d>();
            List<List<Vector3d>> insertPointsParams = new List<List<Vector3d>>();
            List<List<Point3d>> insertPointsCopy = new List<List<Point3d>>();
            List<List<Curve>> borderPolylines = new List<List<Curve>>();
            List<List<Curve>> nakedEdgeLines = new List<List<Curve>>();
            List<List<List<double>>> borderPointDivisionsAll = new List<List<List<double>>>();
            List<List<Curve>> borderPolylinesModified = new List<List<Curve>>();
            List<List<Point3d>> remapPts = new List<List<Point3d>>();
            List<List<Vector3d>> remapPtsParams = new List<List<Vector3d>>();
            List<Point3d> allPointsOnBrep = new List<Point3d>();
            List<List<Point3d>> surfaceRemappedAdd = new List<List<Point3d>>();
            List<List<Vector3d>> surfaceRemappedParamsAdd = new List<List<Vector3d>>();
            List<List<Point3d>> surfaceRemapped = new List<List<Point3d>>();
            List<List<Vector3d>> surfaceRemappedParams = new List<List<Vector3d>>();
            List<List<Face>> delaunayMesh = new List<List<Face>>();
            List<Mesh> insertMeshes = new List<Mesh>();
            List<string> infoShort = new List<string>();

            // Prepares all BrepFaces and creates and editable parameter space Brep to perform the 2d triangulation 
            for (int j = 0; j < inputBrep.Count; j++)
            {
                // Null Breps are skipped and the faces of the remaining Breps are concatenated, so
                // index j counts faces across all inputs rather than Breps.
                if (inputBrep[j] != null)
                {
                    List<Brep> brInputTemp = new List<Brep>();
                    for (int k = 0; k < inputBrep[j].Faces.Count; k++)
                    {
                        if (inputBrep[j] != null)
                        {
                            // Each face is duplicated into its own Brep with its trims, and both
                            // domains are set to [0,1]; later steps rely on this, because the same
                            // (u,v) is evaluated on this face and on its planar copy, and the
                            // sampling grid runs from 0 to 1.
                            Brep brep = inputBrep[j].Faces[k].DuplicateFace(true);
                            brep.Faces[0].SetDomain(0, new Interval(0, 1));
                            brep.Faces[0].SetDomain(1, new Interval(0, 1));
                            brInputTemp.Add(brep);
                        }
                    }
                    brInput.AddRange(brInputTemp);
                }
            }

            infoShort.Add("Creating Meshes for " + brInput.Count.ToString() + " BrepFaces\n\n");
            infoShort.Add("Target Mesh Resolution: " + (Math.Round(mResolution, 2)).ToString() + "\n");
            infoShort.Add("Edges are refined with: " + (Math.Round(refineEdgeResFactor, 2)).ToString() + " x Mesh Resolution\n");

            // Values other than 0, 1 and 2 add no text to the info output.
            switch (mMode)
            {
                case 0:
                    infoShort.Add("No Point Reduction (check Cull Mode)\n\n");
                    break;
                case 1:
                    infoShort.Add("Point Reduction is set to 'Leave One'\n");
                    infoShort.Add("Culling Points at distance < 0.5 * Mesh Resolution\n\n");
                    break;
                case 2:
                    infoShort.Add("Point Reduction is set to 'Average'\n");
                    infoShort.Add("Culling Points at distance < 0.5 * Mesh Resolution\n\n");
                    break;
            }

            // tries to get the UV extents of surfaces
            for (int j = 0; j < brInput.Count; j++)
            {
                brInput[j].Faces[0].DuplicateSurface().GetSurfaceSize(out double startU, out double startV);
                brParUStart.Add(startU);
                brParVStart.Add(startV);
            }

            // Prepares the rectangular parameter space Breps that will be used as reference for the 2d triangulation
            for (int j = 0; j < brInput.Count; j++)
            {
                // The corners span a rectangle in the world XY plane with the face's approximate
                // width and height, so distances in this plane keep the face's proportions; e.g. a
                // 10 x 2 face gives the rectangle from (0,0) to (10,2).
                Point3d gNodes_a = new Point3d(0, 0, 0);
                Point3d gNodes_b = new Point3d(brParUStart[j], 0, 0);
                Point3d gNodes_c = new Point3d(brParUStart[j], brParVStart[j], 0);
                Point3d gNodes_d = new Point3d(0, brParVStart[j], 0);

                Surface srf = NurbsSurface.CreateFromCorners(gNodes_a, gNodes_b, gNodes_c, gNodes_d);
                // Giving the rectangle the same [0,1] domains as the face makes a (u,v) on one
                // denote the same (u,v) on the other.
                srf.SetDomain(0, new Interval(0, 1));
                srf.SetDomain(1, new Interval(0, 1));
                // CopyTrimCurves puts the face's trim loops onto the rectangle, so the planar copy
                // has the same outline and holes in parameter space; this copy is what decides
                // later which Delaunay triangles are kept.
                Brep fullBrep = Brep.CopyTrimCurves(brInput[j].Faces[0], srf, 0.0001);
                brInputCopy.Add(fullBrep);
            }

            // Gets all Vertices of the Brep parameter Breps and calculates closest Property to define insert points
            for (int j = 0; j < brInputCopy.Count; j++)
            {
                // The vertices of the planar copy are mapped back to the 3d face through their
                // (u,v), adding the face's corner points with matching parameters to the point
                // set.
                List<Point3d> inPlusEdges = brInputCopy[j].DuplicateVertices().ToList();
                List<Vector3d> inPlusEdgesParams = new List<Vector3d>();
                List<Point3d> insertPointsModified = new List<Point3d>();
                for (int k = 0; k < inPlusEdges.Count; k++)
                {
                    brInputCopy[j].Faces[0].ClosestPoint(inPlusEdges[k], out double u, out double v);
                    insertPointsModified.Add(brInput[j].Faces[0].PointAt(u, v));
                    inPlusEdgesParams.Add(new Vector3d(u, v, 0));
                }
                insertPointsParams.Add(inPlusEdgesParams);
                insertPointsCopy.Add(insertPointsModified);
            }

            // Gets all the Border and Naked edges per Brep
            for (int j = 0; j < brInput.Count; j++)
            {
                // Edges with Naked valence go into borderLines and so into borderPolylines; all
                // other edges go into nakedLines and so into nakedEdgeLines. Later stages use both
                // lists under these names.
                List<Curve> borderLines = new List<Curve>();
                List<Curve> nakedLines = new List<Curve>();
                for (int k = 0; k < brInput[j].Edges.Count; k++)
                {
                    if (brInput[j].Edges[k].Valence == EdgeAdjacency.Naked)
                    {
                        borderLines.Add(brInput[j].Edges[k].DuplicateCurve());
                    }
                    else
                    {
                        nakedLines.Add(brInput[j].Edges[k].DuplicateCurve());
                    }
                }
                borderPolylines.Add(borderLines);
                nakedEdgeLines.Add(nakedLines);
            }

            // Gets the intersection Points of the inner edges with the border edges
            brepEdgeVertices = new List<Point3d>();
            for (int j = 0; j < brInput.Count; j++)
            {
                if (nakedEdgeLines[j].Count > 0)
                {
                    for (int k = 0; k < nakedEdgeLines[j].Count; k++)
                    {
                        // The edge is reparameterized to [0,1] and trimmed to [0.002,0.998] so
                        // that intersections at or very near its own ends are not collected, only
                        // crossings along its interior.
                        nakedEdgeLines[j][k].Domain = new Interval(0, 1);
                        Curve cTrue = nakedEdgeLines[j][k].Trim(new Interval(0.002, 0.998));
                        // Border edges of every face are tested, not only those of face j, with
                        // 1e-4 as both intersection and overlap tolerance.
                        for (int l = 0; l < borderPolylines.Count; l++)
                        {
                            for (int m = 0; m < borderPolylines[l].Count; m++)
                            {
                                var intPoints = Intersection.CurveCurve(cTrue, borderPolylines[l][m], 1 * Math.Pow(10, -4), 1 * Math.Pow(10, -4));
                                foreach (var item in intPoints)
                                {
                                    brepEdgeVertices.Add(new Point3d(item.PointA));
                                }
                            }
                        }
                    }
                }
            }
            // The intersection points go into the caller's inclusionPoints list itself, so they
            // become custom points for every face they lie on.
            inclusionPoints.AddRange(brepEdgeVertices);


            // For each face, the inclusion points lying within 1e-5 of it become its custom
            // points, stored with their (u,v) on the face; points on no face are simply not added
            // for it.
            for (int j = 0; j < brInput.Count; j++)
            {
                List<Point3d> customPt = new List<Point3d>();
                List<Vector3d> customPtParam = new List<Vector3d>();
                foreach (var boxPoint in inclusionPoints)
                {
                    Point3d closestBoxPoint = brInput[j].ClosestPoint(boxPoint);
                    if (closestBoxPoint.DistanceTo(boxPoint) < 0.00001)
                    {
                        customPt.Add(boxPoint);
                        brInput[j].Faces[0].ClosestPoint(boxPoint, out double closestU, out double closestV);
                        customPtParam.Add(new Vector3d(closestU, closestV, 0));
                    }
                }
                customPoints.Add(customPt);
                customPointsParams.Add(customPtParam);
            }

            // All face vertices are gathered, sorted and collapsed to unique positions; these,
            // together with the inclusion points, are where border edges get split.
            List<Point3d> allPointsOnBrepExt = new List<Point3d>();
            for (int j = 0; j < brInput.Count; j++)
            {
                allPointsOnBrepExt.AddRange(brInput[j].DuplicateVertices());
            }
            // Point3d sorts by X, then Y, then Z, so equal points end up next to each other before
            // the neighbour comparison below.
            allPointsOnBrepExt.Sort();

            int decimalPrecision = 4;
            int i = 0;
            // Neighbours whose X, Y and Z agree after rounding to 4 decimals count as duplicates;
            // the earlier one is removed and i is not advanced, so a run collapses to its last
            // member. E.g. (1.00001, 0, 0) and (1.00002, 0, 0) both round to (1, 0, 0) and only
            // the second stays. Points that round equal but are separated in the sort by another
            // point are not merged.
            while (i < allPointsOnBrepExt.Count - 1)
            {
                if (Math.Round(allPointsOnBrepExt[i].X, decimalPrecision) == Math.Round(allPointsOnBrepExt[i + 1].X, decimalPrecision))
                {
                    if (Math.Round(allPointsOnBrepExt[i].Y, decimalPrecision) == Math.Round(allPointsOnBrepExt[i + 1].Y, decimalPrecision))
                    {
                        if (Math.Round(allPointsOnBrepExt[i].Z, decimalPrecision) == Math.Round(allPointsOnBrepExt[i + 1].Z, decimalPrecision))
                        {
                            allPointsOnBrepExt.RemoveAt(i);
                        }
                        else { i++; }
                    }
                    else { i++; }
                }
                else { i++; }
            }

            allPointsOnBrep = new List<Point3d>();
            allPointsOnBrep.AddRange(allPointsOnBrepExt);
            allPointsOnBrep.AddRange(inclusionPoints);

            List<List<Curve>> borderPolylinesDivided = new List<List<Curve>>();
            // Each border edge is split wherever one of these points projects onto it away from
            // its ends, giving segments that end at every vertex and inclusion point on the edge.
            for (int j = 0; j < borderPolylines.Count; j++)
            {
                List<List<double>> borderPointDivisions = new List<List<double>>();
                List<Curve> borderLines = new List<Curve>();
                for (int k = 0; k < borderPolylines[j].Count; k++)
                {
                    List<double> borderPointDivisionsSingle = new List<double>();
                    foreach (Point3d point in allPointsOnBrep)
                    {
                        borderPolylines[j][k].Domain = new Interval(0, 1);
                        borderPolylines[j][k].ClosestPoint(point, out double tVal, 0.0001);
                        // A parameter is kept only when it is nonzero and the point lies more than
                        // 1e-3 from both curve ends, so no split happens at an end itself.
                        if (tVal != 0 && point.DistanceTo(borderPolylines[j][k].PointAtStart) > 1 * Math.Pow(10, -3) && point.DistanceTo(borderPolylines[j][k].PointAtEnd) > 1 * Math.Pow(10, -3))
                        {
                            borderPointDivisionsSingle.Add(tVal);
                        }
                    }
                    if (borderPointDivisionsSingle.Count > 0)
                    {
                        // Split returns the pieces between the collected parameters; with none
                        // collected the whole edge is kept as one piece.
                        borderLines.AddRange(borderPolylines[j][k].Split(borderPointDivisionsSingle));
                    }

                    else { borderLines.Add(borderPolylines[j][k]); }
                    borderPointDivisions.Add(borderPointDivisionsSingle);
                }
                borderPointDivisionsAll.Add(borderPointDivisions);
                borderPolylinesDivided.Add(borderLines);
            }

            // borderPolylinesModified is the same list object as borderPolylinesDivided, not a
            // copy, so curves added to one appear in the other, including while the next loop is
            // still scanning it.
            borderPolylinesModified = borderPolylinesDivided;

            List<List<Curve>> nakedEdgesToEmbed = new List<List<Curve>>();
            // Border segments of other faces whose midpoint projects onto face j within 1e-4 and
            // lands in its interior lie inside face j; they are added to face j's border list so
            // they get sampled as constraint points, and kept in nakedEdgesToEmbed[j] so smoothing
            // leaves vertices near them in place.
            for (int j = 0; j < brInput.Count; j++)
            {
                List<Curve> nakedCurvesToEmbed = new List<Curve>();
                for (int k = 0; k < brInput.Count; k++)
                {
                    if (k != j)
                    {
                        for (int l = 0; l < borderPolylinesDivided[k].Count; l++)
                        {
                            // Testing only the midpoint keeps segments that merely touch face j at
                            // one end from being embedded.
                            Point3d midPoint = borderPolylinesDivided[k][l].PointAtNormalizedLength(0.5);
                            brInput[j].Faces[0].ClosestPoint(midPoint, out double uVal, out double vVal);
                            Point3d brepPoint = brInput[j].Faces[0].PointAt(uVal, vVal);
                            if (brepPoint.DistanceTo(midPoint) < 0.0001)
                            {
                                if (brInput[j].Faces[0].IsPointOnFace(uVal, vVal) == PointFaceRelation.Interior)
                                {
                                    borderPolylinesModified[j].Add(borderPolylinesDivided[k][l]);
                                    nakedCurvesToEmbed.Add(borderPolylinesDivided[k][l]);
                                }
                            }
                        }
                    }
                }
                nakedEdgesToEmbed.Add(nakedCurvesToEmbed);
            }

            for (int j = 0; j < brInput.Count; j++)
            {
                List<Point3d> borderModPoints = new List<Point3d>();
                List<Vector3d> borderModParams = new List<Vector3d>();
                for (int k = 0; k < borderPolylinesModified[j].Count; k++)
                {
                    // The interval count is length / (mResolution * refineEdgeResFactor), rounded,
                    // at least 1; e.g. a segment of length 10 with mResolution 1 and factor 0.5
                    // gives 20 intervals and 21 points, ends included. A very short segment still
                    // yields both ends.
                    double normalizedStepCount = Math.Max(1, Math.Round(borderPolylinesModified[j][k].GetLength() / (mResolution * refineEdgeResFactor)));
                    double stepFrac = 0;
                    // Rounding to 4 decimals lets the last fraction pass when accumulated steps
                    // land slightly above 1, and Math.Min clamps it to exactly 1. Adjacent
                    // segments both emit their shared end point, so duplicates occur here and are
                    // joined by the weld later.
                    while (Math.Round(stepFrac, 4) <= 1)
                    {
                        Point3d divPoint = borderPolylinesModified[j][k].PointAtNormalizedLength((Math.Min(stepFrac, 1)));
                        borderModPoints.Add(divPoint);
                        brInput[j].Faces[0].ClosestPoint(divPoint, out double closestU, out double closestV);
                        borderModParams.Add(new Vector3d(closestU, closestV, 0));
                        stepFrac += 1 / normalizedStepCount;
                    }
                }
                remapPts.Add(borderModPoints);
                remapPtsParams.Add(borderModParams);
            }

            // Per face, interior points are laid on a regular (u,v) grid and boundary points along
            // the sides of the parameter square, then merged into surfaceRemappedAdd[j].
            for (int j = 0; j < brInput.Count; j++)
            {
                List<Point3d> pointsOnBrep = new List<Point3d>();
                List<Point3d> uvBoundaryPoints = new List<Point3d>();
                List<Vector3d> allPointsOnBrepParams = new List<Vector3d>();
                List<Vector3d> uvBoundaryPointsParams = new List<Vector3d>();
                Point3d dummyPointOnBrep = new Point3d();

                brInput[j].Faces[0].GetSurfaceSize(out double scaleU, out double scaleV);
                // Grid counts come from the face size over mResolution, rounded and at least 2;
                // e.g. a 10 x 3 face with mResolution 1 gives spacings 0.1 and 1/3, grid lines at
                // u = 0.1 to 0.9 and at v = 1/3 and 2/3. A direction at most 2.5 * mResolution
                // across gets a single line at 0.5.
                double testSpreadU = Math.Round(Math.Max(scaleU / mResolution, 2), 0);
                double testSpreadV = Math.Round(Math.Max(scaleV / mResolution, 2), 0);
                double spreadU = 1 / testSpreadU;
                double spreadV = 1 / testSpreadV;

                bool skipPointOnBrep = true;
                // The loops start one spacing in from 0 and stop one spacing before 1, with 0.0001
                // slack against accumulated rounding, so no grid point sits on a side of the
                // parameter square.
                for (double newU = spreadU; newU <= 1 - spreadU + 0.0001; newU += spreadU)
                {
                    for (double newV = spreadV; newV <= 1 - spreadV + 0.0001; newV += spreadV)
                    {
                        // Only grid points inside the trimmed face are used, and a point is
                        // dropped when it lies within 0.8 * mResolution of a custom point or of
                        // any of the face's border curves, embedded ones included, so grid points
                        // do not crowd the border samples.
                        if (brInput[j].Faces[0].IsPointOnFace(newU, newV) == PointFaceRelation.Interior)
                        {
                            dummyPointOnBrep = brInput[j].Faces[0].PointAt(newU, newV);

                            skipPointOnBrep = true;
                            foreach (Point3d cPoint in customPoints[j])
                            {
                                if (cPoint.DistanceTo(dummyPointOnBrep) < mResolution * 0.8) { skipPointOnBrep = false; break; }
                            }

                            if (skipPointOnBrep)
                            {
                                foreach (Curve curve in borderPolylinesModified[j])
                                {
                                    curve.ClosestPoint(dummyPointOnBrep, out double uCurveParam);
                                    Point3d curvePoint = curve.PointAt(uCurveParam);
                                    if (curvePoint.DistanceTo(dummyPointOnBrep) < mResolution * 0.8) { skipPointOnBrep = false; break; }
                                }
                            }

                            if (skipPointOnBrep)
                            {
                                pointsOnBrep.Add(dummyPointOnBrep);
                                allPointsOnBrepParams.Add(new Vector3d(newU, newV, 0));
                            }
                        }
                    }
                }

                // Each side of the parameter square is sampled for points that IsPointOnFace
                // reports as Boundary, that is, where the side is an actual edge of the face.
                PointFaceRelation param = PointFaceRelation.Boundary;
                List<double> sampleParams = new List<double> { 0.25, 0.5, 0.75 };
                // If the side v = 0 maps to distinct 3d points it is sampled at the grid spacing;
                // if the evaluations at 0, 0.5 and 1 all agree within 1e-4, the side collapses to
                // one point and only 0.25, 0.5 and 0.75 are tried.
                if (brInput[j].Faces[0].PointAt(0, 0).DistanceTo(brInput[j].Faces[0].PointAt(0.5, 0)) > 0.0001 || brInput[j].Faces[0].PointAt(0.5, 0).DistanceTo(brInput[j].Faces[0].PointAt(1, 0)) > 0.0001)
                {
                    for (double newU = spreadU; newU <= 1 - spreadU + 0.0001; newU += spreadU)
                    {
                        if (brInput[j].Faces[0].IsPointOnFace(newU, 0) == param)
                        {
                            uvBoundaryPoints.Add(brInput[j].Faces[0].PointAt(newU, 0));
                            uvBoundaryPointsParams.Add(new Vector3d(newU, 0, 0));
                        }
                    }
                }
                else
                {
                    for (int i_ = 0; i_ < sampleParams.Count; i_++)
                    {
                        if (brInput[j].Faces[0].IsPointOnFace(sampleParams[i_], 0) == param)
                        {
                            uvBoundaryPoints.Add(brInput[j].Faces[0].PointAt(sampleParams[i_], 0));
                            uvBoundaryPointsParams.Add(new Vector3d(sampleParams[i_], 0, 0));
                        }
                    }
                }

                // Same test and sampling for the side v = 1.
                if (brInput[j].Faces[0].PointAt(0, 1).DistanceTo(brInput[j].Faces[0].PointAt(0.5, 1)) > 0.0001 || brInput[j].Faces[0].PointAt(0.5, 1).DistanceTo(brInput[j].Faces[0].PointAt(1, 1)) > 0.0001)
                {
                    for (double newU = spreadU; newU <= 1 - spreadU + 0.0001; newU += spreadU)
                    {
                        if (brInput[j].Faces[0].IsPointOnFace(newU, 1) == param)
                        {
                            uvBoundaryPoints.Add(brInput[j].Faces[0].PointAt(newU, 1));
                            uvBoundaryPointsParams.Add(new Vector3d(newU, 1, 0));
                        }
                    }
                }
                else
                {
                    for (int i_ = 0; i_ < sampleParams.Count; i_++)
                    {
                        if (brInput[j].Faces[0].IsPointOnFace(sampleParams[i_], 1) == param)
                        {
                            uvBoundaryPoints.Add(brInput[j].Faces[0].PointAt(sampleParams[i_], 1));
                            uvBoundaryPointsParams.Add(new Vector3d(sampleParams[i_], 1, 0));
                        }
                    }
                }

                // Same test and sampling for the side u = 0, stepping in v.
                if (brInput[j].Faces[0].PointAt(0, 0).DistanceTo(brInput[j].Faces[0].PointAt(0, 0.5)) > 0.0001 || brInput[j].Faces[0].PointAt(0, 0.5).DistanceTo(brInput[j].Faces[0].PointAt(0, 1)) > 0.0001)
                {
                    for (double newV = spreadV; newV <= 1 - spreadV + 0.0001; newV += spreadV)
                    {
                        if (brInput[j].Faces[0].IsPointOnFace(0, newV) == param)
                        {
                            uvBoundaryPoints.Add(brInput[j].Faces[0].PointAt(0, newV));
                            uvBoundaryPointsParams.Add(new Vector3d(0, newV, 0));
                        }
                    }
                }
                else
                {
                    for (int i_ = 0; i_ < sampleParams.Count; i_++)
                    {
                        if (brInput[j].Faces[0].IsPointOnFace(0, sampleParams[i_]) == param)
                        {
                            uvBoundaryPoints.Add(brInput[j].Faces[0].PointAt(0, sampleParams[i_]));
                            uvBoundaryPointsParams.Add(new Vector3d(0, sampleParams[i_], 0));
                        }
                    }
                }

                // Same test and sampling for the side u = 1, stepping in v.
                if (brInput[j].Faces[0].PointAt(1, 0).DistanceTo(brInput[j].Faces[0].PointAt(1, 0.5)) > 0.0001 || brInput[j].Faces[0].PointAt(1, 0.5).DistanceTo(brInput[j].Faces[0].PointAt(1, 1)) > 0.0001)
                {
                    for (double newV = spreadV; newV <= 1 - spreadV + 0.0001; newV += spreadV)
                    {
                        if (brInput[j].Faces[0].IsPointOnFace(1, newV) == param)
                        {
                            uvBoundaryPoints.Add(brInput[j].Faces[0].PointAt(1, newV));
                            uvBoundaryPointsParams.Add(new Vector3d(1, newV, 0));
                        }
                    }
                }
                else
                {
                    for (int i_ = 0; i_ < sampleParams.Count; i_++)
                    {
                        if (brInput[j].Faces[0].IsPointOnFace(1, sampleParams[i_]) == param)
                        {
                            uvBoundaryPoints.Add(brInput[j].Faces[0].PointAt(1, sampleParams[i_]));
                            uvBoundaryPointsParams.Add(new Vector3d(1, sampleParams[i_], 0));
                        }
                    }
                }

                List<Point3d> uvBoundaryPointsRemain = new List<Point3d>();
                List<Vector3d> uvBoundaryPointsParamsRemain = new List<Vector3d>();
                // Side samples within 0.2 * mResolution of a Naked-valence edge in
                // borderPolylines[j] are dropped, since those edges are already sampled by the
                // border step; what remains lies on parts of the face boundary that are not such
                // edges.
                for (int k = 0; k < uvBoundaryPoints.Count; k++)
                {
                    skipPointOnBrep = true;
                    foreach (Curve nakedEdgeVertices in borderPolylines[j])
                    {
                        nakedEdgeVertices.ClosestPoint(uvBoundaryPoints[k], out double uNakedEdge);
                        Point3d nakedPoint = nakedEdgeVertices.PointAt(uNakedEdge);
                        if (nakedPoint.DistanceTo(uvBoundaryPoints[k]) < mResolution * 0.2)
                        {
                            skipPointOnBrep = false;
                            break;
                        }
                    }
                    if (skipPointOnBrep)
                    {
                        uvBoundaryPointsRemain.Add(uvBoundaryPoints[k]);
                        uvBoundaryPointsParamsRemain.Add(uvBoundaryPointsParams[k]);
                    }
                }

                uvBoundaryPoints = uvBoundaryPointsRemain;
                uvBoundaryPointsParams = uvBoundaryPointsParamsRemain;

                // Any mode other than 0 runs this step. For each index the kd-tree returns, the
                // point is projected onto the face again and collected into new lists, which then
                // replace pointsOnBrep and allPointsOnBrepParams. Both stay aligned.
                if (mMode != 0)
                {
                    // Only the interior grid points are culled; side samples, border samples and
                    // custom points are not passed to the kd-tree.
                    List<int> removePointsMinFit = uniqueVertexIndexes(pointsOnBrep, cullDist);
                    List<Point3d> culledPoints = new List<Point3d>();
                    List<Vector3d> culledParams = new List<Vector3d>();
                    foreach (var item in removePointsMinFit)
                    {
                        brInput[j].Faces[0].ClosestPoint(pointsOnBrep[item], out double uVal, out double vVal);
                        culledPoints.Add(brInput[j].Faces[0].PointAt(uVal, vVal));
                        culledParams.Add(new Vector3d(uVal, vVal, 0));
                    }
                    pointsOnBrep = culledPoints;
                    allPointsOnBrepParams = culledParams;
                }

                // Grid points come first and side samples second, in the same order in both lists,
                // which keeps points and parameters aligned.
                List<Point3d> remapPtsModifiedPoints = new List<Point3d>();
                remapPtsModifiedPoints.AddRange(pointsOnBrep);
                remapPtsModifiedPoints.AddRange(uvBoundaryPoints);

                List<Vector3d> remapPtsModifiedPointsParams = new List<Vector3d>();
                remapPtsModifiedPointsParams.AddRange(allPointsOnBrepParams);
                remapPtsModifiedPointsParams.AddRange(uvBoundaryPointsParams);

                surfaceRemappedAdd.Add(remapPtsModifiedPoints);
                surfaceRemappedParamsAdd.Add(remapPtsModifiedPointsParams);
            }

            // Custom points within 0.001 of a non-naked edge and on a side of the parameter square
            // get a second copy on the opposite side with the same 3d point: u = 0 maps to u = 1,
            // u = 1 to 0, v = 0 to 1 and v = 1 to 0. A point at (0, 0.4) thus also appears at (1,
            // 0.4), so both sides of the square carry it and welding later joins the two.
            for (int j = 0; j < brInput.Count; j++)
            {
                List<Point3d> borderPointsRemap = new List<Point3d>();
                List<Vector3d> borderPointsRemapParams = new List<Vector3d>();
                for (int k = 0; k < customPoints[j].Count; k++)
                {
                    if (nakedEdgeLines[j].Count > 0)
                    {
                        bool pointExist = false;
                        foreach (var curve in nakedEdgeLines[j])
                        {
                            // Setting the domain here changes the stored edge curve itself, which
                            // the projection below then uses.
                            curve.Domain = new Interval(0, 1);
                            curve.ClosestPoint(customPoints[j][k], out double tVal);
                            Point3d checkPointOnCurve = curve.PointAt(tVal);
                            if (checkPointOnCurve.DistanceTo(customPoints[j][k]) < 0.001)
                            {
                                pointExist = true;
                            }
                        }
                        if (pointExist)
                        {
                            double uVal = customPointsParams[j][k].X;
                            double vVal = customPointsParams[j][k].Y;
                            Point3d surfacePoint = new Point3d(customPoints[j][k]);
                            Vector3d vector = new Vector3d();
                            // Side membership is tested after rounding to 4 decimals, and points
                            // whose other parameter rounds to 0 or 1 at 3 decimals, the corners,
                            // get no copy.
                            if (Math.Round(uVal, 4) == 0 && Math.Round(vVal, 3) != 0 && Math.Round(vVal, 3) != 1)
                            {
                                vector = new Vector3d(1, vVal, 0);
                                borderPointsRemapParams.Add(vector);
                                borderPointsRemap.Add(surfacePoint);
                            }
                            if (Math.Round(uVal, 4) == 1 && Math.Round(vVal, 3) != 0 && Math.Round(vVal, 3) != 1)
                            {
                                vector = new Vector3d(0, vVal, 0);
                                borderPointsRemapParams.Add(vector);
                                borderPointsRemap.Add(surfacePoint);
                            }
                            if (Math.Round(vVal, 4) == 0 && Math.Round(uVal, 3) != 0 && Math.Round(uVal, 3) != 1)
                            {
                                vector = new Vector3d(uVal, 1, 0);
                                borderPointsRemapParams.Add(vector);
                                borderPointsRemap.Add(surfacePoint);
                            }
                            if (Math.Round(vVal, 4) == 1 && Math.Round(uVal, 3) != 0 && Math.Round(uVal, 3) != 1)
                            {
                                vector = new Vector3d(uVal, 0, 0);
                                borderPointsRemapParams.Add(vector);
                                borderPointsRemap.Add(surfacePoint);
                            }
                        }
                    }
                }
                customPoints[j].AddRange(borderPointsRemap);
                customPointsParams[j].AddRange(borderPointsRemapParams);
            }
            
            // The four groups are concatenated in the same order for points and parameters: grid
            // and side samples, border samples, custom points, planar-copy vertices. Index k
            // therefore names the same point in both lists, and k becomes the vertex index in the
            // triangulation and in both meshes.
            for (int j = 0; j < brInput.Count; j++)
            {
                List<Point3d> surfaceCache = new List<Point3d>();
                List<Vector3d> surfaceCacheParam = new List<Vector3d>();

                surfaceCache.AddRange(surfaceRemappedAdd[j]);
                surfaceCache.AddRange(remapPts[j]);
                surfaceCache.AddRange(customPoints[j]);
                surfaceCache.AddRange(insertPointsCopy[j]);

                surfaceCacheParam.AddRange(surfaceRemappedParamsAdd[j]);
                surfaceCacheParam.AddRange(remapPtsParams[j]);
                surfaceCacheParam.AddRange(customPointsParams[j]);
                surfaceCacheParam.AddRange(insertPointsParams[j]);

                surfaceRemapped.Add(surfaceCache);
                surfaceRemappedParams.Add(surfaceCacheParam);
            }

            List<Node2List> nodeListModified = new List<Node2List>();
            for (int j = 0; j < surfaceRemappedParams.Count; j++)
            {
                Node2List nodeList = new Node2List();
                Point3d p = new Point3d();
                // Each (u,v) is evaluated on the planar copy, so the 2d nodes use the face's width
                // and height rather than the unit square; e.g. (0.5, 0.5) on a 10 x 2 face becomes
                // node (5, 1), keeping triangle shapes close to those on the real face.
                for (int k = 0; k < surfaceRemappedParams[j].Count; k++)
                {
                    p = brInputCopy[j].Faces[0].PointAt(surfaceRemappedParams[j][k].X, surfaceRemappedParams[j][k].Y);
                    nodeList.Append(new Node2(p.X, p.Y));
                }
                nodeListModified.Add(nodeList);
            }

            for (int j = 0; j < brInput.Count; j++)
            {

                // A face with fewer than three points cannot be triangulated, and the exception
                // stops solve for all faces. The Delaunay solver below receives 0.1 * tolerance as
                // its second argument and triangulates the convex hull of the nodes, so its
                // triangles also cover holes and concave regions until they are filtered.
                if (surfaceRemappedParams[j].Count < 3) { throw new Exception("Insufficient points for triangulation"); }

                // Triangulate Points in 2D using Grasshopper Delaunay Function
                delaunayMesh.Add(Solver.Solve_Faces(nodeListModified[j], 0.1 * tolerance));
            }

            int cntFaces = 0;
            // Remap Mesh to 3D
            for (int j = 0; j < brInput.Count; j++)
            {
                if (surfaceRemappedParams[j].Count < 3) { return; }

                // mParams is the triangulation in scaled parameter space, with vertex k at (u *
                // width, v * height), and m3d uses the 3d point with the same index k.
                Mesh mParams = new Mesh();
                Mesh m3d = new Mesh();

                for (int k = 0; k < surfaceRemappedParams[j].Count; k++)
                {
                    // Vertices are set at consecutive indexes from 0, so the Delaunay indexes A, B
                    // and C refer directly to them.
                    mParams.Vertices.SetVertex(k, new Point3d(surfaceRemappedParams[j][k].X * brParUStart[j], surfaceRemappedParams[j][k].Y * brParVStart[j], 0));
                    m3d.Vertices.SetVertex(k, new Point3d(surfaceRemapped[j][k]));
                }

                int cnt = 0;
                for (int k = 0; k < delaunayMesh[j].Count; k++)
                {
                    Vector3d vertPS1 = surfaceRemappedParams[j][delaunayMesh[j][k].A];
                    Vector3d vertPS2 = surfaceRemappedParams[j][delaunayMesh[j][k].B];
                    Vector3d vertPS3 = surfaceRemappedParams[j][delaunayMesh[j][k].C];

                    // The triangle's centroid in (u,v) decides whether it lies on the face: only
                    // triangles whose centroid is Interior on the trimmed planar copy are kept,
                    // which removes triangles spanning holes or lying outside the trims.
                    double u = (((vertPS1 / 3) + (vertPS2 / 3) + (vertPS3 / 3)).X);
                    double v = (((vertPS1 / 3) + (vertPS2 / 3) + (vertPS3 / 3)).Y);
                    Vector3d vert3D1 = new Vector3d(surfaceRemapped[j][delaunayMesh[j][k].A]);
                    Vector3d vert3D2 = new Vector3d(surfaceRemapped[j][delaunayMesh[j][k].B]);
                    Vector3d vert3D3 = new Vector3d(surfaceRemapped[j][delaunayMesh[j][k].C]);
                    // Half the cross product length is the 3d triangle area; triangles at or below
                    // 1e-6 are dropped, e.g. three samples from a collapsed side that all map to
                    // one 3d point give area 0.
                    double triangleArea = 0.5 * (Vector3d.CrossProduct(vert3D1 - vert3D2, vert3D1 - vert3D3)).Length;

                    if ((brInputCopy[j].Faces[0].IsPointOnFace((u), (v))) == PointFaceRelation.Interior && triangleArea > 1 * Math.Pow(10, -6))
                    {
                        // cnt numbers only the kept faces, so face indexes stay contiguous.
                        mParams.Faces.SetFace(cnt, delaunayMesh[j][k].A, delaunayMesh[j][k].B, delaunayMesh[j][k].C);
                        m3d.Faces.SetFace(cnt, delaunayMesh[j][k].A, delaunayMesh[j][k].B, delaunayMesh[j][k].C);
                        cnt++;
                    }
                }
                mParams.Normals.ComputeNormals();

                insertMeshes.Add(mParams);

                // Weld with an angle of π joins vertices at the same location whatever the normal
                // angle, so duplicated segment ends and the opposite-side copies added earlier
                // become shared vertices.
                m3d.Weld(Math.PI);
                m3d.Normals.ComputeNormals();
                // When the face is reversed relative to its surface, the mesh built from surface
                // parameters is flipped so its normals match the face.
                if (brInput[j].Faces.Count > 0 && brInput[j].Faces[0].OrientationIsReversed)
                {
                    m3d.Flip(true, true, true);
                }

                remappedMeshes.Add(m3d);
                cntFaces += m3d.Faces.Count;
            }

            // smooth is clamped to [0,1] and steps to at least 0; each correction overwrites
            // warning, so only the last message is reported.
            if (smooth < 0)
            {
                warning = "Invalid Input. Mesh Smoothing Steps must be between 0 and 1";
                smooth = 0;
            }
            if (smooth > 1)
            {
                warning = "Invalid Input. Mesh Smoothing Steps must be between 0 and 1";
                smooth = 1;
            }
            if (steps < 0)
            {
                warning = "Invalid Input. Mesh Smoothing Step Count must be larger or equal 0";
                steps = 0;
            }

            // Smoothing runs only when both values are positive; smooth 0 or steps 0 leaves the
            // meshes as remapped.
            if (smooth > 0 && steps > 0)
            {
                for (int j = 0; j < remappedMeshes.Count; j++)
                {
                    List<List<int>> neighbourIndexes = new List<List<int>>();
                    // Positions are copied into a list and moved there; the mesh itself is written
                    // only on the last step.
                    List<Point3d> remeshedBrepPoints = new List<Point3d>(remappedMeshes[j].Vertices.ToPoint3dArray());
                    List<bool> nakedEdgeStatus = new List<bool>(remappedMeshes[j].GetNakedEdgePointStatus());
                    List<bool> isStatusTrue = new List<bool>();
                    // Neighbours and a fixed flag are gathered once per vertex before smoothing; a
                    // vertex is fixed when it lies within 0.001 of a custom point or within 0.1 *
                    // mResolution of an edge embedded from another face.
                    for (int l = 0; l < remeshedBrepPoints.Count; l++)
                    {
                        List<int> connectedVertexIndex = new List<int>(remappedMeshes[j].Vertices.GetConnectedVertices(l));
                        neighbourIndexes.Add(connectedVertexIndex);

                        bool isTrue = false;
                        foreach (Point3d customPoint in customPoints[j])
                        {
                            Point3d vecInModified = remeshedBrepPoints[l];
                            if (vecInModified.DistanceTo(customPoint) <= 0.001)
                            {
                                isTrue = true;
                            }
                        }

                        if (nakedEdgesToEmbed[j].Count > 0)
                        {
                            foreach (var curve in nakedEdgesToEmbed[j])
                            {
                                curve.ClosestPoint(remeshedBrepPoints[l], out double tVal);
                                Point3d checkPointOnCurve = curve.PointAt(tVal);
                                if (checkPointOnCurve.DistanceTo(remeshedBrepPoints[l]) < mResolution * 0.1)
                                {
                                    isTrue = true;
                                }
                            }
                        }
                        isStatusTrue.Add(isTrue);
                    }

                    for (int i_ = 0; i_ < steps; i_++)
                    {
                        for (int l = 0; l < remeshedBrepPoints.Count; l++)
                        {
                            // Naked-edge vertices and fixed vertices never move, which keeps the
                            // mesh outline and the constraint lines in place.
                            if (!nakedEdgeStatus[l] && !isStatusTrue[l])
                            {
                                Vector3d netMove = new Vector3d(0, 0, 0);
                                for (int k = 0; k < neighbourIndexes[l].Count; k++)
                                {
                                    // netMove is smooth times the vertex minus the mean of its
                                    // listed neighbours, so the vertex moves that fraction of the
                                    // way toward the mean. E.g. a vertex at (0,0,0) with
                                    // neighbours (2,0,0) and (0,2,0) and smooth 0.5 gets netMove
                                    // (-0.5,-0.5,0) and moves to (0.5,0.5,0), halfway to (1,1,0).
                                    // Updates happen in place, so later vertices in the same step
                                    // already see moved neighbours.
                                    netMove += (new Vector3d((remeshedBrepPoints[l] - remeshedBrepPoints[neighbourIndexes[l][k]]) / neighbourIndexes[l].Count)) * smooth;
                                }
                                remeshedBrepPoints[l] -= netMove;
                                if (i_ == steps - 1)
                                {
                                    // On the last step the moved point is pulled back onto the
                                    // face with Brep.ClosestPoint before it is stored, since the
                                    // averaged position can leave a curved surface.
                                    remappedMeshes[j].Vertices.SetVertex(l, brInput[j].ClosestPoint(remeshedBrepPoints[l]));
                                }
                            }
                        }
                    }
                }
            }


            // The info lines are joined without separators; each already carries its own line
            // breaks.
            info = string.Join(string.Empty, infoShort.ToArray());

            // With no faces at all the info text is replaced, and remappedMeshes stays empty.
            if (brInput.Count == 0) { info = "No Breps loaded..."; }
        }
        // end solve
        //--------------------------------------------------------------

        // Vertex Culling 
        public static List<int> uniqueVertexIndexes(List<Point3d> points, double LTol)
        {
            // Returns the indexes produced by the kd-tree's order call with LTol as its distance;
            // solve keeps exactly the points at these indexes, in the returned order, and discards
            // the rest. Empty input returns an empty list before any tree is built.
            if (points.Count == 0) { return new List<int>(); }

            // create kd-tree
            feb.NKDTree kdtEPts = new feb.NKDTree(points.Count);
            foreach (Point3d pti in points)
                kdtEPts.insert(pti.X, pti.Y, pti.Z);

            feb.VectIndexes pind = kdtEPts.order(LTol);

            // The returned indexes are used by solve directly as positions in its grid point list.
            List<int> removePointIndexes = new List<int>(pind.Count);
            removePointIndexes.AddRange(pind);
            return removePointIndexes;
        }

        #endregion
    }
}
