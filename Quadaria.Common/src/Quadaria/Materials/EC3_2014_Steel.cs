using System;
using System.Runtime.Serialization;
using Quadaria.Utilities;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.Materials
{
    /// <summary>
    /// An isotropic building material for steel according to EN-1993-1-1.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class EC3_2014_Steel : FemMaterial_Isotrop, ISerializable
    {
        /// <summary>
        /// minimum tensile strength
        /// </summary>
        [DataMember()]
        private double fuk_;

        /// <summary>
        /// total elongation
        /// </summary>
        [DataMember()]
        private double eps_u_;

        /// <summary>
        /// partial factor for resistance (yield, buckling, local buckling)
        /// </summary>
        [DataMember()]
        private double gammaM0_;

        /// <summary>
        /// partial factor for resistance (resistance of cross sections)
        /// </summary>
        [DataMember()]
        private double gammaM1_;

        /// <summary>
        /// partial factor for resistance (rupture of cross sections)
        /// </summary>
        [DataMember()]
        private double gammaM2_;

        #region public members
        /// <summary>
        /// get characteristic yield strength
        /// </summary>
        public double fyk { get { return this.ft_; } }

        /// <summary>
        /// get modulus of elasticity
        /// </summary>
        public double Es { get { return this.E_; } }

        /// <summary>
        /// get characteristic minimum tensile strength
        /// </summary>
        public double fuk { get { return this.fuk_; } }

        /// <summary>
        /// get the total elongation, the maximum strain in the strain hardening interval of the tensile stress to strain diagram
        /// </summary>
        public double eps_u { get { return this.eps_u_; } }

        /// <summary>
        /// get the partial safety factor for yield, buckling and local bulking
        /// </summary>
        public double gammaM0 { get { return this.gammaM0_; } }

        /// <summary>
        /// get the the partial safety factor for the resistance of cross sections
        /// </summary>
        public double gammaM1 { get { return this.gammaM1_; } }

        /// <summary>
        /// get the partial safety factor for rupture of cross sections
        /// </summary>
        public double gammaM2 { get { return this.gammaM2_; } }

        /// <summary>
        /// The dependend on the partial safety factor design tensile yield strength.
        /// </summary>
        public double fyd(double gammaM)
        {
            return this.fyk / gammaM;
        }

        /// <summary>
        /// The design tensile yield strength with the material's own gammaM0.
        /// </summary>
        public double fyd()
        {
            return fyd(gammaM0);
        }

        /// <summary>
        /// The dependend on the partial safety factor design ultimate tensile strength.
        /// </summary>
        public double fud(double gammaM)
        {
            return fuk / gammaM;
        }

        /// <summary>
        /// The elastic strain at the tensile yield stress fyd.
        /// </summary>
        public double eps_y(double gammaM)
        {
            return fyd(gammaM) / this.Es;
        }

        public double epsilon()
        {
            // ε = √(default_ft / fyk), with default_ft taken in kN/cm2 and converted to base
            // units. A value of 1 means fyk equals default_ft; a higher strength gives ε < 1.
            return Math.Sqrt(UnitsConversionFactory.Conv().InOutConversion["kN/cm2"].toBase(default_ft) / fyk);
        }

        /// <summary>
        /// get code string identifying the material
        /// </summary>
        public virtual string buildingCode
        {
            get
            {
                return "EN1993-1-1";
            }
        }
        #endregion
        #region constructors
        /// <summary>
        /// construct uninitialized EC3_2014_Steel instance
        /// </summary>
        public EC3_2014_Steel() { }

        /// <summary>
        /// Creates a new material of the type FemMaterial_Isotrop
        /// The Id is a random guid and automatically assigned by the constructor
        /// </summary>
        public EC3_2014_Steel(string _family, string _name, string _country,
        double _E, double _Gip, double _Gtr, double _gamma,
        double _fyk, double _fuk,
        double _eps_u, double _alphaT, Color? _color,
        double _gammaM0, double _gammaM1, double _gammaM2,
        out string warning)
        {
            setMaterialPropertiesInSIUnits(_family, _name, _country,
            _E, _Gip, _Gtr, _gamma, _fyk, -_fyk,
            FlowHypothesis.mises, _alphaT, _color, out warning);
            // Set before Init, because the design curve divides by gammaM0.
            gammaM0_ = _gammaM0;
            gammaM1_ = _gammaM1;
            gammaM2_ = _gammaM2;
            fuk_ = _fuk;
            eps_u_ = _eps_u;
            Init();
        }

        /// <summary>
        /// Constructs a new instance given an existing one. A clone.
        /// </summary>
        public EC3_2014_Steel(FemMaterial other)
        {
            if (other is EC3_2014_Steel)
                Copy(other);
            else
            {
                base.Copy(other);
                // Defaults for a material of another type: gammaM0 = gammaM1 = 1.0, gammaM2 =
                // 1.25, fuk = 1.4·fyk, eps_u = 0.15.
                gammaM0_ = 1.0;
                gammaM1_ = 1.0;
                gammaM2_ = 1.25;
                fuk_ = 1.4 * fyk;
                eps_u_ = 0.15;
                Init();
            }
        }

        /// <summary>
        /// Initialize a new instance from serializable data.
        /// </summary>
        protected EC3_2014_Steel(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The keys must match those written in GetObjectData, otherwise GetValue throws.
            fuk_ = (double)info.GetValue("fuk", typeof(double));
            eps_u_ = (double)info.GetValue("eps_u", typeof(double));
            gammaM0_ = (double)info.GetValue("gammaM0", typeof(double));
            gammaM1_ = (double)info.GetValue("gammaM1", typeof(double));
            gammaM2_ = (double)info.GetValue("gammaM2", typeof(double));
            Init();
        }
        #endregion

        /// <summary>
        /// CSV column indices; the three partial factors follow fuk and eps_u, and lastEntry marks
        /// the column count.
        /// </summary>
        protected enum TableEntries
        {
            [EnumMember()]
            fuk = 15,
            [EnumMember()]
            eps_u = 16,
            [EnumMember()]
            gammaM0 = 17,
            [EnumMember()]
            gammaM1 = 18,
            [EnumMember()]
            gammaM2 = 19,
            [EnumMember()]
            lastEntry = 20,
        }
        public override void readBaseProperties(List<string> items, CSVReader csv_reader)
        {
            base.readBaseProperties(items, csv_reader);
            UnitConversion conv_eff = UnitsConversionFactory.Conv().InOutConversion["kN/cm2"];
            try
            {
                // Strength is converted from kN/cm2; elongation and the partial factors are
                // dimensionless.
                this.fuk_ = conv_eff.toBase(csv_reader.doubleValue(items, (int)TableEntries.fuk));
                this.eps_u_ = csv_reader.doubleValue(items, (int)TableEntries.eps_u);
                this.gammaM0_ = csv_reader.doubleValue(items, (int)TableEntries.gammaM0);
                this.gammaM1_ = csv_reader.doubleValue(items, (int)TableEntries.gammaM1);
                this.gammaM2_ = csv_reader.doubleValue(items, (int)TableEntries.gammaM2);
            }
            catch (Exception e)
            {
                // The original exception type and stack are replaced by a message naming the
                // material.
                throw new Exception("material '" + name_ + "' of family '" +
                family_ + "':\n" + e.Message);
            }
            // Each imported row gets a new identity.
            id_ = System.Guid.NewGuid();
            Init();
        }

        /// <summary>
        /// Copy all member data from given materials into this instance.
        /// </summary>
        public override void Copy(FemMaterial other_)
        {
            EC3_2014_Steel other = other_ as EC3_2014_Steel;
            if (other == null)
                throw new ArgumentException("copy: other material is not of type 'EC3_2014_Steel'");
            base.Copy(other_);
            this.fuk_ = other.fuk;
            this.eps_u_ = other.eps_u_;
            gammaM0_ = other.gammaM0;
            gammaM1_ = other.gammaM1;
            gammaM2_ = other.gammaM2;
        }

        /// <summary>
        /// overrides C# Object.Clone()
        /// </summary>
        public override Object Clone()
        {
            // A shallow copy: SigEpsRange_ is shared with the clone.
            return this.MemberwiseClone();
        }

        public virtual void Init()
        {
            // Both curve strengths are divided by gammaM0, including the ultimate strength. A
            // gammaM0 of zero gives infinite values.
            double designFY = fyd(gammaM0), designFU = fud(gammaM0);
            // Yield strain at the design strength, e.g. 235 / 1.0 / 210000 ≈ 0.00112.
            double eps_y = designFY / Es;
            SigEpsRange_ = new SigEpsMatRange(
            new List<SigEpsMatDomain>
            {
                new SigEpsMatDomain_Linear(eps_y, eps_u, designFY, designFU),
                new SigEpsMatDomain_Linear(0.0, eps_y, 0.0, designFY),
                new SigEpsMatDomain_Linear(-eps_y, 0.0, -designFY, 0.0),
                new SigEpsMatDomain_Linear(-eps_u, -eps_y, -designFU, -designFY)
            });
        }

        /// <summary>
        /// see also C# Object.ToString()
        /// </summary>
        public override string ToString()
        {
            UnitConversion conv = UnitsConversionFactory.Conv().kN_cm2();
            string fukStr = " fuk:" + string.Format("{0:0.##}", conv.toUnit(fuk)) + conv.unitB;
            string epsStr = " eps_u:" + string.Format("{0}", eps_u);
            string gammaM0Str = " gammaM0:" + string.Format("{0}", gammaM0);
            string gammaM1Str = " gammaM1:" + string.Format("{0}", gammaM1);
            string gammaM2Str = " gammaM2:" + string.Format("{0}", gammaM2);
            return base.ToString() + ";" + fukStr + ";" + epsStr + ";" + gammaM0Str + ";" +
            gammaM1Str + ";" + gammaM2Str + ";" + SigEpsRange.ToString();
        }

        // serialization
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("fuk", fuk_);
            info.AddValue("eps_u", eps_u_);
            info.AddValue("gammaM0", gammaM0_);
            info.AddValue("gammaM1", gammaM1_);
            info.AddValue("gammaM2", gammaM2_);
        }
    }
}
