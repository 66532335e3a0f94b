/*
 * Cleans a VEFMesh in place by merging vertices closer than epsilon, dropping self-loop and
 * repeated edges, and dropping faces with too small an area. Edges are held as one flat list of
 * vertex indices, where edge k uses slots 2k and 2k+1. Each method that removes items also
 * renumbers the index lists that refer to them, so the remaining indices stay valid. Merging
 * vertices can turn edges into self-loops or repeats, and RemoveInvalidEdges is the method that
 * removes those.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public static class MeshUtils
    {
        //remove mesh vertices that are under epsilon distance from one another
        public static void RemoveDuplicateVertices (ref VEFMesh mesh, out string info, double epsilon = 0.001)
        {
            info = string.Empty;
            var duplicates = PointUtils.GetPointClusters(mesh.Vertices, epsilon).Where(cluster => cluster.Count > 1).ToList();

            foreach (var cluster in duplicates)
            {
                // Sorting puts the lowest index first, so cluster[0] becomes the kept vertex and
                // all the others are removed.
                cluster.Sort((a, b) => a.CompareTo(b));
            }

            HashSet<int> removeIndices = new HashSet<int>();
            foreach (var cluster in duplicates)
            {
                for (int i = 1; i < cluster.Count; ++i)
                {
                    removeIndices.Add(cluster[i]);
                }
            }

            int shift = 0;
            // Running count of removed vertices up to and including each index, as a negative
            // offset. With five vertices and {1,3} removed, the result is [0,-1,-1,-2,-2].
            List<int> vertexShift
                = mesh.Vertices
                .Select((_, i) =>
                    removeIndices.Contains(i) ? --shift : shift).ToList();

            List<int> vertexReplace
                = mesh.Vertices
                .Select((_, i) => i).ToList();

            foreach (var cluster in duplicates)
            {
                for (int i = 1; i < cluster.Count; ++i)
                {
                    vertexReplace[cluster[i]] = cluster[0];
                }
            }

            // Each vertex is first redirected to its cluster's kept vertex and then shifted down.
            // With clusters {0,1} and {2,3}, the map is 0→0, 1→0, 2→1, 3→1, 4→2. The shift is read
            // at the kept index, which is never removed.
            List<int> vertexMap
                = vertexReplace
                .Select((_, i) => vertexReplace[i])
                .Select((v, _) => v + vertexShift[v]).ToList();

            mesh.Vertices = mesh.Vertices.Where((_, v) => !removeIndices.Contains(v)).ToList();

            mesh.Edges = mesh.Edges.Select(v => vertexMap[v]).ToList();

            mesh.Faces = mesh.Faces.Select(face => face.IsQuad ? new MeshFace(vertexMap[face.A], vertexMap[face.B], vertexMap[face.C], vertexMap[face.D]) : new MeshFace(vertexMap[face.A], vertexMap[face.B], vertexMap[face.C])).ToList();

            mesh.RequiredVertices = mesh.RequiredVertices.Select(v => vertexMap[v]).ToList();
        }

        //remove edges that connect vertex to itself
        public static void RemoveInvalidEdges (ref VEFMesh mesh)
        {
            HashSet<int> removeEdges = new HashSet<int>();

            {
                int i = 0;
                int edgeIndex = 0;
                while (i < mesh.Edges.Count)
                {
                    // Edge vertices are read in pairs, and edgeIndex counts the pairs.
                    if (mesh.Edges[i] == mesh.Edges[i + 1])
                    {
                        removeEdges.Add(edgeIndex);
                    }
                    i += 2;
                    ++edgeIndex;
                }
            }

            //put the string inside a hashset
            HashSet<string> edgeDef = new HashSet<string>();

            //encode pairwise vertex combinations that define edges into strings
            {
                int i = 0;
                int edgeIndex = 0;
                while (i < mesh.Edges.Count)
                {
                    // The smaller index goes first, so A–B and B–A give the same key and the
                    // reversed edge counts as a repeat.
                    string vertexPair = mesh.Edges[i] < mesh.Edges[i + 1] ?
                        $"{mesh.Edges[i]} {mesh.Edges[i + 1]}" :
                        $"{mesh.Edges[i + 1]} {mesh.Edges[i]}";

                    //if the edge exists twice, remove the previous indices
                    if (edgeDef.Contains(vertexPair))
                    {
                        // The first occurrence is kept and each later repeat is marked for
                        // removal.
                        removeEdges.Add(edgeIndex);
                    }
                    else
                    {
                        edgeDef.Add(vertexPair);
                    }

                    i += 2;
                    ++edgeIndex;
                }
            }

            int shift = 0;
            var edgeShift
                = Enumerable.Range(0, mesh.NumEdges)
                .Select((_, i) =>
                    removeEdges.Contains(i) ? --shift : shift).ToList();


            // Maps each old edge index to its new position. Removed edges also get a value, but
            // RequiredEdges filters them out before looking them up.
            var edgeMap
                = edgeShift
                .Select((shift, i) => i + shift).ToList();

            //remove unused edges from the list of edges
            for (int i = mesh.NumEdges; i >= 0; --i)
            {
                if (removeEdges.Contains(i))
                {
                    mesh.Edges.RemoveAt(i * 2 + 1);
                    mesh.Edges.RemoveAt(i * 2);
                }
            }

            mesh.RequiredEdges = mesh.RequiredEdges.Where(e => !removeEdges.Contains(e)).Select(e => edgeMap[e]).ToList();
        }

        //remove mesh faces that are zero-area or nan
        public static void RemoveInvalidFaces (ref VEFMesh mesh, double epsilon = 0.001)
        {
            // The threshold is in squared units because the value tested is an area.
            double areaEpsilon = epsilon * epsilon;
            var Vertices = mesh.Vertices;

            List<bool> validAreaFaces
                = mesh.Faces
                .Select(face => new List<Point3d>() {
                    Vertices[face.A],
                    Vertices[face.B],
                    Vertices[face.C]
                })
                .Select(points => Vector3d.CrossProduct(Point3d.Subtract(points[1], points[0]), Point3d.Subtract(points[2], points[0])))
                .Select(cp => cp.Length / 2)
                .Select((area, f) => area > areaEpsilon).ToList();
            
            List<int> invalidFaceIndices = new List<int>();
            for (int i = 0; i < validAreaFaces.Count; ++i)
            {
                if (!validAreaFaces[i])
                    invalidFaceIndices.Add(i);
            }
            // Removing from the highest index down keeps the lower indices still to be removed
            // valid.
            invalidFaceIndices.Reverse();

            foreach(var index in invalidFaceIndices)
            {
                mesh.Faces.RemoveAt(index);
            }
        }
    }
}
