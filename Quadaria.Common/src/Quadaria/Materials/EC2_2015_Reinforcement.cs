using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.Materials
{
  /// <summary>
  /// Reinforcement steel based on Eurocode 2:2015
  /// </summary>
  [Serializable]
  [DataContract]
  public class EC2_2015_Reinforcement : FemMaterial_Isotrop, ISerializable
  {
    /// <summary>
    /// Eurocode 2:2015 ductility specifications (components A, B and C)
    /// </summary>
    public enum DuctilityType
    {
      /// <summary>
      /// Each grade maps to an entry in KEpsu; a value without an entry there makes fuk and eps_ud
      /// throw.
      /// </summary>
      A,
      B,
      C
    }

    #region inner class TableEntries

    /// <summary>
    /// Table entries of the reinforcement that follow the entries of its base classes.
    /// </summary>
    protected new enum TableEntries
    {
      /// <summary>
      /// partial safety factor for steel [-]
      /// </summary>
      [EnumMember]
      gammaS = 15,

      /// <summary>
      /// component A, B or C [-]
      /// </summary>
      [EnumMember]
      ductilityType,

      /// <summary>
      /// is one bigger than the actual last table entry
      /// </summary>
      [EnumMember]
      lastEntry
    }

    #endregion

    /// <summary>
    /// Hides the base default colour; this field is private and never read in this class.
    /// </summary>
    private new static readonly Color DefaultMaterialColor = Color.FromName("Blue");

    /// <summary>
    /// Eurocode 2:2015 relations between reinforcement steel strength and ultimate strains
    /// </summary>
    protected static readonly Dictionary<DuctilityType, ValueTuple<double, double>> KEpsu =
        new Dictionary<DuctilityType, ValueTuple<double, double>>()
        {
                {DuctilityType.A, new ValueTuple<double, double>(1.05, 0.025)},
                {DuctilityType.B, new ValueTuple<double, double>(1.08, 0.050)},
                {DuctilityType.C, new ValueTuple<double, double>(1.15, 0.075)}
        };

    /// <summary>
    /// partial safety factors for reinforcement steel
    /// </summary>
    public double gammaS_;

    /// <summary>
    /// ductility component A, B, C
    /// </summary>
    public DuctilityType ductilityType_;

    /// <summary>
    /// the characteristic yield strength
    /// </summary>
    public double fyk { get { return ft_; } }

    /// <summary>
    /// the design yield strength
    /// </summary>
    public double fyd { get { return fyk / gammaS_; } }
    /// <summary>
    /// young's modulus of elasticity
    /// </summary>
    public double Es { get { return E_; } }

    /// <summary>
    /// the characteristic tensile failure strength
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public double fuk { get { return fyk * KEpsu[ductilityType_].Item1; } }

    /// <summary>
    /// the design tensile failure strength
    /// </summary>
    public double fud { get { return fuk / gammaS_; } }

    /// <summary>
    /// the strain at peak strength in the stress-strain relation
    /// </summary>
    public double eps_yd { get { return fyd / Es; } }

    /// <summary>
    /// the design ultimate strain
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public double eps_ud { get { return KEpsu[ductilityType_].Item2 * 0.9; } }

    /// <summary>
    /// create a reinforcement with standard ini-properties
    /// </summary>
    public EC2_2015_Reinforcement()
    {
    }

    /// <summary>
    /// create a reinforcement material with the given specific strength _fyk, the given ductility _ductilityType its partial safety factor _gammaS and the given color
    /// </summary>
    public EC2_2015_Reinforcement(
        string _family,
        string _name,
        string _country,
        double _fyk,
        Color? _color,
        DuctilityType _ductilityType,
        double _gamma_s,
        out string warning)
    {
      // The weight is the steel default; the constructor has no weight parameter.
      double gamma1 = default_gamma;

      // E1 is in base units; G1 = E1 / 2.6, about 7.69e7.
      const int E1 = 200000000;
      const double poisson1 = 0.3;
      double G1 = E1 / (2 * (1 + poisson1));
      double G2 = G1;

      FlowHypothesis flowHypo = FlowHypothesis.mises;

      const double alphaT1 = 1.0E-05;

      // Tension uses +fyk and compression uses -fyk, which keeps the sign convention of the base
      // class.
      setMaterialPropertiesInSIUnits(
          _family,
          _name,
          _country,
          E1,
          G1,
          G2,
          gamma1,
          _fyk,
          -_fyk,
          flowHypo,
          alphaT1,
          _color,
          out warning);
      // The factors are set before Init so that fyd and eps_ud are defined when the curve is
      // built.
      gammaS_ = _gamma_s;
      ductilityType_ = _ductilityType;
      Init();
    }

    /// <summary>
    /// create a reinforcement material by converting another material to a reinforcement with
    /// the standard Eurocode 2:2015 partial safety factor
    /// </summary>
    /// <param name="other"></param>
    /// <param name="ductilityType"></param>
    public EC2_2015_Reinforcement(
        FemMaterial other,
        DuctilityType ductilityType = DuctilityType.A)
    {
      // A reinforcement source keeps its own gammaS and ductility; the ductilityType argument is
      // then ignored and Init is not rerun.
      EC2_2015_Reinforcement otherReinforcement = other as EC2_2015_Reinforcement;
      if (otherReinforcement != null)
      {
        Copy(otherReinforcement);
        return;
      }

      base.Copy(other);

      ductilityType_ = ductilityType;

      // Any other material gets the default gammaS of 1.15 and the given ductility.
      gammaS_ = 1.15;

      Init();
    }

    /// <summary>
    /// deserialization constructor
    /// </summary>
    protected EC2_2015_Reinforcement(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
      // The key names must match GetObjectData. The enum round-trips through the formatter.
      gammaS_ = (double)info.GetValue("gammaS", typeof(double));
      ductilityType_ =
              (DuctilityType)info.GetValue("ductilityType", typeof(DuctilityType));
      Init();
    }

    /// <summary>
    /// define a reinforcement utilizing a given 'csv-entry'
    /// </summary>
    public override void readBaseProperties(List<string> items, CSVReader csv_reader)
    {
      base.readBaseProperties(items, csv_reader);

      try
      {
        gammaS_ = csv_reader.doubleValue(items, (int)TableEntries.gammaS);
        // A missing ductility column defaults to "C". Input is trimmed and upper-cased, so " b" is
        // read as B.
        string duktileTyp = csv_reader.stringValue(items, (int)TableEntries.ductilityType, "C").Trim().ToUpper();
        switch (duktileTyp)
        {
          case "A":
            ductilityType_ = DuctilityType.A;
            break;
          case "B":
            ductilityType_ = DuctilityType.B;
            break;
          case "C":
            ductilityType_ = DuctilityType.C;
            break;
          default:
            throw new Exception("unknown ductility type '" + duktileTyp + "'; must be 'A', 'B' or 'C'");
        }
      }
      catch (Exception ex)
      {
        // The message is prefixed with the material and family; the original exception type is
        // lost.
        throw new Exception(
            "material '" + name_ + "' of family '" + family_ + "':\n" + ex.Message);
      }
      // Each table read gets a fresh id, so the material never compares equal to one read earlier.
      id_ = Guid.NewGuid(); // since some data was read from input, this data-set becomes unique.
      Init();
    }

    /// <summary>
    /// Copies the data members from the given other object.
    /// </summary>
    public override void Copy(FemMaterial other_)
    {
      EC2_2015_Reinforcement other = other_ as EC2_2015_Reinforcement;
      if (other == null)
      {
        throw new ArgumentException(
            "copy: other material is not of type 'FemMaterial_NonLin1D'");
      }

      base.Copy(other_);
      gammaS_ = other.gammaS_;
      ductilityType_ = other.ductilityType_;
    }

    /// <summary>
    /// Creates a copy of this instance.
    /// </summary>
    public override object Clone()
    {
      // This is a shallow copy that shares the element ids and the range, and keeps the same id.
      return MemberwiseClone();
    }

    /// <summary>
    /// Initialize the default strain ranges.
    /// </summary>
    public virtual void Init()
    {
      // The curve is trilinear and point-symmetric: elastic between -eps_yd and eps_yd, then
      // hardening to fud at eps_ud on each side.
      SigEpsRange_ = new SigEpsMatRange(
        new List<SigEpsMatDomain>() {
                    new SigEpsMatDomain_Linear(-eps_ud, -eps_yd, -fud, -fyd),
                    new SigEpsMatDomain_Linear(-eps_yd, eps_yd, -fyd, fyd),
                    new SigEpsMatDomain_Linear(eps_yd, eps_ud, fyd, fud)
    });
    }

    /// <summary>
    /// ini-file interface
    /// </summary>
    public override string ToString()
    {
      // base.ToString ends with ';' only when element ids exist, so two separators may appear in a
      // row.
      string ini_entry = base.ToString();

      string el_ext_gamma = " gammaS:" + String.Format("{0}", gammaS_);
      string el_ext_duct = " ductilityTyp:" + ductilityType_.ToString();

      return ini_entry + ";" + el_ext_gamma + ";" + el_ext_duct;
    }

    /// <summary>
    /// Serializes the object as required by the ISerializable interface
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      // The key names must match the deserialization constructor.
      info.AddValue("gammaS", gammaS_);
      info.AddValue("ductilityType", ductilityType_);
    }
  };
}
