/*
 * Splits every input Brep into single faces and meshes each face by Delaunay triangulation in a
 * flat copy of its UV space, then maps the triangles back onto the face's 3D points. SolveInstance
 * runs one long pipeline over parallel per-face lists that all share the brepFaces index. Trim
 * curves are split at Brep vertices and inclusion points. Vertices are gathered from edge
 * divisions, a clipped interior grid, UV-border points, inclusion points and corners, each kept in
 * both 3D and UV so one triangle index addresses both. Triangles outside the trimmed face or near
 * zero area are dropped, the result is welded, optionally Laplacian-smoothed with pinned vertices,
 * and returned with a timing log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;

using Grasshopper.Kernel.Geometry;
using Grasshopper.Kernel.Geometry.Delaunay;


using Quadaria.Utilities; 
using Quadaria.Parabolic2;
using Quadaria.Utilities.GUI;


namespace Quadaria.Utilities.GUI
{
    /// <summary>
    /// Grasshopper component with seven inputs (Breps, inclusion points, resolution, edge factor,
    /// point reduction, smoothing step and iterations) and two outputs (welded meshes and an info
    /// string).
    /// </summary>
    public class Component_MeshBreps : GH_Component
    {
        /// <summary>
        /// Registers under category Quadaria, subcategory Utilities, with identical name and
        /// nickname.
        /// </summary>
        public Component_MeshBreps() : base("Mesh Breps", "Mesh Breps", "Meshes multiple Breps. Allows to include manifold edges and points.", "Quadaria", "Utilities") { }
        
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The converter is used here only for its unitB label in the resolution description;
            // SolveInstance builds its own converter to turn the entered value into base units.
            UnitsConversionFactory BF_Conv = UnitsConversionFactories.Conv();
            UnitConversion BF_m = BF_Conv.m();
            
            // Registration order matters: SolveInstance reads every input except the first by
            // position (1 to 6), so reordering these calls changes what each index means.
            pManager.AddBrepParameter("Brep", "Brep", "Breps or surfaces to mesh", GH_ParamAccess.list);
            Params.Input[0].Optional = true;
            
            pManager.AddPointParameter("Inclusion Points", "IPts", "Points to include into the mesh", GH_ParamAccess.list);
            Params.Input[1].Optional = true;
            
            pManager.AddNumberParameter("Mesh Resolution", "MRes", "Target mesh size " + BF_m.unitB, GH_ParamAccess.item, 1);
            Params.Input[2].Optional = true;
            
            pManager.AddNumberParameter("Edge Refinement Factor", "ERef", "Resolution refinement at Brep edges.", GH_ParamAccess.item, 0.67);
            Params.Input[3].Optional = true;
            
            pManager.AddBooleanParameter("Point Reduction", "PRed", "Optional reduction of points at narrowing UV-spaces. Disabling point reduction results in a much faster output but mesh vertices may have a greater difference of density", GH_ParamAccess.item, false);            
            // Defaults to 0, so smoothing stays off unless a step is given, even though iterations
            // default to 5.
            pManager.AddNumberParameter("Smoothing Step Size", "SStep", "Smoothing step size for each iteration ('0' means no smoothing)\nNote that mesh smoothing can result self-overlapping meshes at inclusion points!", GH_ParamAccess.item, 0);
            Params.Input[5].Optional = true;            
            pManager.AddIntegerParameter("Smoothing Iterations", "SIter", "Smoothing iterations ('0' means no smoothing)\nNote that mesh smoothing can result self-overlapping meshes at inclusion points!", GH_ParamAccess.item, 5);
            Params.Input[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Receives the welded meshes, one per Brep face, in face order.
            pManager.Register_MeshParam("Mesh", "Mesh", "Output Mesh", GH_ParamAccess.list);
            pManager.Register_StringParam("Info", "Info", "Output stats", GH_ParamAccess.item);

        }

        /// <summary>
        /// Reads and clamps the inputs, then runs the whole pipeline in one pass; the stopwatch
        /// splits timing into vertex generation, triangulation and smoothing for the Info output.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Stopwatch stopwatch = new Stopwatch();
            int calctime = 0;
            stopwatch.Start();

            UnitsConversionFactory BF_Conv = UnitsConversionFactories.Conv();
            UnitConversion BF_m = BF_Conv.m();


            List<Rhino.Geometry.Brep> rhBreps = new List<Brep>();
            DA.GetDataList<Brep>("Brep", rhBreps);
            List<Point3d> inclusionPoints = new List<Point3d>();
            // This list grows during the solve, because crossings of seam edges with exterior
            // edges are appended to it further down.
            DA.GetDataList<Point3d>(1, inclusionPoints);
            double meshSize = 1.0;
            DA.GetData(2, ref meshSize);
            // Clamping happens after conversion, so the 0.05 floor is in base units, not in the
            // units the user typed.
            meshSize = BF_m.toBase(meshSize);
            if (meshSize < 0.05)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid Input. Mesh resulution must be larger than 0.05." );
                meshSize = 0.05;
            }
            
            // Only modes 0 and 1 can be set from the boolean input; mode 1 turns on the reduction
            // of interior grid points further down.
            int cullMode = 0;
            bool cullPoints = false;
            DA.GetData(4, ref cullPoints);
            if (cullPoints)
            {
                cullMode = 1;
            }

            // The value is clamped to [0.1, 1] and scales the spacing of division points along
            // trim curves, so a factor of 0.5 puts edge points twice as close as the target
            // resolution.
            double edgeRefineMulty = (2.0 / 3.0);
            DA.GetData(3, ref edgeRefineMulty);
            if (edgeRefineMulty < 0.1)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid Input. Edge Refinement Factor must be larger than 0.1. Get best result at 0.666");
                edgeRefineMulty = 0.1;
            }
            if (edgeRefineMulty > 1)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid Input. Edge Refinement Factor must be smaller than or equal to 1.0. Get best result at 0.666");
                edgeRefineMulty = 1.0;
            }


            // Passed to Utils.uniqueVertexIndexes when point reduction is on; a resolution of 1.0
            // gives 0.5.
            double cullPointDistance = meshSize * 0.5;

            // Every per-face list below is indexed like brepFaces, and each point list is paired
            // with a _uv list whose entries match it position by position; the triangulation
            // relies on that pairing.
            List<Rhino.Geometry.Brep> brepFaces = new List<Brep>();
            List<double> breps_u = new List<double>();
            List<double> breps_v = new List<double>();
            List<Rhino.Geometry.Brep> uvSpaces = new List<Brep>();
            List<List<Point3d>> cornerPoints = new List<List<Point3d>>();
            List<List<Vector3d>> cornerPoints_uv = new List<List<Vector3d>>();

            List<Point3d> intersectPoints = new List<Point3d>();
            List<List<Point3d>> smallestPoisCloud = new List<List<Point3d>>();
            List<List<Vector3d>> smallestPoisCloud_uv = new List<List<Vector3d>>();

            List<List<Curve>> extEdges = new List<List<Curve>>();
            List<List<Curve>> intEdges = new List<List<Curve>>();


            List<List<List<double>>> edgeSegments = new List<List<List<double>>>();
            List<List<Curve>> finalTrimCurves = new List<List<Curve>>();
            List<List<Point3d>> edgePoints = new List<List<Point3d>>();
            List<List<Vector3d>> edgePoints_uv = new List<List<Vector3d>>();

            List<List<Point3d>> intersectPoints_active = new List<List<Point3d>>();
            List<List<Vector3d>> intersectPoints_uv_active = new List<List<Vector3d>>();

            List<List<Point3d>> meshVerticies = new List<List<Point3d>>();
            List<List<Vector3d>> meshVerticies_uv = new List<List<Vector3d>>();

            List<List<Grasshopper.Kernel.Geometry.Delaunay.Face>> faces = new List<List<Grasshopper.Kernel.Geometry.Delaunay.Face>>();

            List<Mesh> delaunayMesh = new List<Mesh>();
            List<Mesh> delaunayMeshWelded = new List<Mesh>();

            List<string> infoLog = new List<string>();


            // Divide Surface->ExposedBrepFaces
            for (int i = 0; i < rhBreps.Count; i++)
            {
                // Null Breps are skipped, so face indices count only faces of non-null inputs.
                if (rhBreps[i] != null)
                {
                    List<Brep> individualBrepFaces = new List<Brep>();
                    for (int j = 0; j < rhBreps[i].Faces.Count; j++)
                    {
                        if (rhBreps[i] != null)
                        {
                            // Each face is copied into its own single-face Brep so Faces[0] always
                            // refers to it; forcing the domain to [0,1] in both directions lets
                            // every later step use normalized parameters, e.g. 0.5 is always the
                            // middle of the parameter range.
                            Brep singleBrepFace = rhBreps[i].Faces[j].DuplicateFace(true); 
                            singleBrepFace.Faces[0].SetDomain(0, new Interval(0.0, 1.0)); //Set Domain instead of computing it
                            singleBrepFace.Faces[0].SetDomain(1, new Interval(0.0, 1.0));
                            individualBrepFaces.Add(singleBrepFace);
                        }
                    }
                    brepFaces.AddRange(individualBrepFaces);
                }
            }
            
            // Log lines are concatenated without separators at the end, so each one carries its
            // own line breaks.
            infoLog.Add("Creating Meshes for " + brepFaces.Count + " BrepFaces\n\n");
            infoLog.Add("Target Mesh Resolution: " + Math.Round(meshSize,2) + "\n");
            infoLog.Add("Edges are refined with: " + Math.Round(edgeRefineMulty,2) + " x Mesh Resolution\n");
            switch (cullMode)
            {
                case 0:
                    infoLog.Add("No Point Reduction (check Cull Mode)\n\n");
                    break;
                case 1:
                    infoLog.Add("Point Reduction is set to 'Leave One'\n");
                    infoLog.Add("Culling Points at distance < 0.5 * Mesh Resolution\n\n");
                    break;
                case 2:
                    infoLog.Add("Point Reduction is set to 'Average'\n");
                    infoLog.Add("Culling Points at distance < 0.5 * Mesh Resolution\n\n");
                    break;
            }




            // Create a single U,V-Rectangle for each BrepFace
            for (int i = 0; i < brepFaces.Count; i++)
            {
                // GetSurfaceSize gives an approximate width and height of the surface; these sizes
                // scale the flat UV rectangle so triangulation keeps roughly the face's aspect
                // ratio.
                brepFaces[i].Faces[0].DuplicateSurface().GetSurfaceSize(out double u_bSm, out double v_bSm);   // DuplicateSurface->GetSurfaceSize
                breps_u.Add(u_bSm);
                breps_v.Add(v_bSm);
            }
            for (int i = 0; i < brepFaces.Count; i++)  // Create RectanlgeTrim
            {
                Point3d p0 = new Point3d(0.0, 0.0, 0.0);
                Point3d p1 = new Point3d(breps_u[i], 0.0, 0.0);
                Point3d p2 = new Point3d(breps_u[i], breps_v[i], 0.0);
                Point3d p3 = new Point3d(0.0, breps_v[i], 0.0);
                // The rectangle spans [0,u] x [0,v] in the XY plane; after its domain is reset to
                // [0,1], a parameter pair (s,t) maps to the point (s*u, t*v), using the same
                // parameters as the face.
                Surface rectangleTrim = NurbsSurface.CreateFromCorners(p0, p1, p2, p3);
                rectangleTrim.SetDomain(0, new Interval(0.0, 1.0));
                rectangleTrim.SetDomain(1, new Interval(0.0, 1.0));
                
                // Turn face into XY Trim for UV mapping.
                Brep brepTmp = Brep.CopyTrimCurves(brepFaces[i].Faces[0], rectangleTrim, 0.0001);
                // uvSpaces[i] carries face i's trim loops on the flat rectangle, so its
                // IsPointOnFace later tells whether a UV location lies inside the trimmed region.
                uvSpaces.Add(brepTmp);
            }
            


            // Compute Corner PointCloud
            for (int i = 0; i < uvSpaces.Count; i++)
            {
                // Vertices of the flat copy are projected back to parameters and evaluated on the
                // real face, giving the 3D corners together with their UV pair.
                List<Point3d> corners = uvSpaces[i].DuplicateVertices().ToList();
                List<Vector3d> corners_uv = new List<Vector3d>();
                List<Point3d> corners_t = new List<Point3d>();
                for (int j = 0; j < corners.Count; j++)  // Brep.ClosestPoint->Surface.ClosestPoint
                {
                    double cp_u;
                    double cp_v;
                    uvSpaces[i].Faces[0].ClosestPoint(corners[j], out cp_u, out cp_v);
                    corners_t.Add(brepFaces[i].Faces[0].PointAt(cp_u, cp_v));  // BrepFace.ClosestPoint->Surface.ClosestPoint
                    corners_uv.Add(new Vector3d(cp_u, cp_v, 0.0));
                }
                cornerPoints_uv.Add(corners_uv);
                cornerPoints.Add(corners_t);
            }


            // Create Trim CurveCollection
            for (int j = 0; j < brepFaces.Count; j++)
            {
                List<Curve> outerCrv = new List<Curve>();
                List<Curve> innerCrv = new List<Curve>();
                for (int i = 0; i < brepFaces[j].Edges.Count; i++)
                {
                    // On a single-face Brep an edge that is not naked is used by two trims of that
                    // same face, as on the seam of a closed surface; such edges go to intEdges and
                    // all others to extEdges.
                    if (brepFaces[j].Edges[i].Valence == EdgeAdjacency.Naked)
                    {
                        outerCrv.Add(brepFaces[j].Edges[i].DuplicateCurve());
                    }
                    else
                    {
                        innerCrv.Add(brepFaces[j].Edges[i].DuplicateCurve());
                    }
                }
                extEdges.Add(outerCrv);
                intEdges.Add(innerCrv);
            }

                


            // Finds where a seam-type edge of any face crosses an exterior edge of any face; those
            // crossings become extra inclusion points so the mesh gets a vertex there.
            List<Point3d> testPoints = new List<Point3d>();
            for (int i = 0; i < brepFaces.Count; i++)
            {
                if (intEdges[i].Count > 0)
                {
                    for (int j = 0; j < intEdges[i].Count; j++) 
                    {
                        intEdges[i][j].Domain = new Interval(0, 1);
                        // Trimming 0.2 percent off each end of the normalized domain keeps the
                        // edge's own endpoints, which touch exterior edges, from counting as
                        // crossings.
                        Curve edgeConver = intEdges[i][j].Trim(new Interval(0.002, 0.998));
                        for (int k = 0; k < extEdges.Count; k++)
                        {
                            for (int n = 0; n < extEdges[k].Count; n++)
                            {
                                CurveIntersections intersections = Intersection.CurveCurve(edgeConver, extEdges[k][n], 0.0001, 0.0001);
                                if (intersections.Count > 0)
                                {
                                    foreach (var item in intersections)
                                    {
                                        // PointA lies on the trimmed edge; every hit is kept,
                                        // repeats included.
                                        testPoints.Add(new Point3d(item.PointA));
                                    }
                                }
                            }

                        }
                    }
                }
            }

            inclusionPoints.AddRange(testPoints);


            // Create smallestPointCloud, all mesh vertices have to correlate with a Surface->Point3d
            for (int i = 0; i < brepFaces.Count; i++)
            {
                Surface tmpFace = brepFaces[i].Faces[0].DuplicateSurface();
                tmpFace.SetDomain(0, new Interval(0.0, 1.0));
                tmpFace.SetDomain(1, new Interval(0.0, 1.0));
                List<Point3d> incl_clean = new List<Point3d>();
                List<Vector3d> incl_clean_uv = new List<Vector3d>();
                foreach (var incPoint in inclusionPoints)
                {
                    
                    // A point belongs to face i only if it lies within 0.00001 of the Brep in 3D;
                    // its UV then comes from projecting onto the face.
                    Point3d cp = brepFaces[i].ClosestPoint(incPoint);
                    if (cp.DistanceTo(incPoint) < 0.00001)  // Compare inclP with cp3d and not u_cp v_cp
                    {
                        incl_clean.Add(incPoint);
                        double tmp_u;
                        double tmp_v;
                        brepFaces[i].Faces[0].ClosestPoint(incPoint, out tmp_u, out tmp_v);
                        incl_clean_uv.Add(new Vector3d(tmp_u, tmp_v, 0.0));
                    }
                }
                smallestPoisCloud.Add(incl_clean);
                smallestPoisCloud_uv.Add(incl_clean_uv);
            }



            // Trim Curves and divide them at intersection with smallestPointCloud
            for (int i = 0; i < brepFaces.Count; i++)
            {
                // Vertices of all faces are pooled, so a corner shared by two faces appears once
                // per face before the duplicate removal below.
                intersectPoints.AddRange(brepFaces[i].DuplicateVertices());
            }
            // Point3d sorts by X, then Y, then Z, which places identical points next to each other
            // for the pairwise check.
            intersectPoints.Sort();

            // Clean Points with same XYZ-Position
            int rounding = 4;
            // Neighbours count as one point when all three coordinates agree after rounding to 4
            // decimals; the earlier one is removed and i steps back so the survivor is compared
            // with the next entry. Example: (1.00001,2,3) and (1.00002,2,3) both round to X = 1.0
            // and collapse to one.
            for (int i = 0; i < intersectPoints.Count - 1; i++)
            {
                if (Math.Round(intersectPoints[i].X, rounding) == Math.Round(intersectPoints[i + 1].X, rounding))
                {
                    if (Math.Round(intersectPoints[i].Y, rounding) == Math.Round(intersectPoints[i + 1].Y, rounding))
                    {
                        if (Math.Round(intersectPoints[i].Z, rounding) == Math.Round(intersectPoints[i + 1].Z, rounding)) // Must be all three, to be sure that its the same point.
                        {
                            intersectPoints.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }


            // Split candidates for exterior edges: the unique Brep vertices followed by all
            // inclusion points, including the edge crossings found above.
            List<Point3d> sortEdgePoints = new List<Point3d>();
            sortEdgePoints.AddRange(intersectPoints);
            sortEdgePoints.AddRange(inclusionPoints);

                // Split and Trim Exterior Curve at intersection
                List<List<Curve>> splittedCrv = new List<List<Curve>>();
                for (int j = 0; j < extEdges.Count; j++)
                {

                    List<List<double>> splitPars_j = new List<List<double>>();
                    List<Curve> curvesJ = new List<Curve>();
                    for (int k = 0; k < extEdges[j].Count; k++)
                    {
                        List<double> splitPars_k = new List<double>();
                        foreach (var item in sortEdgePoints) //Get Parameter of Intersection with other Breps and Include Points
                        {
                            // Normalizing the domain makes t_clst a fraction of the parameter
                            // range, the form Split receives below.
                            extEdges[j][k].Domain = new Interval(0.0,1.0);
                            extEdges[j][k].ClosestPoint(item, out double t_clst, 0.0001);
                            // A parameter of exactly 0 is treated as the start of the edge and is
                            // not used for splitting.
                            if (t_clst != 0)
                            {
                                if (item.DistanceTo(extEdges[j][k].PointAtStart) > 0.001 && item.DistanceTo(extEdges[j][k].PointAtEnd) > 0.001) // Skip points that coincide with an endpoint
                                {
                                    splitPars_k.Add(t_clst);
                                }
                            }
                        }
                        // Edges with no split parameters pass through unchanged, so curvesJ holds
                        // one or more pieces per exterior edge.
                        if (splitPars_k.Count > 0)
                        {
                            curvesJ.AddRange(extEdges[j][k].Split(splitPars_k));
                        } else
                        {
                            curvesJ.Add(extEdges[j][k]);
                        }
                        splitPars_j.Add(splitPars_k);
                    }
                    edgeSegments.Add(splitPars_j);
                    splittedCrv.Add(curvesJ);
                }
                // finalTrimCurves shares the same list objects as splittedCrv, so pieces appended
                // below show up in both.
                finalTrimCurves = splittedCrv;


                // Get Parameter of Interior-Edges on Exterior-Edges and Split at that position
                List<List<Curve>> newTrimCurveSet = new List<List<Curve>>();
                // Adds to face j the exterior pieces of other faces that run across j's interior,
                // such as an edge of a neighbouring face lying on it; these become extra trim
                // curves for edge points and, through newTrimCurveSet, pinned lines during
                // smoothing.
                for (int j = 0; j < brepFaces.Count; j++)
                {
                    List<Curve> trimPieceCollection = new List<Curve>();
                     for (int k = 0; k < brepFaces.Count; k++)
                    {
                        if (k != j)
                        {
                            for (int l = 0; l < finalTrimCurves[k].Count; l++)
                            {
                               // Get Midpoint of seam => endpoints can return wrong locations
                                Point3d checkPoint = finalTrimCurves[k][l].PointAtNormalizedLength(0.5);

                                // Check if seam lies on surface
                                brepFaces[j].Faces[0].ClosestPoint(checkPoint, out double u_test, out double v_test);
                                Point3d chp = brepFaces[j].Faces[0].PointAt(u_test, v_test);
                                // The midpoint must be within 0.0001 of the surface and classified
                                // Interior; pieces lying on j's own outline are classified
                                // Boundary and therefore not added.
                                if (chp.DistanceTo(checkPoint) < 0.0001 && brepFaces[j].Faces[0].IsPointOnFace(u_test, v_test) == PointFaceRelation.Interior)
                                {
                                    finalTrimCurves[j].Add(finalTrimCurves[k][l]);
                                    trimPieceCollection.Add(finalTrimCurves[k][l]);
                                }
                            }
                        }
                    }
                    newTrimCurveSet.Add(trimPieceCollection);
                }

                // Time stamp for measuring vertex generation.
                calctime = Convert.ToInt32(stopwatch.ElapsedMilliseconds);



                // Compute MeshVertex UV Coordinates
                for (int i = 0; i < brepFaces.Count; i++)
                {
                    List<Point3d> edgeMidPoints = new List<Point3d>();
                    List<Vector3d> edgeMidPoints_uv = new List<Vector3d>();
                    for (int j = 0; j < finalTrimCurves[i].Count; j++)
                    {
                        // Parameterize Trim-Edge Points into U-V-Space
                        double divisionCount = Math.Max(1, Math.Round(finalTrimCurves[i][j].GetLength() / (meshSize * edgeRefineMulty)));
                        double t_RefinementPar = 0;
                        while (Math.Round(t_RefinementPar, 4) <= 1.0)  // Rounding because t_Ref-division leads to numbers like 0.499999 at division at t_Refinement = 0.5
                        {
                            // Math.Min keeps an accumulated step that overshoots 1 by a rounding
                            // error from asking for a point past the end.
                            Point3d p = finalTrimCurves[i][j].PointAtNormalizedLength(Math.Min(t_RefinementPar, 1.0));
                            edgeMidPoints.Add(p);
                            // UV comes from projecting the 3D division point back onto the face.
                            brepFaces[i].Faces[0].ClosestPoint(p, out double closeU, out double closeV);
                            edgeMidPoints_uv.Add(new Vector3d(closeU, closeV, 0.0));
                            t_RefinementPar = t_RefinementPar + (1.0 / divisionCount);
                        }
                    }
                    edgePoints.Add(edgeMidPoints);
                    edgePoints_uv.Add(edgeMidPoints_uv);
                }
                
                

                

                // Compute Interior Meshvertices
                for (int i = 0; i < brepFaces.Count; i++)
                {
                    // Builds a regular grid of interior candidates in normalized UV and keeps only
                    // those away from edges and inclusion points.
                    List<Point3d> intPoints = new List<Point3d>();
                    List<Point3d> ptsSurFilter = new List<Point3d>();
                    List<Vector3d> intPoints_uv = new List<Vector3d>();
                    List<Vector3d> srfPoints_uv = new List<Vector3d>();
                    Point3d intP = new Point3d();

                    brepFaces[i].Faces[0].GetSurfaceSize(out double u_Domain, out double v_Domain);
                    // Grid step is one over the rounded cell count, with at least 2 cells.
                    // Example: a face about 5.3 wide at resolution 1 gives round(5.3) = 5, step
                    // 0.2, and columns at 0.2, 0.4, 0.6, 0.8; the 0.0001 slack in the loop bound
                    // keeps 0.8 despite float error, while 0 and 1 are left to the border pass.
                    double tmp_uff = 1.0 / Math.Round(Math.Max(u_Domain / meshSize, 2.0));
                    double tmp_vff = 1.0 / Math.Round(Math.Max(v_Domain / meshSize, 2.0));
                    bool free = true;
                    for (double j = tmp_uff; j <= 1.0 - (tmp_uff) + 0.0001; j = j + tmp_uff)
                    {
                        for (double k = tmp_vff; k <= 1.0 - (tmp_vff) + 0.0001; k = k + tmp_vff)
                        {
                            // Only grid points strictly inside the trimmed face count; points on
                            // trims or in holes are skipped.
                            if (brepFaces[i].Faces[0].IsPointOnFace(j, k) == PointFaceRelation.Interior)
                            {
                                intP = brepFaces[i].Faces[0].PointAt(j, k);
                                free = true;
                                foreach (Point3d ip in smallestPoisCloud[i])
                                {
                                    // A grid point is dropped if it lies within 0.8*meshSize of an
                                    // inclusion point of this face or of any trim piece, leaving
                                    // room for the denser edge and inclusion vertices.
                                    if (ip.DistanceTo(intP) < meshSize * 0.8)
                                    {
                                        free = false;
                                        break;
                                    }
                                }
                                if (free)
                                {
                                    foreach (Curve curve in finalTrimCurves[i])
                                    {
                                        curve.ClosestPoint(intP, out double t);
                                        Point3d cp = curve.PointAt(t);

                                        // filter surface an edge points
                                        if (cp.DistanceTo(intP) < meshSize * 0.8)
                                        {
                                            free = false;
                                            break;
                                        }
                                    }
                                }
                                if (free)
                                {
                                    intPoints.Add(intP);
                                    // UV here is the grid parameter itself, not a projection,
                                    // since the point was evaluated at exactly (j, k).
                                    intPoints_uv.Add(new Vector3d(j, k, 0));
                                }
                            }
                        }
                    }

                    // Add Points on the border of the UV-space
                    AddBorderPoints(brepFaces[i].Faces[0], false, 0.0, tmp_uff, ptsSurFilter, srfPoints_uv);
                    // The four calls cover the sides v=0 and v=1 (stepping in u with the u grid
                    // step) and u=0 and u=1 (stepping in v); only parameters classified Boundary
                    // are kept, so these points land where a trim runs along the unit square.
                    AddBorderPoints(brepFaces[i].Faces[0], false, 1.0, tmp_uff, ptsSurFilter, srfPoints_uv);
                    AddBorderPoints(brepFaces[i].Faces[0], true, 0.0, tmp_vff, ptsSurFilter, srfPoints_uv);
                    AddBorderPoints(brepFaces[i].Faces[0], true, 1.0, tmp_vff, ptsSurFilter, srfPoints_uv);

                    // Filter out border points too close to exterior edges
                    List<Point3d> srfPointsFiltered = new List<Point3d>();
                    List<Vector3d> srfPointsFiltered_uv = new List<Vector3d>();
                    // Border points closer than 0.2*meshSize to an exterior edge of this face are
                    // discarded; 3D and UV lists are filtered together so they stay paired.
                    for (int j = 0; j < ptsSurFilter.Count; j++)
                    {
                        free = true;
                        foreach (Curve curve in extEdges[i])
                        {
                            curve.ClosestPoint(ptsSurFilter[j], out double t);
                            Point3d cp = curve.PointAt(t);
                            if (cp.DistanceTo(ptsSurFilter[j]) < meshSize * 0.2)
                            {
                                free = false;
                                break;
                            }
                        }
                        if (free)
                        {
                            srfPointsFiltered.Add(ptsSurFilter[j]);
                            srfPointsFiltered_uv.Add(srfPoints_uv[j]);
                        }
                    }
                    ptsSurFilter = srfPointsFiltered;
                    srfPoints_uv = srfPointsFiltered_uv;


                    // Activate or Deactivate PointCloudReduction
                    if (cullMode != 0)
                    {
                        // uniqueVertexIndexes is given intPoints and cullPointDistance, which is
                        // half the mesh size. Its indexes are re-projected onto the face and
                        // replace intPoints after the loop.
                        // The indexes come from the list as it was before the loop.
                        List<int> cullIndex = Utils.uniqueVertexIndexes(intPoints,cullPointDistance);
                        // The projected UV values replace the exact grid parameters, so 3D and UV
                        // lists stay paired after culling.
                        List<Point3d> culledPoints = new List<Point3d>();
                        List<Vector3d> culledPoints_uv = new List<Vector3d>();
                        foreach (var culli in cullIndex)
                        {
                            brepFaces[i].Faces[0].ClosestPoint(intPoints[culli], out double x, out double y);
                            culledPoints.Add(brepFaces[i].Faces[0].PointAt(x, y));
                            culledPoints_uv.Add(new Vector3d(x, y, 0));
                        }
                        intPoints = culledPoints;
                        intPoints_uv = culledPoints_uv;
                    }

                    // Despite its name, this list holds the interior grid points followed by the
                    // filtered border points.
                    List<Point3d> allEdgePoints = new List<Point3d>();
                    allEdgePoints.AddRange(intPoints);
                    allEdgePoints.AddRange(ptsSurFilter);
                    List<Vector3d> allEdgePoints_uv = new List<Vector3d>();
                    allEdgePoints_uv.AddRange(intPoints_uv);
                    allEdgePoints_uv.AddRange(srfPoints_uv);
                    intersectPoints_active.Add(allEdgePoints);
                    intersectPoints_uv_active.Add(allEdgePoints_uv);

                }

                // Time since the stamp set after the trim-curve step.
                infoLog.Add("It took " + (Convert.ToInt32(stopwatch.ElapsedMilliseconds) - calctime) + " milliseconds to compute Mesh Verticies\n");



                // Add External and Edge Points to meshVerticies
                for (int i = 0; i < brepFaces.Count; i++)
                {
                    // Inclusion points lying on a seam edge and on a side of the unit square get a
                    // second copy with the opposite parameter, e.g. (0, 0.4) also yields (1, 0.4),
                    // so both sides of the seam in UV get a vertex at the same 3D position, which
                    // welding can join later.
                    List<Point3d> corneredSmallestPointCloud = new List<Point3d>();
                    List<Vector3d> corneredCorners_uv = new List<Vector3d>();
                    for (int j = 0; j < smallestPoisCloud[i].Count; j++)
                    {
                        if (intEdges[i].Count > 0)
                        {
                            bool contains = false;
                            foreach (Curve crv in intEdges[i])
                            {
                                //Test if ptC is on one of the curves
                                crv.Domain = new Interval(0, 1);
                                crv.ClosestPoint(smallestPoisCloud[i][j], out double t);
                                // ClosestPoint returns a domain parameter, which PointAt
                                // evaluates directly.
                                Point3d ptC = crv.PointAt(t);
                                if (ptC.DistanceTo(smallestPoisCloud[i][j]) < 0.001)
                                {
                                    contains = true;
                                }
                            }
                            if (contains)
                            {
                                // Corners are excluded: a point whose other parameter rounds to 0
                                // or 1 at three decimals gets no copy.
                                double tu = smallestPoisCloud_uv[i][j].X;
                                double tv = smallestPoisCloud_uv[i][j].Y;
                                Point3d tp = new Point3d(smallestPoisCloud[i][j]);
                                Vector3d tVec = new Vector3d();


                                //AddCorners onCurve=[uv] - Attention "==" comparisons to double do not work, so the UV values have to be rounded with some data loss
                                if (Math.Round(tu, 4) == 0 && Math.Round(tv, 3) != 0 && Math.Round(tv, 3) != 1)
                                {
                                    tVec = new Vector3d(1.0, tv, 0.0);
                                    corneredCorners_uv.Add(tVec);
                                    corneredSmallestPointCloud.Add(tp);
                                }
                                if (Math.Round(tu, 4) == 1 && Math.Round(tv, 3) != 0 && Math.Round(tv, 3) != 1)
                                {
                                    tVec = new Vector3d(0.0, tv, 0.0);
                                    corneredCorners_uv.Add(tVec);
                                    corneredSmallestPointCloud.Add(tp);
                                }
                                if (Math.Round(tv, 4) == 0 && Math.Round(tu, 3) != 0 && Math.Round(tu, 3) != 1)
                                {
                                    tVec = new Vector3d(tu, 1.0, 0.0);
                                    corneredCorners_uv.Add(tVec);
                                    corneredSmallestPointCloud.Add(tp);
                                }
                                if (Math.Round(tv, 4) == 1 && Math.Round(tu, 3) != 0 && Math.Round(tu, 3) != 1)
                                {
                                    tVec = new Vector3d(tu, 0.0, 0.0);
                                    corneredCorners_uv.Add(tVec);
                                    corneredSmallestPointCloud.Add(tp);
                                }
                            }
                        }
                    }
                    // Copies are appended after the loop so the loop never visits them.
                    smallestPoisCloud[i].AddRange(corneredSmallestPointCloud);
                    smallestPoisCloud_uv[i].AddRange(corneredCorners_uv);
                }



                // Add SmallestPointCloud and Corner Points to collection
                for (int i = 0; i < brepFaces.Count; i++)
                {
                    // Combined vertex order: interior and border points, edge division points,
                    // inclusion points with seam copies, then corners; 3D and UV are appended in
                    // the same order so Delaunay indices address both.
                    List<Point3d> tmpPoints = new List<Point3d>();
                    List<Vector3d> tmpVectors = new List<Vector3d>();
                    tmpPoints.AddRange(intersectPoints_active[i]);
                    tmpPoints.AddRange(edgePoints[i]);
                    tmpPoints.AddRange(smallestPoisCloud[i]);
                    tmpPoints.AddRange(cornerPoints[i]);
                    tmpVectors.AddRange(intersectPoints_uv_active[i]);
                    tmpVectors.AddRange(edgePoints_uv[i]);
                    tmpVectors.AddRange(smallestPoisCloud_uv[i]);
                    tmpVectors.AddRange(cornerPoints_uv[i]);
                    meshVerticies.Add(tmpPoints);
                    meshVerticies_uv.Add(tmpVectors);
                }

                // Time stamp for measuring triangulation.
                calctime = Convert.ToInt32(stopwatch.ElapsedMilliseconds);




                
                //Convert MeshVerticies List List Point3d -> Node2List -> Triangulate     
                List<Node2List> node2List = new List<Node2List>();
                for (int i = 0; i < meshVerticies_uv.Count; i++)
                {
                    Node2List meshVertex2d = new Node2List();
                    Point3d p3dUV = new Point3d();
                    for (int j = 0; j < meshVerticies_uv[i].Count; j++)
                    {
                        // Triangulation runs on the flat rectangle's XY coordinates rather than
                        // raw UV, so a face twice as long as wide is triangulated with that
                        // proportion instead of inside a unit square.
                        p3dUV = uvSpaces[i].Faces[0].PointAt(meshVerticies_uv[i][j].X, meshVerticies_uv[i][j].Y);
                        meshVertex2d.Append(new Node2(p3dUV.X, p3dUV.Y));
                    }
                    node2List.Add(meshVertex2d);
                }



                for (int i = 0; i < uvSpaces.Count; i++)
                {
                    // Fewer than three vertices on any face stops the whole solve with no output
                    // set, even when other faces were fine.
                    if (meshVerticies_uv[i].Count < 3)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Insufficient points for triangulation");
                        return;
                    }

                    //Solve Delaunay Triangles
                    faces.Add(Grasshopper.Kernel.Geometry.Delaunay.Solver.Solve_Faces(node2List[i], 0.1 * GH_Component.DocumentTolerance()));
                }


                // Sum of kept faces over all welded meshes, reported in the log.
                int combinedFaceCount = 0;
                // Create RhinoMeshes
                for (int i = 0; i < uvSpaces.Count; i++)
                {
                    if (meshVerticies_uv[i].Count < 3)
                    {
                        return;
                    }

                    // Create Mesh Based on UV
                    Mesh mesh = new Mesh();
                    for (int j = 0; j < meshVerticies_uv[i].Count; j++)
                    {
                        mesh.Vertices.SetVertex(j, new Point3d(meshVerticies_uv[i][j].X * breps_u[i], meshVerticies_uv[i][j].Y * breps_v[i], 0));
                    }
                    // Create Mesh Based on Input Surface
                    Mesh meshWeld = new Mesh();
                    // Vertices are the 3D points in the same order as the UV list, so one set of
                    // Delaunay indices serves both meshes.
                    for (int j = 0; j < meshVerticies[i].Count; j++)
                    {
                        meshWeld.Vertices.SetVertex(j, new Point3d(meshVerticies[i][j]));
                    }
                    int index = 0;

                    // Add Faces and Filter
                    for (int j = 0; j < faces[i].Count; j++)
                    {
                        // Filter faces outside UVSpace
                        Vector3d pA = meshVerticies_uv[i][faces[i][j].A];
                        Vector3d pB = meshVerticies_uv[i][faces[i][j].B];
                        Vector3d pC = meshVerticies_uv[i][faces[i][j].C];

                        // Centroid in normalized UV; testing it against uvSpaces rejects triangles
                        // the Delaunay hull spans across holes or concave trims. Example: vertices
                        // at (0,0), (0.3,0), (0,0.3) give centroid (0.1,0.1).
                        Vector3d midPoint = pA / 3.0 + pB / 3.0 + pC / 3.0;
                        double midPoint_u = midPoint.X;
                        double midPoint_v = midPoint.Y;

                        Vector3d pAt = new Vector3d(meshVerticies[i][faces[i][j].A]);
                        Vector3d pBt = new Vector3d(meshVerticies[i][faces[i][j].B]);
                        Vector3d pCt = new Vector3d(meshVerticies[i][faces[i][j].C]);
                        double tAren = 0.5;
                        // The 3D triangle area is half the cross-product length; triangles at or
                        // below 0.000001 are dropped, such as those whose vertices coincide in 3D
                        // on a collapsed side.
                        double triArea = tAren * (Vector3d.CrossProduct((pAt - pBt), (pAt - pCt))).Length;

                        if (uvSpaces[i].Faces[0].IsPointOnFace(midPoint_u, midPoint_v) == PointFaceRelation.Interior && triArea > 0.000001)
                        {
                            // index counts kept faces only, so the face list stays contiguous.
                            mesh.Faces.SetFace(index, faces[i][j].A, faces[i][j].B, faces[i][j].C);
                            meshWeld.Faces.SetFace(index, faces[i][j].A, faces[i][j].B, faces[i][j].C);
                            index = index + 1;
                        }
                    }

                    mesh.Normals.ComputeNormals();
                    delaunayMesh.Add(mesh);                                                                                     // Output
                    
                    // An angle tolerance of pi lets vertices at the same location be unified
                    // whatever the angle between their faces, which joins seam copies.
                    meshWeld.Weld(Math.PI);
                    meshWeld.Normals.ComputeNormals();
                    delaunayMeshWelded.Add(meshWeld);
                    combinedFaceCount = combinedFaceCount + meshWeld.Faces.Count;

                }
                infoLog.Add("It took " + (Convert.ToInt32(stopwatch.ElapsedMilliseconds) - calctime) + " milliseconds to compute " + delaunayMeshWelded.Count + " Delauny Meshes with " + combinedFaceCount + " faces\n");
                calctime = Convert.ToInt32(stopwatch.ElapsedMilliseconds);


                

                // Mesh Smoothing
                double smoothingStep = 0.5;
                // The initial 0.5 is replaced by the input, whose default is 0; the step is
                // clamped to [0, 1] as the fraction of the way each vertex moves toward its
                // neighbour average.
                DA.GetData(5, ref smoothingStep);
                if (smoothingStep < 0.0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid Input. Mesh Smoothing Steps must be between 0 and 1");
                    smoothingStep = 0.0;
                }
                if (smoothingStep > 1.0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid Input. Mesh Smoothing Steps must be between 0 and 1");
                    smoothingStep = 1.0;
                }
                
                int smoothingSteps = 0;
                DA.GetData(6, ref smoothingSteps);
                if (smoothingSteps < 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid Input. Mesh Smoothing Step Count must be larger or equal 0");
                    smoothingSteps = 0;
                }

                // Smoothing runs only when both the step and the iteration count are positive.
                if(smoothingStep > 0.0 && smoothingSteps > 0)
                {
                    // Smooth Weld
                    for (int i = 0; i < delaunayMeshWelded.Count; i++)
                    {
                        // colors[j] holds the vertices connected to vertex j; it is computed once
                        // because smoothing never changes connectivity.
                        var colors = new List<List<int>>();
                        var verticies = new List<Point3d>(delaunayMeshWelded[i].Vertices.ToPoint3dArray());
                        // Naked-edge vertices, the outline of the mesh, stay fixed.
                        var isBorder = new List<bool>(delaunayMeshWelded[i].GetNakedEdgePointStatus());
                        var isIntPoint = new List<bool>();

                        // Find Interior Points
                        for (int j = 0; j < verticies.Count; j++)
                        {
                            List<int> vrt = new List<int>(delaunayMeshWelded[i].Vertices.GetConnectedVertices(j));
                            colors.Add(vrt);

                            // A vertex is also pinned when it lies within 0.001 of an inclusion
                            // point or within 0.1*meshSize of a trim piece borrowed from another
                            // face, so shared edges and requested points keep their position.
                            bool isInc = false;
                            foreach(var iP in smallestPoisCloud[i])
                            {
                                if(verticies[j].DistanceTo(iP) <= 0.001)
                                {
                                    isInc = true;
                                }
                            }

                            if(newTrimCurveSet[i].Count>0)
                            {
                                foreach(var trimC in newTrimCurveSet[i])
                                {
                                    trimC.ClosestPoint(verticies[j], out double t);
                                    Point3d clsp = trimC.PointAt(t);
                                    if(clsp.DistanceTo(verticies [j]) < meshSize*0.1)
                                    {
                                        isInc = true;
                                    }
                                }
                            }
                            isIntPoint.Add(isInc);
                        }

                        for (int k = 0; k < smoothingSteps; k++)
                        {
                            for (int j = 0; j < verticies.Count; j++)
                            {

                                if (isBorder[j] == false && isIntPoint[j] == false)
                                {
                                    Vector3d summedVector = new Vector3d(0.0, 0.0, 0.0);
                                    for (int n = 0; n < colors[j].Count; n++)
                                    {
                                        // Accumulates step*(v - mean of neighbours). Example: step
                                        // 0.5, v=(0,0,0), neighbours (1,0,0), (-1,0,0), (0,2,0):
                                        // mean (0,2/3,0), summed vector (0,-1/3,0), new v
                                        // (0,1/3,0).
                                        summedVector = summedVector + (new Vector3d( (verticies[j] - verticies[colors[j][n]])/colors[j].Count) * (smoothingStep));
                                    }
                                    // verticies is updated in place, so vertices later in the same
                                    // sweep already see their moved neighbours.
                                    verticies[j] = verticies[j] - summedVector;

                                    // Intermediate positions may leave the surface; only after the
                                    // last iteration is each moved vertex projected onto the Brep
                                    // face and written into the mesh, while pinned vertices keep
                                    // their mesh position.
                                    if(k == smoothingSteps - 1)
                                    {
                                        delaunayMeshWelded[i].Vertices.SetVertex(j, brepFaces[i].ClosestPoint(verticies[j]));
                                    }
                                }
                            }
                        }
                    }

                }
                // Smoothing time is reported only under the same condition that ran it.
                if (smoothingStep > 0.0 && smoothingSteps > 0)
                {
                    infoLog.Add("It took " + (Convert.ToInt32(stopwatch.ElapsedMilliseconds) - calctime) + " milliseconds to smooth Meshes\n\n");
                } else
                {
                    infoLog.Add("No Mesh Smoothing\n\n");
                }



                infoLog.Add("Solution completed in " + Convert.ToInt32(stopwatch.ElapsedMilliseconds) + " milliseconds");
                stopwatch.Stop();

                DA.SetDataList(0, delaunayMeshWelded);

                // Log entries are joined without separators, relying on their own line breaks.
                string xj = string.Join("",infoLog.ToArray());
                // With no faces at all the log is replaced by a short notice, and the mesh output
                // is an empty list.
                if (brepFaces.Count == 0)
                {
                    xj = "No Breps loaded...";
                }
                DA.SetData(1, xj);
        }

        // Adds the points along one side of the UV-square that lie on the face boundary
        private static void AddBorderPoints(BrepFace face, bool alongV, double sidePar, double step, List<Point3d> pts, List<Vector3d> pts_uv)
        {
            // alongV true fixes u at sidePar and varies v; false fixes v and varies u.
            Func<double, Point2d> toUV = t => alongV ? new Point2d(sidePar, t) : new Point2d(t, sidePar);
            Point2d s0 = toUV(0.0);
            Point2d s1 = toUV(0.5);
            Point2d s2 = toUV(1.0);

            List<double> pars = new List<double>();
            // A side counts as collapsed when its start, middle and end map to 3D points within
            // 0.0001 of each other, as at a surface pole; then three fixed parameters are tested
            // instead of the grid step.
            if (face.PointAt(s0.X, s0.Y).DistanceTo(face.PointAt(s1.X, s1.Y)) > 0.0001 || face.PointAt(s1.X, s1.Y).DistanceTo(face.PointAt(s2.X, s2.Y)) > 0.0001)
            {
                // As in the interior grid, the ends 0 and 1 are excluded, e.g. step 0.25 gives
                // 0.25, 0.5 and 0.75.
                for (double t = step; t <= 1.0 - step + 0.0001; t = t + step)
                {
                    pars.Add(t);
                }
            }
            else // Collapsed side
            {
                pars.AddRange(new List<double>() { 0.25, 0.5, 0.75 });
            }

            foreach (double t in pars)
            {
                Point2d uv = toUV(t);
                // Only parameters on the trimmed face's boundary are kept, so sides cut away by
                // trims contribute nothing.
                if (face.IsPointOnFace(uv.X, uv.Y) == PointFaceRelation.Boundary)
                {
                    pts.Add(face.PointAt(uv.X, uv.Y));
                    pts_uv.Add(new Vector3d(uv.X, uv.Y, 0.0));
                }
            }
        }

        /// <summary>
        /// Toolbar icon taken from the project's resources.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.mMesh_Analyse;
            }
        }

        /// <summary>
        /// Places the component in the primary section of its subcategory panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

 
        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this id, so changing it
        /// breaks loading of existing files.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("{c9bf8fd5-cff5-41e8-b957-d9338b581e0f}");
            }
        }
    }

}
