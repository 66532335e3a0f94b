/*
 * Builds a triangle mesh whose vertices are moved onto points supplied by a feb.NKDTree, and
 * records for each vertex the tree index it was moved to. The main constructor splits quads into
 * triangles and then calls index. The copy constructor re-runs index on another instance's
 * geometry. snap merges vertices that share a tree index and drops faces whose corners collapse or
 * whose area falls under _limit_area, then returns a new instance built through the protected
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry;

namespace Quadaria.Utilities {
	public class IndexedMesh {

		/// <summary>
		/// Owned copy of the input; index overwrites its vertex positions in place.
		/// </summary>
		protected Rhino.Geometry.Mesh mesh_;
		public Rhino.Geometry.Mesh mesh { get { return mesh_; } }
		/// <summary>
		/// Kept parallel to mesh_.Vertices: entry i is the tree index that vertex i was snapped to.
		/// </summary>
		protected List<int> node_inds_;
		public List<int> nodeInd { get { return node_inds_; } }

		/// <summary>
		/// Compared against a cross-product length, which is twice the triangle area; with
		/// limitDist 1 the limit is 0.1.
		/// </summary>
		protected double _limit_area;

		/// <summary>
		/// Leaves all fields unset; snap uses it and then assigns mesh_ and node_inds_ directly.
		/// </summary>
		protected IndexedMesh () { }

		public IndexedMesh(Rhino.Geometry.Mesh in_mesh, feb.NKDTree kdtree, out int n_split_quads) {
			_limit_area = kdtree.limitDist() * kdtree.limitDist() * 0.1;
			n_split_quads = 0;
			mesh_ = new Rhino.Geometry.Mesh();
			// CopyFrom brings over the vertices, and the faces are cleared so the loop below can
			// refill them.
			mesh_.CopyFrom(in_mesh);
			mesh_.Faces.Clear();

			foreach (Rhino.Geometry.MeshFace a_face in in_mesh.Faces) {
				if (a_face.IsQuad) {
					// Counts the input quads; each one becomes two triangles.
					n_split_quads += 1;
					double d0, d1;
					Rhino.Geometry.Point3f a = in_mesh.Vertices[a_face.A];
					d0 = a.DistanceTo(in_mesh.Vertices[a_face.C]);
					d1 = in_mesh.Vertices[a_face.B].DistanceTo(in_mesh.Vertices[a_face.D]);
					// Cuts along the shorter diagonal. With AC 5 and BD 3 the cut runs B–D, giving
					// ABD and BCD; on a tie the cut runs A–C.
					if (d0 > d1) {
						mesh_.Faces.AddFace(new Rhino.Geometry.MeshFace(a_face.A, a_face.B, a_face.D));
						mesh_.Faces.AddFace(new Rhino.Geometry.MeshFace(a_face.B, a_face.C, a_face.D));
					}
					else
					{
						mesh_.Faces.AddFace(new Rhino.Geometry.MeshFace(a_face.A, a_face.B, a_face.C));
						mesh_.Faces.AddFace(new Rhino.Geometry.MeshFace(a_face.A, a_face.C, a_face.D));
					}
				}
				else
				{
					mesh_.Faces.AddFace(a_face);
				}
			}
			index(kdtree);
		}

		public IndexedMesh(IndexedMesh other, feb.NKDTree kdtree) {
			_limit_area = kdtree.limitDist() * kdtree.limitDist() * 0.1;
			mesh_ = new Rhino.Geometry.Mesh();
			mesh_.CopyFrom(other.mesh);
			index(kdtree);
		}

		protected void index(feb.NKDTree kdtree) {
			// Vertex order is unchanged, so node_inds_[i] keeps matching mesh_.Vertices[i].
			node_inds_ = new List<int>(mesh.Vertices.Count);
			for (int ivert = 0; ivert < mesh.Vertices.Count; ivert++) {
				Rhino.Geometry.Point3d vert = mesh.Vertices[ivert];
				int node_ind = kdtree.snapIndex_nearest(vert.X, vert.Y, vert.Z);
				node_inds_.Add(node_ind);
				feb.Vec3d node = kdtree.snapPoint_nearest(node_ind);
				mesh_.Vertices.SetVertex(ivert, new Rhino.Geometry.Point3d(node.x(), node.y(), node.z()));
			}
		}

		/// <summary>
		/// Compares only corners A, B and C, so a fourth corner is never checked.
		/// </summary>
		public bool hasArea(Rhino.Geometry.MeshFace face) {
			// Returns false in case  of degenerated faces
			if (node_inds_[face.A] == node_inds_[face.B] ||
				node_inds_[face.A] == node_inds_[face.C] ||
				node_inds_[face.C] == node_inds_[face.B] )
				return false;
			return true;
		}

		/// <summary>
		/// Reads the vertices of the mesh passed in rather than mesh_, so snap can test a face
		/// against the mesh it is still building.
		/// </summary>
		public bool hasArea(Rhino.Geometry.MeshFace face, Rhino.Geometry.Mesh mesh) {
			// checks if a face in a mesh has an area larger than this->_limit_area
			Rhino.Geometry.Vector3d A = mesh.Vertices[face.B] - mesh.Vertices[face.A];
			Rhino.Geometry.Vector3d B = mesh.Vertices[face.C] - mesh.Vertices[face.A];
			if (Rhino.Geometry.Vector3d.CrossProduct(A, B).Length < _limit_area)
				return false;
			return true;
		}

		public IndexedMesh snap(out int n_zero_area_faces, out string msg) {
			msg = "";
			n_zero_area_faces = 0;
			int max_n_msg = 20;
			IndexedMesh sm;
			Rhino.Geometry.Mesh new_mesh = new Rhino.Geometry.Mesh();
			List<int> new_node_inds = new List<int>(node_inds_.Count);
			// The first vertex that reaches a tree index becomes its representative, and later
			// vertices with the same index reuse it, which merges them.
			Dictionary<int, int> map_node_to_vert = new Dictionary<int, int>();
			foreach (Rhino.Geometry.MeshFace face in this.mesh.Faces) {
				if (this.hasArea(face)) {
					// Some faces could have become degenerated.
					int[] ids = new int[3];
					for (int i = 0; i < ids.Length; i++) {
						int old_vert_ind = face[i];
						int node_ind = this.nodeInd[old_vert_ind];
						int vert_ind;
						if (!map_node_to_vert.TryGetValue(node_ind, out vert_ind)) {
							vert_ind = new_mesh.Vertices.Count;
							new_mesh.Vertices.Add(this.mesh.Vertices[old_vert_ind]);
							new_node_inds.Add(this.nodeInd[old_vert_ind]);
							map_node_to_vert[node_ind] = vert_ind;
						}
						ids[i] = vert_ind;
					}
					Rhino.Geometry.MeshFace t_face = new Rhino.Geometry.MeshFace(ids[0], ids[1], ids[2]);
					if (this.hasArea(t_face, new_mesh))
						new_mesh.Faces.AddFace(t_face);
					else {
						// Messages are appended only while the count is at most max_n_msg, but
						// every removed face is still counted.
						if (n_zero_area_faces <= max_n_msg) {
							msg += "Distorted Mesh with nearly zero area was removed at: v1(" + 
					 			this.mesh.Vertices[face.A] + "), v2(" + 
					 			this.mesh.Vertices[face.B] + "), v3(" +
					 			this.mesh.Vertices[face.C] + ")\n";
						}
						n_zero_area_faces += 1;
					}
				}
				else {
					if (n_zero_area_faces <= max_n_msg) {
						msg += "Mesh face with zero area was removed at: v1(" + 
					 		this.mesh.Vertices[face.A] + "), v2(" + 
					 		this.mesh.Vertices[face.B] + "), v3(" +
					 		this.mesh.Vertices[face.C] + ")\n";
					}
					n_zero_area_faces += 1;
				}
			}
			// The total is reported only when the count went past the message cap.
			if (n_zero_area_faces > max_n_msg) {
				msg += "in total there were "+n_zero_area_faces+" of zero area.\n";
			}

			// node_inds_ stays parallel to the new vertices because both lists are appended
			// together.
			sm = new IndexedMesh();
			sm.mesh_ = new_mesh;
			sm.node_inds_ = new_node_inds;
			return sm;
		}

	}
}
