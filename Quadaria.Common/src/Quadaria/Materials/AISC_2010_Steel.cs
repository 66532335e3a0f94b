using System;
using System.Runtime.Serialization;
using Quadaria.Utilities;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.Materials
{
    /// <summary>
    /// An isotropic building material for steel according to AISC 360-10.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class AISC_2010_Steel : FemMaterial_Isotrop, ISerializable
    {
        /// <summary>
        /// minimum tensile strength Fu
        /// </summary>
        [DataMember()]
        private double fu_;

        /// <summary>
        /// total elongation
        /// </summary>
        [DataMember()]
        private double eps_u_;

        #region properties
        /// <summary>
        /// get characteristic yield strength
        /// </summary>
        [DataMember()]
        public double fy { get { return this.ft_; } }
        /// <summary>
        /// get modulus of elasticity
        /// </summary>
        public double Es { get { return this.E_; } }
        /// <summary>
        /// get minimum tensile strength Fu
        /// </summary>
        public double fu { get { return this.fu_; } }
        /// <summary>
        /// get the total elongation
        /// </summary>
        public double eps_u { get { return this.eps_u_; } }

        /// <summary>
        /// get code string identifying the material
        /// </summary>
        public virtual string buildingCode
        {
            get
            {
                return "AISC-360-10";
            }
        }
        #endregion
        #region constructors
        /// <summary>
        /// construct uninitialized AISC_2010_Steel instance
        /// </summary>
        public AISC_2010_Steel()
        {
        }

        /// <summary>
        /// Creates a new material of the type AISC_2010_Steel
        /// The Id is a random guid and automatically assigned by the constructor
        /// </summary>
        public AISC_2010_Steel(string _family, string _name, string _country,
        double _E, double _Gip, double _Gtr, double _gamma,
        double _fyk, double _fuk,
        double _eps_u, double _alphaT, Color? _color,
        out string warning)
        {
            setMaterialPropertiesInSIUnits(_family, _name, _country,
            _E, _Gip, _Gtr, _gamma, _fyk, -_fyk,
            FlowHypothesis.mises, _alphaT, _color, out warning);
            // Set before Init, because the curve uses fu.
            fu_ = _fuk;
            eps_u_ = _eps_u;
            Init();
        }

        /// <summary>
        /// Constructs a new instance given an existing one. A clone.
        /// </summary>
        public AISC_2010_Steel(FemMaterial other)
        {
            if (other is AISC_2010_Steel)
                Copy(other);
            else
            {
                base.Copy(other);
                // Fallback for a material of another type: fu = 1.4·fy and a 15% elongation.
                fu_ = 1.4 * fy;
                eps_u_ = 0.15;
                Init();
            }
        }

        /// <summary>
        /// Initialize a new instance from serializable data.
        /// </summary>
        protected AISC_2010_Steel(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads the key "fuk" for fu_; it must match the key written by GetObjectData.
            fu_ = (double)info.GetValue("fuk", typeof(double));
            eps_u_ = (double)info.GetValue("eps_u", typeof(double));
            Init();
        }
        #endregion

        /// <summary>
        /// Column indices of the CSV row that follow the base columns; lastEntry marks the column
        /// count.
        /// </summary>
        protected enum TableEntries
        {
            [EnumMember()]
            fuk = 15,
            [EnumMember()]
            eps_u = 16,
            [EnumMember()]
            lastEntry = 17,
        }
        /// <summary>
        ///  Iinitialize from csv table row items .
        /// </summary>
        public override void readBaseProperties(List<string> items, CSVReader csv_reader)
        {
            base.readBaseProperties(items, csv_reader);
            // Tensile strength in the table is given in kN/cm2 and converted to base units; the
            // elongation is taken as a plain ratio.
            UnitConversion conv_eff = UnitsConversionFactory.Conv().InOutConversion["kN/cm2"];
            try
            {
                this.fu_ = conv_eff.toBase(csv_reader.doubleValue(items, (int)TableEntries.fuk));
                this.eps_u_ = csv_reader.doubleValue(items, (int)TableEntries.eps_u);
            }
            catch (Exception e)
            {
                // Rethrows with the material name and family so a bad table row can be found; the
                // original exception type and stack are lost.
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
            AISC_2010_Steel other = other_ as AISC_2010_Steel;
            if (other == null)
                throw new ArgumentException("copy: other material is not of type 'AISC_2010_Steel'");
            base.Copy(other_);
            this.fu_ = other.fu;
            this.eps_u_ = other.eps_u_;
        }

        /// <summary>
        /// overrides C# Object.Clone()
        /// </summary>
        public override Object Clone()
        {
            // A shallow copy: SigEpsRange_ is shared with the clone.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Unfactored curve with linear hardening from fy to fu between eps_y and eps_u, mirrored
        /// for compression (unlike AIJ, compression also hardens to -fu).
        /// </summary>
        public virtual void Init()
        {
            double eps_y = fy / Es;
            SigEpsRange_ = new SigEpsMatRange(
            new List<SigEpsMatDomain>
            {
                new SigEpsMatDomain_Linear(eps_y, eps_u, fy, fu),
                new SigEpsMatDomain_Linear(0.0, eps_y, 0.0, fy),
                new SigEpsMatDomain_Linear(-eps_y, 0.0, -fy, 0.0),
                new SigEpsMatDomain_Linear(-eps_u, -eps_y, -fu, -fy)
            });
        }

        /// <summary>
        /// see also C# Object.ToString()
        /// </summary>
        public override string ToString()
        {
            UnitConversion conv = UnitsConversionFactory.Conv().kN_cm2();
            string fuStr = " fu:" + string.Format("{0:0.##}", conv.toUnit(fu)) + conv.unitB;
            string epsStr = " eps_u:" + string.Format("{0}", eps_u);
            return base.ToString() + ";" + fuStr + ";" + epsStr + ";" + SigEpsRange.ToString();
        }

        // serialization
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("fuk", fu_);
            info.AddValue("eps_u", eps_u_);
        }

    }
}
