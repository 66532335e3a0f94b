/*
 * Prepares, cleans and remeshes meshes stored as flat numeric vectors for the Mmg remeshing
 * wrappers. Vertices are packed as 2 or 3 doubles each, edges as index pairs and faces as index
 * triples, and vertex and required-edge references are 1-based. The 2D path builds a planar graph
 * from polylines and points, turns it into an initial mesh with SurfaceMesher2D, and can then
 * remesh it with per-vertex tensors taken from a surface. The 3D path remeshes a Rhino mesh with
 * SurfaceMesher3D. The Remove helpers compact these vectors through index maps that shift each
 * surviving index down past the removed ones.
 */
namespace Quadaria.GHopper.Utilities.Mesher
{
    using Mmg;
    using Rhino.Geometry;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// All members are static and act on the meshes passed in or build new ones; each mesher object
    /// is created inside the call that uses it.
    /// </summary>
    public static class MMG
    {
        /// <summary>
        /// Walks the flat edge vector two entries at a time, with j counting edges, and collects
        /// the index of each edge whose two endpoints are the same vertex. For [1,2, 3,3, 4,5] the
        /// result is {1}. The vector must hold an even count, because edges[i + 1] is read for each
        /// i.
        /// </summary>
        public static HashSet<int> GetCircularEdges(VectInt edges)
        {
            HashSet<int> removeEdges = new HashSet<int>();

            for (int i = 0, j = 0; i < edges.Count; i += 2, j++)
            {
                if (edges[i] == edges[i + 1])
                {
                    removeEdges.Add(j);
                    continue;
                }
            }

            return removeEdges;
        }

        /// <summary>
        /// Each edge gets an order-independent key, the smaller endpoint and then the larger
        /// separated by a space, so (3,5) and (5,3) match. The first edge with a given key is kept
        /// and the index of each later one is returned; for [3,5, 5,3, 3,5] the result is {1, 2}.
        /// Circular edges get no special treatment here.
        /// </summary>
        public static HashSet<int> GetDuplicateEdges(VectInt edges)
        {
            HashSet<int> removeEdges = new HashSet<int>();
            HashSet<string> addedEdges = new HashSet<string>();

            for (int i = 0, j = 0; i < edges.Count; i += 2, j++)
            {
                string edge = edges[i] < edges[i + 1] ? $"{edges[i]} {edges[i + 1]}" : $"{edges[i + 1]} {edges[i]}";

                if (addedEdges.Contains(edge))
                {
                    removeEdges.Add(j);
                    continue;
                }

                addedEdges.Add(edge);
            }

            return removeEdges;
        }


        /// <summary>
        /// Consumes a hashset of indices to remove and makes a map
        /// of all original indices to indices of a view on a list of values with removed indices.
        /// </summary>
        /// <param name="removeIndices"></param>
        /// <param name="arrayLength"></param>
        /// <returns></returns>
        public static List<int> MakeRemoveIndexMap(HashSet<int> removeIndices, int arrayLength)
        {
            // The shift drops at each removed index before it is read, so each entry holds minus
            // the number of removed indices up to and including it, and adding the index gives the
            // compacted position. For removeIndices {1} and length 4 the shifts are [0,-1,-1,-1]
            // and the result is [0,0,1,2]. Entries at removed indices carry no meaning (a removed
            // index 0 would map to -1), so callers must filter them out first. The first ToList
            // runs the stateful Select once and in order.
            int changingShift = 0;

            return Enumerable.Range(0, arrayLength)
                .Select((_, i) => removeIndices.Contains(i) ? --changingShift : changingShift)
                .ToList()
                .Select((shift, i) => i + shift)
                .ToList();
        }

        /// <summary>
        /// Merges the vertices that PointUtils.GetPointClusters groups within epsilon: the lowest
        /// index in each cluster survives, the others are dropped, and edge, face and
        /// required-vertex references are redirected to the survivor. info is only cleared. Edges
        /// or faces that end up with repeated vertices are left in place.
        /// </summary>
        public static void RemoveDuplicateVertices(ref MMGMesh3D mesh, out string info, double epsilon = 0.001)
        {
            info = string.Empty;

            // Singleton clusters are discarded because they hold nothing to merge.
            List<List<int>> clusterIndices = PointUtils.GetPointClusters(mesh.VerticesAsPoints(), epsilon).Where(cluster => cluster.Count > 1).ToList();

            // Sorting makes cluster[0] the smallest index, which the later steps use as the
            // representative that is kept.
            foreach (List<int> cluster in clusterIndices)
                cluster.Sort((a, b) => a.CompareTo(b));

            HashSet<int> removeIndices = new HashSet<int>();
            foreach (List<int> cluster in clusterIndices)
                for (int i = 1; i < cluster.Count; i++)
                    removeIndices.Add(cluster[i]);

            // Uses the same running-shift scheme as MakeRemoveIndexMap: vertexShift[i] is minus
            // the count of removed vertices at or before i.
            int changingShift = 0;
            List<int> vertexShift = Enumerable.Range(0, mesh.NumVertices)
                .Select((_, i) => removeIndices.Contains(i) ? --changingShift : changingShift)
                .ToList();

            // Starts as the identity map; duplicates are then pointed at their cluster
            // representative.
            List<int> vertexReplace = Enumerable.Range(0, mesh.NumVertices)
                .Select((_, i) => i)
                .ToList();
            
            foreach (List<int> cluster in clusterIndices)
                for (int i = 1; i < cluster.Count; i++)
                    vertexReplace[cluster[i]] = cluster[0];

            // Each 0-based vertex goes to its representative and then to the representative's
            // compacted position. With 4 vertices and cluster {0,2}: removeIndices is {2},
            // vertexShift [0,0,-1,-1], vertexReplace [0,1,0,3] and edgeMap [0,1,0,2].
            List<int> edgeMap = Enumerable.Range(0, mesh.NumVertices)
                .Select((_, i) => vertexReplace[i])
                .Select(v => v + vertexShift[v])
                .ToList();

            // Turns the 0-based map into one indexed by 1-based vertex numbers, with slot 0
            // mapping to 0; the example above gives [0,1,2,1,3].
            List<int> vertexMap = edgeMap.Select(v => v + 1).ToList();
            vertexMap.Insert(0, 0);

            // v / 3 converts a coordinate position into its vertex index, so all three coordinates
            // of a removed vertex are dropped together.
            mesh.Vertices = new VectDouble(Enumerable
                .Where(mesh.Vertices, (_, v) => !removeIndices.Contains(v / 3))
                .ToList());

            mesh.Edges = new VectInt(mesh.Edges
                .Select(v => vertexMap[v])
                .ToList());
            
            mesh.Faces = new VectInt(mesh.Faces
                .Select(v => vertexMap[v])
                .ToList());

            mesh.RequiredVertices = new VectInt(mesh.RequiredVertices
                .Select(v => vertexMap[v])
                .ToList());
        }

        /// <summary>
        /// Drops edges that are circular or repeated, then renumbers RequiredEdges, which hold
        /// 1-based edge indices.
        /// </summary>
        public static void RemoveInvalidEdges(ref MMGMesh3D mesh)
        {
            HashSet<int> removeEdges = GetCircularEdges(mesh.Edges);
            removeEdges.UnionWith(GetDuplicateEdges(mesh.Edges));

            // Built from the edge indices as they stand before any removal, so it has to be
            // computed before Edges is shortened.
            List<int> edgeMap = MakeRemoveIndexMap(removeEdges, mesh.NumEdges);

            // Going from the last edge down means each RemoveAt only shifts entries that have
            // already been checked, so earlier edge positions stay valid. Within a pair the second
            // endpoint is removed first for the same reason.
            for (int i = mesh.NumEdges; i >= 0; i--)
            {
                if (removeEdges.Contains(i))
                {
                    mesh.Edges.RemoveAt(i * 2 + 1);
                    mesh.Edges.RemoveAt(i * 2 + 0);
                }
            }

            // Each required edge is made 0-based, dropped if removed, mapped to its new position
            // and made 1-based again. For removeEdges {1} and required [1,3], edgeMap is [0,0,1]
            // and the result is [1,2].
            mesh.RequiredEdges = new VectInt(mesh.RequiredEdges
                .Select(e => e - 1)
                .Where(e => !removeEdges.Contains(e))
                .Select(e => edgeMap[e])
                .Select(e => e + 1)
                .ToList());
        }

        /// <summary>
        /// Drops faces whose area from FacesAreas is not above epsilon squared, which is 1e-6 for
        /// the default 0.001. A face of exactly that area is dropped. Edges and required entries
        /// are not changed.
        /// </summary>
        public static void RemoveInvalidFaces(ref MMGMesh3D mesh, double epsilon = 0.001)
        {
            double areaEpsilon = epsilon * epsilon;

            List<bool> faceIsValid = mesh.FacesAreas()
                .Select((area, f) => area > areaEpsilon)
                .ToList();

            // f / 3 turns a position in the flat face vector into its face index, so the three
            // vertex references of a face are kept or dropped together.
            mesh.Faces = new VectInt(Enumerable
                .Where(mesh.Faces, (_, f) => faceIsValid[f / 3])
                .ToList());
        }

        /// <summary>
        /// removes selected vertices from a mesh and rebuilds it
        /// mutates the original mesh, but can still be expensive
        /// </summary>
        /// <param name="mesh">mesh to remove vertices from</param>
        /// <param name="verticesKeep">true if vertex at index should be kept</param>
        public static void RemoveVerticesAndRebuildMesh(ref MMGMesh3D mesh, List<bool> verticesKeep)
        {

            // Computed on the faces before renumbering, so the final filter, which runs after
            // Faces has been remapped, still lines up by face position. A face is kept only when
            // all three of its vertices are kept.
            List<bool> facesKeep = mesh.FacesAsMeshFaces()
                .Select(face => verticesKeep[face.A] && verticesKeep[face.B] && verticesKeep[face.C])
                .ToList();

            // Likewise an edge survives only when both of its vertices are kept; edgeMap renumbers
            // the required edges to the edges that are left.
            List<(int, int)> edges = mesh.EdgesAsTuples();
            HashSet<int> removeEdges = new HashSet<int>(Enumerable.Range(0, edges.Count)
                .Where(e => !verticesKeep[edges[e].Item1] || !verticesKeep[edges[e].Item2]));
            List<int> edgeMap = MakeRemoveIndexMap(removeEdges, mesh.NumEdges);

            // Kept vertices get their compacted index, and at a removed vertex the shift drops
            // first. For keep [true,false,true], shiftMap is [0,0,1], so vertex 2 moves to 1.
            int changingShift = 0;
            List<int> shiftMap = Enumerable.Range(0, mesh.NumVertices)
                .Select((_, i) => verticesKeep[i] ? changingShift : --changingShift)
                .ToList()
                .Select((shift, i) => i + shift)
                .ToList();

            // The same map indexed by 1-based vertex numbers; the example above gives [0,1,1,2].
            List<int> vertexMap = shiftMap.Select(v => v + 1).ToList();
            vertexMap.Insert(0, 0);

            mesh.Vertices = new VectDouble(Enumerable
                .Where(mesh.Vertices, (_, v) => verticesKeep[v / 3])
                .ToList());

            // Edges that touch a removed vertex are filtered out first, so only kept vertices are
            // looked up in vertexMap.
            mesh.Edges = new VectInt(Enumerable
                .Where(mesh.Edges, (_, e) => !removeEdges.Contains(e / 2))
                .Select(v => vertexMap[v])
                .ToList());

            // All faces are renumbered here, including faces of removed vertices whose numbers
            // carry no meaning; the facesKeep filter at the end drops those faces.
            mesh.Faces = new VectInt(mesh.Faces
                .Select(v => vertexMap[v])
                .ToList());

            // RequiredVertices hold 1-based numbers, which is why v - 1 is used to index
            // verticesKeep.
            mesh.RequiredVertices = new VectInt(mesh.RequiredVertices
                .Where(v => verticesKeep[v - 1])
                .Select(v => vertexMap[v])
                .ToList());

            // Same 1-based to 0-based round trip as in RemoveInvalidEdges, using the edgeMap built
            // before removal.
            mesh.RequiredEdges = new VectInt(mesh.RequiredEdges
                .Where(e => !removeEdges.Contains(e - 1))
                .Select(e => edgeMap[e - 1] + 1)
                .ToList());

            mesh.Faces = new VectInt(Enumerable
                .Where(mesh.Faces, (_, f) => facesKeep[f/3])
                .ToList());
        }

        /// <summary>
        /// makes a dual-mesh by feeding a planar graph into SurfaceMesher2D
        /// </summary>
        /// <param name="polylines"></param>
        /// <param name="points"></param>
        /// <param name="density"></param>
        /// <param name="pointsAndCurves"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public static MMGMesh2D MakeInitialMesh2D(List<Polyline> polylines, List<Point3d> points, double density, bool pointsAndCurves, out List<string> errors, out string info, double epsilon = 0.001)
        {
            errors = new List<string>();
            info = string.Empty;

            // make the dual mesh
            var planarGraph = MakePlanarGraph(polylines, points, epsilon);

            // A graph with neither vertices nor edges, as MakePlanarGraph returns when it gets no
            // points, stops here with null and an error message.
            if (planarGraph.NumVertices == 0 && planarGraph.NumEdges == 0)
            {
                errors.Add("Error: initial mesh is empty");
                return null;
            }

            info += $"planar Graph with {planarGraph.NumVertices}/{planarGraph.NumEdges} VE\n";

            SurfaceMesher2D surfaceMesher = new SurfaceMesher2D();
            // With pointsAndCurves the graph edges are passed along with its vertices; otherwise
            // only the vertex coordinates go to the flexible variant. Both calls take density.
            int err = pointsAndCurves
                ? surfaceMesher.InitialMesh2D(planarGraph.Vertices, planarGraph.Edges, density)
                : surfaceMesher.InitialMeshFlexible2D(planarGraph.Vertices, density);

            // 0 fine or 1 fine with revirsed faces
            if (err != 0 && err != 1)
            {
                errors.Add("Error while generating initial mesh");
                return null;
            }

            MMGMesh2D mesh = new MMGMesh2D
            {
                Vertices = new VectDouble(surfaceMesher.GetVertices()),
                Edges = new VectInt(surfaceMesher.GetEdges()),
                Faces = new VectInt(surfaceMesher.GetFaces()),
                RequiredVertices = new VectInt(surfaceMesher.GetVerticesRequired()),
                RequiredEdges = new VectInt(surfaceMesher.GetEdgesRequired()),
            };

            info += $"initial mesh with {planarGraph.NumVertices}/{planarGraph.NumEdges}/{planarGraph.NumFaces} VEF and {planarGraph.RequiredVertices.Count}/{planarGraph.RequiredEdges.Count} required VE\n";

            // otherwise moved out of scope and garbage collected
            GC.KeepAlive(surfaceMesher);

            return mesh;
        }

        /// <summary>
        /// Builds a mesh only from the surface edges
        /// </summary>
        /// <param name="polylines"></param>
        /// <param name="points"></param>
        /// <param name="density"></param>
        /// <param name="pointsAndCurves"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public static MMGMesh3D MakePlanarMesh(List<Polyline> polylines, List<Point3d> points, double density, bool pointsAndCurves, out List<string> errors, out string info)
        {
            // Fixes epsilon at 0.001 for merging points in the planar graph. Errors and info from
            // MakeInitialMesh2D are passed through, and on failure an empty MMGMesh3D is returned
            // instead of null.
            const double epsilon = 0.001;
            errors = new List<string>();
            info = string.Empty;

            // make the dual mesh
            var mesh = MakeInitialMesh2D(polylines, points, density, pointsAndCurves, out List<string> meshErrors, out string meshInfo, epsilon);

            errors.AddRange(meshErrors);
            info += meshInfo;

            if (mesh == null)
                return new MMGMesh3D();
            
            return MMGMesh3D.FromMMGMesh2D(mesh);
        }

        /// <summary>
        /// Builds the initial planar mesh, then remeshes it once in SurfaceMesher2D. Each vertex
        /// gets three tensor entries from UniformTensorsFromVertices, computed from the first
        /// partial derivatives of brep's first face at the vertex's closest point on uvBrep. Each
        /// failure returns an empty MMGMesh3D and adds a message to errors.
        /// </summary>
        public static MMGMesh3D MakePlanarMeshEvaluated(Brep brep, Brep uvBrep, List<Polyline> polylines, List<Point3d> points, double density, bool pointsAndCurves, out List<string> errors, out string info)
        {
            const double epsilon = 0.001;
            errors = new List<string>();
            info = string.Empty;

            // make the dual mesh
            var initialMesh = MakeInitialMesh2D(polylines, points, density, pointsAndCurves, out List<string> meshErrors, out string meshInfo, epsilon);

            errors.AddRange(meshErrors);
            info += meshInfo;

            if (initialMesh == null)
                return new MMGMesh3D();

            SurfaceMesher2D surfaceMesher = new SurfaceMesher2D();

            int err = surfaceMesher.ConstrainedTensorRemesh2D(
                initialMesh.Vertices,
                UniformTensorsFromVertices(brep, uvBrep, initialMesh.Vertices, density),
                initialMesh.Edges,
                initialMesh.Faces,
                initialMesh.RequiredVertices,
                initialMesh.RequiredEdges
            );

            // As in MakeInitialMesh2D, codes 0 and 1 count as success; the code is included in the
            // message for any other value.
            if (err != 0 && err != 1)
            {
                errors.Add($"Error generating constrained tensor remesh (error: {err})");
                return new MMGMesh3D();
            }

            MMGMesh2D mesh = new MMGMesh2D
            {
                Vertices = surfaceMesher.GetVertices(),
                Edges = surfaceMesher.GetEdges(),
                Faces = surfaceMesher.GetFaces(),
                RequiredVertices = surfaceMesher.GetVerticesRequired(),
                RequiredEdges = surfaceMesher.GetEdgesRequired(),
            };

            // The vectors read back from the mesher are checked with IsValid before the conversion
            // to 3D.
            if (!mesh.IsValid())
            {
                errors.Add("Error: inspection found an out-of-bounds component index");
                return new MMGMesh3D();
            }

            var meshOut = MMGMesh3D.FromMMGMesh2D(mesh);

            // NumEdges is wrong here because Faces are not a valid representation of the geometry
            info += $"remesh with {meshOut.NumVertices}/{meshOut.NumEdges}/{meshOut.NumFaces} VEF and {meshOut.RequiredVertices.Count}/{meshOut.RequiredEdges.Count} required VE\n";

            GC.KeepAlive(surfaceMesher);

            return meshOut;
        }

        /// <summary>
        /// Repeats the tensor remesh refinement.iterations times. Each round recomputes the tensors
        /// from refinement at the current vertices and builds on the previous result. With zero
        /// iterations the initial mesh is only validated and converted. One SurfaceMesher2D
        /// instance serves all rounds.
        /// </summary>
        public static MMGMesh3D MakePlanarMeshEvaluatedRefinement(Brep brep, Brep uvBrep, List<Polyline> polylines, List<Point3d> points, MeshRefinement refinement, bool pointsAndCurves, out List<string> errors, out string info)
        {
            const double epsilon = 0.001;
            errors = new List<string>();
            info = string.Empty;

            // make the dual mesh
            var initialMesh = MakeInitialMesh2D(polylines, points, refinement.density, pointsAndCurves, out List<string> meshErrors, out string meshInfo, epsilon);

            errors.AddRange(meshErrors);
            info += meshInfo;

            if (initialMesh == null)
                return new MMGMesh3D();

            SurfaceMesher2D surfaceMesher = new SurfaceMesher2D();

            for (uint i = 0; i < refinement.iterations; i++)
            {
                var refinedTensors = NonUniformTensorsFromVertices(
                    brep,
                    uvBrep,
                    initialMesh.Vertices,
                    refinement
                    );

                int err = surfaceMesher.ConstrainedTensorRemesh2D(
                    initialMesh.Vertices,
                    refinedTensors,
                    initialMesh.Edges,
                    initialMesh.Faces,
                    initialMesh.RequiredVertices,
                    initialMesh.RequiredEdges
                );

                if (err != 0 && err != 1)
                {
                    errors.Add($"Error generating constrained tensor remesh (error: {err}, iteration: {i})");
                    return new MMGMesh3D();
                }

                // Replacing every field of initialMesh makes the next round's tensors and remesh
                // start from this result.
                initialMesh.Vertices = new VectDouble(surfaceMesher.GetVertices());
                initialMesh.Edges = new VectInt(surfaceMesher.GetEdges());
                initialMesh.Faces = new VectInt(surfaceMesher.GetFaces());
                initialMesh.RequiredVertices = new VectInt(surfaceMesher.GetVerticesRequired());
                initialMesh.RequiredEdges = new VectInt(surfaceMesher.GetEdgesRequired());

                info += $"remesh iteration {i} with {initialMesh.NumVertices}/{initialMesh.NumEdges}/{initialMesh.NumFaces} VEF and {initialMesh.RequiredVertices.Count}/{initialMesh.RequiredEdges.Count} required VE\n";
            }

            if (!initialMesh.IsValid())
            {
                errors.Add("Error: inspection found an out-of-bounds component index");
                return new MMGMesh3D();
            }

            var meshOut = MMGMesh3D.FromMMGMesh2D(initialMesh);

            // otherwise moved out of scope and garbage collected
            GC.KeepAlive(surfaceMesher);

            return meshOut;
        }

        /// <summary>
        /// Formats a graph as text: a density line, one "v x y" line per vertex from
        /// VerticesAsPoints, and one "e a b" line per stored edge pair.
        /// </summary>
        private static string MakeVerbosePlanarMeshSummary(MMGMesh2D planarGraph, double density)
        {
            string info = string.Empty;
            info += $"density {density}\n";

            planarGraph.VerticesAsPoints().Select(p => $"v {p.X} {p.Y}")
                .ToList()
                .ForEach(str => info += str + "\n");

            for (int i = 0; i < planarGraph.Edges.Count; i += 2)
                info += $"e {planarGraph.Edges[i]} {planarGraph.Edges[i + 1]}\n";

            return info;
        }

        /// <summary>
        /// Converts the Rhino mesh and remeshes it once in SurfaceMesher3D with a single density.
        /// Unlike Remesh3DRefinement, a failing code returns null rather than an empty MMGMesh3D.
        /// </summary>
        public static MMGMesh3D Remesh3D(Mesh mesh, double density, out List<string> errors, out string info, double epsilon = 0.001)
        {
            errors = new List<string>();
            info = string.Empty;

            var meshIn = MMGMesh3D.FromRhinoMesh(mesh);
            SurfaceMesher3D surfaceMesher = new SurfaceMesher3D();

            int err = surfaceMesher.Remesh3D(
                meshIn.Vertices,
                meshIn.Faces,
                density
            );

            // 0 fine or 1 fine with revirsed faces
            if (err != 0 && err != 1)
            {
                errors.Add("Error while remeshing");
                return null;
            }

            var meshOut = new MMGMesh3D
            {
                Vertices = new VectDouble(surfaceMesher.GetVertices()),
                Edges = new VectInt(surfaceMesher.GetEdges()),
                Faces = new VectInt(surfaceMesher.GetFaces()),
                RequiredVertices = new VectInt(surfaceMesher.GetVerticesRequired()),
                RequiredEdges = new VectInt(surfaceMesher.GetEdgesRequired()),
            };

            info += $"input mesh with {meshIn.NumVertices}/{meshIn.NumFaces} VF\n";
            info += $"remeshed with a density of {density}\n";
            info += $"remesh result {meshOut.NumVertices}/{meshOut.NumEdges}/{meshOut.NumFaces} VEF and {meshOut.RequiredVertices.Count}/{meshOut.RequiredEdges.Count} required VE\n";

            // otherwise moved out of scope and garbage collected
            GC.KeepAlive(surfaceMesher);

            return meshOut;
        }

        /// <summary>
        /// Remeshes in rounds with one size value per vertex, sampled from refinement at the
        /// current vertices each round; meshIn itself is updated and returned. A null conversion
        /// returns an empty mesh without an error message.
        /// </summary>
        public static MMGMesh3D Remesh3DRefinement(Mesh mesh, MeshRefinement refinement, out List<string> errors, out string info, double epsilon = 0.001)
        {
            errors = new List<string>();
            info = string.Empty;

            var meshIn = MMGMesh3D.FromRhinoMesh(mesh);
            if (meshIn == null)
                return new MMGMesh3D();

            SurfaceMesher3D surfaceMesher = new SurfaceMesher3D();

            for (uint i = 0; i < refinement.iterations; i++)
            {
                var refinedScalars = NonUniformScalarsFromVertices(
                    meshIn.Vertices,
                    refinement
                    );

                int err = surfaceMesher.ScalarRemesh3D(
                    meshIn.Vertices,
                    meshIn.Faces,
                    refinedScalars
                );

                if (err != 0 && err != 1)
                {
                    errors.Add($"Error generating constrained tensor remesh (error: {err}, iteration: {i})");
                    return new MMGMesh3D();
                }

                // As in the 2D refinement loop, the results replace the fields of meshIn so the
                // next round samples the new vertices.
                meshIn.Vertices = new VectDouble(surfaceMesher.GetVertices());
                meshIn.Edges = new VectInt(surfaceMesher.GetEdges());
                meshIn.Faces = new VectInt(surfaceMesher.GetFaces());
                meshIn.RequiredVertices = new VectInt(surfaceMesher.GetVerticesRequired());
                meshIn.RequiredEdges = new VectInt(surfaceMesher.GetEdgesRequired());

                info += $"remesh iteration {i} with {meshIn.NumVertices}/{meshIn.NumEdges}/{meshIn.NumFaces} VEF and {meshIn.RequiredVertices.Count}/{meshIn.RequiredEdges.Count} required VE\n";
            }

            if (!meshIn.IsValid())
            {
                errors.Add("Error: inspection found an out-of-bounds component index");
                return new MMGMesh3D();
            }

            // otherwise moved out of scope and garbage collected
            GC.KeepAlive(surfaceMesher);

            return meshIn;
        }

        /// <summary>
        /// Sends each vertex through PointUtils.TransferPointBetweenBreps and flattens the results
        /// back to x, y, z triples on mesh.Duplicate(). Only Vertices is replaced; connectivity
        /// stays as duplicated, which matches because exactly one point comes out per point in, in
        /// the same order.
        /// </summary>
        public static MMGMesh3D TransferMeshVertices(MMGMesh3D mesh, Brep from, Brep to)
        {
            var meshPointsOut = mesh.Duplicate();
            meshPointsOut.Vertices = new VectDouble(Enumerable
                .SelectMany(Enumerable.Select(meshPointsOut.VerticesAsPoints(), p => PointUtils.TransferPointBetweenBreps(from, to, p)), p => new double[] { p.X, p.Y, p.Z })
                .ToList());

            return meshPointsOut;
        }

        public static int RemoveInitialMeshHoles(Brep brep, MMGMesh3D initialMesh, double epsilon = 0.001)
        {
            // Each entry is true when the closest point on brep lies within epsilon of the vertex,
            // and the list is passed as verticesKeep, so only the vertices farther away are
            // removed. The return value counts the true entries, meaning the kept vertices; 0
            // means nothing was removed, including for an empty mesh.
            var invalidVertices = Enumerable
                .Select(initialMesh.VerticesAsPoints(), point => brep.ClosestPoint(point).DistanceTo(point) < epsilon)
                .ToList();

            // nothing to remove
            if (!invalidVertices.Contains(false))
                return 0;

            RemoveVerticesAndRebuildMesh(ref initialMesh, invalidVertices);

            return Enumerable.Where(invalidVertices, v => v).Count();
        }

        /// <summary>
        /// makes a planar graph of a polyline tree
        /// using a KDTree
        /// </summary>
        /// <param name="polylines"></param>
        /// <returns></returns>
        public static MMGMesh2D MakePlanarGraph(List<Polyline> polylines, List<Point3d> additionalPoints, double epsilon = 0.001)
        {
            // Polyline points come first, in order, followed by additionalPoints. The edge
            // numbering further down relies on this layout, and the additional points get no
            // edges.
            List<Point3d> points = polylines.SelectMany(polyline => polyline.ToList()).Concat(additionalPoints).ToList();
            if (points.Count == 0)
                return new MMGMesh2D();

            // make the KDTree here
            var tree = new feb.NKDTreeDupli(points.Count);

            // Points are inserted with z set to 0, so only x and y reach the tree.
            foreach (Point3d point in points)
                tree.insert(point.X, point.Y, 0);

            // ordered holds indices into points, and its order becomes the vertex order of the
            // graph.
            var ordered = tree.order(epsilon);

            // map backwards to original indices

            // backmap.size() == points.Count
            // if a value is still -1 after the following operation,
            // consider it a duplicate of another point
            var backmapLookup = points.Select(_ => -1).ToList();
            // backmapLookup only ever holds positions from ordered, so the buddy search reads it;
            // filling backmap for the other points then cannot turn those points into targets. A
            // point left at -1 takes the position of the first point within 2 * epsilon that
            // appears in ordered, and First throws when there is none.
            var backmap = points.Select(_ => -1).ToList();
            for (int i = 0; i < ordered.Count; i++)
            {
                backmapLookup[ordered[i]] = i;
                backmap[ordered[i]] = i;
            }

            // deduplication loop
            for (int i = 0; i < backmap.Count; i++)
                if (backmap[i] == -1)
                {
                    // Take a 'pretty good' set of potential dupes.
                    // Suppose points[i] is a duplicate of points[j] (with index j)
                    // then it is sufficient for for j to be in the output of 
                    // veri_nearest_range(x0, y0, z0, epsilon)
                    // it is sufficient because we compute this for all points
                    // so at least one of the two dupes will satisfy
                    // backmap[x] != -1 in at least one iteration.
                    var buddies = tree.nearest(points[i].X, points[i].Y, 0, epsilon * 2);

                    // use the first buddy that is a original point
                    backmap[i] = backmapLookup[buddies
                        .Where(n => backmapLookup[n] != -1)
                        .First()];
                }

            // index walks the concatenated polyline points. A polyline with n points adds n - 1
            // edges between consecutive points, and the extra increment after the inner loop steps
            // from its last point to the first point of the next polyline. Polylines of 3 and 2
            // points give (0,1),(1,2),(3,4).
            int index = 0;
            VectInt polyEdgesONI = new VectInt();
            for (int i = 0; i < polylines.Count; i++)
            {
                for (int j = 0; j < polylines[i].Count - 1; j++)
                {
                    polyEdgesONI.Add(index);
                    polyEdgesONI.Add(++index);
                }

                index++;
            }

            // Rewrites each original point index to its graph vertex position, so merged points
            // share one vertex.
            for (int i = 0; i < polyEdgesONI.Count; i++)
                polyEdgesONI[i] = backmap[polyEdgesONI[i]];

            // Merging can make an edge start and end at the same vertex or repeat another edge.
            // Both kinds are dropped below by edge index i / 2.
            var removeEdges = GetCircularEdges(polyEdgesONI);
            var duplicateEdges = GetDuplicateEdges(polyEdgesONI);

            // eliminate circular and duplicate edges
            removeEdges.UnionWith(duplicateEdges);

            var polyEdges = polyEdgesONI
                .Where((_, i) => !removeEdges.Contains(i / 2))
                .ToList();

            // Vertices are laid out in the order of ordered, with x and y only, matching the
            // positions stored in backmap.
            var vertics = ordered.SelectMany(i => new double[] { points[i].X, points[i].Y}).ToList();

            // Shifts to 1-based vertex numbers, the convention the Remove helpers assume.
            for (int i = 0; i < polyEdges.Count; i++)
                polyEdges[i] += 1;

            // Only Vertices and Edges are set; the graph has no faces or required entries.
            return new MMGMesh2D
            {
                Vertices = new VectDouble(vertics),
                Edges = new VectInt(polyEdges),
            };
        }

        /// <summary>
        /// For each vertex, the closest point on uvBrep's first face gives (u, v). brep's first
        /// face evaluated there gives Su and Sv, and Su·Su, Su·Sv and Sv·Sv, each divided by
        /// density squared, form three entries with a floor of 0.01. Example: density 2, Su =
        /// (4,0,0), Sv = (0,4,0) gives scale 0.25 and [4, 0.01, 4], because the zero cross term is
        /// raised to 0.01.
        /// </summary>
        public static VectDouble UniformTensorsFromVertices(Brep brep, Brep uvBrep, VectDouble vertices2D, double density)
        {
            double scale = 1.0 / Math.Pow(density, 2);
            var face2D = uvBrep.Faces[0];
            var face3D = brep.Faces[0];

            return new VectDouble(
                Enumerable.Range(0, vertices2D.Count / 2)
                .Select(i => new Point3d(vertices2D[i * 2], vertices2D[i * 2 + 1], 0))
                .Select(point => { face2D.ClosestPoint(point, out double u, out double v); return (u, v); })
                .Select(UV =>
                {
                    // With one derivative requested, derivatives[0] and derivatives[1] are the
                    // partial derivatives along u and v.
                    face3D.Evaluate(UV.u, UV.v, 1, out Point3d _, out Vector3d[] derivatives);
                    Vector3d u = derivatives[0];
                    Vector3d v = derivatives[1];

                    double xx = u * u * scale;
                    double xy = u * v * scale;
                    double yy = v * v * scale;

                    if (xx < 0.01) xx = 0.01;
                    if (xy < 0.01) xy = 0.01;
                    if (yy < 0.01) yy = 0.01;

                    return new double[] { xx, xy, yy };
                })
                .SelectMany(f => f)
                .ToList());
        }

        /// <summary>
        /// Same three-entry layout as UniformTensorsFromVertices, but the divisor comes per vertex
        /// from refinement.GetValueAt at the vertex transferred onto brep; a value of 0.5 gives
        /// scale 4. Only the diagonal entries are floored at 0.01, so the cross term keeps its
        /// sign.
        /// </summary>
        public static VectDouble NonUniformTensorsFromVertices(Brep brep, Brep uvBrep, VectDouble vertices2D, MeshRefinement refinement)
        {
            var face2D = uvBrep.Faces[0];
            var face3D = brep.Faces[0];

            var points2D = Enumerable.Range(0, vertices2D.Count / 2)
                .Select(i => new Point3d(vertices2D[i * 2], vertices2D[i * 2 + 1], 0))
                .ToList();

            // points3D keeps the order of points2D, so index i in the Select below pairs each
            // vertex with its own 3D position.
            var points3D = Enumerable.Select(points2D, p => PointUtils.TransferPointBetweenBreps(uvBrep, brep, p)).ToList();

            return new VectDouble(
                points2D
                .Select(point => { face2D.ClosestPoint(point, out double u, out double v); return (u, v); })
                .Select((UV, i) =>
                {
                    double val = refinement.GetValueAt(points3D[i]);
                    double scale = 1.0 / Math.Pow(val, 2);

                    face3D.Evaluate(UV.u, UV.v, 1, out Point3d _, out Vector3d[] derivatives);
                    Vector3d u = derivatives[0];
                    Vector3d v = derivatives[1];

                    double xx = u * u * scale;
                    double xy = u * v * scale;
                    double yy = v * v * scale;

                    if (xx < 0.01) xx = 0.01;
                    if (yy < 0.01) yy = 0.01;

                    return new double[] { xx, xy, yy };
                })
                .SelectMany(f => f)
                .ToList());
        }

        /// <summary>
        /// Reads the flat coordinates three at a time and returns one refinement value per vertex,
        /// in vertex order. Because of the integer division, trailing coordinates that do not form
        /// a full triple are ignored.
        /// </summary>
        public static VectDouble NonUniformScalarsFromVertices(VectDouble vertices3D, MeshRefinement refinement)
        {
            return new VectDouble(
                    Enumerable.Range(0, vertices3D.Count / 3)
                        .Select(i => new Point3d(vertices3D[i * 3], vertices3D[i * 3 + 1], vertices3D[i * 3 + 2]))
                        .ToList()
                        .Select((point, i) => refinement.GetValueAt(point))
                        .ToList());
        }
    }
}
