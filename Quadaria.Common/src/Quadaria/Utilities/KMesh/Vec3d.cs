/*
 * A mutable three-component double vector for mesh geometry. The arithmetic operators and
 * CrossProduct each build a new instance and leave their operands as they are, while the property
 * setters and Unitize change the vector in place. The fields are internal, so code in the same
 * assembly can read and write them directly.
 */
namespace Quadaria.Utilities.KMesh
{
    using System;

    /// <summary>
    /// 3D-vector with double values.
    /// </summary>
    public class Vec3d
    {
        internal double x_;

        internal double y_;

        internal double z_;

        public Vec3d(double x, double y, double z)
        {
            x_ = x;
            y_ = y;
            z_ = z;
        }

        public Vec3d()
        {
            // The float literals convert exactly to 0.0, so this gives the zero vector.
            x_ = 0.0f;
            y_ = 0.0f;
            z_ = 0.0f;
        }

        // getter and setter

        public double X
        {
            get
            {
                return x_;
            }
            set
            {
                x_ = value;
            }
        }

        public double Y
        {
            get
            {
                return y_;
            }
            set
            {
                y_ = value;
            }
        }

        public double Z
        {
            get
            {
                return z_;
            }
            set
            {
                z_ = value;
            }
        }

        // operator override
        public static Vec3d operator +(Vec3d v1, Vec3d v2)
        {
            return new Vec3d(v1.x_ + v2.x_, v1.y_ + v2.y_, v1.z_ + v2.z_);
        }

        public static Vec3d operator /(Vec3d v, double s)
        {
            // Double division does not throw: a scalar of zero gives infinite or NaN components.
            return new Vec3d(v.X / s, v.Y / s, v.Z / s);
        }

        public static Vec3d operator *(Vec3d vector, double t)
        {
            return new Vec3d(vector.x_ * t, vector.y_ * t, vector.z_ * t);
        }

        // functions

        // operator -

        public static Vec3d operator -(Vec3d v1, Vec3d v2)
        {
            return new Vec3d(v1.x_ - v2.x_, v1.y_ - v2.y_, v1.z_ - v2.z_);
        }

        public static Vec3d CrossProduct(Vec3d u, Vec3d v)
        {
            // The default constructor runs first, and the initializer then sets each component;
            // for (1,0,0) and (0,1,0), X = 0, Y = 0 and Z = 1*1 - 0*0 = 1, giving (0,0,1).
            return new Vec3d
            {
                X = u.Y * v.Z - u.Z * v.Y,
                Y = u.Z * v.X - u.X * v.Z,
                Z = u.X * v.Y - u.Y * v.X
            };
        }

        /// <summary>
        /// XOR is symmetric, so permuted coordinates such as (1,2,3) and (3,2,1) collide.
        /// </summary>
        public override int GetHashCode()
        {
            return x_.GetHashCode() ^ y_.GetHashCode() ^ z_.GetHashCode();
        }

        public double Length()
        {
            // Euclidean norm: (3,4,0) gives sqrt(9+16) = 5.
            return Math.Sqrt(x_ * x_ + y_ * y_ + z_ * z_);
        }

        /// <summary>
        /// A zero vector gives NaN components because of division by zero.
        /// </summary>
        public void Unitize()
        {
            // The length is taken once before any component changes, so all three are divided by
            // the same value; (3,4,0) becomes (0.6,0.8,0).
            double length = Length();
            x_ /= length;
            y_ /= length;
            z_ /= length;
        }
    }
}
