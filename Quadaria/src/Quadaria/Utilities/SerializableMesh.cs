using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Rhino.Geometry;

namespace Quadaria.Utilities {
    /// <summary>
    /// Stores the faces and vertices of a mesh in serializable form.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SerializableMesh {
        [DataMember]
        private List<MeshFace> faces;
        [DataMember]
        private List<Point3f> vertices;

        public SerializableMesh(Mesh mesh) {
            faces = new List<MeshFace>(mesh.Faces.Count);
            // Faces and vertices are copied into plain lists so the mesh data can be serialized.
            faces.AddRange(mesh.Faces);
            vertices = new List<Point3f>(mesh.Vertices.Count);
            vertices.AddRange(mesh.Vertices);
        }

        /// <summary>
        /// Rebuilds the mesh and releases the stored data.
        /// </summary>
        public Mesh getMesh() {
            Mesh mesh = new Mesh();
            // Face indices refer to vertex positions, so vertices must keep their stored order.
            mesh.Faces.AddFaces(faces);
            mesh.Vertices.AddVertices(vertices);
            faces.Clear();
            vertices.Clear();
            return mesh;
        }
    }
}
