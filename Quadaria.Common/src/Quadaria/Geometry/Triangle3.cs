using System;

namespace Quadaria.Geometry
{
    /// <summary>
    ///     A triangle by its corners; the edges run A to B, B to C and C to A.
    /// </summary>
    [Serializable]
    public struct Triangle3 : ICurveCutter
    {
        public Triangle3(Point3 a, Point3 b, Point3 c)
        {
            A = a;
            B = b;
            C = c;
        }

        public Point3 A { get; set; }
        public Point3 B { get; set; }
        public Point3 C { get; set; }

        public Vector3 EdgeA => B - A;
        public Vector3 EdgeB => C - B;
        public Vector3 EdgeC => A - C;

        public BoundingBox3 GetBoundingBox() => new BoundingBox3(new[] { A, B, C });

        public override string ToString() => $"{A}, {B}, {C}";
    }
}
