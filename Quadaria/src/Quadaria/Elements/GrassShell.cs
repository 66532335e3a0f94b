/*
 * Wraps a Rhino mesh as a shell element and keeps a copy of its vertices as the element's points.
 * The live mesh is not serialized directly: hooks build a serializable form before writing, drop
 * it afterwards, and rebuild the mesh after reading. snapElement rewrites the mesh against a node
 * tree and records node indices. preview, area and accepts all work on whatever mesh is current.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Drawing;
using System.Linq;
using Rhino.Geometry;
using Quadaria.Utilities;
using feb;
using Quadaria.Nodes;
using Quadaria.CrossSections;

namespace Quadaria.Elements
{
    /// <summary>
    /// Quadaria Shell
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    public class GrassShell : GrassElement
    {
        /// <summary>
        /// Kept out of serialization; _serializable_mesh carries it instead.
        /// </summary>
        [NonSerialized]
        private Rhino.Geometry.Mesh _mesh;
        [System.Runtime.Serialization.DataMember()]
        private SerializableMesh _serializable_mesh;

        public Rhino.Geometry.Mesh mesh
        {
            get
            {
                return this._mesh;
            }
        }

        public GrassShell()
        {
        }

        /// <summary>
        /// Vertices are copied into _points in index order, so point i is mesh vertex i at
        /// construction time.
        /// </summary>
        public GrassShell(Rhino.Geometry.Mesh mesh)
        {
            _mesh = mesh;
            _points = new List<Point3d>(_mesh.Vertices.Count);
            foreach (Point3d pt in _mesh.Vertices)
                _points.Add(pt);
        }
        /// <summary>
        /// creates a shallow copy of this instance.
        /// </summary>
        /// <returns>shallow copy of this element</returns>
        public override object Clone()
        {
            // The clone references the same mesh object as the original, so changes made to that
            // mesh show in both.
            return MemberwiseClone();
        }

        public override string ToString()
        {
            string s = "";
            string b_required = "";
            string elTypeName = "Shell";
            string ss, a, b, c;
            if (is_active)
                a = " (active)";
            else
                a = " (inactive)";
            // Gives, for example, "Shell 'A' Vertices:4 Triangles:2 (active)". The number labelled
            // Triangles is the raw face count.
            b = " Vertices:" + _mesh.Vertices.Count +
                " Triangles:" + _mesh.Faces.Count;
            ss = elTypeName + " '" + id + "'" + b + a + b_required + s;
            return ss;
        }

        [System.Runtime.Serialization.OnSerializing()]
        private void prepareForSerialization(System.Runtime.Serialization.StreamingContext sc)
        {
            // The helper is built just before writing and cleared afterwards, so it exists only
            // while the object is being serialized.
            this._serializable_mesh = new SerializableMesh(this._mesh);
        }

        [System.Runtime.Serialization.OnSerialized()]
        private void cleanupAfterSerialization(System.Runtime.Serialization.StreamingContext sc)
        {
            this._serializable_mesh = null;
        }

        [System.Runtime.Serialization.OnDeserialized()]
        private void afterDeserialization(System.Runtime.Serialization.StreamingContext sc)
        {
            // Restores the live mesh from the deserialized helper, which has to be present by this
            // point.
            this._mesh = this._serializable_mesh.getMesh();
        }

        public override void preview(
          IGH_PreviewArgs args,
          List<Quadaria.Nodes.Node> vertices,
          bool selected)
        {
            if (!is_visible || !is_active) return;
            Color c;
            if (selected)
                c = args.WireColour_Selected;
            else
                c = args.WireColour;
            args.Display.DrawMeshWires(_mesh, c);
        }

        public override bool accepts(CroSec crosec)
        {
            if (crosec is CroSec_Shell)
                return true;
            return false;
        }

        /// <summary>
        /// get the area of all (non degenerated) triangles in this mesh.
        /// </summary>
        /// <returns>area of all (not degenerated) triangles</returns>
        public double area()
        {
            Vector3d localZ;
            double area = 0.0;
            // Sums the per-face area from faceArea; the face normal it also returns is discarded.
            for (int f = 0; f < mesh.Faces.Count; f++)
                area += Quadaria.Utilities.Utils.faceArea(f, mesh, out localZ);
            return area;
        }

        public override bool snapElement(
            List<Nodes.Node> nodes,
            NKDTree kdtree,
            out string msg)
        {
            msg = "";
            int snap_coord_count;
            // Snaps the mesh to existing nodes found through kdtree and replaces this element's
            // mesh with the result.
            var msh = new Utilities.IndexedMesh(mesh, kdtree, out snap_coord_count);
            int degenerated_faces_count;
            msh = msh.snap(out degenerated_faces_count, out msg);
            this._mesh = msh.mesh;

            // Returns true only when snapping left no faces, after deactivating the element.
            // Otherwise it keeps the node indices and returns false.
            if (mesh.Faces.Count == 0)
            {
                is_active = false;
                return true;
            }
            else
                _node_inds = msh.nodeInd;
            return false;
        }
    }
}
