/*
 * Represents a triangle of a mesh as three indices into a Mesh's vertex list, plus per-face
 * values: a sensitivity used for ordering, a characteristic value, a height and a solid flag. The
 * geometry methods take the owning Mesh as an argument and look up positions through its Vertices,
 * so the indices must be valid for that mesh. faceArea and faceVolume share the same vector-area
 * sum, and volume is that area times height. Sorting a list of faces uses CompareTo and puts the
 * highest sensitivity first.
 */
namespace Quadaria.Utilities.KMesh
{
    using System.Collections.Generic;

    /// <summary>
    /// Mesh face
    /// </summary>
    public class Face : System.IComparable
    {
        // vertex indexes
        internal System.Collections.Generic.List<int> vert_inds_;

        /// <summary>
        /// Starts at 0 and changes only through updateSensititivy; CompareTo orders faces by it.
        /// </summary>
        protected double sensitivity_;

        protected double characteristic_value_;

        protected double height_;

        protected bool solid_ = true;

        public Face(int a, int b, int c)
        {
            vert_inds_ = new System.Collections.Generic.List<int>(3);
            vert_inds_.Add(a);
            vert_inds_.Add(b);
            vert_inds_.Add(c);
        }

        public Face(int[] v)
        {
            // Only triangles are accepted. The array is copied into a new list, so later changes
            // to the array do not reach the face.
            if (v.Length != 3)
            {
                throw new System.Exception("Number of node indexes for creating a face must be three.");
            }

            vert_inds_ = new System.Collections.Generic.List<int>(v);
        }

        public int A
        {
            get
            {
                return vert_inds_[0];
            }
        }

        public int B
        {
            get
            {
                return vert_inds_[1];
            }
        }

        public int C
        {
            get
            {
                return vert_inds_[2];
            }
        }

        public System.Collections.Generic.List<int> vert_inds
        {
            get
            {
                return vert_inds_;
            }
        }

        public double sensitivity
        {
            get
            {
                return sensitivity_;
            }
        }

        public double characteristicValue
        {
            get
            {
                return characteristic_value_;
            }
        }

        public bool solid
        {
            get
            {
                return solid_;
            }

            set
            {
                solid_ = value;
            }
        }

        public double height
        {
            get
            {
                return height_;
            }

            set
            {
                height_ = value;
            }
        }

        /// <summary>
        /// Gives descending order by sensitivity: a face with 0.8 compares as -1 against one with
        /// 0.3, so it sorts first. The argument must be a Face, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object that)
        {
            Face face = (Face)that;

            if (this.sensitivity_ > face.sensitivity_)
            {
                return -1;
            }
            else if (this.sensitivity_ == face.sensitivity_)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        public Vec3d center(Mesh mesh)
        {
            Vec3d res = new Vec3d();
            foreach (int v in vert_inds_)
            {
                res += mesh.Vertices[v].pos;
            }

            // Divides by the number of indices, giving the centroid of the corner positions; this
            // count is three for faces built by either constructor.
            res /= vert_inds_.Count;
            return res;
        }

        public double faceArea(Mesh mesh, out Vec3d n)
        {
            n = new Vec3d(0, 0, 0);
            Vec3d base_pos = mesh.Vertices[vert_inds[0]].pos;

            // For any convex polygon one can triangulate it by
            // checking all sides for orientation from a fixed point.
            for (int i = 1; i <= this.vert_inds.Count; i++)
            {
                // The modulo wraps the last step back to vertex 0, closing the polygon. Summing
                // p_k × p_k+1 over the edges gives twice the vector area; for example, corners
                // (0,0,0), (1,0,0), (0,1,0) sum to (0,0,1), so the area is 0.5.
                Vec3d pos = mesh.Vertices[vert_inds[i % vert_inds.Count]].pos;
                n = n + Vec3d.CrossProduct(base_pos, pos);
                base_pos = pos;
            }

            // The area is half the length of the total normal.
            double area = n.Length() / 2;
            // Unitize runs only after the length is read, because it rescales n to length one; the
            // caller gets the unit normal through the out parameter.
            n.Unitize();

            return area;
        }

        public double faceVolume(Mesh mesh, out Vec3d n)
        {
            n = new Vec3d(0, 0, 0);
            Vec3d base_pos = mesh.Vertices[vert_inds[0]].pos;

            // For any convex polygon one can triangulate it by
            // checking all sides from a base point.
            for (int i = 1; i <= vert_inds.Count; i++)
            {
                Vec3d pos = mesh.Vertices[vert_inds[i % vert_inds.Count]].pos;
                n = n + Vec3d.CrossProduct(base_pos, pos);
                base_pos = pos;
            }

            // For a planar figure the volume is area times thickness.
            // The area is the length of the normal divided by two.
            double volume = n.Length() / 2.0f * height;
            // As in faceArea, the length is used before n is normalized. With height at its
            // default of 0, the volume is 0.
            n.Unitize();

            return volume;
        }

        public void updateCharacteristicValue(double v)
        {
            characteristic_value_ = v;
        }

        public void updateSensititivy(double s)
        {
            // take average
            sensitivity_ += s;
            // The new value is averaged with the stored one, so each older input loses half its
            // weight per call: starting at 0, two calls with 4 give 2 and then 3.
            sensitivity_ /= 2;
        }
    }
}
