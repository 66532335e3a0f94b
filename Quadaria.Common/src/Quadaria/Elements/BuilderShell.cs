/*
 * Describes a shell element built on a mesh. It keeps the mesh, a shell cross section, and a
 * position and orientation made from that mesh. The constructors and UpdatePosition rebuild the
 * position from the mesh vertices. snapElement swaps in a cleaned mesh and switches the position
 * to point indexes, and it deactivates the element when no faces remain. Only CroSec_Shell cross
 * sections are accepted. Serialization adds the mesh and the cross section to the base data under
 * "Mesh" and "CroSec".
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.Utilities;
using Quadaria.Geometry;
using Quadaria.CrossSections;
using System.Runtime.Serialization;
using feb;

namespace Quadaria.Elements
{
    [DataContract, Serializable]
    public class BuilderShell : BuilderElement, ISerializable
    {
        [DataMember]
        private IMesh _mesh;

        /// <summary>
        /// Starts as the shell member of the default cross section, and the setter lets only
        /// CroSec_Shell values replace it.
        /// </summary>
        [DataMember]
        protected Quadaria.CrossSections.CroSec_Shell crosec_ = CroSec_Default.Instance().shell;

        public BuilderShell(IMesh mesh)
        {
            _mesh = mesh;
            _position = new BuilderElementPositionByPoints(_mesh.Vertices);
            // The orientation gets the same mesh but no direction vectors or angles.
            _orientation = new BuilderElementShellOrientation(_mesh);
        }

        public BuilderShell(Guid guid, IMesh mesh) : base(guid)
        {
            _mesh = mesh;
            _position = new BuilderElementPositionByPoints(_mesh.Vertices);
            _orientation = new BuilderElementShellOrientation(_mesh);
        }

        protected BuilderShell(SerializationInfo info, StreamingContext context) : base(info,context)
        {
            // The base constructor restores its own fields first; this reads the two keys written
            // by GetObjectData.
            _mesh = (IMesh)info.GetValue("Mesh", typeof(IMesh));
            crosec_ = (CroSec_Shell)info.GetValue("CroSec", typeof(CroSec_Shell));
        }

        /// <summary>
        /// Leaves the mesh null, so anything that reads the mesh needs it set first.
        /// </summary>
        protected BuilderShell() : base()
        {

        }

        public IMesh mesh
        {
            get { return _mesh; }
        }

        public override Quadaria.CrossSections.CroSec crosec
        {
            get
            {
                return crosec_;
            }
            set
            {
                // Any other cross section type throws instead of being silently ignored.
                CroSec_Shell cs = value as CroSec_Shell;
                if (cs != null)
                    crosec_ = cs;
                else
                    throw new Exception("The provided cross section is not a shell cross section.");
            }
        }

        public override bool accepts(CroSec crosec)
        {
            return crosec is CroSec_Shell;
        }

        /// <summary>
        /// calculate the total area of the undeformed shell
        /// </summary>
        /// <returns>the total area</returns>
        public double area()
        {
            double result = 0;
            Vector3 normal;
            // Sums faceArea over all faces and discards the normal it returns; a mesh with no
            // faces gives 0.
            for (int i = 0; i < mesh.Faces.Count; i++)
                result += mesh.faceArea(i, out normal);
            return result;
        }

        /// <summary>
        /// Creates a shell builder from this shell.
        /// </summary>
        /// <returns></returns>
        public override BuilderElement Clone()
        {
            // MemberwiseClone copies every field reference, so only the mesh is duplicated; the
            // other reference fields stay shared with the original.
            BuilderShell result = (BuilderShell)this.MemberwiseClone();
            result._mesh = result._mesh.DuplicateMesh();
            return result;
        }

        /// <summary>
        /// Moves this shell to the points and snaps them to the nearest points, that are at a distance smaller than
        /// the threshold distance saved in the point tree.
        /// </summary>
        /// <param name="points"></param>
        /// <param name="point_tree"></param>
        /// <param name="logger"></param>
        /// <returns>True, if all faces of the shell were removed and the shell is deactivated.</returns>
        public override bool snapElement(List<Point3> points, NKDTreeDupli point_tree, MessageLogger logger)
        {
           
            // The tolerance is one tenth of the tree's limit distance squared; for example, a
            // limit of 0.01 gives 1e-5.
            double SNAP_ZERO = point_tree.limitDist() * point_tree.limitDist() * 0.1;
            List<int> pointIndexes;
            // Cleaned returns the mesh that replaces the old one and also yields pointIndexes,
            // which become the new position.
            _mesh = _mesh.Cleaned
                (
                SNAP_ZERO,
                point_tree,
                points,
                out pointIndexes, 
                logger
                );
            // When no faces remain, the element is deactivated and true is returned; the position
            // is then left unchanged.
            if (_mesh.Faces.Count == 0)
            {
                is_active = false;
                return true;
            }

            Pos = new BuilderElementPositionByIndexes(pointIndexes);
            return false;
        }

        public override string ToString()
        {
            string txt_curve = " crosec:" + crosec.name;
            string line_type = string.Empty;

            // The label is "Shell" when bending stiffness is on and "Membrane" otherwise.
            string sbend = bending_stiff ? "Shell" : "Membrane";
            string sactive = is_active ? " (active)" : " (inactive)";
            string svalid = is_valid ? " (valid)" : " (invalid)";
            string nodeinfo = " Vertices:" + _mesh.Vertices.Count.ToString() + " Triangles:" + _mesh.Faces.Count.ToString();

            return (sbend + " '" + id + "'" + nodeinfo + sactive + svalid + line_type + txt_curve + "; " + base.ToString());
           
        }

        #region helper functions

        public void UpdatePosition(IEnumerable<Point3> positions)
        {
            // Only the position is rebuilt from the moved vertices; the orientation keeps the mesh
            // it was built with.
            _mesh = _mesh.UpdatePosition(positions);
            _position = new BuilderElementPositionByPoints(_mesh.Vertices);
        }

        #endregion
        #region serialization

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Mesh", _mesh);
            info.AddValue("CroSec", crosec_);
        }
        #endregion
    }
}
