/*
 * Holds an origin and three axis vectors for a local frame. The axes live in one array, so the
 * indexer, GetAxis and the X, Y and Z properties all read and write the same storage. PointAt and
 * LocalToGlobal map local coordinates into global ones, and RotateAboutxAxis turns the frame in
 * place.
 */
using System;

namespace Quadaria.Geometry
{
    //CoordinateSystem is comparable to compose of PointAt O with LocalBase (Vector3*3)
    // it is used to store global position and orientation for beam
    public class CoordinateSystem3 
    {
        private readonly Vector3[] _axis = new Vector3[3];

        public CoordinateSystem3(Point3 origin, Vector3 xAxis, Vector3 yAxis, Vector3 zAxis)
        {
            Origin = origin;
            _axis[0] = xAxis;
            _axis[1] = yAxis;
            _axis[2] = zAxis;
        }

        public CoordinateSystem3(Point3 origin, Vector3 xAxis, Vector3 yAxis)
        {
            Origin = origin;
            _axis[0] = xAxis;
            _axis[1] = yAxis;
            // Z is derived as the cross product of the given X and Y, so it is normal to both.
            _axis[2] = Vector3.Cross(xAxis, yAxis);
        }

        /// <summary>
        /// Unset and World build a new instance on every access, so changing a returned frame does
        /// not affect later callers.
        /// </summary>
        public static CoordinateSystem3 Unset => new CoordinateSystem3(Point3.Unset, Vector3.Unset, Vector3.Unset, Vector3.Unset);
       
        public static CoordinateSystem3 World => new CoordinateSystem3(new Point3(0, 0, 0), new Vector3(1, 0, 0),
            new Vector3(0, 1, 0), new Vector3(0, 0, 1));

        public Vector3 this[int index]
        { 
            get => _axis[index];
        }

        public Point3 Origin { get; set; }

        public Vector3 X { get => _axis[0]; set => _axis[0] = value; }

        public Vector3 Y { get => _axis[1]; set => _axis[1] = value; }

        public Vector3 Z { get => _axis[2]; set => _axis[2] = value; }

        public Vector3 GetAxis(int index)
        {
            if (index >= 0)
                return _axis[index];
            // A negative index returns a reversed axis: -1 gives -Y, -2 gives -Z and -3 gives -X.
            return -_axis[-index % 3];
        }

        public Point3 PointAt(double u, double v, double w)
        {
            return Origin + u * X + v * Y + w * Z;
        }

        //transforms from eigen space to world space
        public Vector3 LocalToGlobal(Vector3 vec)
        {
            // Only the axes are applied, not Origin, so this maps directions rather than
            // positions.
            return vec.X * X + vec.Y * Y + vec.Z * Z; 
        }


        public override string ToString()
        {
            return $"(Origin: {Origin.ToString()}; X: {X.ToString()}; Y: {Y.ToString()}; Z: {Z.ToString()})";
        }

        public Vector3[] ToVector3Array()
        {
            return new[] { X, Y, Z };
        }

        public bool Equals(CoordinateSystem3 other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            return Origin.Equals(other.Origin) && X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((CoordinateSystem3)obj);
        }

        public override int GetHashCode()
        {
            return (((Origin.GetHashCode() * 397) ^ X.GetHashCode()) * 397 ^ Y.GetHashCode()) * 397 ^ Z.GetHashCode();
        }

        public void RotateAboutxAxis(double phiX)
        {
            var cosPhi = Math.Cos(phiX);
            var sinPhi = Math.Sin(phiX);
            // Both new axes are computed from the old Y and Z before either is assigned. For phiX
            // = π/2, Y becomes -Z and Z becomes the old Y, while X and Origin stay unchanged.
            var y_new = cosPhi * this.Y - sinPhi * this.Z;
            var z_new = sinPhi * this.Y + cosPhi * this.Z; 
            this.Y = y_new;
            this.Z = z_new;
        }


    }
}
