/*
 * Builds a managed triangle mesh from a feb.Mesh. Vertex positions are copied into Vertex objects,
 * and each face's vertices are mapped to indices into that list. updateGeometry then derives a
 * vertex-to-face lookup and a kd tree over the positions. rNearestVertices and vertToFaceInds read
 * those derived structures, so they work only after init has run; a Mesh made with the
 * parameterless constructor has neither. Vertices and Faces return the live lists, so edits
 * through them do not reach the lookup or the tree until updateGeometry runs again.
 */
namespace Quadaria.Utilities.KMesh
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using fc = feb;
    using feb = global::feb;

    /// <summary>
    /// Stripped version of "Mesh.h"
    /// </summary>
    public class Mesh
    {
        // vertices
        protected System.Collections.Generic.List<Vertex> vertices_ = new System.Collections.Generic.List<Vertex>();
        protected System.Collections.Generic.List<Face> faces_ = new System.Collections.Generic.List<Face>();

        // maps vertex to vertex_to_face_inds
        protected System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> vert_to_face_inds_;

        // kd tree for fast search of vertices
        protected feb.NKDTree kdtree_vertexes_;

        public Mesh()
        { }

        public Mesh(feb.Mesh in_mesh)
        {
            init(in_mesh);
        }

        // getters

        public System.Collections.Generic.List<Vertex> Vertices
        {
            get
            {
                return vertices_;
            }
        }

        public System.Collections.Generic.List<Face> Faces
        {
            get
            {
                return faces_;
            }
        }

        // point functions

        public System.Collections.Generic.List<int> rNearestVertices(Vec3d pos, double r)
        {
            // Asks the kd tree for the vertices within distance r of pos and copies the result
            // into a new list.
            return new System.Collections.Generic.List<int>(kdtree_vertexes_.rNearest(
              pos.X, pos.Y, pos.Z, r));
        }

        public System.Collections.Generic.List<int> vertToFaceInds(int vert_ind)
        {
            // Throws KeyNotFoundException for a vertex that belongs to no face, because only
            // vertices used by some face get an entry.
            return vert_to_face_inds_[vert_ind];
        }

        protected void init(feb.Mesh in_mesh)
        {
            vertices_ = new System.Collections.Generic.List<Vertex>(in_mesh.numberOfVertexes());
            for (int i = 0; i < in_mesh.numberOfVertexes(); ++i)
            {
                feb.Vertex vertex = in_mesh.vertex(i);
                vertices_.Add(new Vertex(new Vec3d(
                      vertex.pos().x(),
                      vertex.pos().y(),
                      vertex.pos().z())));
            }

            faces_ = new System.Collections.Generic.List<Face>(in_mesh.numberOfFaces());
            for (int i = 0; i < in_mesh.numberOfFaces(); ++i)
            {
                feb.VertexSet face = in_mesh.face(i);
                int[] f_inds = new int[3];

                for (int j = 0; j < 3; ++j)
                {
                    // face.vertex(j).ind() is passed through meshInd to obtain the position used
                    // in Vertices. Exactly three vertices are read per face, matching Face's
                    // triangle-only rule.
                    f_inds[j] = in_mesh.meshInd(face.vertex(j).ind());
                }

                faces_.Add(new Face(f_inds));
            }

            // Runs after both lists are filled, since the lookup reads faces_ and the tree reads
            // Vertices.
            updateGeometry();
        }

        protected void updateGeometry()
        {
            // determine the vertex to face mapping
            vert_to_face_inds_ = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>();
            for (int i = 0; i < faces_.Count; ++i)
            {
                foreach (int v_ind in faces_[i].vert_inds)
                {
                    System.Collections.Generic.List<int> f_inds_value;

                    // Try to add value if not existent.
                    if (vert_to_face_inds_.TryGetValue(v_ind, out f_inds_value))
                    {
                        // key found -> append face index
                        f_inds_value.Add(i);
                    }
                    else
                    {
                        // key not found -> create new face index value
                        f_inds_value = new System.Collections.Generic.List<int>();
                        f_inds_value.Add(i);
                        // For example, faces [0,1,2] and [1,2,3] give vertex 1 the list [0,1],
                        // vertex 0 the list [0] and vertex 3 the list [1]. Face indices are
                        // appended in ascending order.
                        vert_to_face_inds_[v_ind] = f_inds_value;
                    }
                }
            }

            // build the kd tree with all vertices
            kdtree_vertexes_ = new feb.NKDTree(Vertices.Count);
            foreach (Vertex vertex in Vertices)
            {
                // Vertices are inserted one point each in list order, into a tree sized to the
                // vertex count.
                kdtree_vertexes_.insert(vertex.pos.X, vertex.pos.Y, vertex.pos.Z);
            }

            // order the tree, so that we can execute queries afterwards
            kdtree_vertexes_.order();
        }
    }
}
