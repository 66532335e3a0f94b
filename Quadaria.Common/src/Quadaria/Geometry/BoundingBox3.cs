/*
 * Mutable axis-aligned 3D box stored as six coordinates. It can be built from explicit bounds, two
 * corners, one vector or a point list, and the Union overloads grow it in place. Only the
 * six-double constructor reorders swapped bounds, and Inflate and Scale go through that
 * constructor. The corner constructors copy values as given, so those boxes can hold Min above
 * Max, which IsDegenerate reports as 4. Because this is a struct, Union changes only the variable
 * it is called on. Contains and Intersects count the faces as inside.
 */
using Quadaria.Utilities;
using System;
using System.Collections.Generic;

namespace Quadaria.Geometry
{
    [Serializable]
    public struct BoundingBox3 : IEquatable<BoundingBox3>
    {
        public double MinX { get; set; }
        public double MinY { get; set; }
        public double MinZ { get; set; }
        public double MaxX { get; set; }
        public double MaxY { get; set; }
        public double MaxZ { get; set; }
        public Point3 Min
        {
            get
            {
                return new Point3(MinX, MinY, MinZ);
            }
        }
        public Point3 Max
        {
            get
            {
                return new Point3(MaxX, MaxY, MaxZ);
            }
        }
        public BoundingBox3(double min_x, double min_y, double min_z, double max_x, double max_y, double max_z)
        {
            MinX = min_x;
            MinY = min_y;
            MinZ = min_z;
            MaxX = max_x;
            MaxY = max_y;
            MaxZ = max_z;


            // Each axis is reordered on its own so that Min never exceeds Max. For example, MinX 5
            // and MaxX 1 become MinX 1 and MaxX 5.
            if (MinX > MaxX)
            {
                double temp = MaxX;
                MaxX = MinX;
                MinX = temp;
            }
            if (MinY > MaxY)
            {
                double temp = MaxY;
                MaxY = MinY;
                MinY = temp;
            }
            if (MinZ > MaxZ)
            {
                double temp = MaxZ;
                MaxZ = MinZ;
                MinZ = temp;
            }
        }

        /// <summary>
        /// Both corners equal c, so the box has zero extent and IsPoint returns true.
        /// </summary>
        public BoundingBox3(Vector3 c) : this(c, c) { }

        /// <summary>
        /// Unlike the six-double constructor, this one does not reorder the values. A min above max
        /// stays inverted.
        /// </summary>
        public BoundingBox3(Vector3 min, Vector3 max)
        {
            MinX = min.X;
            MinY = min.Y;
            MinZ = min.Z;
            MaxX = max.X;
            MaxY = max.Y;
            MaxZ = max.Z;
        }

        public BoundingBox3(Point3 min, Point3 max)
        {
            MinX = min.X;
            MinY = min.Y;
            MinZ = min.Z;
            MaxX = max.X;
            MaxY = max.Y;
            MaxZ = max.Z;
        }

        public BoundingBox3(IList<Point3> points)
        {
            // An empty list gives a unit cube from the origin to (1,1,1) instead of an inverted or
            // empty box.
            if (points.Count == 0)
            {
                MinX = 0.0;
                MinY = 0.0;
                MinZ = 0.0;
                MaxX = 1.0;
                MaxY = 1.0;
                MaxZ = 1.0;
            }
            else
            {
                // These sentinels make the first point overwrite all six bounds. A single point
                // (2,3,4) gives a box whose Min and Max are both (2,3,4).
                MinX = double.MaxValue;
                MinY = double.MaxValue;
                MinZ = double.MaxValue;
                MaxX = double.MinValue;
                MaxY = double.MinValue;
                MaxZ = double.MinValue;
                foreach (Point3 pt in points)
                {
                    MinX = Math.Min(MinX, pt.X);
                    MinY = Math.Min(MinY, pt.Y);
                    MinZ = Math.Min(MinZ, pt.Z);
                    MaxX = Math.Max(MaxX, pt.X);
                    MaxY = Math.Max(MaxY, pt.Y);
                    MaxZ = Math.Max(MaxZ, pt.Z);
                }
            }
        }

        /// <summary>
        /// Max minus Min per axis. A negative component means that axis is inverted.
        /// </summary>
        public Vector3 Diagonal
        {
            get {
                return this.Max - this.Min;
            }
        }

        /// <summary>
        /// All six comparisons are strict, so a point lying on a face or corner counts as
        /// contained.
        /// </summary>
        public bool Contains(Point3 p)
        {
            if (p.X < MinX)
                return false;
            if (p.Y < MinY)
                return false;
            if (p.Z < MinZ)
                return false;
            if (p.X > MaxX)
                return false;
            if (p.Y > MaxY)
                return false;
            if (p.Z > MaxZ)
                return false;
            return true;
        }

        /// <summary>
        /// Coordinates are compared exactly, with no tolerance.
        /// </summary>
        public bool Equals(BoundingBox3 other)
        {
            return other.MinX == MinX && other.MinY == MinY && other.MinZ == MinZ && other.MaxX == MaxX && other.MaxY == MaxY && other.MaxZ == MaxZ;
        }

        /// <summary>
        /// A negative value shrinks the box. If it shrinks past the center, the constructor swaps
        /// the bounds. For example, X 0..2 inflated by -3 gives 3 and -1, which become -1..3.
        /// </summary>
        public BoundingBox3 Inflate(double value)
        {
            double minX = this.MinX - value;
            double minY = this.MinY - value;
            double minZ = this.MinZ - value;
            double maxX = this.MaxX + value;
            double maxY = this.MaxY + value;
            double maxZ = this.MaxZ + value;
            return new BoundingBox3(minX, minY, minZ, maxX, maxY, maxZ);
        }

        /// <summary>
        /// The boxes are disjoint only if they are separated on some axis. Touching faces, such as
        /// MaxX of one equal to MinX of the other, count as intersecting.
        /// </summary>
        public bool Intersects(BoundingBox3 other)
        {
            if (Min.X > other.Max.X)
            {
                return false;
            }
            if (Max.X < other.Min.X)
            {
                return false;
            }
            if (Min.Y > other.Max.Y)
            {
                return false;
            }
            if (Max.Y < other.Min.Y)
            {
                return false;
            }
            if (Min.Z > other.Max.Z)
            {
                return false;
            }
            return Max.Z >= other.Min.Z;
        }

        public bool IsPoint()
        {
            return MinX == MaxX && MinY == MaxY && MinZ == MaxZ;
        }

        /// <summary>
        /// Returns how many axes have an extent at or below tolerance (0 to 3), or 4 as soon as any
        /// axis is inverted. A negative tolerance is treated as zero. For example, extents (0, 0.5,
        /// 2) with tolerance 1 give 2.
        /// </summary>
        public int IsDegenerate(double tolerance)
        {
            Vector3 diagonal = this.Diagonal;
            if (tolerance < 0.0)
            {
                tolerance = 0.0;
            }
            int flatAxes = 0;
            if (diagonal.X < 0.0)
            {
                return 4;
            }
            if (diagonal.X <= tolerance)
            {
                flatAxes++;
            }
            if (diagonal.Y < 0.0)
            {
                return 4;
            }
            if (diagonal.Y <= tolerance)
            {
                flatAxes++;
            }
            if (diagonal.Z < 0.0)
            {
                return 4;
            }
            if (diagonal.Z <= tolerance)
            {
                flatAxes++;
            }
            return flatAxes;
        }

        /// <summary>
        /// Index 0, 1 and 2 select X, Y and Z. Any other index throws.
        /// </summary>
        public (double min, double max) Range(int dimInd)
        {
            switch (dimInd)
            {
                case 0: return (MinX, MaxX);
                case 1: return (MinY, MaxY);
                case 2: return (MinZ, MaxZ);
                default: throw new Exception("BoundaryBox.Range: invalid dimension index.");
            }
        }

        /// <summary>
        /// Scales about the origin, not about the box center. A negative factor flips the bounds,
        /// and the constructor reorders them. For example, X 1..2 with factor -2 gives -2 and -4,
        /// which become -4..-2.
        /// </summary>
        public BoundingBox3 Scale(double factor)
        {
            return new BoundingBox3(MinX * factor, MinY * factor, MinZ * factor, MaxX * factor, MaxY * factor, MaxZ * factor);
        }

        public void Union(Point3 p)
        {
            Union(p.X, p.Y, p.Z);
        }

        public void Union(Vector3 p)
        {
            Union(p.X, p.Y, p.Z);
        }

        /// <summary>
        /// The box is axis-aligned, so taking in its two corners covers all of it.
        /// </summary>
        public void Union(BoundingBox3 box)
        {
            Union(box.Min);
            Union(box.Max);
        }

        public void Union(IEnumerable<BoundingBox3> boxes)
        {
            foreach (BoundingBox3 box in boxes)
            {
                Union(box);
            }
        }

        /// <summary>
        /// Each coordinate widens only the bounds it lies outside of. A default-constructed box
        /// starts at the origin, so the result always includes the origin.
        /// </summary>
        public void Union(double x, double y, double z)
        {
            if (x < MinX)
            {
                MinX = x;
            }
            if (x > MaxX)
            {
                MaxX = x;
            }
            if (y < MinY)
            {
                MinY = y;
            }
            if (y > MaxY)
            {
                MaxY = y;
            }
            if (z < MinZ)
            {
                MinZ = z;
            }
            if (z > MaxZ)
            {
                MaxZ = z;
            }
        }
    }
}
