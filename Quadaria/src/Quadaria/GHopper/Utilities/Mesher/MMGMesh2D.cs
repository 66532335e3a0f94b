/*
 * Holds a mesh in the flat buffers of the Mmg binding and converts it to and from Rhino geometry.
 * Vertex coordinates are interleaved, two per vertex here and three in MMGMesh3D. Edges are pairs
 * of 1-based vertex indices and faces are triples of them; required edges point into the edge list
 * instead. Factories shift Rhino's 0-based indices up by one and the As* readers shift them back
 * down. MMGMesh3D changes the stride through the virtual VerticesAsPoints, which EdgesAsLines,
 * FacesAreas, ToRhinoMesh and IsValid all go through, but it hides NumVertices and Duplicate with
 * new, so those follow the reference's static type.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public class MMGMesh2D
    {
        /// <summary>
        /// Interleaved coordinates with a stride of two here and three in MMGMesh3D, so Count is
        /// not the vertex count.
        /// </summary>
        public Mmg.VectDouble Vertices;
        public Mmg.VectInt Edges;
        public Mmg.VectInt Faces;
        /// <summary>
        /// 1-based vertex indices, checked against the vertex count in IsValid.
        /// </summary>
        public Mmg.VectInt RequiredVertices;
        /// <summary>
        /// 1-based positions in Edges rather than vertex indices, so required edge k names the pair
        /// at Edges[2k-2] and Edges[2k-1].
        /// </summary>
        public Mmg.VectInt RequiredEdges;

        public MMGMesh2D()
        {
            Vertices = new Mmg.VectDouble();
            Edges = new Mmg.VectInt();
            Faces = new Mmg.VectInt();
            RequiredVertices = new Mmg.VectInt();
            RequiredEdges = new Mmg.VectInt();
        }

        /// <summary>
        /// Uses stride two; a 3D mesh held through an MMGMesh2D reference still gets Count/2 here,
        /// so nine doubles for three vertices report four.
        /// </summary>
        public int NumVertices => Vertices.Count / 2;

        public int NumEdges => Edges.Count / 2;

        public int NumFaces => Faces.Count / 3;

        public static MMGMesh2D FromMMGMesh3D(MMGMesh3D inputMesh)
        {
            // inputMesh is typed MMGMesh3D, so NumVertices divides by three; Z is dropped, turning
            // [1,2,3,4,5,6] into [1,2,4,5].
            var outputVertices = Enumerable.Range(0, inputMesh.NumVertices)
                .SelectMany((_, i) => new[] { inputMesh.Vertices[i * 3], inputMesh.Vertices[i * 3 + 1] })
                .ToList();

            // Index buffers are copied unchanged because indexing does not depend on the vertex
            // stride.
            return new MMGMesh2D
            {
                Vertices = new Mmg.VectDouble(outputVertices),
                Edges = new Mmg.VectInt(inputMesh.Edges),
                Faces = new Mmg.VectInt(inputMesh.Faces),
                RequiredVertices = new Mmg.VectInt(inputMesh.RequiredVertices),
                RequiredEdges = new Mmg.VectInt(inputMesh.RequiredEdges)
            };
        }

        public static MMGMesh2D FromRhinoMesh(Mesh mesh)
        {
            // Only X and Y are read, which projects the mesh onto the XY plane.
            var vertices = mesh.Vertices
                .SelectMany(v => new[] { (double)v.X, (double)v.Y })
                .ToList();

            // A quad A,B,C,D is split along the A–C diagonal into triangles A,B,C and A,C,D, so
            // the 2,3 quad 0,1,2,3 becomes 1,2,3,1,3,4 after the 1-based shift.
            var meshFaces = mesh.Faces
                .SelectMany(face => face.IsQuad ? new[] { face.A, face.B, face.C, face.A, face.C, face.D } : new[] { face.A, face.B, face.C })
                .Select(i => i + 1)
                .ToList();

            // A Rhino mesh supplies no edges or required entities, so those buffers start empty.
            return new MMGMesh2D
            {
                Vertices = new Mmg.VectDouble(vertices),
                Edges = new Mmg.VectInt(),
                Faces = new Mmg.VectInt(meshFaces),
                RequiredVertices = new Mmg.VectInt(),
                RequiredEdges = new Mmg.VectInt()
            };
        }

        /// <summary>
        /// Always builds an MMGMesh2D; MMGMesh3D supplies its own copy through new, so the one that
        /// runs depends on the reference's static type.
        /// </summary>
        public MMGMesh2D Duplicate()
        {
            return new MMGMesh2D
            {
                Vertices = new Mmg.VectDouble(Vertices),
                Edges = new Mmg.VectInt(Edges),
                Faces = new Mmg.VectInt(Faces),
                RequiredVertices = new Mmg.VectInt(RequiredVertices),
                RequiredEdges = new Mmg.VectInt(RequiredEdges)
            };
        }

        public virtual List<Point3d> VerticesAsPoints()
        {
            // Z is set to zero because this layout stores no third coordinate.
            return Enumerable.Range(0, NumVertices)
                .Select((_, i) => new Point3d(Vertices[i * 2], Vertices[i * 2 + 1], 0))
                .ToList();
        }

        public virtual List<Line> EdgesAsLines()
        {
            var points = VerticesAsPoints();
            // Indices go back to 0-based to address the points list.
            return Enumerable.Range(0, NumEdges)
                .Select((_, i) => new[] { Edges[i * 2] - 1, Edges[i * 2 + 1] - 1 })
                .Select(pts => new Line(points[pts[0]], points[pts[1]]))
                .ToList();
        }

        public virtual List<Line> RequiredEdgesAsLines()
        {
            // Reads coordinates straight from Vertices with stride two, which is why MMGMesh3D
            // overrides it; required edge 2 reads Edges[2] and Edges[3].
            return RequiredEdges
                .Select(reqEdge => new[] { Edges[(reqEdge - 1) * 2] - 1, Edges[(reqEdge - 1) * 2 + 1] - 1 })
                .Select(verts => new Line(
                    Vertices[verts[0] * 2], Vertices[verts[0] * 2 + 1], 0,
                    Vertices[verts[1] * 2], Vertices[verts[1] * 2 + 1], 0))
                .ToList();
        }

        public virtual List<(int, int)> EdgesAsTuples()
        {
            return Enumerable.Range(0, NumEdges)
                .Select((_, i) => (Edges[i * 2] - 1, Edges[i * 2 + 1] - 1))
                .ToList();
        }

        /// <summary>
        /// Needs no override because face indices are the same for both strides; each face becomes
        /// a triangle.
        /// </summary>
        public List<MeshFace> FacesAsMeshFaces()
        {
            return Enumerable.Range(0, NumFaces)
                .Select((_, i) => new[] { Faces[i * 3] - 1, Faces[i * 3 + 1] - 1, Faces[i * 3 + 2] - 1 })
                .Select(indices => new MeshFace(indices[0], indices[1], indices[2]))
                .ToList();
        }

        public virtual List<double> FacesAreas()
        {
            var points = VerticesAsPoints();
            // Area is half the length of the cross product of two sides; for (0,0), (1,0), (0,1)
            // the cross product is (0,0,1), giving 0.5 whatever the winding.
            return Enumerable.Range(0, NumFaces)
                .Select((_, i) => new[] { Faces[i * 3] - 1, Faces[i * 3 + 1] - 1, Faces[i * 3 + 2] - 1 })
                .Select(indices => Vector3d.CrossProduct(
                    Point3d.Subtract(points[indices[1]], points[indices[0]]),
                    Point3d.Subtract(points[indices[2]], points[indices[0]])))
                .Select(cp => cp.Length / 2)
                .ToList();
        }

        public virtual Mesh ToRhinoMesh()
        {
            var mesh = new Mesh();
            // Vertices are added before faces so that every face index refers to a vertex that
            // already exists.
            mesh.Vertices.AddVertices(VerticesAsPoints());
            mesh.Faces.AddFaces(FacesAsMeshFaces());
            return mesh;
        }

        /// <summary>
        /// Vertices.Count counts doubles, not vertices, so the vertex count is taken from the
        /// virtual VerticesAsPoints, which reads two or three doubles per vertex as fits the type.
        /// </summary>
        public bool IsValid()
        {
            int numVertices = VerticesAsPoints().Count;

            // Edge and face entries are vertex indices, so each must lie in 1..numVertices
            // inclusive.
            foreach (var edge in Edges)
            {
                if (edge > numVertices || edge < 1)
                    return false;
            }

            foreach (var face in Faces)
            {
                if (face > numVertices || face < 1)
                    return false;
            }

            foreach (var vertex in RequiredVertices)
            {
                if (vertex > numVertices || vertex < 1)
                    return false;
            }

            foreach (var edge in RequiredEdges)
            {
                // Required edges are checked against NumEdges instead, which has no stride issue;
                // empty buffers pass every check.
                if (edge > NumEdges || edge < 1)
                    return false;
            }

            return true;
        }
    }


    /// <summary>
    /// Differs from the base only in storing three coordinates per vertex.
    /// </summary>
    public class MMGMesh3D : MMGMesh2D
    {
        public MMGMesh3D() : base()
        {
        }

        /// <summary>
        /// Hides the base count instead of overriding it, so code typed as MMGMesh2D keeps dividing
        /// by two.
        /// </summary>
        public new int NumVertices => Vertices.Count / 3;

        public static MMGMesh3D FromMMGMesh2D(MMGMesh2D inputMesh)
        {
            // inputMesh is typed MMGMesh2D, so the count uses stride two, and each vertex gains a
            // zero Z.
            var outputVertices = Enumerable.Range(0, inputMesh.NumVertices)
                .SelectMany((_, i) => new[] { inputMesh.Vertices[i * 2], inputMesh.Vertices[i * 2 + 1], 0.0 })
                .ToList();

            return new MMGMesh3D
            {
                Vertices = new Mmg.VectDouble(outputVertices),
                Edges = new Mmg.VectInt(inputMesh.Edges),
                Faces = new Mmg.VectInt(inputMesh.Faces),
                RequiredVertices = new Mmg.VectInt(inputMesh.RequiredVertices),
                RequiredEdges = new Mmg.VectInt(inputMesh.RequiredEdges)
            };
        }

        /// <summary>
        /// Same triangulation as the base factory, but Z is kept.
        /// </summary>
        public static new MMGMesh3D FromRhinoMesh(Mesh mesh)
        {
            var vertices = mesh.Vertices
                .SelectMany(v => new[] { (double)v.X, (double)v.Y, (double)v.Z })
                .ToList();

            var meshFaces = mesh.Faces
                .SelectMany(face => face.IsQuad ? new[] { face.A, face.B, face.C, face.A, face.C, face.D } : new[] { face.A, face.B, face.C })
                .Select(i => i + 1)
                .ToList();

            return new MMGMesh3D
            {
                Vertices = new Mmg.VectDouble(vertices),
                Edges = new Mmg.VectInt(),
                Faces = new Mmg.VectInt(meshFaces),
                RequiredVertices = new Mmg.VectInt(),
                RequiredEdges = new Mmg.VectInt()
            };
        }

        public override List<Line> RequiredEdgesAsLines()
        {
            // Same edge lookup as the base, with the coordinate stride raised to three.
            return RequiredEdges
                .Select(reqEdge => new[] { Edges[(reqEdge - 1) * 2] - 1, Edges[(reqEdge - 1) * 2 + 1] - 1 })
                .Select(verts => new Line(
                    Vertices[verts[0] * 3], Vertices[verts[0] * 3 + 1], Vertices[verts[0] * 3 + 2],
                    Vertices[verts[1] * 3], Vertices[verts[1] * 3 + 1], Vertices[verts[1] * 3 + 2]))
                .ToList();
        }

        public override List<Point3d> VerticesAsPoints()
        {
            return Enumerable.Range(0, NumVertices)
                .Select((_, i) => new Point3d(Vertices[i * 3], Vertices[i * 3 + 1], Vertices[i * 3 + 2]))
                .ToList();
        }

        /// <summary>
        /// Preserves the 3D type only when called through an MMGMesh3D reference.
        /// </summary>
        public new MMGMesh3D Duplicate()
        {
            return new MMGMesh3D
            {
                Vertices = new Mmg.VectDouble(Vertices),
                Edges = new Mmg.VectInt(Edges),
                Faces = new Mmg.VectInt(Faces),
                RequiredVertices = new Mmg.VectInt(RequiredVertices),
                RequiredEdges = new Mmg.VectInt(RequiredEdges)
            };
        }
    }
}
