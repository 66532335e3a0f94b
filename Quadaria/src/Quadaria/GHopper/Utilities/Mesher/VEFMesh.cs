using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Utilities.Mesher
{
    /// <summary>
    /// Mesh with vertices, edges, faces (VEF) to work with MMG.DLL
    /// </summary>
    public class VEFMesh
    {
        /// <summary>
        /// Gets the total number of vertices.
        /// </summary>
        public int NumVertices => Vertices.Count;

        /// <summary>
        /// Gets the total number of edges. Since each edge is represented by two integers, 
        /// the total number of edges is half of the list length.
        /// </summary>
        public int NumEdges => Edges.Count / 2;

        /// <summary>
        /// Gets the total number of faces.
        /// </summary>
        public int NumFaces => Faces.Count;

        /// <summary>
        /// Static wrapper around ToMesh for use as a delegate.
        /// </summary>
        public static Mesh VEFMeshToMesh(VEFMesh mesh) => mesh.ToMesh();

        /// <summary>
        /// A duplicate of this VEFMesh.
        /// </summary>
        public VEFMesh Duplicate()
        {
            // The copy is deep. Points and faces are rebuilt and all index lists are copied, so
            // edits to the copy leave this mesh unchanged.
            return new VEFMesh()
            {
                Vertices = new List<Point3d>(Vertices.Select(v => new Point3d(v))),
                Edges = new List<int>(Edges),
                Faces = new List<MeshFace>(Faces.Select(
                         f => f.IsQuad ?
                             new MeshFace(f.A, f.B, f.C, f.D) :
                             new MeshFace(f.A, f.B, f.C)
                        )),
                RequiredVertices = new List<int>(RequiredVertices),
                RequiredEdges = new List<int>(RequiredEdges)
            };
        }
        /// <summary>
        /// Gets the lines for the edges.
        /// This sequences every two subsequent vertices as defining an edge to build a list of lines.
        /// </summary>
        public List<Line> EdgeLines()
        {
            // Edges is a flat list of pairs, so for edge i the endpoints are Edges[2i] and
            // Edges[2i+1]. The indices must be zero-based and inside the Vertices list.
            return Enumerable
                .Range(0, NumEdges)
                .Select((_, i) => new[] { Edges[i * 2], Edges[(i * 2) + 1] })
                .Select(edge => new[] { Vertices[edge[0]], Vertices[edge[1]] })
                .Select(points => new Line(points[0], points[1]))
                .ToList();
        }

        /// <summary>
        /// Constructs a Rhino mesh instance based on the vertices and faces of this mesh.
        /// </summary>
        /// <returns>A new Rhino mesh instance. Cannot be null.</returns>
        public Mesh ToMesh()
        {
            var rhMesh = new Mesh();
            // Only vertices and faces are transferred. Edges and the required lists are not
            // carried into the Rhino mesh.
            rhMesh.Vertices.AddVertices(Vertices);
            rhMesh.Faces.AddFaces(Faces);
            return rhMesh;
        }

        /// <summary>
        /// List of 3D points.
        /// </summary>
        public List<Point3d> Vertices;

        /// <summary>
        /// List of edges.
        /// List consists of pairs of vertex indices.
        /// </summary>
        public List<int> Edges;

        /// <summary>
        /// List of faces.
        /// </summary>
        public List<MeshFace> Faces;

        /// <summary>
        /// List of required vertices.
        /// </summary>
        public List<int> RequiredVertices;

        /// <summary>
        /// List of required edges.
        /// </summary>
        public List<int> RequiredEdges;
    }
}
