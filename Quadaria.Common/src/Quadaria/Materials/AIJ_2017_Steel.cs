using System;
using System.Runtime.Serialization;
using Quadaria.Utilities;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.Materials
{
    /// <summary>
    /// An isotropic building material for steel according to AIJ_2017.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class AIJ_2017_Steel : FemMaterial_Isotrop, ISerializable
    {
        /// <summary>
        /// characteristic  minimum tensile strength
        /// </summary>
        [DataMember()]
        private double fuk_;

        /// <summary>
        /// total elongation
        /// </summary>
        [DataMember()]
        private double eps_u_;

        /// <summary>
        /// ultimate shear stress
        /// </summary>
        [DataMember()]
        private double fs_;

        /// <summary>
        /// Design compressive strength for webs, derived in Init as F / 1.3; it is neither
        /// serialized nor read back, so it only holds a value after Init or Copy.
        /// </summary>
        private double fcWeb_;

        /// <summary>
        /// The slenderness of the transition between the elastic and the plastic area
        /// within the column buckling curve.
        /// </summary>
        private double LambdaTransElasticPlastic_;

        #region public members
        /// <summary>
        /// Standard strength F, stored in the base tensile strength field; every derived value in
        /// Init starts from it.
        /// </summary>
        public double F
        {
            get { return this.ft_; }
        }

        /// <summary>
        /// Get the characteristic minimum tensile strength.
        /// </summary>
        public double Fu
        {
            get { return fuk_; }
        }

       /// <summary>
        /// Get factored design tensile strength.
        /// </summary>
        /// <remarks>Partial safety factor is 1.5.</remarks>
        public double ft
        {
            // Divides by the fixed factor 1.5, e.g. F = 235 gives 156.7. Note that the clone
            // constructor reads the standard strength F, not this factored value, when it derives Fu.
            get { return ft_ / 1.5; }
        }

        /// <summary>
        /// Get the ultimate shear stress.
        /// </summary>
        public double fs
        {
            get { return fs_; }
        }

        public double fcWeb
        {
            get { return fcWeb_; }
        }

        /// <summary>
        /// Get the slenderness of the transition between the elastic and the plastic area 
        /// within the column buckling curve.
        /// </summary>
        public double LambdaTransElasticPlastic
        {
            get { return LambdaTransElasticPlastic_; }
        }

        /// <summary>
        /// Get modulus of elasticity.
        /// </summary>
        public double Es
        {
            get { return E_; }
        }

        /// <summary>
        /// Get elastic strain at the tensile yield stress.
        /// </summary>
        public double eps_F
        {
            // Yield strain, e.g. 235 / 205000 ≈ 0.00115 when both values use the same stress unit.
            get { return F / Es; }
        }

        /// <summary>
        /// The maximum total elongation of the tensile stress strain diagram. The default value is 15%.
        /// </summary>
        public double eps_u
        {
            get { return eps_u_; }
        }

        /// <summary>
        /// Get code string identifying the material.
        /// </summary>
        public virtual string buildingCode
        {
            get { return "AIJ_2017"; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Construct AIJ_2017_Steel instance uninitialized.
        /// </summary>
        public AIJ_2017_Steel()
        {
        }

        /// <summary>
        /// Creates a new material of the type FemMaterial_Isotrop
        /// The Id is a random guid and automatically assigned by the constructor
        /// </summary>
        public AIJ_2017_Steel(string _family, string _name, string _country,
        double _E, double _Gip, double _Gtr, double _gamma,
        double _fyk, double _fuk, double _eps_u,
        double _alphaT, Color? _color, out string warning)
        {
            // The compressive strength is passed as -fyk, so the base material holds a symmetric,
            // negative compression limit.
            setMaterialPropertiesInSIUnits(_family, _name, _country,
            _E, _Gip, _Gtr, _gamma, _fyk, -_fyk,
            FlowHypothesis.mises, _alphaT, _color, out warning);
            fuk_ = _fuk;
            eps_u_ = _eps_u;
            // Init runs after fuk_ and eps_u_ are set, because the stress-strain curve reads Fu.
            // Init keeps the _eps_u argument and only falls back to 0.15 when it is zero.
            Init();
        }

        /// <summary>
        /// Constructs a new instance given an existing one. A clone.
        /// </summary>
        public AIJ_2017_Steel(FemMaterial other)
        {
            // Any other material type copies only the base data and gets a derived Fu.
            if (other is AIJ_2017_Steel)
                Copy(other);
            else
            {
                base.Copy(other);
                // Uses the standard strength F, so Fu = 1.7 * F; for F = 235 that gives about
                // 399.5.
                fuk_ = 1.7 * F;
                Init();
            }
        }

        public virtual void Init()
        {
            // Shear strength F / (1.5·√3); for F = 235 this gives about 90.4.
            fs_ = F / (1.5 * Math.Sqrt(3));
            fcWeb_ = F / 1.3;
            // √(π²E / (0.6F)); for E = 205000 and F = 235 this gives about 119.9.
            LambdaTransElasticPlastic_ = Math.Sqrt(Math.PI * Math.PI * Es / (0.6 * F));
            // Sets the default eps_u_ only when no value came from a constructor argument or
            // from serialized data.
            if (eps_u_ == 0.0)
                eps_u_ = 0.15;
            // Piecewise linear curve, symmetric in tension and compression. Tension hardens from F
            // to Fu between eps_F and eps_u. Compression stays flat at -F beyond -eps_F.
            SigEpsRange_ = new SigEpsMatRange(
            new List<SigEpsMatDomain>
            {
                new SigEpsMatDomain_Linear(eps_F, eps_u, F, Fu),
                new SigEpsMatDomain_Linear(0.0, eps_F, 0.0, F),
                new SigEpsMatDomain_Linear(-eps_F, 0.0, -F, 0.0),
                new SigEpsMatDomain_Linear(-eps_u, -eps_F, -F, -F)
            });
        }

        /// <summary>
        /// Initialize a new instance from serializable data.
        /// </summary>
        protected AIJ_2017_Steel(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The key names must match those written in GetObjectData. Init afterwards recomputes
            // fs_, so the stored value for it is overwritten; the stored eps_u_ is kept.
            fuk_ = (double)info.GetValue("fuk", typeof(double));
            eps_u_ = (double)info.GetValue("eps_u", typeof(double));
            fs_ = (double)info.GetValue("fs", typeof(double));
            Init();
        }

        #endregion

        /// <summary>
        /// Copy all member data from given materials into this instance.
        /// </summary>
        public override void Copy(FemMaterial other_)
        {
            // Only instances of the same type are accepted; the constructor that takes a
            // FemMaterial routes all other types through base.Copy.
            AIJ_2017_Steel other = other_ as AIJ_2017_Steel;
            if (other == null)
                throw new ArgumentException("copy: other material is not of type 'AIJ_2017_Steel'");
            base.Copy(other_);
            fuk_ = other.fuk_;
            eps_u_ = other.eps_u_;
            fs_ = other.fs_;
            // Derived fields are copied directly here, so the copy does not run Init.
            fcWeb_ = other.fcWeb_;
            LambdaTransElasticPlastic_ = other.LambdaTransElasticPlastic_;
        }

        /// <summary>
        /// oberrides C# Object.Clone()
        /// </summary>
        public override Object Clone()
        {
            // A shallow copy: SigEpsRange_ is shared between the original and the clone.
            return this.MemberwiseClone();
        }
        /// <summary>
        /// see also C# Object.ToString()
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

        // serialization
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("fuk", fuk_);
            info.AddValue("eps_u", eps_u_);
            // fcWeb_ and LambdaTransElasticPlastic_ are not written because deserialization
            // rebuilds them through Init.
            info.AddValue("fs", fs_);
        }

        /// <summary>
        /// A named color resolved by System.Drawing.
        /// </summary>
        private static readonly System.Drawing.Color DefaultMaterialColor = Color.FromName("Blue");
        #region AIJ_2017

        /// <summary>
        /// Standard strengths F according to AIJ_2017 for thicknesses up to and beyond 40.
        /// </summary>
        public static readonly Dictionary<StrengthClass, ValueTuple<double, double>> F_tLess40_F_tExceed40 =
        new Dictionary<StrengthClass, ValueTuple<double, double>>
        {
            {StrengthClass.SN400, new ValueTuple<double,double>(235.0, 215.0) },
            {StrengthClass.SN400B, new ValueTuple<double,double>(235.0, 215.0) },
            {StrengthClass.SN400C, new ValueTuple<double,double>(235.0, 215.0) },
            {StrengthClass.SNR400, new ValueTuple<double,double>(235.0, 215.0) },
            {StrengthClass.STKN400, new ValueTuple<double,double>(235.0, 215.0) },
            {StrengthClass.SN490, new ValueTuple<double,double>(325.0, 295.0) },
            {StrengthClass.SN490B, new ValueTuple<double,double>(325.0, 295.0) },
            {StrengthClass.SN490C, new ValueTuple<double,double>(325.0, 295.0) },
            {StrengthClass.SNR490, new ValueTuple<double,double>(325.0, 295.0) },
            {StrengthClass.STKN490, new ValueTuple<double,double>(325.0, 295.0) },
            {StrengthClass.SS400, new ValueTuple<double,double>(235.0, 215.0) },
            {StrengthClass.STK400, new ValueTuple<double,double>(235.0, 215.0) },
            {StrengthClass.STKR400, new ValueTuple<double,double>(235.0, 215.0) },
            {StrengthClass.SSC400, new ValueTuple<double,double>(235.0, 215.0) },
            {StrengthClass.SWH400, new ValueTuple<double,double>(235.0, 215.0) },
            {StrengthClass.SS490, new ValueTuple<double,double>(275.0, 255.0) },
            {StrengthClass.SS540, new ValueTuple<double,double>(375.0, 0.0) },
            {StrengthClass.SM400, new ValueTuple<double, double>(235.0, 215.0) },
            {StrengthClass.SMA400, new ValueTuple<double, double>(235.0, 215.0) },
            {StrengthClass.SM490, new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.SM490A, new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.SM490B,  new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.SMA490BW,  new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.SMA490BP,  new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.SM490C,  new ValueTuple<double, double>(325.0, 295.0) } ,
            {StrengthClass.SMA490CW, new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.SMA490CP, new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.SM490Y, new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.SM490YA, new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.SM490YB, new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.SMA490, new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.STKR490, new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.STK490, new ValueTuple<double, double>(325.0, 295.0) },
            {StrengthClass.SM520, new ValueTuple<double, double>(355.0, 325.0) },
            {StrengthClass.SM520B, new ValueTuple<double, double>(355.0, 325.0) },
            {StrengthClass.SM520C, new ValueTuple<double, double>(355.0, 325.0) },
            {StrengthClass.SM570, new ValueTuple<double, double>(400.0, 400.0) },
            {StrengthClass.SMA570W, new ValueTuple<double, double>(400.0, 400.0) }
        };

        /// <summary>
        /// Not every class has an entry here (for example SN400B and SM490A), so indexing with
        /// those keys throws KeyNotFoundException; use TryGetValue.
        /// </summary>
        public static readonly Dictionary<StrengthClass, double> ultimateStandardStrength =
        new Dictionary<StrengthClass, double>
        {
            {StrengthClass.SN400, 400.0 },
            {StrengthClass.SNR400, 400.0 },
            {StrengthClass.STKN400, 400.0 },
            {StrengthClass.SN490, 490.0 },
            {StrengthClass.SNR490, 490.0 },
            {StrengthClass.STKN490, 490.0 },
            {StrengthClass.SS400, 400.0 },
            {StrengthClass.STK400, 400.0 },
            {StrengthClass.STKR400, 400.0 },
            {StrengthClass.SSC400, 400.0 },
            {StrengthClass.SWH400, 400.0 },
            {StrengthClass.SS490, 490.0 },
            {StrengthClass.SS540, 540.0 },
            {StrengthClass.SM400, 400.0 },
            {StrengthClass.SMA400, 400.0 },
            {StrengthClass.SM490, 490.0 },
            {StrengthClass.SM490Y, 490.0 },
            {StrengthClass.SMA490, 490.0 },
            {StrengthClass.STKR490, 490.0 },
            {StrengthClass.STK490, 490.0 },
            {StrengthClass.SM520, 520.0 },
            {StrengthClass.SM570, 570.0 }
        };
        #endregion // AIJ_2017

        /// <summary>
        /// The dictionary keys above use these members; their numeric order is not used by the
        /// shown code.
        /// </summary>
        public enum StrengthClass
        {
            SN400,
            SN400B,
            SN400C,
            SNR400,
            STKN400,
            SN490,
            SN490B,
            SN490C,
            SNR490,
            STKN490,
            SS400,
            STK400,
            STKR400,
            SSC400,
            SWH400,
            SS490,
            SS540,
            SM400,
            SMA400,
            SM490,
            SM490A,
            SM490B,
            SMA490BW,
            SMA490BP,
            SM490C,
            SMA490CW,
            SMA490CP,
            SM490Y,
            SM490YA,
            SM490YB,
            SMA490,
            STKR490,
            STK490,
            SM520,
            SM520B,
            SM520C,
            SM570,
            SMA570W
        };
    }
}
