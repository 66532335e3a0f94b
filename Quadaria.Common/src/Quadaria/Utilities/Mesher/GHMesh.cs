using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;
using System.Diagnostics;

namespace Quadaria.Utilities.Mesher
{
    /* The class is based on the algorithm described in this paper: 
     * [1] Mesh Generation for Acoustic Simulations
     *     Ph.D. Thesis
     *     1996
     *     Stanford University
     *     https://pdfs.semanticscholar.org/ad69/9e7b3197361b6b76252eb62f0064cbd8b291.pdf
     * 
     *  Most variable names are taken from this document.
     * 
     *  There are some differences.
     *  Significant modifications were made to ensure that the code is robust
     *  and can handle all breps fed into it (including vertices and edges with multiple
     *  trims in the same loop).
     *  
     *  One particularity of this code is that points on edges 
     *  and trims are strongly enforced. In other words,
     *  that the location of the points is fixed and they are not moved by the meshing algorithm. 
     *  This ensures that adjacent faces "fit together".
     *
     * For more ways to compute mesh sizes see: 
     * https://pdfs.semanticscholar.org/24fb/41a09e6b2fc8007c1257345b2013c5ef9cb5.pdf
     * http://www.cs.cmu.edu/afs/cs/academic/class/15462-s07/www/homeworks/hw2/sizing.pdf
     */

    public class GHMesh
    {
        private IBrep b;


        /// <summary>
        /// Maps a point id to where the merged mesh must put that vertex, plus the edge curve it
        /// came from. Vertices are stored with -99 in place of a curve index.
        /// </summary>
        private Dictionary<int, Tuple<Point3, int>> intendedLocations = 
            new Dictionary<int, Tuple<Point3, int>>();


        /// <summary>
        /// Meshes each face in its own parameter space, then merges the pieces. Points on edges are
        /// pinned to their intended 3D locations so neighbouring faces share vertices.
        /// </summary>
        public Mesh3 mesh(IBrep b, 
            IEnumerable<Point3> ipts,
            double hsizglobal, 
            double inclusionradius,
            double scalarFactor,
            double gradation,
            double tolerance)
        {
            // All per-call state is reset here, so one instance can mesh several breps in turn.
            this.b = b;
            this.edges = new List<DividedCurve>();
            this.trims = new List<List<Tuple<Point2, Point3, int>>>();
            this.intendedLocations = new Dictionary<int, Tuple<Point3, int>>();
            this.tolerance = tolerance;

            List<Point3> projectedPtsOnBrep = new List<Point3>();
            foreach (Point3 pt in ipts)
            {
                b.ClosestPoint(pt, out Point3 np, out ComponentIndex3 ci, out double dt0, out double dt1, 0, out Vector3 dv);
                projectedPtsOnBrep.Add(np);
            }
            // Projected points that lie within tolerance of each other count as one. The
            // comparer's hash is exact while its equality uses a distance, so only points whose
            // hashes also match get merged.
            projectedPtsOnBrep = projectedPtsOnBrep.Distinct<Point3>(new Compare(tolerance)).ToList();

            // Target element size for each face, indexed by FaceIndex. Faces whose surface size
            // cannot be measured keep hsizglobal.
            var hsizlocal = new double[b.Faces.Count];
            foreach (IBrepFace face in this.b.Faces)
            {
                var al = hsizglobal;
                if (face.GetSurfaceSize(out double w, out double h))
                {
                    // Reparameterising to [0,w]x[0,h] makes parameter distances roughly match real
                    // lengths. The size checks below rely on that.
                    face.SetDomain(0, new Interval3(0, w));
                    face.SetDomain(1, new Interval3(0, h));
                    // aspect ratio consideration: checks if al is too big because it's along a small dimension
                    if ((w * h) / al / al > 4000)
                    {
                        // Caps the element count near 4000. For example, w*h = 1000 with al = 0.25
                        // gives 16000, so al becomes sqrt(0.25) = 0.5.
                        al = Math.Sqrt((w * h) / 4000);
                    }
                    // if local edge length is much smaller than global edge length along the same dimension
                    // increase local element size (this can happen for very small surfaces)
                    if ((w * h) / al / al < 5)
                    {
                        // A face holding fewer than 5 elements is re-sized to hold about 100. For
                        // example, w*h = 4 with al = 1 gives al = 0.2.
                        al = Math.Sqrt((w * h) / 100);
                    }

                }
                hsizlocal[face.FaceIndex] = al;
            }
            edges = new List<DividedCurve>(b.Edges.Count);
            for (int i = 0; i < b.Edges.Count; i++)
            {
                IBrepEdge e = b.Edges[i];

                // An edge takes the finest size of the faces it touches, so the coarser face must
                // fit the finer spacing.
                double al = e.AdjacentFaces().Min(faceindex => hsizlocal[faceindex]);
                if (al < tolerance)
                    al = hsizglobal;

                var edgeDivision = new DividedCurve(
                    b.Curves3D[e.EdgeCurveIndex], // Curve
                    2,// SubsMin, 
                    false,// LengthSpecified, 
                    al,// SubsLength, 
                    null// Pts);
                    );


                if (inclusionradius>0)
                {
                    List<Tuple<Point3, double>> pts =
                        projectedPtsOnBrep.Select(pt => new Tuple<Point3, double>(pt, inclusionradius)).ToList();

                    // The second division uses a spacing ten times finer, and is only merged in
                    // near the inclusion points.
                    var fineDivision = new DividedCurve(
                        b.Curves3D[e.EdgeCurveIndex], // Curve
                        2,// SubsMin, 
                        false,// LengthSpecified, 
                        al/10,// SubsLength, 
                        pts// Pts);
                        );

                    if (fineDivision != null && fineDivision._subdivisions.Count != 0)
                    {
                        edgeDivision.Merge(fineDivision);
                    }
                }

                foreach (var pt in edgeDivision._subdivisions)
                {
                    var p = b.Curves3D[e.EdgeCurveIndex].PointAt(pt.Item1);
                    int curveIndex = pt.Item2;


                    // is the curve index in the special zone? ( one curve is shorter than one element)
                    if (curveIndex>-20 && curveIndex<20)
                    {
                        // Point ids in (-20, 20) are treated as invalid for edge points. The code
                        // itself writes -17 as the id for interior points.
                        throw new Exception("added small number");
                    }


                    if (intendedLocations.ContainsKey(curveIndex))
                    {
                        var prevLocation = intendedLocations[curveIndex];

                        // Two edges that place the same point id more than 0.0001 apart cannot
                        // both be honoured when merging.
                        if (prevLocation.Item1.DistanceTo(p) > 0.0001)
                        {

                            // this can happen with weirdly shaped two-trim faces.
                            throw new Exception("already there");
                        }
                    }

                    intendedLocations[curveIndex] =
                        new Tuple<Point3, int>(p, e.EdgeCurveIndex);

                }

                edges.Add(edgeDivision);
            }

            foreach (IBrepVertex v in this.b.Vertices)
            {
                // Vertex indices must not collide with the point ids already taken by edge
                // subdivisions.
                if (intendedLocations.ContainsKey(v.VertexIndex))
                {
                    throw new Exception("already there 2");
                }

                intendedLocations[v.VertexIndex] = new Tuple<Point3, int>(v.Location, -99);

            } // foreach

            // 1 discretize trims
            // note that we discretize trims not edges to ensure that the two loops 
            // description of surfaces has the same point locations on both sides.
            // Each trim is uniquely connected to a closed loop that is on a surface.
            // see: https://www.rhino3d.com/inside/brep
            trims = new List<List<Tuple<Point2, Point3, int>>>();
            // The trims list is indexed by TrimIndex, so it has to be built in the same order as
            // b.Trims.
            for (int i = 0; i < b.Trims.Count; i++)
            {
                IBrepTrim t = b.Trims[i];

                trims.Add(TrimDiscretizer(t));
            }


            var meshPieces = new List<Tuple<Mesh3, List<int>>>();
            foreach (IBrepFace face in this.b.Faces) // for each surface
            {
                double h = hsizlocal[face.FaceIndex];
                // create mesh for the surface
                // 1 -> gather input variables


                // 1.5 points

                // technically, all the points contained in the boundary of the face
                var prjPtsOnBrep = projectedPtsOnBrep.Where(p =>
                Math.Abs(face.ToBrep().ClosestPoint(p).DistanceTo(p)) < tolerance);
                
      
                var innerPts = new List<Tuple<Point2, int>>();

                // curveIndex  - negative flag to make sure it does not coincide with an edge 
                // or trim element


                // the outer loop and the 2D curve
                ICurve ol2dc = face.OuterLoop.To2dCurve();
                ICurve ol2gc = face.OuterLoop.To3dCurve();

                foreach (var prjPt in prjPtsOnBrep)
                {
                    face.ClosestPoint(prjPt, out double su, out double sv);
                    // Interior refinement points are kept only if their parameter-space image is
                    // strictly inside the outer loop. Points on the boundary are dropped.
                    if (ol2dc.Contains(new Point3(su, sv, 0), Plane3.WorldXY, tolerance) == PointContainment3.Inside)
                    {
                        innerPts.Add(new Tuple<Point2, int>(new Point2(su, sv), -17));
                    }
                }

                // trim arrays represent a boundary skin of the closely meshed zone
                // the regular mesh starts at the boundary.
                var outerLoopPoints = new List<Tuple<Point2, Point3, int>>();

                // initial skin
                foreach (var kk in face.OuterLoop.Trims )
                {
                    var trimPts = this.trims[kk.TrimIndex];
                    outerLoopPoints.AddRange(trimPts);
                }


                // curve collection for the outer loop
                var holes = new List<IReadOnlyList<Tuple<Point2, int>>>();

                // is the outer rim 
                foreach (var l in face.Loops) // collect data from inner trims (could still be outer trims)
                {

                    if (l.LoopIndex != face.OuterLoop.LoopIndex )
                    {
                        if (l.LoopType == BrepLoopType3.Inner)
                        {

                            var li = new List<Tuple<Point2, int>>();

                            // collect all the points of the trimming curves 
                            foreach (var kk in l.Trims)
                            {
                                // Singular trims and trims without an edge add no hole points.
                                if (kk.TrimType != BrepTrimType3.Singular) // see note below about Singular)
                                {
                                    if (kk.Edge != null) // point on surface case
                                    {
                                        var trimPts = trims[kk.TrimIndex];
                                        li.AddRange(trimPts.Select(p => new Tuple<Point2, int>(p.Item1, p.Item3)));
                                    }

                                }

                            }

                            // consider the collection of trimming points 
                            // real trimming collection if all
                            // of the trimming points are inside the outer loop.
                            if (li.Any())
                            {
                                // An inner loop counts as a hole only if every one of its points
                                // lies strictly inside the outer loop.
                                if (li.All(p => ol2dc.Contains(new Point3(p.Item1.X, p.Item1.Y, 0), 
                                    Plane3.WorldXY, tolerance) == PointContainment3.Inside))
                                {
                                    holes.Add(li);
                                }
                            }

                        }

                    }

                    // inner trims:  in one way  trims go from Singular edges, to Iso edge 
                    // and then act as holes; other fix it
                    // this i the second one 
                    // https://wiki.mcneel.com/developer/rhinocommondoc#BrepTrim
                    //   b)   By convention, an untrimmed surface is represented with just two surface boundaries 
                    //    that are both identified as BrepTrimType.Boundary.
                }


                // The value is overwritten by the out argument of generate.
                var periodicdiv = new int();

                // For a parameter pair this returns the point, the normal and E, F, G of the first
                // fundamental form. The 2D mesher uses these to measure lengths on the surface.
                Func<double, double, 
                    Tuple<Point3, Vector3, double, double, double>> eval = (u, v) =>
                {
                    Point3 pt = face.PointAt(u, v);
                    Vector3 normal = face.UnderlyingSurface().NormalAt(u, v);
                    Point3 p; Vector3[] derivs;
                    face.Evaluate(u, v, 1, out p, out derivs);
                    var dXu = derivs[0];
                    var dXv = derivs[1];

                    // assemble relevant parts of first fundamental form
                    var E = dXu * dXu;
                    var F = dXu * dXv;
                    var G = dXv * dXv;

                    return new Tuple<Point3, Vector3, double, double, double>(
                      new Point3(pt.X, pt.Y, pt.Z),
                      new Vector3(normal.X, normal.Y, normal.Z),
                      E, F, G
                      );
                };


                var mesh2 = new Mesh2(0, 0);

                var loopOfTrims = outerLoopPoints.Select(p => new Tuple<Point2, int>(p.Item1, p.Item3)).ToList();

                var meshResult = mesh2.generate(loopOfTrims,
                    out periodicdiv, h, holes,
                    ol2dc.GetBoundingBox(false).Diagonal.Length,
                    ol2gc.GetBoundingBox(false).Diagonal.Length,
                    eval,
                    innerPts,
                    scalarFactor, -1, gradation);

                // Item5 holds the point id of each vertex, in vertex order. MergeMeshes depends on
                // that order.
                meshPieces.Add(new Tuple<Mesh3, List<int>>(meshResult.Item4, meshResult.Item5.ToList()));

            } // foreach surface

            return MesherUtilities.MergeMeshes(meshPieces, intendedLocations);

        }

        /// <summary>
        /// Returns the trim's points in loop order: 2D parameter, 3D location and point id. Edge
        /// trims reuse the shared edge division, so both faces sharing an edge get the same points.
        /// </summary>
        private List<Tuple<Point2, Point3, int>> TrimDiscretizer(IBrepTrim trim)
        {
            // PointOnSurface Algorithm: 
            // https://discourse.mcneel.com/t/trying-to-understand-the-brepedgeindex-structure/74610/2
            // this has the side effect that it might not return
            // a bad exception
            IBrepEdge ed = null;
            // Reading Edge may throw for trims with no edge. In that case ed stays null and the
            // polyline branch runs.
            try
            {
                ed = trim.Edge;        
            }
            catch { }

            if (ed is null || trim.TrimType == BrepTrimType3.Singular 
                || trim.TrimType == BrepTrimType3.PointOnSurface)
            {

                // simple polyline trim

                // for polyline sides the endpoints in terms of parameters don't directly translate into sides
                // => could have a higher parameter at the start than at the end

                var curve2d = b.Curves2D[trim.TrimCurveIndex];

                var _subdivisions = (new DividedCurve(curve2d, 1,
                        false,
                        -1,
                        null))._subdivisions;

                var trimPoints = !(trim.IsReversed())?
                    _subdivisions.Select(t => curve2d.PointAt(t.Item1)).ToList():
                    _subdivisions.Select(t => curve2d.PointAt(
                        curve2d.Domain.Max - t.Item1 + curve2d.Domain.Min)).Reverse().ToList();


                var trimPoints2d = trimPoints.Select(p => new Point2(p.X, p.Y)).ToList();
                    // Every point gets the end vertex's location and index, since a degenerate
                    // trim collapses to one 3D point.
                    return trimPoints2d.Select(p => new Tuple<Point2, Point3, int>(p, trim.EndVertex.Location, trim.EndVertex.VertexIndex) ).ToList();
            }

            else
            {                
                ICurve gc = b.Curves3D[trim.Edge.EdgeCurveIndex];
                ICurve tgc = b.Curves2D[trim.TrimCurveIndex];

                // The 2D trim is reparameterised to the edge curve's domain, so edge subdivision
                // parameters can be evaluated on it directly.
                tgc.Domain = gc.Domain;
                var _subdivisions = edges[trim.Edge.EdgeIndex]._subdivisions;


                var discrTgc = !(trim.IsReversed()) ?
                    _subdivisions.Select(t => tgc.PointAt(t.Item1)) :
                    _subdivisions.Select(t => tgc.PointAt(
                        tgc.Domain.Max - t.Item1 + tgc.Domain.Min));

                Debug.Assert(discrTgc.Any());

                var points2d = discrTgc.Select(p => new Point2(p.X, p.Y));

                
                var points3dt = edges[trim.Edge.EdgeIndex].points().ToList();

                var pt_idx = edges[trim.Edge.EdgeIndex]._subdivisions.Select(
                    sd => sd.Item2).ToList();

                // we're going to transfer the vertex index
                // to the trimming points 

                var dist0 = points3dt[0].DistanceTo(trim.Edge.StartVertex.Location);
                var dist1 = points3dt[points3dt.Count - 1].DistanceTo(trim.Edge.StartVertex.Location);
                var dist2 = points3dt[0].DistanceTo(trim.Edge.EndVertex.Location);
                var dist3 = points3dt[points3dt.Count - 1].DistanceTo(trim.Edge.EndVertex.Location);

                // The end points take the vertex ids instead of their edge ids, so faces meeting
                // only at a vertex still merge there. The end-vertex checks come second, so on a
                // closed edge they win.
                if (dist0 < tolerance)
                    pt_idx[0] = trim.Edge.StartVertex.VertexIndex;

                if (dist2 < tolerance)
                    pt_idx[0] = trim.Edge.EndVertex.VertexIndex;

                if (dist1 < tolerance)
                    pt_idx[pt_idx.Count - 1] = trim.Edge.StartVertex.VertexIndex;

                if (dist3 < tolerance)
                    pt_idx[pt_idx.Count - 1] = trim.Edge.EndVertex.VertexIndex;



                // Zip stops at the shortest list. The 2D points, 3D points and ids must be the
                // same length, or points are dropped silently.
                var points = points2d.Zip(points3dt, (d, f)=> new Tuple<Point2, Point3>(d, f)).Zip(pt_idx,
                    (e, f) => new Tuple<Point2, Point3, int>(e.Item1, e.Item2, f));


                // The 2D points are already in trim order. This reversal re-orders the paired
                // tuples again for reversed trims.
                if (trim.IsReversed()==false)
                    return points.ToList();
                else
                    return points.Reverse().ToList();
            }

        }


        public GHMesh() { }


        class Compare : IEqualityComparer<Point3>
        {
            public double eps;

            public Compare(double eps)
            {
                this.eps = eps;
            }

            /// <summary>
            /// The equality is not transitive, so the outcome of Distinct can depend on the input
            /// order.
            /// </summary>
            public bool Equals(Point3 x, Point3 y) => (x.DistanceTo(y) < eps);

            public int GetHashCode(Point3 codeh) => codeh.GetHashCode();
        }

        private List<DividedCurve> edges;
        private List<List<Tuple<Point2, Point3, int>>> trims;
        private double tolerance =0.00001;
    }

    public static class MesherUtilities
    {
        public static Mesh3 MergeMeshes(IEnumerable<Tuple<Mesh3, List<int>>> meshes,
            Dictionary<int, Tuple<Point3, int>> intendedLocations)
        {
            var box = new BoundingBox3();
           
            foreach (var mesh in meshes)
            {
                box.Union(mesh.Item1.GetBoundingBox(false));
            }
            // A pinned vertex may move at most one tenth of the whole model's bounding-box
            // diagonal.
            var epsilon = box.Diagonal.Length / 10;

            var r = new Mesh3();

            var verticesIndices = new List<int>();
            {
                foreach (var mesh in meshes)
                {
                    r.Append(mesh.Item1);
                    // The ids are appended in the same order as the meshes, so the i-th id matches
                    // the i-th vertex of r. This assumes Append adds the vertices in order.
                    verticesIndices.AddRange(mesh.Item2);
                }
            }


            // 1.1 Bring vertices to the exact locations
            // the vertices that belong to the edgesk,
            // must slide along the edges, because 
            // thay must be discritized by _pts.count + amount of points
            // given by the grid size which is pt.count
            // Why because you need to mesh the surface of this face to which
            // the border points have been (could have been) lifted,
            // and so you need one more step to create the additional face 
            // nodes (and link them with the border nodes).

            // first get the final point locations
            // an element cannot move more than 1/10 of the diagonal of the bounding box
            int vertixIndexInList =0;
            for (int i = 0; i < r.Vertices.Count; i++)
            {
                var vertexIndex = verticesIndices[vertixIndexInList];
                vertixIndexInList++;

                // Only non-negative ids are pinned. Negative ids mark free interior vertices.
                if (vertexIndex >= 0) 
                {
                    if (!intendedLocations.ContainsKey(vertexIndex))
                        throw new Exception("could not find id " + vertexIndex + 
                            " in the dictionary of poins-on-edge locations");

                    var loc = intendedLocations[vertexIndex];
                    if (loc.Item1.DistanceTo(r.Vertices[i])> epsilon)
                        throw new Exception("moving too far.");

                    // Moving pinned vertices to exactly the same coordinates is what lets
                    // CombineIdenticalVertices join faces along shared edges.
                    r.SetVertex(i, loc.Item1);
                }
            }

            // 3.1        Join vertices          
            r.CombineIdenticalVertices(true, true);

            return r;
        }

    }

}
