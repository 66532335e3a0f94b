/*
 * Orthotropic timber material that adds a characteristic bending strength fmk to the base
 * strengths and derives 5%-stiffness values from the mean moduli. The characteristic getters read
 * base slots: ft(0) and ft(1) for tension, negated fc values for compression, and t12_, f12_, G12_
 * and gamma_. Every construction path ends in Init or InitStiffnessFractiles, so the fractiles
 * match the current moduli. These paths are the parameter list, copy, deserialization and CSV
 * reading. Design strengths all follow kmod times characteristic value divided by gammaM.
 */
using System;
using System.Runtime.Serialization;
using Quadaria.Utilities;

namespace Quadaria.Materials
{
    [Serializable]
    [DataContract]
    public class EC5_2019_Timber : FemMaterial_Orthotropic
    {
        [DataMember]
        private double fmk_;

        private const double DefaultNue = 0.4;

        /// <summary>
        /// Column offsets counted after the base table: fmk sits at offset 0, so its column index
        /// equals the base lastEntry value.
        /// </summary>
        protected enum TableEntries
        {
            [EnumMember]
            fmk,
            [EnumMember]
            lastEntry,
        }

        public double Fmk => fmk_;
        public double ft0k => ft(0);
        public double ft90k => ft(1);
        /// <summary>
        /// Compression is stored negative, since the constructor passes -_fc0k. The getter negates
        /// it back, so an input of 2.1 is stored as -2.1 and returned as 2.1.
        /// </summary>
        public double fc0k => -fc(0);
        public double fc90k => -fc(1);
        public double fvk => t12_;
        public double frk => f12_;

        public double E0mean => E(0);
        public double E90mean => E(1);
        public double G0mean => G12_;
        public double rhoMean => gamma_;

        // Stiffness-Fractiles in EC5-2019, 5.2.4 (3)
        private double e0_005_;
        public double E0_005 => e0_005_;

        private double g0_005_;
        public double G0_005 => g0_005_;

        // design strength for the ultimate limit states

        public double fmd(double kmod, double gammaM)
        {
            // Example: kmod 0.8, fmk 2.4 and gammaM 1.3 give 0.8 * 2.4 / 1.3 ≈ 1.477, in the same
            // units as fmk.
            return kmod * fmk_ / gammaM;
        }

        public double ft0d(double kmod, double gammaM)
        {
            return kmod * ft0k / gammaM;
        }
        public double ft90d(double kmod, double gammaM)
        {
            return kmod * ft90k / gammaM;
        }

        public double fc0d(double kmod, double gammaM)
        {
            // fc0k is already positive, so compressive design values come out positive too.
            return kmod * fc0k / gammaM;
        }
        public double fc90d(double kmod, double gammaM)
        {
            return kmod * fc90k / gammaM;
        }

        public double fvd(double kmod, double gammaM)
        {
            return kmod * fvk / gammaM;
        }
        public double frd(double kmod, double gammaM)
        {
            return kmod * frk / gammaM;
        }

        public virtual string buildingCode => "EN1995-1-1";

        /// <summary>
        /// Rounding step for E0_005; G0_005 uses a step ten times smaller.
        /// </summary>
        [DataMember]
        private readonly double factor = 100000;

        public EC5_2019_Timber() : base() { }

        // constructor overloading
        public EC5_2019_Timber
        (string _family,
        string _name,
        string _country,
        double _E0mean,
        double _E90mean,
        double _G0mean,
        double _nue12,
        double _gamma,
        double _fmk,
        double _ft0k, double _ft90k,
        double _fc0k, double _fc90k,
        double _fvk, double _frk,
        double _alphaT,
        System.Drawing.Color? _color,
        out string warning)
        {
            // _G0mean is passed in three argument positions and _alphaT in two. The flow
            // hypothesis is fixed to Rankine, and a missing colour becomes the default beige.
            setMaterialProperties
              (_family,
              _name,
              _country,
              _E0mean,
              _E90mean,
              _G0mean,
              _nue12,
              _G0mean,
              _G0mean,
              _gamma,
              _ft0k,
              _ft90k,
              -_fc0k,
              -_fc90k,
              _fvk,
              _frk,
              FemMaterial.FlowHypothesis.rankine,
              _alphaT,
              _alphaT,
              _color ?? DefaultMaterialColor,
              out warning);
            // fmk is not one of the base properties, so it is stored separately before Init
            // rebuilds the derived values.
            fmk_ = _fmk;
            Init();
        }

        public EC5_2019_Timber(FemMaterial other)
        {
            // Another timber material copies fmk as well. Any other FemMaterial copies only the
            // base fields and uses its ft(0) as fmk. Only this path calls Init; Copy recomputes
            // just the fractiles.
            if (other is EC5_2019_Timber)
            {
                Copy(other);
            }
            else
            {
                base.Copy(other);
                fmk_ = ft(0);
                Init();
            }
        }

        protected EC5_2019_Timber(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Key "fmk" matches GetObjectData; Init is needed because the fractiles and range are
            // not serialized.
            fmk_ = (double)info.GetValue("fmk", typeof(double));
            Init();
        }

        public override void readBaseProperties(System.Collections.Generic.List<string> items,
            CSVReader csv_reader)
        {
            base.readBaseProperties(items, csv_reader);

            // The CSV value is read in kN/cm² and converted to base units with toBase.
            UnitConversion conv = UnitsConversionFactory.Conv().InOutConversion["kN/cm2"];

            // A parse failure is rethrown as a plain Exception whose message is prefixed with the
            // material name and family.
            try
            {
                // fmk follows the orthotropic columns.
                fmk_ = conv.toBase(csv_reader.doubleValue(items, (int)FemMaterial_Orthotropic.TableEntries.lastEntry + (int)TableEntries.fmk));
            }
            catch (Exception ex)
            {
                throw new Exception($"material '{name_}' of family '{family_}':\n{ex.Message}");
            }

            // Each material read from CSV receives a fresh Guid.
            id_ = Guid.NewGuid();
            Init();
        }

        public override void Copy(FemMaterial other_)
        {
            // Throws for any material that is not EC5_2019_Timber, which is why the converting
            // constructor checks the type first.
            if (!(other_ is EC5_2019_Timber other))
            {
                throw new ArgumentException(
                  "copy: other material is not of type 'EC5_2019_Timber'");
            }
            base.Copy(other_);
            fmk_ = other.fmk_;
            InitStiffnessFractiles();
        }

        public override object Clone()
        {
            return base.Clone();
        }

        public virtual void Init()
        {
            // A single linear domain built from the parallel-to-grain values E(0), fc(0) and
            // ft(0).
            SigEpsRange_ = new SigEpsMatRange(new System.Collections.Generic.List<SigEpsMatDomain>
      { new SigEpsMatDomain_Linear(E(0), fc(0), ft(0)) });
            InitStiffnessFractiles();
        }

        private void InitStiffnessFractiles()
        {
            // Wood-species -> Characteristic 5%-stiffness value
            // Coniferous: E/G_mean * 0.67
            // Hardwood: E/G_mean * 0.84
            // Glulam: E/G_mean * 5/6
            // see EC5-2019, Table 7.1 (2)
            //! Note: the Eurocode states 5% and not 't95', so it can be deduced that 5% means '5% quantile' - or
            //! in the context of Quadaria3D 'E0_005' stands for 0.5% quantile. see EC5-2019, 5.2.4 (3)

            string key = ResolveFamilyKey(family_, name_) ?? "C";

            double e0_005, g0_005;
            // ResolveFamilyKey returns null for an unrecognized or null family, and that null
            // becomes "C", so such materials use the coniferous factor 0.67.
            switch (key)
            {
                case "C":   // Coniferous (softwood)
                    e0_005 = E0mean * 0.67;
                    g0_005 = G0mean * 0.67;
                    break;
                case "D":   // Hardwood
                    e0_005 = E0mean * 0.84;
                    g0_005 = G0mean * 0.84;
                    break;
                case "GLh": // Glulam GLh
                    e0_005 = E0mean * 5.0 / 6.0;
                    g0_005 = G0mean * 5.0 / 6.0;
                    break;
                case "GLc": // Glulam GLc
                    e0_005 = E0mean * 5.0 / 6.0;
                    g0_005 = G0mean * 5.0 / 6.0;
                    break;
                default:    // fallback: Coniferous
                    e0_005 = E0mean * 0.67;
                    g0_005 = G0mean * 0.67;
                    break;
            }

            // Rounded half away from zero to multiples of factor. Example: E0mean 1100000 × 0.67 =
            // 737000, and 737000 / 100000 = 7.37 rounds to 7, giving 700000. For G, 69000 × 0.67 =
            // 46230 becomes 4.623 steps of 10000, which rounds to 5 and gives 50000.
            e0_005_ = Math.Round(e0_005 / factor, MidpointRounding.AwayFromZero) * factor;
            g0_005_ = Math.Round(g0_005 / (factor * 0.1), MidpointRounding.AwayFromZero) * (factor * 0.1);
        }

        /// <summary>
        /// Resolves Quadaria family names and EC5 family keys to the common internal key
        /// 'C', 'D', 'GLh', or 'GLc' used for Eurocode-based stiffness logic.
        /// </summary>
        private static string ResolveFamilyKey(string family, string name)
        {
            // A null family yields null, which the caller maps to "C".
            if (family == null)
            {
                return null;
            }

            // Surrounding whitespace is trimmed and every comparison ignores case.
            string normalized_family = family.Trim();

            if (normalized_family.Equals("ConiferousTimber", StringComparison.OrdinalIgnoreCase)
                || normalized_family.Equals("C", StringComparison.OrdinalIgnoreCase))
            {
                return "C";
            }

            if (normalized_family.Equals("Hardwood", StringComparison.OrdinalIgnoreCase)
                || normalized_family.Equals("D", StringComparison.OrdinalIgnoreCase))
            {
                return "D";
            }

            if (normalized_family.Equals("GLh", StringComparison.OrdinalIgnoreCase))
            {
                return "GLh";
            }

            if (normalized_family.Equals("GLc", StringComparison.OrdinalIgnoreCase))
            {
                return "GLc";
            }

            // Generic glulam families are split by the material name's last character. For
            // example, "GL24c" resolves to "GLc", while "GL24h" or "GL24" resolve to "GLh";
            // trailing spaces are trimmed first.
            if (normalized_family.Equals("GlulamTimber", StringComparison.OrdinalIgnoreCase)
                || normalized_family.Equals("GL", StringComparison.OrdinalIgnoreCase))
            {
                string normalized_name = (name ?? string.Empty).TrimEnd();
                return normalized_name.EndsWith("c", StringComparison.OrdinalIgnoreCase)
                    ? "GLc"
                    : "GLh";
            }

            return null;
        }

        public override string ToString()
        {
            UnitConversion uf = UnitsConversionFactory.Conv().kN_cm2();

            // fmk is converted from base units to kN/cm² and formatted with at most two decimals.
            string fmyk = " fmk:" + string.Format("{0:0.##}", uf.toUnit(Fmk)) + uf.unitB;

            return base.ToString() + ";" + fmyk;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Only fmk is added here; the fractiles are recomputed on load rather than stored.
            info.AddValue("fmk", fmk_);
        }

        private static readonly System.Drawing.Color DefaultMaterialColor = System.Drawing.Color.FromName("Beige");
    }
}
