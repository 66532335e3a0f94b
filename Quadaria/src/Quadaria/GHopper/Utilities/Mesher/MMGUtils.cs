/*
 * Converts VEFMesh data to and from the flat, one-based arrays used by the Mmg SurfMesher, and
 * runs two mesher operations. MakeInitialMesh builds a planar graph from polylines and points and
 * meshes it in 2D. Remesh runs a constrained uniform surface remesh on an existing mesh, passing
 * its required vertices and edges. MakeFlat3DMeshData prepares Remesh's input by flattening
 * coordinates and shifting every index up by one, and both mesh methods shift MMG's output indices
 * back down by one. On a failing return code they do not throw; they return an empty VEFMesh and
 * report the code in the info string.
 */
using Quadaria.Utilities;
using Mmg;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public static class MMGUtils
    {
        #region mesh_methods

        /// <summary>
        /// Transfers mesh vertices from one Brep to another mesh
        /// and appropriately creates a new mesh from that transfer
        /// </summary>
        public static VEFMesh TransferMeshVertices(VEFMesh mesh, Brep from, Brep to)
        {
            // Duplicate copies every list, so replacing Vertices leaves the input mesh untouched;
            // edges, faces and required lists stay valid because only positions change.
            VEFMesh newMesh = mesh.Duplicate();
            newMesh.Vertices = newMesh.Vertices.Select(
                                    p => PointUtils.TransferPointBetweenBreps(from, to, p)
                               )
                               .ToList();

            return newMesh;
        }

        /// <summary>
        /// Creates mmg readable data from a VEFMesh
        /// </summary>
        public static void MakeFlat3DMeshData(
            VEFMesh mesh,
            out VectDouble vertices,
            out VectInt edges,
            out VectInt faces,
            out VectInt requiredVertices,
            out VectInt requiredEdges,
            out int numVertices,
            out int numEdges,
            out int numFaces,
            out int numRequiredVertices,
            out int numRequiredEdges
        )
        {
            // Coordinates are flattened as x,y,z triples; for example vertices (0,0,0) and (1,2,0)
            // become 0,0,0,1,2,0.
            vertices = new VectDouble(mesh.Vertices.SelectMany(vertex => new[] { vertex.X, vertex.Y, vertex.Z }));
            // MMG counts from one, so every index is shifted up: the zero-based edge 0-3 is passed
            // as 1-4.
            edges = new VectInt(mesh.Edges.Select(e => e+1));
            // Each face contributes its A, B and C indices, shifted to one-based, as one triangle.
            faces = new VectInt(mesh.Faces.SelectMany(
                                    (MeshFace face) => new[] { face.A + 1, face.B + 1, face.C + 1 })
                               );
            requiredVertices = new VectInt(mesh.RequiredVertices.Select(req => req + 1));
            requiredEdges = new VectInt(mesh.RequiredEdges.Select(req => req + 1));

            // Main counts come from the mesh, while the required counts come from the converted
            // lists.
            numVertices = mesh.NumVertices;
            numEdges = mesh.NumEdges;
            numFaces = mesh.NumFaces;
            numRequiredVertices = requiredVertices.Count;
            numRequiredEdges = requiredEdges.Count;
        }

        /// <summary>
        /// Make Initial Mesh using mmg
        /// </summary>
        /// <param name="density">higher - fewer mesh elements</param>
        public static VEFMesh MakeInitialMesh(List<Polyline> polylines, List<Point3d> points, double density, out string info)
        {
            double epsilon = 0.001;
            info = string.Empty;

            VectDouble vertices;
            VectInt edges;
            int numVertices, numEdges;
            // epsilon is passed to the planar graph construction as its tolerance.
            GraphUtils.MakePlanarGraph(polylines, points, out vertices, out edges, out numVertices, out numEdges, epsilon);
            // Shifted to one-based for MMG, matching MakeFlat3DMeshData and the -1 applied to the
            // output below.
            for (int i = 0; i < edges.Count; i++)
            {
                edges[i] += 1;
            }

            // Returned as is when meshing fails or the input is empty, so callers get empty lists
            // rather than null.
            VEFMesh newVefMesh = new VEFMesh()
            {
                Vertices = new List<Point3d>(),
                Edges = new List<int>(),
                Faces = new List<MeshFace>(),
                RequiredVertices = new List<int>(),
                RequiredEdges = new List<int>()
            };

            // Call the mmg
            var sm = new Mmg.SurfMesher();
            // density is passed straight to MMG; per the parameter note, a higher value gives
            // fewer elements.
            int retval = sm.InitialMesh2D(vertices, edges, numVertices, numEdges, density);

            // Only return codes 0 and 1 count as success; any other code is written into info and
            // the empty mesh is returned.
            if (retval != 0 && retval != 1)
            {
                info += $"\nError: MMG failed to generate mesh {retval}\n";
                return newVefMesh;
            }
            // Checks the graph's input counts: with no vertices or edges the empty mesh is
            // returned with a warning.
            if (numVertices == 0 || numEdges == 0)
            {
                info += $"\nWarning: generated an empty mesh\n";
                return newVefMesh;
            }

            List<double> verticesFlat = sm.GetVertices().ToList();
            List<int> edgesFlat = sm.GetEdges().ToList();
            List<int> facesFlat = sm.GetFaces().ToList();

            List<int> verticesRequired = sm.GetVerticesRequired().ToList();
            List<int> edgesRequired = sm.GetEdgesRequired().ToList();

            // InitialMesh2D yields 2D coordinates as x,y pairs, so each pair becomes a point on
            // the z = 0 plane; for example 3,1,5,2 gives (3,1,0) and (5,2,0).
            newVefMesh.Vertices = new List<Point3d>(verticesFlat.Count / 2);
            for (int i = 0; i < verticesFlat.Count; i += 2)
            {
                newVefMesh.Vertices.Add(new Point3d(
                    verticesFlat[i], verticesFlat[i + 1], 0.0
                ));
            }

            // Edge endpoints arrive as one-based pairs and are stored zero-based, so 1,4 becomes
            // 0,3.
            newVefMesh.Edges = new List<int>(edgesFlat.Count / 2);
            for (int i = 0; i < edgesFlat.Count; i += 2)
            {
                newVefMesh.Edges.Add(edgesFlat[i] - 1);
                newVefMesh.Edges.Add(edgesFlat[i + 1] - 1);
            }

            // Faces arrive as one-based index triples, one triangle each.
            newVefMesh.Faces = new List<MeshFace>(facesFlat.Count / 3);
            for (int i = 0; i < facesFlat.Count; i += 3)
            {
                newVefMesh.Faces.Add(new MeshFace(
                    facesFlat[i] - 1, facesFlat[i + 1] - 1, facesFlat[i + 2] - 1
                ));
            }

            // The required lists are converted from MMG's one-based indices back to zero-based.
            newVefMesh.RequiredVertices = verticesRequired.Select(req => req - 1).ToList();
            newVefMesh.RequiredEdges = edgesRequired.Select(req => req - 1).ToList();

            // Reports the graph's input counts next to the generated mesh counts.
            info += $"\nInitial Mesh generation complete:\n";
            info += $"- Vertices {numVertices} into {newVefMesh.NumVertices}\n";
            info += $"- Edges {numEdges} into {newVefMesh.NumEdges}\n";
            info += $"- Faces {newVefMesh.NumFaces}\n";
            info += $"- RequiredVertices {newVefMesh.RequiredVertices.Count} ({string.Join(", ", newVefMesh.RequiredVertices)})\n";
            info += $"- RequiredEdges {newVefMesh.RequiredEdges.Count} ({string.Join(", ", newVefMesh.RequiredEdges)})\n";

            return newVefMesh;
        }

        /// <summary>
        /// Runs MMG's constrained Surface Remesh algorithm on an existing surface mesh,
        /// keeping its required vertices and edges.
        /// </summary>
        public static VEFMesh Remesh(VEFMesh mesh, double density, out string info)
        {
            info = string.Empty;

            // Flattens the mesh into MMG's one-based arrays; the counts are kept for the report
            // below.
            MakeFlat3DMeshData(mesh, out var vertices, out var edges, out var faces, out var requiredVertices, out var requiredEdges, out var numVertices, out var numEdges, out var numFaces, out var numRequiredVertices, out var numRequiredEdges);
            VEFMesh newVefMesh = new VEFMesh()
            {
                Vertices = new List<Point3d>(),
                Edges = new List<int>(),
                Faces = new List<MeshFace>(),
                RequiredVertices = new List<int>(),
                RequiredEdges = new List<int>()
            };

            // Call the mmg
            var sm = new Mmg.SurfMesher();
            // Unlike InitialMesh2D, this call also takes the faces and the required vertex and
            // edge lists, all one-based.
            int retval = sm.ConstrainedRemeshSurfaceUniform(
                vertices, faces, edges, requiredVertices, requiredEdges,
                numVertices, numEdges, numFaces, numRequiredVertices, numRequiredEdges,
                density);

            // Same success rule as MakeInitialMesh: only 0 or 1.
            if (retval != 0 && retval != 1)
            {
                info += $"\nError: MMG failed to generate mesh {retval}. Constrained Surface Remesh\n";
                return newVefMesh;
            }

            var verticesFlat = sm.GetVertices();
            var edgesFlat = sm.GetEdges();
            var facesFlat = sm.GetFaces();

            // Reuses the input variables, so from here on requiredVertices and requiredEdges hold
            // MMG's output lists, still one-based.
            requiredVertices = sm.GetVerticesRequired();
            requiredEdges = sm.GetEdgesRequired();

            // Vertices come back here as x,y,z triples, so point v reads entries 3v to 3v+2; for
            // example v = 1 uses indices 3, 4 and 5.
            newVefMesh.Vertices = Enumerable.Range(0, verticesFlat.Count / 3).Select(
                (_, v) => new Point3d(verticesFlat[v * 3], verticesFlat[v * 3 + 1], verticesFlat[v * 3 + 2]))
                .ToList();
            // Each edge pair is shifted back to zero-based and appended flat, keeping the
            // two-ints-per-edge layout that NumEdges divides by.
            newVefMesh.Edges = Enumerable.Range(0, edgesFlat.Count / 2).SelectMany(
                (_, e) => new[] { edgesFlat[e * 2] - 1, edgesFlat[e * 2 + 1] - 1 }).ToList();
            newVefMesh.Faces = Enumerable.Range(0, facesFlat.Count / 3).Select(
                (_, f) => new MeshFace(facesFlat[f * 3] - 1, facesFlat[f * 3 + 1] - 1, facesFlat[f * 3 + 2] - 1))
                .ToList();
            // Output required lists are shifted back to zero-based, the same as in
            // MakeInitialMesh.
            newVefMesh.RequiredVertices = requiredVertices.Select(req => req - 1).ToList();
            newVefMesh.RequiredEdges = requiredEdges.Select(req => req - 1).ToList();

            info += $"\nConstrained Surface Remesh with {numVertices} vertices, {numEdges} edges, {numFaces} faces\n";
            info += $"- Vertices {numVertices} into {newVefMesh.NumVertices}\n";
            info += $"- Edges {numEdges} into {newVefMesh.NumEdges}\n";
            // edges is the flattened one-based input while the output list is zero-based, so
            // matching entries differ by one.
            info += $"   - input: (" + string.Join(", ", edges) + ")\n";
            info += $"   - output: (" + string.Join(", ", newVefMesh.Edges) + ")\n";
            info += $"- Faces {numFaces} into {newVefMesh.NumFaces}\n";
            info += $"- in-RequiredVertices {numRequiredVertices} ({string.Join(", ", requiredVertices)})\n";
            info += $"- out-RequiredVertices {newVefMesh.RequiredVertices.Count} ({string.Join(", ", newVefMesh.RequiredVertices)})\n";
            info += $"- in-RequiredEdges {numRequiredEdges} ({string.Join(", ", requiredEdges)})\n";
            info += $"- out-RequiredEdges {newVefMesh.RequiredEdges.Count} ({string.Join(", ", newVefMesh.RequiredEdges)})\n";

            return newVefMesh;
        }

        #endregion

        #region internal
        /// <summary>
        /// Generate Mesh UV mapping function from Brep
        /// The output function will be:
        /// Evaluate(double u, double v, out Point3d p, out Vector3d n, out double E, out double F, out double G)
        /// </summary>
        private static Func<double, double, Tuple<Point3d, Vector3d, double, double, double>> GenerateUVMapFunction(Brep brep)
        {
            // Only the first face of the Brep is evaluated.
            var bface = brep.Faces[0];
            // Returns a closure over that face; each call evaluates the point, the surface normal
            // and the first derivatives at (u, v).
            return (double u, double v) =>
            {
                // Point
                var pt = bface.PointAt(u, v);

                // Normal
                var n = bface.UnderlyingSurface().NormalAt(u, v); // True normal, with flip dependent on surface natural orientation
                var ni = bface.NormalAt(u, v); // Orientation normal, with direction dependent on how the surface has been trimmed

                // Evaluate
                bface.Evaluate(u, v, 1, out var p, out var derivative);
                // With derivative order 1, derivative[0] and derivative[1] are the partial
                // derivatives along u and v.
                var tu = derivative[0];
                var tv = derivative[1];

                // Vector products here are dot products, giving the first fundamental form: with
                // ru = (2,0,0) and rv = (0,3,0), E = 4, F = 0 and G = 9.
                double E = tu * tu; // drdu * drdu
                double F = tu * tv; // drdu * drdv
                double G = tv * tv; // drdv * drdv
                return new Tuple<Point3d, Vector3d, double, double, double>(
                    new Point3d(pt.X, pt.Y, pt.Z), new Vector3d(n.X, n.Y, n.Z), E, F, G
                );
            };
        }

        #endregion
    }
}
