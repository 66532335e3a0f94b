/*
 * Holds a beam section's area, shear areas, second moments, section moduli and related values as
 * public doubles. Fifteen of them are serialized under fixed keys; Sy, Sz, za, zs and ys are not
 * written, so after deserialization they are 0. Principal moments, the principal-axis angle and
 * the radii of gyration are recomputed from the stored values on every read, and iy and iz give 0
 * when A is exactly 0.
 */
using System;
using Quadaria.Geometry;

namespace Quadaria.CrossSections
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class CroSec_Beam_MechanicalProperties : System.Runtime.Serialization.ISerializable
    {
        public double A;

        public double Ay;

        public double Az;

        public double Cw;

        public double Ipp;

        public double Iyy;

        public double Izz;

        public double Iyz;

        public double Wely_z_neg;

        public double Wely_z_pos;

        public double Welz_y_neg;

        public double Welz_y_pos;

        public double Wply;

        public double Wplz;

        public double Wt;

        public double Sy;

        public double Sz;

        public double za;

        public double zs;

        public double ys;

        public CroSec_Beam_MechanicalProperties()
        {
        }

        /// <summary>
        /// Some keys differ from the field names, for example WelyZNeg for Wely_z_neg. Values are
        /// looked up by key, so the order of reads does not matter, but each key must match
        /// GetObjectData.
        /// </summary>
        protected CroSec_Beam_MechanicalProperties(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            A = (double)info.GetValue("A", typeof(double));
            Ay = (double)info.GetValue("Ay", typeof(double));
            Az = (double)info.GetValue("Az", typeof(double));
            Iyy = (double)info.GetValue("Iyy", typeof(double));
            Wely_z_neg = (double)info.GetValue("WelyZNeg", typeof(double));
            Wely_z_pos = (double)info.GetValue("WelyZPos", typeof(double));
            Wply = (double)info.GetValue("Wply", typeof(double));
            Izz = (double)info.GetValue("Izz", typeof(double));
            Welz_y_neg = (double)info.GetValue("WelzYNeg", typeof(double));
            Welz_y_pos = (double)info.GetValue("WelzYPos", typeof(double));
            Wplz = (double)info.GetValue("Wplz", typeof(double));
            Iyz = (double)info.GetValue("Iyz", typeof(double));
            Ipp = (double)info.GetValue("Ipp", typeof(double));
            Cw = (double)info.GetValue("Cw", typeof(double));
            Wt = (double)info.GetValue("Wt", typeof(double));
        }

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("A", A);
            info.AddValue("Ay", Ay);
            info.AddValue("Az", Az);
            info.AddValue("Iyy", Iyy);
            info.AddValue("WelyZNeg", Wely_z_neg);
            info.AddValue("WelyZPos", Wely_z_pos);
            info.AddValue("Wply", Wply);
            info.AddValue("Izz", Izz);
            info.AddValue("WelzYNeg", Welz_y_neg);
            info.AddValue("WelzYPos", Welz_y_pos);
            info.AddValue("Wplz", Wplz);
            info.AddValue("Iyz", Iyz);
            info.AddValue("Ipp", Ipp);
            info.AddValue("Cw", Cw);
            info.AddValue("Wt", Wt);
        }

        /// <summary>
        /// Takes the mean of Iyy and Izz plus the Mohr circle radius. For example, with Iyy 10, Izz
        /// 4 and Iyz 4, the mean is 7 and the radius is sqrt(9 + 16) = 5, so I1 is 12.
        /// </summary>
        public double I1 => (Iyy + Izz) / 2.0 + Math.Sqrt(Math.Pow((Iyy - Izz) / 2.0, 2.0) + Iyz * Iyz);

        /// <summary>
        /// Takes the mean minus the same radius, so I2 never exceeds I1; with the values above it
        /// is 2.
        /// </summary>
        public double I2 => (Iyy + Izz) / 2.0 - Math.Sqrt(Math.Pow((Iyy - Izz) / 2.0, 2.0) + Iyz * Iyz);

        /// <summary>
        /// Computes the angle that has to be applied to the local cordinate system
        /// in order to coinside with the principal axis systen of the cross section.
        /// </summary>
        public double AngleFromPrincipalToLocalCordinateSystem
        {
            get
            {
                // Values below 1e-12 in magnitude are snapped to 0 so that rounding noise does not
                // produce an angle. The result is in radians. With Iyy 10, Izz 4 and Iyz 4,
                // Atan2(8, 6) is about 0.9273, which gives about -0.4636. With Iyz 0 and Iyy <
                // Izz, Atan2 returns pi, which gives -pi/2. With both values zero, the result is
                // 0.
                double iyz = Math.Abs(Iyz) < 1e-12 ? 0.0 : Iyz;
                double diff = Iyy - Izz;
                diff = Math.Abs(diff) < 1e-12 ? 0.0 : diff;
                return -0.5 * Math.Atan2(2.0 * iyz, diff);
            }
        }

        /// <summary>
        /// Radius of inertia w.r.t. y axis of cross section (Hájek s. 115).
        /// </summary>
        public double iy => A == 0.0 ? 0.0 : Math.Sqrt(Iyy / A);
        /// <summary>
        /// Radius of gyration w.r.t. z axis of cross section (Hájek s. 115).
        /// </summary>
        public double iz => A == 0.0 ? 0.0 : Math.Sqrt(Izz / A);

        /// <summary>
        /// Every field is a double, so the copy is fully independent of the original.
        /// </summary>
        public virtual CroSec_Beam_MechanicalProperties Clone()
            => (CroSec_Beam_MechanicalProperties) MemberwiseClone();
    }
}
