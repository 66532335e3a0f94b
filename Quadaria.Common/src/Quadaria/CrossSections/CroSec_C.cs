/*
 * Models a thin-walled C (channel) profile from six plate dimensions and an optional fillet
 * radius, and derives its section properties from them. The dimensioned constructor, the
 * serialization constructor and the height and thickness modifiers all end in calculateProperties.
 * That method fills area, inertias, torsion and warping constants, elastic and plastic moduli, and
 * shear areas in one pass, and the getters then just read the stored values. The shear centre
 * comes from a closed formula when the flanges are equal, and otherwise from a
 * sectorial-coordinate integration over three center-line segments. Hull corner points placed
 * relative to the centroid feed the principal-axis moduli and the extreme strain search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.Serialization;
using Quadaria.Utilities;
using Quadaria.Materials;
using Quadaria.Geometry;
using feb;

namespace Quadaria.CrossSections {
    /// <summary>
    /// Class for a thin C-profile.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CroSec_C : CroSec_Beam, ISerializable {
        /// <summary> The height_ of the section. Only positive values allowed.</summary>
        [DataMember]
        protected double _height_;

        /// <summary> The with of the upper flange. Only positive values or zero allowed.</summary>
        [DataMember]
        protected double uf_width_;

        /// <summary> The with of the lower flange. Only positive values or zero allowed.</summary>
        [DataMember]
        protected double lf_width_;

        /// <summary> The thickness of the upper flange. Only positive values or zero allowed. </summary>
        [DataMember]
        protected double uf_thick_;

        /// <summary> The thickness of the lower flange. Only positive values or zero allowed. </summary>
        [DataMember]
        protected double lf_thick_;

        /// <summary> The thickness of the web. Only positive values allowed. </summary>
        [DataMember]
        protected double w_thick_;

        /// <summary>
        /// Radius of the two fillets between the web and the flanges. Zero means no fillet area,
        /// and the constructor accepts zero or positive values.
        /// </summary>
        [DataMember]
        protected double fillet_r_;

        #region constructors

        public CroSec_C(): base() {
        }

        /// <summary>
        /// Sets only the descriptive data and material, so every dimension stays zero and no
        /// properties are computed until dimensions are supplied.
        /// </summary>
        public CroSec_C(
          string _family, string _name, string _country,
          Color? _color, FemMaterial _material)
          : base(_family, _name, _country, _color, _material) {
        }

        public CroSec_C(
          string _family, string _name, string _country,
          Color? _color, FemMaterial _material,
          double __height,
          double _uf_width, double _lf_width,
          double _uf_thick, double _lf_thick, double _w_thick,
          double _fillet_r = 0)
          : base(_family, _name, _country, _color, _material) {
            // Dimensions are given in centimetres and converted to base units before storing.
            var uc = UnitsConversionFactory.Conv().cm();

            // A rejected value (non-positive height, negative other dimension) leaves the field at
            // its current value, which is zero here, rather than throwing.
            if (__height > 0) _height_ = uc.toBase(__height);
            if (_uf_width >= 0) uf_width_ = uc.toBase(_uf_width);
            if (_lf_width >= 0) lf_width_ = uc.toBase(_lf_width);
            if (_uf_thick >= 0) uf_thick_ = uc.toBase(_uf_thick);
            if (_lf_thick >= 0) lf_thick_ = uc.toBase(_lf_thick);
            if (_w_thick >= 0) w_thick_ = uc.toBase(_w_thick);
            if (_fillet_r >= 0) fillet_r_ = uc.toBase(_fillet_r);

            // Must come last so that area, inertias and moduli reflect all seven stored
            // dimensions.
            calculateProperties();
        }

        /// <summary>
        /// Default dimensions in metres; setDefaults converts them to base units. With these values
        /// the section is 0.1 tall with equal 0.05 flanges, so FlangesEqual holds.
        /// </summary>
        [NonSerialized]
        static readonly double default_height = 0.1;
        [NonSerialized]
        static readonly double default_uf_width = 0.05;
        [NonSerialized]
        static readonly double default_lf_width = 0.05;
        [NonSerialized]
        static readonly double default_uf_thick = 0.0085;
        [NonSerialized]
        static readonly double default_lf_thick = 0.0085;
        [NonSerialized]
        static readonly double default_w_thick = 0.006;
        [NonSerialized]
        static readonly double default_fillet_r = 0;

        #endregion

        #region serialization

        /// <summary>
        /// Reads the same seven keys that GetObjectData writes, so the key strings in both places
        /// must stay identical. Derived properties are then rebuilt from the dimensions by
        /// calculateProperties.
        /// </summary>
        protected CroSec_C(SerializationInfo info, StreamingContext context)
          : base(info, context) {
            _height_ = (double)info.GetValue("Height", typeof(double));
            uf_width_ = (double)info.GetValue("UfWidth", typeof(double));
            lf_width_ = (double)info.GetValue("LfWidth", typeof(double));
            uf_thick_ = (double)info.GetValue("UfThick", typeof(double));
            lf_thick_ = (double)info.GetValue("LfThick", typeof(double));
            w_thick_ = (double)info.GetValue("WThick", typeof(double));
            fillet_r_ = (double)info.GetValue("FilletR", typeof(double));
            calculateProperties();
        }

        #endregion

        #region Accept

        /// <summary>
        /// Double dispatch: the visitor receives this object typed as a C section.
        /// </summary>
        public override void accept(CroSecVisitor visitor) {
            visitor.VisitCroSecC(this);
        }

        #endregion

        #region properties

        /// <summary>
        /// Plain read-only accessors; the dimensions are changed only through the constructors,
        /// modifyHeight, modifyThickness, the dims setter and setDefaults.
        /// </summary>
        public double _height {
            get {
                return _height_;
            }
        }

        public double uf_width {
            get {
                return uf_width_;
            }
        }

        public double lf_width {
            get {
                return lf_width_;
            }
        }

        public double uf_thick {
            get {
                return uf_thick_;
            }
        }

        public double lf_thick {
            get {
                return lf_thick_;
            }
        }

        public double w_thick {
            get {
                return w_thick_;
            }
        }

        public double fillet_r {
            get {
                return fillet_r_;
            }
        }

        /// <summary>
        /// Centroid of the cross-section measured from the web, positive towards the flanges.
        /// </summary>
        public double Ys {
            // Computed on every access from the dimensions, not taken from stored properties.
            get {
                return CentroidFromWeb();
            }
        }

        /// <summary>
        /// True if both flanges are identical (equal width and thickness).
        /// </summary>
        private bool FlangesEqual {
            // Uses exact floating-point equality, so flanges that differ only by rounding count as
            // unequal and take the general shear-centre path.
            get { return uf_width_ == lf_width_ && uf_thick_ == lf_thick_; }
        }

        /// <summary>
        /// Distance from centroid to shear centre along the y-axis.
        /// For equal flanges the analytical thin-walled shear centre formula is used,
        /// otherwise the shear centre is computed from the center lines of the plates.
        /// </summary>
        public double ym {
            // For unequal flanges the offset comes from the sectorial integration. For equal
            // flanges it uses the thin-walled channel eccentricity e = 3·t·b²/(h·tw + 6·t·b) on
            // center-line dimensions, measured from the web center line, then shifts it to the
            // centroid. Example with the defaults: h = 0.0915, t = 0.0085, b = 0.047, tw = 0.006
            // gives e ≈ 0.01912; with Ys ≈ 0.01687 the result is 0.003 − 0.01912 − 0.01687 ≈
            // −0.033.
            get {
                if (!FlangesEqual) {
                    double dy, dz;
                    ShearCentreOffsets(out dy, out dz);
                    return dy;
                }
                double h_sc = _height_ - 0.5 * (uf_thick_ + lf_thick_);
                double t_sc = 0.5 * (uf_thick_ + lf_thick_);
                double b_sc = 0.5 * (uf_width_ + lf_width_) - 0.5 * w_thick_;
                double sum_sc = w_thick_ * h_sc + 6 * t_sc * b_sc;
                // Guards the division when all plates have zero size, giving a zero eccentricity.
                double e_sc = sum_sc > 1e-20 ? 3 * t_sc * b_sc * b_sc / sum_sc : 0;
                return w_thick_ * 0.5 - e_sc - Ys;
            }
        }

        #endregion

        #region CroSec_Beam Implementations

        /// <summary>
        /// Same code as the shapeID constant.
        /// </summary>
        public override string shape() {
            return "C";
        }

        public override TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor) {
            return visitor.VisitC(this);
        }

        public override double getHeight() {
            return _height_;
        }

        public override double maxWidth() {
            return Math.Max(uf_width_, lf_width_);
        }

        /// <summary>
        /// Mean wall thickness: area divided by the summed plate lengths (height plus both flange
        /// widths). Defaults: 0.001348 / 0.2 ≈ 0.00674. Returns 0 when all lengths are zero.
        /// </summary>
        public override double getThickness() {
            double hl = getHeight() + uf_width_ + lf_width_;
            return hl > 0 ? A / hl : 0;
        }

        /// <summary>
        /// The new height is stored as given, without unit conversion. Non-positive values are
        /// ignored. A changed section gets a fresh Guid so it is not mistaken for the previous one.
        /// </summary>
        public override void modifyHeight(double height) {
            if (height > 0) {
                _height_ = height;
                calculateProperties();
                renewGuid();
            }
        }

        /// <summary>
        /// Sets all three plate thicknesses to one value, so a section with unequal flange
        /// thicknesses becomes one with equal thicknesses.
        /// </summary>
        public override void modifyThickness(double thick) {
            if (thick > 0) {
                uf_thick_ = lf_thick_ = w_thick_ = thick;
                calculateProperties();
                renewGuid();
            }
        }

        public override double exteriorPerimeter {
            get {
                // The sum reduces to 2·height + 2·(upper + lower width) − 2·web thickness.
                // Defaults: 0.2 + 0.2 − 0.012 = 0.388.
                double web_height = _height_ - uf_thick_ - lf_thick_;
                return _height_ + web_height + uf_thick_ + lf_thick_
                  + 2 * uf_width_ + 2 * lf_width_ - 2 * w_thick_;
            }
        }

        public override double zm {
            get {
                // With equal flanges the shear centre lies on the horizontal symmetry axis, which
                // passes through the centroid height Zs_.
                if (FlangesEqual) return Zs_;
                double dy, dz;
                ShearCentreOffsets(out dy, out dz);
                return Zs_ - dz;
            }
        }

        // geometry-related
        public override double?[] dims {
            // Index layout: 0 height, 1 web thickness, 2 upper width, 3 upper thickness, 4 lower
            // width, 5 lower thickness. The fillet radius has no slot.
            get {
                var res = base.dims;
                res[0] = _height_;
                res[1] = w_thick_;
                res[2] = uf_width_;
                res[3] = uf_thick_;
                res[4] = lf_width_;
                res[5] = lf_thick_;
                return res;
            }

            // A null entry keeps the current value, so a caller can change a single dimension by
            // passing nulls elsewhere.
            set {
                base.dims = value;
                _height_ = value[0] ?? _height_;
                w_thick_ = value[1] ?? w_thick_;
                uf_width_ = value[2] ?? uf_width_;
                uf_thick_ = value[3] ?? uf_thick_;
                lf_width_ = value[4] ?? lf_width_;
                lf_thick_ = value[5] ?? lf_thick_;
            }
        }

        #endregion

        #region private support methods

        public const string shapeID = "C";

        /// <summary>
        /// Area-weighted centroid distance from the outer web face. Each plate contributes its area
        /// times its own centroid: the flanges at half their width, the web at half its thickness,
        /// and both fillets at w_thick_ plus a fixed fraction of the radius. Defaults without
        /// fillet: (2·0.000425·0.025 + 0.000498·0.003) / 0.001348 ≈ 0.01687. Returns 0 when the
        /// total area is zero.
        /// </summary>
        private double CentroidFromWeb() {
            var A_upper = uf_thick_ * uf_width_;
            var A_lower = lf_thick_ * lf_width_;
            var A_web = (_height_ - uf_thick_ - lf_thick_) * w_thick_;
            var A_fillet = (4 - Math.PI) * fillet_r_ * fillet_r_ * 0.25;
            var r_fillet = 0.22337 * fillet_r_;
            var A_fillets = 2 * A_fillet;
            var sum = A_upper + A_lower + A_web + A_fillets;
            return sum > 0
              ? (A_upper * uf_width_ * 0.5
                + A_lower * lf_width_ * 0.5
                + A_web * w_thick_ * 0.5
                + A_fillets * (w_thick_ + r_fillet)) / sum
              : 0;
        }

        /// <summary>
        /// Offsets of the shear centre from the centroid of the plate center lines,
        /// computed with the sectorial coordinates of the thin-walled section.
        /// </summary>
        private void ShearCentreOffsets(out double dy, out double dz) {
            // Zero offsets are the result when the area or the determinant vanishes, so ym then
            // returns 0 and zm returns Zs_.
            dy = 0;
            dz = 0;

            // center line segments: start y, start z, end y, end z, thickness
            var segs = new (double y1, double z1, double y2, double z2, double t)[] {
                (uf_width_, uf_thick_ * 0.5, w_thick_ * 0.5, uf_thick_ * 0.5, uf_thick_),
                (w_thick_ * 0.5, uf_thick_ * 0.5, w_thick_ * 0.5, _height_ - lf_thick_ * 0.5, w_thick_),
                (w_thick_ * 0.5, _height_ - lf_thick_ * 0.5, lf_width_, _height_ - lf_thick_ * 0.5, lf_thick_)
            };

            // Segments are listed as a continuous chain (upper flange tip to web, down the web,
            // web to lower flange tip). The sectorial coordinate below accumulates along that
            // order, so it must not be changed. Segment z is measured downward from the top edge.
            var lengths = new double[segs.Length];
            double area = 0;
            double sumZ = 0;
            double sumY = 0;
            for (int s = 0; s < segs.Length; s++) {
                double ly = segs[s].y2 - segs[s].y1;
                double lz = segs[s].z2 - segs[s].z1;
                lengths[s] = Math.Sqrt(ly * ly + lz * lz);
                double segArea = lengths[s] * segs[s].t;
                area += segArea;
                sumY += segArea * (segs[s].y1 + segs[s].y2) * 0.5;
                sumZ += segArea * (segs[s].z1 + segs[s].z2) * 0.5;
            }
            // All segments have zero length or thickness, so there is nothing to integrate.
            if (area <= 0) return;

            double yc = sumY / area;
            double zc = sumZ / area;

            double Iyy_cl = 0;
            double Izz_cl = 0;
            double Iyz_cl = 0;
            for (int s = 0; s < segs.Length; s++) {
                double segArea = lengths[s] * segs[s].t;
                double y1 = segs[s].y1 - yc;
                double y2 = segs[s].y2 - yc;
                // Flips z so it points upward from the center-line centroid, matching the sign
                // convention of the later formulas.
                double z1 = zc - segs[s].z1;
                double z2 = zc - segs[s].z2;
                Izz_cl += LinearProductIntegral(y1, y2, y1, y2, segArea);
                Iyy_cl += LinearProductIntegral(z1, z2, z1, z2, segArea);
                Iyz_cl += LinearProductIntegral(y1, y2, z1, z2, segArea);

                // own inertia of the plate across its thickness
                double I_own = segs[s].t * segs[s].t * segs[s].t * lengths[s] / 12;
                // A horizontal flange adds its thickness inertia about the y axis; the vertical
                // web adds it about the z axis.
                if (Math.Abs(segs[s].z2 - segs[s].z1) < 1e-12) {
                    Iyy_cl += I_own;
                }
                else {
                    Izz_cl += I_own;
                }
            }

            // sectorial coordinates at the segment ends
            var omega = new double[segs.Length + 1];
            for (int s = 0; s < segs.Length; s++) {
                double y1 = segs[s].y1 - yc;
                double z1 = zc - segs[s].z1;
                double z2 = zc - segs[s].z2;
                // Adds twice the area swept by the radius from the centroid pole along the segment
                // (the cross product of start position and segment vector). The chain starts at
                // zero at the upper flange tip.
                omega[s + 1] = omega[s] + y1 * (z2 - z1) - z1 * (segs[s].y2 - segs[s].y1);
            }

            double I_omega_y = 0;
            double I_omega_z = 0;
            for (int s = 0; s < segs.Length; s++) {
                double segArea = lengths[s] * segs[s].t;
                // Sectorial products of inertia, integrated with the exact linear-product rule
                // since omega, y and z all vary linearly along each segment.
                I_omega_y += LinearProductIntegral(omega[s], omega[s + 1], segs[s].y1 - yc, segs[s].y2 - yc, segArea);
                I_omega_z += LinearProductIntegral(omega[s], omega[s + 1], zc - segs[s].z1, zc - segs[s].z2, segArea);
            }

            double det = Iyy_cl * Izz_cl - Iyz_cl * Iyz_cl;
            // A singular inertia matrix would make the shear-centre solve undefined, so the
            // offsets stay zero.
            if (Math.Abs(det) < 1e-20) return;

            dy = (Izz_cl * I_omega_z - Iyz_cl * I_omega_y) / det;
            dz = (Iyz_cl * I_omega_z - Iyy_cl * I_omega_y) / det;
        }

        /// <summary>
        /// Integral of the product of two linearly varying functions along a segment, weighted by the segment area.
        /// </summary>
        private static double LinearProductIntegral(double f1, double f2, double g1, double g2, double weight) {
            // Exact integral of f·g for two linear functions over a segment, scaled by its area:
            // weight·(2f1g1 + f1g2 + f2g1 + 2f2g2)/6. Example: f = g = 1 at both ends gives
            // weight·6/6 = weight.
            return weight * (2 * f1 * g1 + f1 * g2 + f2 * g1 + 2 * f2 * g2) / 6;
        }

        #endregion

        #region Stress Computation

        /// <summary>
        /// Order matters: area, then Zs_, then inertias, then hull points and rotation, and only
        /// then section moduli, since each step reads the earlier results. The default production
        /// method is set only if the user has not chosen one.
        /// </summary>
        public override void calculateProperties() {
            if (!productUserDefined) {
                // assign the default production method
                product = Production.rolled;
            }

            var A_upper = uf_thick_ * uf_width_;
            var A_lower = lf_thick_ * lf_width_;
            var A_web = (_height_ - uf_thick_ - lf_thick_) * w_thick_;
            var A_fillet = (4 - Math.PI) * fillet_r_ * fillet_r_ * 0.25;
            var r_fillet = 0.22337 * fillet_r_;
            var I_fillet = 0.00755 * Math.Pow(fillet_r_, 4); // area moment of thin evolvent of circle (Gere: Mechanics of Materials 6th ed., p.838)
            var A_fillets = 2 * A_fillet;

            mechanicalProperties_.A = A_upper + A_lower + A_web + A_fillets;
            var A = mechanicalProperties_.A;
            // With no area the method stops here, leaving every later property at its previous
            // value and avoiding the divisions by A below.
            if (A <= 0) return;

            // upper flange
            var A_upper__zs = A_upper * (uf_thick_ * 0.5);
            // lower flange
            var A_lower__zs = A_lower * (_height_ - lf_thick_ * 0.5);
            // web
            var A_web__zs = A_web * (uf_thick_ + (_height_ - uf_thick_ - lf_thick_) * 0.5);
            // fillets
            var A_fillets__zs = A_fillet * (uf_thick_ + r_fillet)
                + A_fillet * (_height_ - lf_thick_ - r_fillet);

            // Zs_ is measured downward from the top edge of the upper flange. Defaults: (1.806e-6
            // + 4.069e-5 + 2.49e-5) / 0.001348 = 0.05, the mid-height, as expected for equal
            // flanges.
            Zs_ = (A_upper__zs + A_lower__zs + A_web__zs + A_fillets__zs) / A;
            // Zg mirrors Zs_.
            Zg = Zs_;
            // used local Zs for Steiner theorem
            // upper flange
            var Iyy_upper = uf_width_ * Math.Pow(uf_thick_, 3) / 12
              + Math.Pow(Zs_ - uf_thick_ * 0.5, 2) * A_upper;
            // lower flange
            var Iyy_lower = lf_width_ * Math.Pow(lf_thick_, 3) / 12
              + Math.Pow(_height_ - lf_thick_ * 0.5 - Zs_, 2) * A_lower;
            // web
            var Iyy_web = w_thick_ * Math.Pow(_height_ - uf_thick_ - lf_thick_, 3) / 12
              + Math.Pow(uf_thick_ + (_height_ - uf_thick_ - lf_thick_) * 0.5 - Zs_, 2) * A_web;
            // fillets
            var Iyy_fillets = I_fillet + A_fillet * Math.Pow(uf_thick_ + r_fillet - Zs_, 2)
              + I_fillet + A_fillet * Math.Pow(_height_ - lf_thick_ - r_fillet - Zs_, 2);

            // Each part adds its own inertia plus area times squared distance to Zs_ (parallel
            // axis theorem); both fillets add their own term I_fillet.
            mechanicalProperties_.Iyy = Iyy_upper + Iyy_lower + Iyy_web + Iyy_fillets;

            // centroidal position measured from the web
            var transverseCentroid = CentroidFromWeb();
            // Inertia about the vertical centroidal axis, with distances taken from
            // CentroidFromWeb, which is measured from the outer web face.
            var Izz_upper = uf_thick_ * Math.Pow(uf_width_, 3) / 12
              + Math.Pow(uf_width_ * 0.5 - transverseCentroid, 2) * A_upper;
            var Izz_lower = lf_thick_ * Math.Pow(lf_width_, 3) / 12
              + Math.Pow(lf_width_ * 0.5 - transverseCentroid, 2) * A_lower;
            var Izz_web = (_height_ - uf_thick_ - lf_thick_) * Math.Pow(w_thick_, 3) / 12
              + Math.Pow(w_thick_ * 0.5 - transverseCentroid, 2) * A_web;
            var Izz_fillets = 2 * I_fillet
              + 2 * A_fillet * Math.Pow(w_thick_ + r_fillet - transverseCentroid, 2);

            mechanicalProperties_.Izz = Izz_upper + Izz_lower + Izz_web + Izz_fillets;

            // for equal flanges the product of inertia vanishes.
            if (FlangesEqual) {
                // Equal flanges make the section symmetric about the horizontal centroidal axis,
                // so the product of inertia is exactly zero.
                mechanicalProperties_.Iyz = 0;
            }
            else {
                // Lever arms of each part to Zs_ in z. The fillets share a single y lever arm
                // because both lie at the same distance from the web.
                var wdzs_uf = Zs_ - uf_thick_ * 0.5;
                var wdzs_lf = Zs_ - (_height_ - lf_thick_ * 0.5);
                var wdzs_web = Zs_ - (uf_thick_ + (_height_ - uf_thick_ - lf_thick_) * 0.5);
                var wdzs_wf = Zs_ - (uf_thick_ + r_fillet);
                var wdzs_lf_ = Zs_ - (_height_ - lf_thick_ - r_fillet);
                var wdzz_web = w_thick_ + r_fillet - transverseCentroid;
                mechanicalProperties_.Iyz =
                    A_upper * (uf_width_ * 0.5 - transverseCentroid) * wdzs_uf
                  + A_lower * (lf_width_ * 0.5 - transverseCentroid) * wdzs_lf
                  + A_web * (w_thick_ * 0.5 - transverseCentroid) * wdzs_web
                  + A_fillet * wdzz_web * wdzs_wf
                  + A_fillet * wdzz_web * wdzs_lf_;
            }

            // St. Venant torsion constant of open thin plates, Σ b·t³/3. The web length excludes
            // the flange thicknesses.
            mechanicalProperties_.Ipp = (uf_width_ * Math.Pow(uf_thick_, 3)
              + lf_width_ * Math.Pow(lf_thick_, 3)
              + (_height_ - uf_thick_ - lf_thick_) * Math.Pow(w_thick_, 3)) / 3;
            // Floor at 1e-10 keeps Ipp and the Wt computed from it positive when all thicknesses
            // are zero.
            mechanicalProperties_.Ipp = mechanicalProperties_.Ipp > 1e-10 ? mechanicalProperties_.Ipp : 1e-10;
            // Torsional modulus: Ipp divided by the thickest plate.
            mechanicalProperties_.Wt = Ipp / Math.Max(Math.Max(uf_thick_, lf_thick_), w_thick_);
            // thin walled treatment of warping inertia
            double h_cw = _height_ - 0.5 * (uf_thick_ + lf_thick_);
            // Warping constant of a thin-walled channel on center-line dimensions, using the mean
            // flange width and thickness. When h·tw + 6·b·d vanishes it is set to 0.
            double d_cw = 0.5 * (uf_thick_ + lf_thick_);
            double b_cw = 0.5 * (uf_width_ + lf_width_) - 0.5 * w_thick_;
            double t_cw = w_thick_;
            double sum_cw = h_cw * t_cw + 6 * b_cw * d_cw;
            mechanicalProperties_.Cw = sum_cw > 1e-20
              ? h_cw * h_cw * Math.Pow(b_cw, 3) * d_cw / 12 * (2 * h_cw * t_cw + 3 * b_cw * d_cw) / sum_cw
              : 0;

            // Hull corners must be rebuilt here because the bounding boxes below read them.
            _hullpoints = GetHullPoints();

            // With equal flanges the moduli come directly from Zs_ and the web-side centroid.
            // Otherwise they are taken in the principal system from the rotated hull.
            if (FlangesEqual) {
                // equal flanges: the principal axes coincide with the local axes
                rotationAngle_ = 0.0;
                rotationCos_ = 1;
                rotationSin_ = 0;

                // section moduli with respect to the centroid (Zs_, CentroidFromWeb)
                mechanicalProperties_.Wely_z_pos = Iyy / Zs_;
                // Distances on the negative side are negated, so the negative-side moduli carry a
                // negative sign. StressesDetailed relies on that sign. Defaults: Iyy/0.05 and
                // Iyy/−0.05.
                mechanicalProperties_.Wely_z_neg = Iyy / -(_height_ - Zs_);
                // Extreme y fibres are the wider flange tip on one side and the outer web face on
                // the other.
                double distToMaxZ3 = Math.Max(uf_width_, lf_width_) - transverseCentroid;
                double distToMinZ3 = transverseCentroid;
                mechanicalProperties_.Welz_y_pos = Izz / distToMaxZ3;
                mechanicalProperties_.Welz_y_neg = Izz / -distToMinZ3;
            }
            else {
                // These unrotated bounds are replaced after the rotation below.
                var rect = Point2YZ.Bounds(HullPoints);
                var minZ = rect.min.Z;
                var maxZ = rect.max.Z;
                var minY = rect.min.Y;
                var maxY = rect.max.Y;

                // rotate of the local coordinate system
                rotationAngle_ = -mechanicalProperties_.AngleFromPrincipalToLocalCordinateSystem;
                rotationCos_ = Math.Cos(rotationAngle_);
                rotationSin_ = Math.Sin(rotationAngle_);

                // Bounds of the rotated corners give the extreme fibre positions in the principal
                // system.
                rect = Point2YZ.Bounds(HullPoints.
                    Select(p => p.rotate(rotationSin_, rotationCos_)).ToList());
                minZ = rect.min.Z;
                maxZ = rect.max.Z;
                minY = rect.min.Y;
                maxY = rect.max.Y;

                // centroidal position
                Point2YZ barycenter = locToPri(GetCenterOfGravityLocLoc);

                // section moduli
                mechanicalProperties_.Wely_z_pos = mechanicalProperties_.I1 / (maxZ - barycenter.Z);
                // The min-side differences are negative, so these moduli are negative, matching
                // the sign convention of the equal-flange branch.
                mechanicalProperties_.Wely_z_neg = mechanicalProperties_.I1 / (minZ - barycenter.Z);
                mechanicalProperties_.Welz_y_pos = mechanicalProperties_.I2 / (maxY - barycenter.Y);
                mechanicalProperties_.Welz_y_neg = mechanicalProperties_.I2 / (minY - barycenter.Y);
            }

            // strength-related
            double distToTopSurf = Zs_ - uf_thick_ * 0.5;
            // Lever arms from Zs_ to the flange center lines and to the inner flange faces. The
            // web part above and below Zs_ then contributes t·d²/2 on each side.
            double distToBotSurf = _height_ - lf_thick_ * 0.5 - Zs_;
            double distToLeftTopSurf = Zs_ - uf_thick_;
            double distToLeftBotSurf = _height_ - lf_thick_ - Zs_;
            mechanicalProperties_.Wply = A_upper * Math.Abs(distToTopSurf)
                               + A_lower * Math.Abs(distToBotSurf)
                               + w_thick_ * (distToLeftTopSurf * distToLeftTopSurf
                                             + distToLeftBotSurf * distToLeftBotSurf) * 0.5;
            mechanicalProperties_.Wply += A_fillet * Math.Abs(uf_thick_ + r_fillet - Zs_)
                                + A_fillet * Math.Abs(_height_ - lf_thick_ - r_fillet - Zs_);

            // Plastic modulus about the axis parallel to the web, found by locating the equal-area
            // line in CalcWplz.
            mechanicalProperties_.Wplz = CalcWplz(A);

            // overwrite plastic moduli with thin walled assumptions
            CalcWplPri();
            // Shear areas: the web alone carries shear in z, and the combined flange area divided
            // by 1.2 carries shear in y.
            mechanicalProperties_.Az = A_web;
            mechanicalProperties_.Ay = (A_upper + A_lower) / 1.2;
            AlphaLt = 0.76;
            alpha_y = alpha_z = 0.49;

            mechanicalProperties_.Sy = A_upper * Math.Abs(distToTopSurf) + w_thick_ * distToLeftTopSurf * distToLeftTopSurf * 0.5;
            // Sy is the first moment about Zs_ of the upper flange plus the web part above Zs_. Sz
            // is the first moment of the web-side part cut at the transverse centroid.
            var yLeftFilletsCentroidLine = w_thick_ + r_fillet;
            // If the centroid line falls inside the web, only a web strip of full height and width
            // transverseCentroid lies on that side.
            if (transverseCentroid <= w_thick_)
                mechanicalProperties_.Sz = _height_ * transverseCentroid * transverseCentroid * 0.5;
            else {
                // Otherwise the whole web plus the flange pieces up to the centroid count. The
                // fillets are added only when their centroid line lies on the web side of the
                // centroid.
                mechanicalProperties_.Sz = w_thick_ * _height_ * (transverseCentroid - w_thick_ * 0.5)
                    + (transverseCentroid - w_thick_) * (transverseCentroid - w_thick_) * 0.5 * (uf_thick_ + lf_thick_);
                if (yLeftFilletsCentroidLine < transverseCentroid) {
                    mechanicalProperties_.Sz += A_fillets * (transverseCentroid - yLeftFilletsCentroidLine);
                }
            }

        }

        /// <summary>
        /// Finds the plastic neutral axis parallel to the web, with half the area on each side, and
        /// sums area times distance on both sides. Defaults: web area 0.0006 is below half the
        /// area, 0.000674, so the line lies in the flanges. It is placed at 0.006 + (0.000674 −
        /// 0.0006)/0.017 ≈ 0.01035 from the outer web face.
        /// </summary>
        private double CalcWplz(double area) {
            var taf = uf_thick_ + lf_thick_;                       // top plus bot flange thickness
            var warr = Math.Max(uf_width_, lf_width_);             // maximum flange width
            var tw_hw = w_thick_ * _height_;                       // area of web

            var A_fillet = (4 - Math.PI) * fillet_r_ * fillet_r_ * 0.25;
            var r_fillet = 0.22337 * fillet_r_;

            var A_fillets = 2 * A_fillet; // area of both fillets
            var f_fillet = w_thick_ + r_fillet; // position of the fillet centroids

            double shift;
            // The web here spans the full height, so the line sits inside the web at a distance of
            // half the area divided by the height.
            if (tw_hw >= area * 0.5) {
                // nullline in (W)eb
                shift = area * 0.5 / _height_;
                double Wplz_web = _height_ * shift * shift * 0.5;

                double Wplz_flan = _height_ * (w_thick_ - shift) * (w_thick_ - shift) * 0.5
                                 + taf * ((warr - shift) * (warr - shift) - (w_thick_ - shift) * (w_thick_ - shift)) * 0.5
                                 + A_fillets * (f_fillet - shift);
                return Wplz_web + Wplz_flan;
            }

            // nullline in (F)langes or (F)illets
            bool nla = (area * 0.5 >= tw_hw + taf * (f_fillet - w_thick_) + A_fillets);
            // nla tells whether the fillets lie wholly on the web side of the line. Only then is
            // their area deducted before spreading the remaining half area over the combined
            // flange thickness.
            shift = nla ? w_thick_ + (area * 0.5 - tw_hw - A_fillets) / taf
                        : w_thick_ + (area * 0.5 - tw_hw) / taf;

            // Clamped to the wider flange tip so the line never leaves the section.
            shift = Math.Min(shift, warr);
            double Wplz_F = tw_hw * (shift - w_thick_ * 0.5)
                          + taf * (shift - w_thick_) * (shift - w_thick_) * 0.5
                          + (nla ? A_fillets * (shift - f_fillet) : 0);
            double Wplz_f = taf * (warr - shift) * (warr - shift) * 0.5
                          + (nla ? 0 : A_fillets * (f_fillet - shift));
            return Wplz_F + Wplz_f;
        }

        /// <summary>
        /// Adjust principal plastic moduli based on thin-walled assumptions.
        /// </summary>
        private void CalcWplPri() {
            // Replaces the plastic moduli computed above with those of the center-line model, so
            // this call must remain after them. It builds a thin-walled section that carries this
            // material.
            var thinWalled = this.AsCroSecThinWalled();
            Wply = thinWalled.Wply;
            Wplz = thinWalled.Wplz;
        }

        #endregion

        #region cross-section hull points geometry

        /// <summary>
        /// Corners in centroid-based coordinates, with z upward: the outer web face at −Ys, the
        /// flange tips at width − Ys, the top at Zs_ and the bottom at Zs_ − height. Defaults:
        /// (−0.01687, 0.05), (0.03313, 0.05), (−0.01687, −0.05), (0.03313, −0.05).
        /// </summary>
        protected override IEnumerable<Point2YZ> GetHullPoints() {
            var ys = Ys;
            List<Point2YZ> p = new List<Point2YZ>() {
                new Point2YZ(-ys,        Zs_),
                new Point2YZ(uf_width_ - ys, Zs_),
                new Point2YZ(-ys,        -_height_ + Zs_),
                new Point2YZ(lf_width_ - ys, -_height_ + Zs_)
            };
            return p;
        }
        #endregion

        #region cross-section strains

        /// <summary>
        /// Calculate the extreme cross-section strain states.
        /// </summary>
        /// <param name="strainState">The cross-section generalized strain state</param>
        public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState) {

            // Extremes are searched only over the four hull corners. For a linear strain field
            // these are the outermost points.
            Point2YZ minEcc = Point2YZ.Default;
            double minStrainValue = double.MaxValue;
            Point2YZ maxEcc = Point2YZ.Default;
            double maxStrainValue = double.MinValue;

            foreach (var point in HullPoints) {
                // Plane-section strain: axial strain plus curvature about y times z, minus
                // curvature about z times y.
                double tmpStrainValue = strainState.X + strainState.Y * point.Z - strainState.Z * point.Y;
                if (tmpStrainValue < minStrainValue) {
                    minStrainValue = tmpStrainValue;
                    minEcc = point;
                }
                if (tmpStrainValue > maxStrainValue) {
                    maxStrainValue = tmpStrainValue;
                    maxEcc = point;
                }
            }
            return ((minStrainValue, point: minEcc), (maxStrainValue, point: maxEcc));
        }

        /// <summary>
        /// Get the internal stress resultants and the instantaneous stiffness.
        /// Cross-sectional material is assumed to be elastic.
        /// </summary>
        /// <param name="strainState">The cross-section generalized strain state</param>
        /// <returns>The stress resultants and the instantaneous stiffness</returns>
        public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState) {
            // The material is linear elastic, so the internal forces are simply the constant
            // initial stiffness times the strain vector.
            var stiff = GetInitialStiff().stiff;
            return (stiff * strainState, stiff);
        }

        /// <summary>
        /// Get the internal stress resultants and the instantaneous stiffness.
        /// Cross-sectional material is assumed to be elastic.
        /// </summary>
        /// <param name="strainState">The cross-section generalized strain state</param>
        /// <param name="N">Prestressing values</param>
        /// <param name="ecc">Excentrities of applied prestressings</param>
        /// <returns>The stress resultants and the instantaneous stiffness</returns>
        public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(
          Vector3 strainState,
          double N, Vector2 ecc) {
            // The prestressing force and eccentricity do not enter the result.
            return GetFIntStiff(strainState);
        }

        /// <summary>
        /// Get the stress resultants (force and moment) and the instantaneous stiffness for un-strained cross section.
        /// Cross-sectional material is assumed to be elastic.
        /// </summary>
        /// <returns>The stress resultants and the instantaneous stiffness</returns>
        public override (Vector3 fAcl, Matrix3x3sym stiff) GetInitialStiff(
          double N = 0, Vector2 ecc = default(Vector2)) {

            // The stiffness is built from the material modulus times A, Iyy, Izz and the coupling
            // −Iyz, and is returned with a zero force vector.
            double E = material.E();
            return (
              new Vector3(),
              new Matrix3x3sym(
                E * A, 0, 0, //
                E * Iyy, -E * Iyz, E * Izz));
        }

        #endregion

        #region mesh generation for 3D graphics

        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override void sketch(
          Mesh3 mesh, List<double> values,
          Point3 origin, Vector3[] axis,
          CroSecStrain strainTen, CroSecStrain strainCom,
          int nFaces,
          bool tensionValid = true, bool compressionValid = true) {
            // Each plate below divides by nFaces, so zero faces would divide by zero.
            if (nFaces == 0) return;
            double yr, zr;
            int i, s;
            double dy = -Ys;
            double dy_r;

            #region top wing
            // Each plate is traced as a closed outline: nFaces+1 points along one face, a
            // duplicated corner, the point across the thickness, another duplicate, nFaces points
            // back, and finally a copy of the first vertex s to close the loop.
            if (uf_thick_ > 0) {
                yr = uf_width_ - Ys;
                zr = Zs_;
                // The upper flange is walked from its tip at uf_width_ − Ys toward the outer web
                // face.
                double dlt = -uf_width_ / nFaces;
                s = mesh.Vertices.Count;

                for (i = 0; i <= nFaces; ++i) {
                    addMeshPoint(yr, zr, mesh,
                      values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
                    yr += dlt;
                }

                duplicateMeshPoint(mesh, values);
                // Undoes the extra step left by the loop and drops one thickness to the inner
                // face.
                yr -= dlt; zr -= uf_thick_;

                addMeshPoint(yr, zr, mesh,
                  values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);

                duplicateMeshPoint(mesh, values);

                for (i = 1; i <= nFaces; ++i) {
                    yr -= dlt;
                    addMeshPoint(yr, zr, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
                }

                duplicateMeshPoint(mesh, values);
                duplicateMeshPoint(s, mesh, values);
            }
            #endregion

            #region bottom wing
            if (lf_thick_ > 0) {
                // The lower flange starts at the outer web face and walks outward toward its tip.
                yr = dy;
                zr = -_height_ + Zs_;
                double dlt = lf_width_ / nFaces;
                s = mesh.Vertices.Count;

                for (i = 0; i <= nFaces; ++i) {
                    addMeshPoint(yr, zr, mesh,
                      values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
                    yr += dlt;
                }

                duplicateMeshPoint(mesh, values);
                yr -= dlt; zr += lf_thick_;

                addMeshPoint(yr, zr, mesh,
                  values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);

                duplicateMeshPoint(mesh, values);

                for (i = 1; i <= nFaces; ++i) {
                    yr -= dlt;
                    addMeshPoint(yr, zr, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
                }

                duplicateMeshPoint(mesh, values);
                duplicateMeshPoint(s, mesh, values);
            }
            #endregion

            #region web
            if (w_thick_ > 0) {
                // The web starts at the inner face, just above the lower flange, and rises over
                // the clear web height between the flanges.
                zr = -_height_ + Zs_ + lf_thick_;
                yr = dy + w_thick_;
                dy_r = (_height_ - lf_thick_ - uf_thick_) / nFaces;
                s = mesh.Vertices.Count;

                for (i = 0; i <= nFaces; ++i) {
                    addMeshPoint(yr, zr, mesh,
                      values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
                    zr += dy_r;
                }

                duplicateMeshPoint(mesh, values);
                zr -= dy_r; yr -= w_thick_;

                addMeshPoint(yr, zr, mesh,
                  values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);

                duplicateMeshPoint(mesh, values);

                for (i = 1; i <= nFaces; ++i) {
                    zr -= dy_r;
                    addMeshPoint(yr, zr, mesh, values, origin,
                      axis, strainTen, strainCom, tensionValid, compressionValid);
                }

                duplicateMeshPoint(mesh, values);
                duplicateMeshPoint(s, mesh, values);
            }
            #endregion
        }

        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override List<int> sketchGroupSizes(int nFaces) {
            // Mirrors sketch plate by plate: two runs of nFaces separated by single corner groups
            // for each drawn plate. The same zero-thickness tests skip plates, so the three
            // methods must stay in step.
            List<int> sizes = new List<int>();

            if (uf_thick_ > 0) {
                sizes.Add(nFaces); sizes.Add(1);
                sizes.Add(nFaces); sizes.Add(1);
            }
            if (lf_thick_ > 0) {
                sizes.Add(nFaces); sizes.Add(1);
                sizes.Add(nFaces); sizes.Add(1);
            }
            if (w_thick_ > 0) {
                sizes.Add(nFaces); sizes.Add(1);
                sizes.Add(nFaces); sizes.Add(1);
            }

            return sizes;
        }

        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override List<bool> sketchFlipFaceNormals() {
            // Four flags per drawn plate, one per group from sketchGroupSizes, and none of them
            // flips the normal.
            List<bool> flip = new List<bool>();

            if (uf_thick_ > 0) {
                flip.AddRange(new List<bool>() { false, false, false, false });
            }
            if (lf_thick_ > 0) {
                flip.AddRange(new List<bool>() { false, false, false, false });
            }
            if (w_thick_ > 0) {
                flip.AddRange(new List<bool>() { false, false, false, false });
            }

            return flip;
        }


        #endregion

        /// <summary>
        /// Converts the C cross-section to one based on center lines
        /// </summary>
        public override CroSec_ThinWalled AsCroSecThinWalled() {
            // Center lines use z = 0 at the top edge, negative downward, with y shifted by Ys.
            // Upper and lower flange run from the web center line to their tips, and the web joins
            // them.
            List<Line2YZ> cl = new List<Line2YZ>();
            List<double> thicks = new List<double>();
            double dy = Ys;

            // The web's end points depend on which flanges exist. A missing flange lets the web
            // run to the outer edge (0 or −height) instead of the flange center line.
            if (uf_width_ > 0) {
                cl.Add(new Line2YZ(new Point2YZ(dy + uf_width, -uf_thick * 0.5), new Point2YZ(dy + w_thick * 0.5, -uf_thick * 0.5)));
                thicks.Add(uf_thick);

                if (lf_width > 0) {
                    cl.Add(new Line2YZ(new Point2YZ(dy + w_thick * 0.5, -uf_thick * 0.5), new Point2YZ(dy + w_thick * 0.5, -_height_ + lf_thick_ * 0.5)));
                    thicks.Add(w_thick_);
                }
                else {
                    cl.Add(new Line2YZ(new Point2YZ(dy + w_thick * 0.5, -uf_thick * 0.5), new Point2YZ(dy + w_thick * 0.5, -_height_)));
                    thicks.Add(w_thick_);
                }
            }
            else if (lf_width > 0) {
                cl.Add(new Line2YZ(new Point2YZ(dy + w_thick * 0.5, 0), new Point2YZ(dy + w_thick * 0.5, -_height_ + lf_thick_ * 0.5)));
                thicks.Add(w_thick_);
            }
            else {
                cl.Add(new Line2YZ(new Point2YZ(dy + w_thick * 0.5, 0), new Point2YZ(dy + w_thick * 0.5, -_height_)));
                thicks.Add(w_thick_);
            }

            if (lf_width > 0) {
                cl.Add(new Line2YZ(new Point2YZ(dy + w_thick * 0.5, -_height_ + lf_thick_ * 0.5), new Point2YZ(dy + lf_width, -_height_ + lf_thick_ * 0.5)));
                thicks.Add(lf_thick);
            }

            // Carries the section's name, country, color and material; the name is passed as the
            // family.
            return new CroSec_ThinWalled("ThinWalled", name_, country_, color_, material, cl, thicks);
        }

        public override BeamStressesDetailed StressesDetailed(Vector3 N, Vector3 M) {
            // Combined axial and bending stresses at the corners. The sign of each modulus selects
            // the side. The _Eds variants drop the M.Z term.
            double sigma_n = N.X / A;
            double sigma_T1 = sigma_n
                              + M.Y / Wely_z_pos
                              + M.Z / Welz_y_neg;

            double sigma_T1_Eds = sigma_n
                              + M.Y / Wely_z_pos;

            double sigma_T2 = sigma_n
                              + M.Y / Wely_z_pos
                              + M.Z / Welz_y_pos;

            double sigma_C1 = sigma_n
                              + M.Y / Wely_z_neg
                              + M.Z / Welz_y_neg;

            double sigma_C1_Eds = sigma_n
                              + M.Y / Wely_z_neg;

            double sigma_C2 = sigma_n
                              + M.Y / Wely_z_neg
                              + M.Z / Welz_y_pos;

            return new BeamStressesDetailed(sigma_T1, sigma_T1_Eds, sigma_T2,
                               sigma_T1, sigma_C1, sigma_C1, sigma_C1_Eds, sigma_C2);
        }
        #region overrides from Object

        public override string ToString() {
            string Str = string.Empty;

            // Only an unnamed section gets its dimensions appended, in centimetres. Equal flange
            // widths or thicknesses are printed once.
            if (name == string.Empty) {
                var uc = UnitsConversionFactory.Conv().cm();
                Str = " C-Profile: ";
                Str += " height:" + string.Format("{0:0.##}", uc.toUnit(_height_)) + uc.unitB;
                if (lf_width_ == uf_width_) {
                    Str += " Flange-width:" + string.Format("{0:0.##}", uc.toUnit(uf_width_)) + uc.unitB;
                }
                else {
                    Str += " Upper-width:" + string.Format("{0:0.##}", uc.toUnit(uf_width_)) + uc.unitB;
                    Str += " Lower-width:" + string.Format("{0:0.##}", uc.toUnit(lf_width_)) + uc.unitB;
                }
                if (lf_thick_ == uf_thick_) {
                    Str += " Flange-thick:" + string.Format("{0:0.##}", uc.toUnit(uf_thick_)) + uc.unitB;
                }
                else {
                    Str += " Upper-thick:" + string.Format("{0:0.##}", uc.toUnit(uf_thick_)) + uc.unitB;
                    Str += " Lower-thick:" + string.Format("{0:0.##}", uc.toUnit(lf_thick_)) + uc.unitB;
                }
                Str += " Web-thick:" + string.Format("{0:0.##}", uc.toUnit(w_thick_)) + uc.unitB;
                Str += " zs:" + string.Format("{0:0.##}", uc.toUnit(Zs_)) + uc.unitB;
                Str += " ys:" + string.Format("{0:0.##}", uc.toUnit(Ys)) + uc.unitB;
            }

            return base.ToString() + Str;
        }
        #endregion

        #region serialization

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            // Keys must match those read in the serialization constructor.
            info.AddValue("Height", _height_);            // 1
            info.AddValue("UfWidth", uf_width_);          // 2
            info.AddValue("LfWidth", lf_width_);          // 3
            info.AddValue("UfThick", uf_thick_);          // 4
            info.AddValue("LfThick", lf_thick_);          // 5
            info.AddValue("WThick", w_thick_);            // 6
            info.AddValue("FilletR", fillet_r_);          // 7
        }
        #endregion

        //guids

        /// <summary>
        /// only for default section
        /// </summary>
        /// <returns></returns>
        protected override Guid defaultGuid() {
            // Fixed identifier, so every default section shares the same id.
            return new Guid("6A1C6E4B-0D3E-4C0B-9F2A-2E7C0A9B4F31");
        }

        /// <summary>
        /// only for default section
        /// </summary>
        protected override void setDefaults() {
            base.setDefaults();

            // Defaults are defined in metres and converted to base units.
            var unit_m = UnitsConversionFactory.Conv().conversion["m"];

            _height_ = unit_m.toBase(default_height);
            uf_width_ = unit_m.toBase(default_uf_width);
            lf_width_ = unit_m.toBase(default_lf_width);
            uf_thick_ = unit_m.toBase(default_uf_thick);
            lf_thick_ = unit_m.toBase(default_lf_thick);
            w_thick_ = unit_m.toBase(default_w_thick);

            name_ = "Default_C";
            family_ = "Default_C";

            // Restores the fixed default id after the base defaults are applied.
            id_ = defaultGuid();
        }

    }

}
