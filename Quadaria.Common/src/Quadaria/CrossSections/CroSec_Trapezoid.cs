/*
 * Models a trapezoidal solid section described by height, upper width and lower width, built on
 * the box section class but with its own calculateProperties. That method derives area, centroid
 * depth Zs_ (measured down from the upper edge), second moments, torsion values, section moduli,
 * plastic moduli and shear areas from those three dimensions. Equal widths are handled as a
 * rectangle, and unequal widths use a separate torsion approximation. The obsolete sketch methods
 * trace the outline as up to four edge groups of nFaces segments each, and sketchGroupSizes and
 * sketchFlipFaceNormals report matching per-group data.
 */
using System;
using Quadaria.Utilities;
using System.Drawing;
using System.Runtime.Serialization;
using Quadaria.Materials;
using Quadaria.Geometry;
using Newtonsoft.Json;
using OM = ObjectDumping;


namespace Quadaria.CrossSections
{
    /// <summary>
    /// Cross section of type trapezoid
    /// </summary>
    [Serializable()]
    [DataContract]
    public class CroSec_Trapezoid : CroSec_Box, ISerializable
    {
        #region fields
        [NonSerialized] [JsonIgnore]
        public const double default_height = 0.1;
        [NonSerialized] [JsonIgnore]
        public const double default_lf_width = 0.05;
        [NonSerialized] [JsonIgnore]
        public const double default_uf_width = 0.05;
        public const string shapeID = "V";
        #endregion

        #region static properties
        #endregion

        #region properties
        public CroSec_Trapezoid()
        { }

        /// <summary>
        /// Copies family, name, country, colour and material from the given section and sets only
        /// the three trapezoid dimensions.
        /// </summary>
        public CroSec_Trapezoid(CroSec other, double height, double lfWidth, double ufWidth)
        {
            family_ = other.family;
            name_ = other.name;
            country_ = other.country;
            color_ = other.color;
            _height_ = height;
            lf_width_ = lfWidth;
            uf_width_ = ufWidth;
            material_ = other.material;
        }

        /// <summary>
        /// De-serialization constructor.
        /// </summary>
        protected CroSec_Trapezoid(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        /// <summary>
        /// Exterior perimeter of the cross section.
        /// </summary>
        public override double exteriorPerimeter
        {
            get
            {
                // Horizontal offset of each sloped side; e.g. uf = 0.06, lf = 0.02, h = 0.1 gives
                // 0.02, sides of about 0.102 each and a perimeter of about 0.284.
                double A = Math.Abs(uf_width - lf_width) / 2;
                return uf_width + lf_width + 2 * Math.Sqrt(Math.Pow(_height, 2) + Math.Pow(A, 2));
            }
        }
        #endregion

        #region methods

        public CroSec_Trapezoid(
          string family,
          string name,
          string country,
          Color? color,
          FemMaterial material)
          : base(family, name, country, color, material)
        { }


        /// <summary>
        /// Forwards height and both widths to the box constructor and passes -1.0 for its five
        /// further parameters.
        /// </summary>
        public CroSec_Trapezoid(
          string family,
          string name,
          string country,
          Color? color,
          FemMaterial material,
          double height,
          double lfWidth,
          double ufWidth)
          : base(family, name, country, color, material, height, lfWidth, ufWidth, -1.0, -1.0, -1.0, -1.0, -1.0)
        { }

        public override T Accept<T>(ICroSecBeamVisitor<T> visitor) 
            => visitor.VisitTrapezoid(this);


        public override string shape()
        {
            return CroSec_Trapezoid.shapeID;
        }


        public override void calculateProperties()
        {
            double w = lf_width + uf_width;
            double halfw = 0.5 * w;
            this.mechanicalProperties_.A = halfw * this._height;
            // Centroid distance from the upper edge, h(2 lf + uf) / (3 (lf + uf)); equal widths
            // give h / 2, e.g. 0.05 for h = 0.1.
            this.Zs_ = this._height * (2 * this.lf_width + this.uf_width) / w / 3;
            this.mechanicalProperties_.Iyy = this._height * this._height * this._height *
              (this.lf_width * this.lf_width + 4 * this.lf_width * this.uf_width + this.uf_width * this.uf_width)
              / 36 / w;
            this.mechanicalProperties_.Izz = this._height * w * (this.lf_width * this.lf_width + this.uf_width * this.uf_width) / 48;
            // Equal widths are treated as a rectangle of width halfw; a and b are its long and
            // short sides for the torsion formula.
            if (this.lf_width == this.uf_width)
            {

                double a = Math.Max(halfw, this._height);
                double b = Math.Min(halfw, this._height);
                this.MechanicalProperties.Ipp = a * b * b * b / 3
                  * (1 - 0.63 * b / a * Math.Tanh(Math.PI * a / (2 * b)));

                this.MechanicalProperties.Wt = MechanicalProperties.Ipp / b;
                this.MechanicalProperties.Sy = lf_width * this.Zs_ * this.Zs_ * .5;
                this.MechanicalProperties.Sz = this._height * lf_width * .5 * lf_width * .25;
            }
            else
            {
                double h = this._height;
                double a = Math.Min(lf_width, uf_width);
                double b = Math.Max(lf_width, uf_width);
                // Branch chosen by comparing the wider width with the height. Both branches use a
                // as the narrower width and b as the wider width.
                if (b < h)
                {
                    // Taper ratio c feeds the two polynomial correction terms p and q, which are
                    // subtracted from the base torsion term.
                    double c = (b - a) / h;
                    double p = 0.10504 + (0.10 + (0.0848 + (0.06746 + 0.05153 * c) * c) * c) * c;
                    double q = 0.10504 + (-0.10 + (0.0848 + (-0.06746 + 0.05153 * c) * c) * c) * c;

                    this.MechanicalProperties.Ipp = h * 1.0 / 12
                      * (a * a + b * b) * (a + b) - p * a * a * a * a - q * b * b * b * b;

                }
                else
                {
                    this.MechanicalProperties.Ipp = 
                        Math.Pow(0.5 * (a + b), 3) / (1 + 1.0 / 3 
                        * Math.Pow((b - a) / (b + a), 2)) * h / 3;
                }

                this.MechanicalProperties.Wt = MechanicalProperties.Ipp / b;

                // zm here is the distance from the centroid to the lower edge. It is used for Sy,
                // the static moment of the part below the centroid.
                double zm = this._height - this.Zs_;
                MechanicalProperties.Sy = lf_width * zm * zm * .5 + (uf_width - lf_width) / _height * zm * zm * zm / 6;
                MechanicalProperties.Sz = _height / 24 * (
                  lf_width * lf_width + lf_width * uf_width + uf_width * uf_width);
            }

            // The modulus for the lower side is negative and the one for the upper side positive;
            // the lateral pair below follows the same mirrored sign pattern.
            this.mechanicalProperties_.Wely_z_neg = -this.Iyy / (this._height - this.Zs_);
            this.mechanicalProperties_.Wely_z_pos = this.Iyy / this.Zs_;

            // Lateral modulus uses half of the wider width as the outer fibre distance.
            this.mechanicalProperties_.Welz_y_neg = 2 * this.Izz / Math.Max(this.lf_width, this.uf_width);
            this.mechanicalProperties_.Welz_y_pos = -this.Welz_y_neg;
            // Width at the centroid level, found by interpolating linearly between uf at the top
            // and lf at the bottom.
            double zm0 = this.uf_width * (1 - this.Zs_ / this._height) + this.lf_width * this.Zs_ / this._height;
            // b1 is the area above the centroid, a trapezoid from uf down to zm0 over depth Zs_.
            // a1 is the distance of its centroid from the centroid line. Wply is twice their
            // product.
            double b1 = (this.uf_width + zm0) * this.Zs_ * 0.5;
            double a1 = this.Zs_ / 3 * (zm0 + 2 * this.uf_width) / (zm0 + this.uf_width);
            this.mechanicalProperties_.Wply = b1 * a1 * 2;


            double c2 = this.A / 2;
            double c1 = this.uf_width / 2;
            double c1_ = this.lf_width / 2;
            // Xs0 is the lateral centroid offset of one half of the section, with half-widths c1
            // at the top and c1_ at the bottom. Wplz is twice half the area times this offset.
            double Xs0 = c1 / 2 - (c1 - c1_) * (c1 + 2 * c1_) / 6 / (c1 + c1_);
            this.mechanicalProperties_.Wplz = (c2 * Xs0) * 2;

            // Both shear areas are set to five sixths of the full area.
            this.MechanicalProperties.Ay = 5.0 / 6 * this.A;
            this.MechanicalProperties.Az = this.MechanicalProperties.Ay;

            this.alpha_y = 0.49;
            this.alpha_z = 0.49;
        }


        public override string ToString()
        {
            string localDescription = string.Empty;

            // Dimensions are appended only for unnamed sections; equal widths print one flange
            // width instead of separate upper and lower widths.
            if (this.name == string.Empty)
            {
                UnitsConversionFactory convF = UnitsConversionFactory.Conv();
                UnitConversion l = convF.cm();
                UnitConversion a = convF.cm2();

                localDescription = " Trapezoid: "
                  + " height:" + string.Format("{0:0.##}", l.toUnit(this._height)) + l.unitB;
                if (this.lf_width == this.uf_width)
                    localDescription +=
                    " Flange-width:" + string.Format("{0:0.##}", l.toUnit(this.lf_width)) + l.unitB;
                else
                {
                    localDescription +=
                    " Upper-width:" + string.Format("{0:0.##}", l.toUnit(this.uf_width)) + l.unitB;
                    localDescription +=
                    " Lower-width:" + string.Format("{0:0.##}", l.toUnit(this.lf_width)) + l.unitB;
                }
                localDescription +=
                 " zs:" + string.Format("{0:0.##}", l.toUnit(this.Zs_)) + l.unitB +
                 " A:" + string.Format("{0:0.#}", a.toUnit(this.A)) + a.unitB;
            }
            return base.ToString() + localDescription;
        }


        /// <summary>
        /// Obsolete. Use <see cref="ElementMesher"/> instead.
        /// </summary>
        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override void sketch(Mesh3 mesh, System.Collections.Generic.List<double> values, Point3 origin, Vector3[] axis,
          feb.CroSecStrain strainTen, feb.CroSecStrain strainCom, int nFaces,
          bool tensionValid = true, bool compressionValid = true)
        {
            // Returns before any step size is computed, since every step divides by nFaces; a
            // non-positive height also draws nothing.
            if (nFaces == 0)
                return;

            if (!(this._height > 0))
                return;

            // The outline runs in four passes: the right side from bottom to top, the top edge
            // from right to left, the left side from top to bottom, and the bottom edge from left
            // to right.
            double x;
            double y = -this._height + this.Zs_;
            double dy = (this._height) / nFaces;
            x = this.lf_width / 2;
            double dx = (this.uf_width - this.lf_width) / nFaces / 2;
            for (int i = 0; i <= nFaces; ++i)
            {
                addMeshPoint(x, y, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
                y += dy;
                x += dx;
            }
            if (this.uf_width > 0)
            {
                x = this.uf_width / 2;
                y = this.Zs_;
                dx = -this.uf_width / nFaces;
                // Repeats the last point so the top edge starts its own group instead of sharing a
                // vertex with the side.
                duplicateMeshPoint(mesh, values);
                for (int i = 1; i <= nFaces; ++i)
                {
                    x += dx;
                    addMeshPoint(x, y, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
                }
            }
            if (!(this._height > 0))
                return;

            y = this.Zs_;
            x = -this.uf_width / 2;
            // Negative of the right side's step; x -= dx moves x from -uf/2 toward -lf/2 while y
            // goes down to the lower edge.
            dx = -(this.uf_width - this.lf_width) / nFaces / 2;
            duplicateMeshPoint(mesh, values);
            for (int i = 1; i <= nFaces; ++i)
            {
                y -= dy;
                x -= dx;

                addMeshPoint(x, y, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
            }
            if (this.lf_width > 0)
            {
                x = -this.lf_width / 2;
                y = -this._height + this.Zs_;
                // Bottom edge runs from -lf/2 to +lf/2 in nFaces steps.
                dx = this.lf_width / nFaces;
                duplicateMeshPoint(mesh, values);
                for (int i = 1; i <= nFaces; ++i)
                {
                    x += dx;
                    addMeshPoint(x, y, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
                }
            }
        }


        /// <summary>
        /// Obsolete. Use <see cref="ElementMesher"/> instead.
        /// </summary>
        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override System.Collections.Generic.List<int> sketchGroupSizes(int nFaces)
        {
            // One entry of nFaces per edge group; zero widths add no entry, and a positive height
            // adds two entries for the two sloped sides.
            System.Collections.Generic.List<int> groupSizes = new System.Collections.Generic.List<int>();
            if (this.lf_width > 0)
                groupSizes.Add(nFaces);
            if (this.uf_width > 0)
                groupSizes.Add(nFaces);
            if (this._height > 0)
            {
                groupSizes.Add(nFaces);
                groupSizes.Add(nFaces);
            }
            return groupSizes;
        }


        /// <summary>
        /// Obsolete. Use <see cref="ElementMesher"/> instead.
        /// </summary>
        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override System.Collections.Generic.List<bool> sketchFlipFaceNormals()
        {
            // One false per edge group, with the same conditions as sketchGroupSizes, so neither
            // group's face normals are flipped.
            System.Collections.Generic.List<bool> flipFaceNormals = new System.Collections.Generic.List<bool>();
            if (this.lf_width > 0)
                flipFaceNormals.Add(false);
            if (this.uf_width > 0)
                flipFaceNormals.Add(false);
            if (this._height > 0)
            {
                flipFaceNormals.Add(false);
                flipFaceNormals.Add(false);
            }
            return flipFaceNormals;
        }


        protected override Guid defaultGuid()
        {
            // Generate new Guid (e.g. on https://www.guidgen.com/) and add
            // "new Guid" to show up in the Intellisense. Use the .Net Guid and
            // not the Quadaria or System.Windows one. The "-" are needed as well.
            return new Guid("D51D3997-C584-48AA-94C5-84EFB8586FDF");
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        protected override void setDefaults()
        {
            // Base defaults run first; the three trapezoid dimensions, given in metres, then
            // replace them, and the default Guid is assigned.
            base.setDefaults();
            UnitConversion m = UnitsConversionFactory.Conv().conversion["m"];
            this._height_ = m.toBase(default_height);
            this.lf_width_ = m.toBase(default_lf_width);
            this.uf_width_ = m.toBase(default_uf_width);
            this.name_ = "Default_Trapezoid";
            this.family_ = "Default_Trapezoid";
            this.id_ = this.defaultGuid();
        }
        #endregion

    }
}
