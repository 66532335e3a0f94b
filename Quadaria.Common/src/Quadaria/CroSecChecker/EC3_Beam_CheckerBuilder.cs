/*
 * Holds the EC3 steel-check settings for 1D elements and turns each supported cross-section into a
 * matching EC3 check object. The settings come from constructor arguments, from named plugin
 * parameters or from serialized data. Only getters are exposed, so the settings are fixed once the
 * builder exists. Build picks the check class by the run-time type of the cross-section, and
 * Accept limits use to steel materials. GetObjectData and the serialization constructor write and
 * read the same eight keys on top of the base class data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing;
using System.Linq;

using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Results;
using Quadaria.Materials;
using Quadaria.Geometry;

namespace Quadaria.CroSecChecker
{

  /// <summary>
  /// Class to check single cross sections of 1D elements according to Eurocode EC3.
  /// </summary>
  [Serializable]
  [DataContract]
  public class EC3_Beam_CheckerBuilder : CheckerBuilderElement1D, ISerializable
  {
    #region private members
    /// <summary>
    /// Design switches and partial factors are assigned only in the constructors, and the getters
    /// below have no setters. A builder's settings therefore cannot change after creation, and
    /// every check object built from it sees the same values.
    /// </summary>
    protected bool Elast_;
    protected double gammaM0_;
    /// <summary>
    /// The gammaM1 default differs by path: the argument constructor defaults it to 1.1, while the
    /// plugin-parameter constructor passes 1.0 as its default for the same key.
    /// </summary>
    protected double gammaM1_;
    protected double gammaM2_;
    protected bool SwayFrame_;
    protected bool isTorsionallyFlexible_;
    protected bool canBuckle_;
    protected bool generalStability634_;
    #endregion
    #region public properties

    public bool Elast { get => Elast_; }
    public double gammaM0 { get => gammaM0_; }
    public double gammaM1 { get => gammaM1_; }
    public double gammaM2 { get => gammaM2_; }
    public bool SwayFrame { get => SwayFrame_; }
    public bool IsTorsionallyFlexible { get => isTorsionallyFlexible_; }
    public bool CanBuckle { get => canBuckle_; }
    public bool GeneralStability634 { get => generalStability634_; }

    /// <summary>
    /// These expose the protected limit ratios declared below. No constructor assigns them, so each
    /// stays 0.001 unless a subclass changes it.
    /// </summary>
    public double LimitRatio_Npos { get => LimitRatio_Npos_; }
    public double LimitRatio_Nneg { get => LimitRatio_Nneg_; }
    public double LimitRatio_V { get => LimitRatio_V_; }
    public double LimitRatio_T { get => LimitRatio_T_; }
    public double LimitRatio_My { get => LimitRatio_My_; }
    public double LimitRatio_Mz { get => LimitRatio_Mz_; }

    /// <summary>
    /// limit ratio axial force N generating compressive force
    /// </summary>
    protected double LimitRatio_Npos_ = 0.001;
    /// <summary>
    /// limit ratio axial force N generating tensile force
    /// </summary>
    protected double LimitRatio_Nneg_ = 0.001;
    /// <summary>
    /// limit ratio shear forces
    /// </summary>
    protected double LimitRatio_V_ = 0.001;
    /// <summary>
    /// limit ratio torsional moment
    /// </summary>
    protected double LimitRatio_T_ = 0.001;
    /// <summary>
    /// limit ratio bending moment y
    /// </summary>
    protected double LimitRatio_My_ = 0.001;
    /// <summary>
    /// limit ratio bending moment z
    /// </summary>
    protected double LimitRatio_Mz_ = 0.001;

    #endregion

    #region public methods

    /// <summary>
    /// Constructor of the EC3 checker for 1D elements.
    /// </summary>
    public EC3_Beam_CheckerBuilder(
      int nSamples = 3, double maxDistance = 1.0, string loadCaseCombinationName = "LC0",
      List<string> elemIds = null, List<Guid> elemGuids = null, Color? color = null,
      bool Elast = true,
      double gammaM0 = 1.0, double gammaM1 = 1.1, double gammaM2 = 1.0,
      bool SwayFrame = true,
      bool isTorsionallyFlexible = true, bool canBuckle = true,
      bool generalStability=false) : base(
      new CheckerBuilder_Params(loadCaseCombinationName, elemIds, elemGuids, color),
      nSamples, maxDistance)
    {
      // Arguments are copied as given, with no range check. The base receives a
      // CheckerBuilder_Params assembled from the load-case combination name, element ids, guids
      // and color.
      Elast_ = Elast;
      gammaM0_ = gammaM0;
      gammaM1_ = gammaM1;
      gammaM2_ = gammaM2;
      SwayFrame_ = SwayFrame;
      isTorsionallyFlexible_ = isTorsionallyFlexible;
      canBuckle_ = canBuckle;
      generalStability634_ = generalStability;
    }

    /// <summary>
    /// Constructor of the EC3 checker for 1D elements.
    /// </summary>
    public EC3_Beam_CheckerBuilder(CheckerBuilder_Params parameters, PluginParameters pluginParameters) : base(parameters, pluginParameters)
    {
      // Key strings must equal the names registered in EC3_Beam_CheckerPlugin.DefaultParameters,
      // such as "Swaying Frame". The second argument of each Get is the default supplied for that
      // key.
      Elast_ = pluginParameters.Get("Elastic Design", true);
      gammaM0_ = pluginParameters.Get("gammaM0", 1.0);
      gammaM1_ = pluginParameters.Get("gammaM1", 1.0);
      gammaM2_ = pluginParameters.Get("gammaM2", 1.0);
      SwayFrame_ = pluginParameters.Get("Swaying Frame", true);
      isTorsionallyFlexible_ = pluginParameters.Get("Is Torsional Flexible", true);
      canBuckle_ = pluginParameters.Get("Can Buckle", true);
      generalStability634_ = pluginParameters.Get("General Stability 6.3.4", false);
    }

    /// <summary>
    /// Serialization constructor.
    /// </summary>
    protected EC3_Beam_CheckerBuilder(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // Keys must match those written in GetObjectData exactly. SerializationInfo throws when a
      // requested key is absent, so renaming a key on one side only breaks reading of stored
      // builders.
      Elast_ = info.GetBoolean("Elast");
      gammaM0_ = info.GetDouble("gammaM0");
      gammaM1_ = info.GetDouble("gammaM1");
      gammaM2_ = info.GetDouble("gammaM2");
      SwayFrame_ = info.GetBoolean("SwayFrame");
      isTorsionallyFlexible_ = info.GetBoolean("IsTorsionallyFlexible");
      canBuckle_ = info.GetBoolean("CanBuckle");
      generalStability634_ = info.GetBoolean("GeneralStability634");
    }

    /// <summary>
    /// Build the EC3 checker element from the given cross section.
    /// </summary>
    /// <param name="crosec">Cross section to check</param>
    /// <returns>EC3 checker for given cross section</returns>
    public override CheckElement1D Build(CroSec crosec)
    {
      // Dispatch is by run-time type, and the first matching case wins. Any other cross-section
      // type yields null, so callers must handle a null check object.
      switch (crosec)
      {
        case CroSec_Trapezoid trapezoid:
          return new EC3_Trapezoid(this, trapezoid);
        case CroSec_Box box:
          return new EC3_Box(this, box);
        case CroSec_Circle circle:
          return new EC3_Circle(this, circle);
        case CroSec_T tProfile:
          return new EC3_TProfile(this, tProfile);
        case CroSec_I iProfile:
          return new EC3_IProfile(this, iProfile);
        case CroSec_C cProfile:
          return new EC3_CProfile(this, cProfile);
        default:
          return null;
      }
    }

    /// <summary>
    /// Base data is written first, then the eight EC3 settings under the keys the serialization
    /// constructor reads back.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("Elast", Elast_);
      info.AddValue("gammaM0", gammaM0_);
      info.AddValue("gammaM1", gammaM1_);
      info.AddValue("gammaM2", gammaM2_);
      info.AddValue("SwayFrame", SwayFrame_);
      info.AddValue("IsTorsionallyFlexible", isTorsionallyFlexible_);
      info.AddValue("CanBuckle", canBuckle_);
      info.AddValue("GeneralStability634", generalStability634_);
    }

    public override string ToString()
    {
      string str = base.ToString();
      // An empty combination name is shown as "all".
      string lcStr = LCCombiName == "" ? "all" : LCCombiName;
      // Factors use two decimals in the invariant culture, so a gammaM1 of 1.1 prints as "1.10"
      // with a dot, whatever the machine locale.
      str += "EC3(steel): LCC:" + lcStr +
        "; elast:" + (Elast ? "True" : "False") +
        " gammaM0:" + gammaM0.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) +
        "; gammaM1:" + gammaM1.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) +
        "; gammaM2:" + gammaM2.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) +
        "; swayFrame:" + (SwayFrame ? "True" : "False") +
        "; isTorsionallyFlexible:" + (IsTorsionallyFlexible ? "True" : "False") +
        "; canBuckle:" + (CanBuckle ? "True" : "False") +
        "; generalStability634:"+(GeneralStability634?"True":"False");
      return str;
    }

    public override bool Accept(CroSec crosec)
    {
      // The comparison uses the lower-cased family name, so "Steel" and "STEEL" both pass and any
      // other family is rejected.
      return (crosec.material.family.ToLower() == "steel");
    }
    #endregion
  }
}
