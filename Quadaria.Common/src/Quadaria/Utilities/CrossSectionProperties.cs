using Quadaria.Geometry;

namespace Quadaria.Utilities
{
    /// <summary>
    /// Properties of a cross section computed from its outlines: area, centre of gravity,
    /// moments of inertia (Iyy, Izz, Iyz) about the centre and about the principal axes at angle
    /// alpha, and elastic and plastic section moduli.
    /// </summary>
    public class CrossSectionProperties
    {
        public double A;
        public Point3 cog;
        public Vector3 inertia;
        public Vector3 inertia_princ;
        public double alpha;
        public double Wely_z_pos;
        public double Wely_z_neg;
        public double Welz_y_pos;
        public double Welz_y_neg;
        public double Wply;
        public double Wplz;
    }
}
