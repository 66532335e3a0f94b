using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Materials;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using Quadaria.Loads;
using System.Runtime.Serialization;
using System.Data.Common;
using Quadaria.Loads.Combination;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using SynoRo;
using System.CodeDom.Compiler;


namespace Quadaria.CroSecChecker
{
  /// <summary>
  /// Per-section view used in CheckSection: allowable stresses and slenderness values come from the
  /// shared per-element details, and the acting stresses of one force sample are set on top by
  /// CalcSection.
  /// </summary>
  public class AIJCalcDetailsElement1DSection
  {
    /// <summary>
    /// Element-wide values computed once per element and load case; all sections of that element
    /// read them through the getter properties below.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    AIJCalcDetailsElement1D _calcDetailsElement1D;

    public AIJCalcDetailsElement1DSection(AIJCalcDetailsElement1D calcDetailsElement1D)
    {
      _calcDetailsElement1D = calcDetailsElement1D;
    }

    public double StrengthMultiplier { get { return _calcDetailsElement1D.StrengthMultiplier; } }

    public double LambdaY { get { return _calcDetailsElement1D.LambdaY; } }
    public double LambdaZ { get { return _calcDetailsElement1D.LambdaZ; } }
    public double lkY { get { return _calcDetailsElement1D.lkY; } }
    public double lkZ { get { return _calcDetailsElement1D.lkZ; } }
    public double lkLT { get { return _calcDetailsElement1D.lkLT; } }
    public double nyY { get { return _calcDetailsElement1D.nyY; } }
    public double nyZ { get { return _calcDetailsElement1D.nyZ; } }
    public double C { get { return _calcDetailsElement1D.C; } }
    public double pLambdaB { get { return _calcDetailsElement1D.pLambdaB; } }
    public double Me { get { return _calcDetailsElement1D.Me; } }

    public double sigmaTension { get; set; }
    public double sigmaTensionNx { get; set; }
    public double fTension { get { return _calcDetailsElement1D.fTension; } }

    public double sigmaShearZ { get; set; }
    public double sigmaShearY { get; set; }
    public double fShear { get { return _calcDetailsElement1D.fShear; } }

    public double sigmaCompressionNx { get; set; }
    public double sigmaCompression { get; set; }
    public double sigmaMises { get; set; }
    public double fCompressionY { get { return _calcDetailsElement1D.fCompressionY; } }
    public double fCompressionZ { get { return _calcDetailsElement1D.fCompressionZ; } }

    public double fbY { get { return _calcDetailsElement1D.fbY; } }
    public double fbZ { get { return _calcDetailsElement1D.fbZ; } }
    public double sigmaCBendingY { get; set; }
    public double sigmaTBendingY { get; set; }
    public double sigmaCBendingZ { get; set; }
    public double sigmaTBendingZ { get; set; }


    /// <summary>
    /// Builds the details text as semicolon-joined "key:value" pairs. Stresses are converted with
    /// the kN/cm² converter and carry its unit suffix, while nyY, nyZ, C and Me stay unitless with
    /// four decimals.
    /// </summary>
    public string GetDetailsAsString(int elemIndex)
    {
      var units = UnitsConversionFactory.Conv();
      var kNm = units.kNm();
      var kN = units.kN();
      var kNCm2 = units.kN_cm2();

      var details = new List<string>()
      {
        "AIJ 2017",
        "elem:" + elemIndex.ToString(),
        "sig_tension:" + string.Format("{0:0.##}", kNCm2.toUnit(sigmaTensionNx)) + kNCm2.unitB,
        "f_tension:" + string.Format("{0:0.##}", kNCm2.toUnit(fTension)) + kNCm2.unitB,

        "sig_shearZ:" + string.Format("{0:0.##}", kNCm2.toUnit(sigmaShearZ)) + kNCm2.unitB,
        "sig_shearY:" + string.Format("{0:0.##}", kNCm2.toUnit(sigmaShearY)) + kNCm2.unitB,
        "f_shear:" + string.Format("{0:0.##}", kNCm2.toUnit(fShear)) + kNCm2.unitB,

        "sig_comp:" + string.Format("{0:0.##}", kNCm2.toUnit(sigmaCompressionNx)) + kNCm2.unitB,
        "f_compY:" + string.Format("{0:0.##}", kNCm2.toUnit(fCompressionY)) + kNCm2.unitB,
        "f_compZ:" + string.Format("{0:0.##}", kNCm2.toUnit(fCompressionZ)) + kNCm2.unitB,

        "sig_CompBendY:" + string.Format("{0:0.##}", kNCm2.toUnit(sigmaCBendingY)) + kNCm2.unitB,
        "sig_CompBendZ:" + string.Format("{0:0.##}", kNCm2.toUnit(sigmaCBendingZ)) + kNCm2.unitB,
        "f_benY:" + string.Format("{0:0.####}", kNCm2.toUnit(fbY)) + kNCm2.unitB,
        "f_benZ:" + string.Format("{0:0.####}", kNCm2.toUnit(fbZ)) + kNCm2.unitB,

        "nyY:" + string.Format("{0:0.####}", nyY),
        "nyZ:" + string.Format("{0:0.####}", nyZ),
        "C:" + string.Format("{0:0.####}", C),
        "Me:" + string.Format("{0:0.####}", Me),
      };
      // For example, an element with index 3 gives a string starting "AIJ
      // 2017;elem:3;sig_tension:…".
      return string.Join(";", details);
    }
  }


  #region base

  /// <summary>
  /// Shared AIJ check for 1D steel members; subclasses only provide the concrete cross-section
  /// through CroSec and override the formulas that depend on shape.
  /// </summary>
  [System.Serializable]
  [System.Runtime.Serialization.DataContract]
  public abstract class AijElement1DCheck : CheckElement1D
  {
    private readonly AIJ_Beam_CheckerBuilder builder_;

    protected AIJ_2017_Steel material_;
    protected AIJ_2017_Steel material { get { return material_; } }

    protected double gammaM { get { return builder_.gammaM; } }
    /// <summary>
    /// Looks up the moment modification factor for an element index; an index outside the list
    /// falls back to the last entry, so a single-entry list applies to all elements. An empty C_
    /// list makes both paths throw.
    /// </summary>
    protected double C(int elemIndex)
    {
      if (elemIndex < 0 || elemIndex >= builder_.C_.Count)
      {
        return builder_.C_[builder_.C_.Count - 1];
      }
      return builder_.C_[elemIndex];
    }

    public AijElement1DCheck(AIJ_Beam_CheckerBuilder builder, CroSec croSec) : base(builder)
    {
      builder_ = builder;
      // The AIJ material wrapper supplies F, ft, fs, Es, G12 and the elastic-plastic transition
      // slenderness used by all strength formulas.
      material_ = new AIJ_2017_Steel(croSec.material);
    }

    #region check section
    /// <summary>
    /// Element details depend only on the element and load case, so they are computed once and
    /// shared by every sampled force. Aggregate then keeps the section with the largest util, so an
    /// empty iterator throws instead of returning a result.
    /// </summary>
    public override UtilizationResults_Item Check(
      StructureElement1D structureElement,
      Force1DIterator force1DIterator,
      bool withDetails)
    {
      AIJCalcDetailsElement1D details = GetCalcDetailsElement(force1DIterator, structureElement);

      var results = force1DIterator
        .Select(force => CheckSection(force, force1DIterator.LoadCase, details, structureElement.idx, withDetails))
        .Aggregate((max, current) => current.util > max.util ? current : max);

      return results;
    }

    /// <summary>
    /// Threshold below which the summed axial utilizations count as zero, which selects the pure
    /// bending branch in CheckSection.
    /// </summary>
    private static double TOLERANCE = 4.94e-321;
    /// <summary>
    /// End moments whose larger magnitude is below this value are treated as no moment gradient in
    /// GetPLambdaB_C.
    /// </summary>
    private static double TOLERANCEFORCE = 1e-10;

    /// <summary>
    /// Adds the bending strengths to the base details. Me is the elastic lateral-torsional buckling
    /// moment for length lkLT, and calcFb is the bending slenderness sqrt(F·W/Me), using the
    /// smaller elastic modulus. The elastic limit slenderness is 1/sqrt(0.6) ≈ 1.291. fbY depends
    /// on that slenderness, while fbZ comes from the tension strength with no buckling reduction.
    /// </summary>
    protected virtual AIJCalcDetailsElement1D GetCalcDetailsElement(Force1DIterator force1DIterator, StructureElement1D element)
    {
      var details = GetBaseCalcDetailsElement(force1DIterator, element);

      var calcMe = GetMe(details.C, details.lkLT);
      var calcFb = Math.Sqrt(material.F * Math.Min(Math.Abs(CroSec.Wely_z_pos), Math.Abs(CroSec.Wely_z_neg)) / calcMe);
      var calcEFb = 1.0 / Math.Sqrt(0.6);

      details.fbY = (details.StrengthMultiplier) * GetFBending(calcFb, details.pLambdaB, calcEFb);
      details.fbZ = details.fTension * details.StrengthMultiplier;

      return details;
    }

    /// <summary>
    /// Starts from a default value, so any field not assigned here (for example fbY and fbZ) stays
    /// zero until GetCalcDetailsElement sets it. Instantaneous load cases raise all allowable
    /// stresses by a factor of 1.5; every other duration uses 1.0.
    /// </summary>
    protected AIJCalcDetailsElement1D GetBaseCalcDetailsElement(Force1DIterator force1DIterator, StructureElement1D element)
    {
      AIJCalcDetailsElement1D details = default(AIJCalcDetailsElement1D);

      details.StrengthMultiplier = (force1DIterator.LoadCase.Properties.LoadDuration == LoadDuration.Instantaneous) ? 1.5 : 1.0;

      details.fTension = (details.StrengthMultiplier) * material.ft;

      details.lkY = element.LkY;
      details.lkZ = element.LkZ;
      details.lkLT = element.LkLT;

      // Slenderness is buckling length over radius of gyration; a zero buckling length gives
      // slenderness 0 and the full unreduced compression strength.
      details.LambdaY = details.lkY / CroSec.iy;
      details.LambdaZ = details.lkZ / CroSec.iz;

      details.fShear = (details.StrengthMultiplier) * material.fs;

      details.nyY = GetNy(details.LambdaY);
      details.fCompressionY = (details.StrengthMultiplier) * GetFCompression(details.nyY, details.LambdaY);
      details.nyZ = GetNy(details.LambdaZ);
      details.fCompressionZ = (details.StrengthMultiplier) * GetFCompression(details.nyZ, details.LambdaZ);

      var (calcPLambdaB, calcC) = GetPLambdaB_C(force1DIterator);
      double C_ = C(element.idx);
      // A user C up to 2.3 is used as given; anything larger falls back to the value computed from
      // end moments. For example, the parameter-based builder's default C = 3.0 always selects the
      // computed value.
      details.C = C_ <= 2.3 ? C_ : calcC;

      details.pLambdaB = calcPLambdaB;
      return details;
    }

    /// <summary>
    /// Combines one section force with the element details into a utilization. Tension,
    /// compression, bending and shear are each divided by their allowable stress. utilizationRest
    /// covers the combined checks, and the reported util is the largest of all components.
    /// </summary>
    protected virtual UtilizationResults_Item CheckSection(
      Force1D force1D,
      LoadCase loadCase,
      AIJCalcDetailsElement1D calcDetails,
     int elemInd,
      bool withDetails)
    {
      var details = CalcSection(force1D, calcDetails, elemInd, withDetails);
      var utils = new UtilizationResults_Item(elemInd, withDetails, loadCase);

      // sigmaTensionNx is never negative and sigmaCompressionNx is never positive, so at most one
      // of these two ratios is non-zero for a given force.
      var utilizationTension = Math.Abs(details.sigmaTensionNx / details.fTension);
      var utilizationCompression = Math.Max(
        Math.Abs(details.sigmaCompressionNx / details.fCompressionY),
        Math.Abs(details.sigmaCompressionNx / details.fCompressionZ));

      utils.util_My = Math.Abs(details.sigmaCBendingY / details.fbY);
      utils.util_Mz = Math.Abs(details.sigmaCBendingZ / details.fbZ);
      utils.util_Vy = Math.Abs(details.sigmaShearY) / details.fShear;
      utils.util_Vz = Math.Abs(details.sigmaShearZ) / details.fShear;

      double utilizationRest;
      // With no axial force, both ratios are exactly zero. The combined check then becomes the sum
      // of the two bending ratios or the equivalent stress over ft, whichever is larger.
      if (utilizationCompression + utilizationTension < TOLERANCE)
      {
        var sumMz_z_y = Math.Abs(details.sigmaCBendingY) / details.fbY + Math.Abs(details.sigmaCBendingZ) / details.fbZ;
        var sigmaMises = details.sigmaMises / details.fTension;
        utilizationRest = Math.Max(sumMz_z_y, sigmaMises);
      }
      else
      {
        var sumBendingT = details.sigmaTBendingY + details.sigmaTBendingZ;

        var utilizationBendingAbsY = Math.Abs(details.sigmaCBendingY) / details.fbY;
        var utilizationBendingAbsZ = Math.Abs(details.sigmaCBendingZ) / details.fbZ;

        // Compression plus biaxial bending. The bending terms use compression-side stress
        // magnitudes, so the sign convention of the moments does not matter here.
        var option1 = utilizationCompression
          + Math.Abs(details.sigmaCBendingY) / details.fbY
          + Math.Abs(details.sigmaCBendingZ / details.fbZ);

        // Tension-side bending minus the axial compression magnitude, compared with ft;
        // compression relieves the tension fibre.
        var option2 = (-Math.Abs(details.sigmaCompressionNx) + Math.Abs(sumBendingT)) / details.fTension;

        // Axial tension plus tension-side bending, compared with ft.
        var option3 = (details.sigmaTensionNx + sumBendingT) / details.fTension;
        // Options 4 and 5 let axial tension reduce the compression-side bending sum, dividing the
        // tension stress by fbY and fbZ respectively.
        var option4 = -details.sigmaTensionNx / details.fbY + utilizationBendingAbsY + utilizationBendingAbsZ;
        var option5 = -details.sigmaTensionNx / details.fbZ + utilizationBendingAbsY + utilizationBendingAbsZ;

        utilizationRest = new double[] { option1, option2, option3, option4, option5 }.Max();
      }

      var utilization = new double[]
      {
        utils.util_N,
        utils.util_My, utils.util_Mz,
        utils.util_Vy, utils.util_Vz, utils.util_Mt,
        utilizationRest
      };
      utils.util = utilization.Max();
      // Fibre stresses come from the cross-section for visualisation; they do not enter util.
      utils.SetStresses(CroSec.Stresses(force1D.N, force1D.M));

      if (withDetails)
      {
        utils.details = details.GetDetailsAsString(elemInd);
      }

      return utils;
    }

    /// <summary>
    /// Computes the acting stresses for one force sample. Of the two extreme fibre bending stresses
    /// per axis, the smaller (more negative) one is kept as compression and the larger as tension,
    /// whatever order the Get methods return them in.
    /// </summary>
    protected virtual AIJCalcDetailsElement1DSection CalcSection(
    Force1D force1D,
    AIJCalcDetailsElement1D calcDetails,
    int elemInd, bool withDetails)
    {
      AIJCalcDetailsElement1DSection details = new AIJCalcDetailsElement1DSection(calcDetails);

      details.sigmaCompressionNx = GetSigmaCompression(force1D);
      details.sigmaTensionNx = GetSigmaTension(force1D);

      details.sigmaShearZ = GetSigmaShearZ(force1D);
      details.sigmaShearY = GetSigmaShearY(force1D);

      var (yNeg, yPos) = GetSigmaBendingY(force1D);
      var (zNeg, zPos) = GetSigmaBendingZ(force1D);

      details.sigmaCBendingY = Math.Min(yNeg, yPos);
      details.sigmaTBendingY = Math.Max(yNeg, yPos);

      details.sigmaCBendingZ = Math.Min(zNeg, zPos);
      details.sigmaTBendingZ = Math.Max(zNeg, zPos);

      details.sigmaTension = details.sigmaTensionNx + details.sigmaTBendingY + details.sigmaTBendingZ;
      details.sigmaCompression = details.sigmaCompressionNx + details.sigmaCBendingY + details.sigmaCBendingZ;

      // The equivalent stress combines axial compression with the compression-side bending of both
      // axes and the two shear stresses; subclasses decide how these are combined.
      details.sigmaMises = GetEquivalentStress(
        details.sigmaCompressionNx,
        details.sigmaCBendingY + details.sigmaCBendingZ,
        details.sigmaShearZ,
        details.sigmaShearY);

      return details;
    }
    #endregion

    #region section calc details

    /// <summary>
    /// Returns (pLambdaB, C) from the end moments My: M1 is the larger magnitude, M2 the smaller,
    /// and sign is +1 unless the end moments have opposite signs. Example: ends 10 and −5 give sign
    /// −1 and ratio 0.5, so C = 1.75 − 0.525 + 0.075 = 1.3 and pLambdaB = 0.6 − 0.15 = 0.45. Ends
    /// 10 and 5 give C = 2.35, capped to 2.3, and pLambdaB = 0.75.
    /// </summary>
    protected virtual (double, double) GetPLambdaB_C(Force1DIterator force1DIterator)
    {
      var forces = force1DIterator.GetForcesAtStartMidEnd(Force1D.ForceComponent.My);
      var Mend_start = forces.Item1.My;
      var Mmid = forces.Item2.My;
      var Mend_end = forces.Item3.My;

      var M1 = Math.Abs(Mend_start) > Math.Abs(Mend_end) ? Math.Abs(Mend_start) : Math.Abs(Mend_end);
      var M2 = Math.Abs(Mend_start) < Math.Abs(Mend_end) ? Math.Abs(Mend_start) : Math.Abs(Mend_end);

      // note: in Matlab code they take 1 in both cases, here
      // we assume the truth is in the middle
      int sign = Math.Sign(Mend_start * Mend_end);
      // If either end moment is zero, the product is zero, so sign defaults to +1; with M2 = 0 the
      // ratio terms vanish anyway.
      if (sign == 0) sign = 1;

      if (Math.Abs(M1) < TOLERANCEFORCE)
      {
        // No measurable end moment: pLambdaB 0.3 and C 1 are returned without forming M2/M1, which
        // avoids dividing by zero.
        return (0.3, 1);
      }

      var c = 1.75 + sign * 1.05 * (M2 / M1) + 0.3 * Math.Pow(M2 / M1, 2);
      c = c < 2.3 ? c : 2.3;

      var pLambdaB = 0.6 + 0.3 * sign * (M2 / M1);
      return (pLambdaB, c);
    }

    /// <summary>
    /// Elastic lateral-torsional buckling moment C·sqrt(π⁴·E·Iz·E·Cw/lb⁴ + π²·E·Iz·G·J/lb²). A zero
    /// length makes Me infinite, so calcFb becomes 0 and GetFBending returns its lowest-slenderness
    /// value F/1.5.
    /// </summary>
    protected virtual double GetMe(double C, double lb)
    {
      var twist = Math.Pow(Math.PI, 4) * material.Es * CroSec.Izz * material.Es * CroSec.Cw / Math.Pow(lb, 4);
      var bending = Math.Pow(Math.PI, 2) * material.Es * CroSec.Izz * material.G12() * CroSec.Ipp / Math.Pow(lb, 2);
      return C * Math.Sqrt(twist + bending);
    }

    protected virtual double GetSigmaTension(Force1D force1D)
    {
      // In Japan national design codes states that compression components are not take into account when checking tension
      // And vise versa.
      double Nx = force1D.Nx < 0 ? 0 : force1D.Nx;
      // Only positive (tensile) Nx counts; for compression this returns 0.
      return Nx / CroSec.A;
    }

    protected virtual double GetSigmaShearZ(Force1D force1D)
    {
      // Uses the peak shear of a rectangular section, 1.5 times the mean shear V/A; shape
      // subclasses replace this with their own shear areas.
      return 3.0 * force1D.VzAbs / (2.0 * CroSec.A);
    }

    protected virtual double GetSigmaShearY(Force1D force1D)
    {
      return 3.0 * force1D.VyAbs / (2.0 * CroSec.A);
    }

    /// <summary>
    /// Safety factor that grows with slenderness: 1.5 at zero slenderness and 1.5 + 2/3 ≈ 2.17 at
    /// the transition slenderness.
    /// </summary>
    protected virtual double GetNy(double lambdaYZ)
    {
      return 1.5 + (2.0 / 3.0) * Math.Pow(lambdaYZ / material.LambdaTransElasticPlastic, 2);
    }

    /// <summary>
    /// Below the transition slenderness, F is reduced by (1 − 0.4·r²)/ν with r = λ/Λ. Above it, the
    /// elastic branch 0.6/2.17·F/r² applies. At r = 1 both branches give 0.6·F/2.17 ≈ 0.277·F, so
    /// the curve is continuous.
    /// </summary>
    protected virtual double GetFCompression(double nyYZ, double lambdaYZ)
    {
      if (lambdaYZ < material.LambdaTransElasticPlastic)
      {
        return (1 - 0.4 * Math.Pow(lambdaYZ / material.LambdaTransElasticPlastic, 2)) * material.F / nyYZ;
      }
      else
      {
        var div = Math.Pow(lambdaYZ / material.LambdaTransElasticPlastic, 2);
        // eulerian elastic buckling (takes away euler buckling from fail)
        var euler = 0.6 / (1.5 + 2.0 / 3.0);
        return euler * material.F / div;
      }
    }

    protected virtual double GetSigmaCompression(Force1D force1D)
    {
      // In Japan national design codes states that compression components are not take into account when checking tension
      // And vise versa.
      double Nx = force1D.Nx > 0 ? 0 : force1D.Nx;
      // Keeps only negative (compressive) Nx, so the result is zero or negative.
      return Nx / CroSec.A;
    }

    /// <summary>
    /// Returns tension and compression when taking into account force M.
    /// Items are ordered as (tension, compression)
    /// </summary>
    protected virtual (double, double) GetSigmaBendingY(Force1D force1D)
    {
      // Both values carry the sign of My combined with the sign of each section modulus;
      // CalcSection sorts them by value afterwards.
      var tension = force1D.My / CroSec.Wely_z_pos;
      var compression = (force1D.My / CroSec.Wely_z_neg);
      return (tension, compression);
    }

    /// <summary>
    /// Same as the Y axis, with Mz and the moduli about z at the y extremes.
    /// </summary>
    protected virtual (double, double) GetSigmaBendingZ(Force1D force1D)
    {
      var tension = force1D.Mz / CroSec.Welz_y_pos;
      var compression = force1D.Mz / CroSec.Welz_y_neg;
      return (tension, compression);
    }

    /// <summary>
    /// Three ranges of the bending slenderness: up to pLambdaB the full F/factor; between pLambdaB
    /// and eLambdaB a linear drop to 0.6·F/factor; beyond eLambdaB the elastic value F/(2.17·λb²).
    /// For example, λb equal to eLambdaB gives factor 2.17 and 0.6·F/2.17 from the middle branch.
    /// </summary>
    protected virtual double GetFBending(double lambdaB, double pLambdaB, double eLambdaB)
    {
      var factor = 1.5 + (2.0 / 3.0) * Math.Pow(lambdaB / eLambdaB, 2);

      if (lambdaB < pLambdaB)
      {
        return material.F / factor;
      }
      else if (lambdaB < eLambdaB)
      {
        return (1 - 0.4 * (lambdaB - pLambdaB) / (eLambdaB - pLambdaB)) * material.F / factor;
      }
      else
      {
        return 1.0 / (lambdaB * lambdaB) * (material.F / 2.17);
      }
    }

    /// <summary>
    /// Von Mises stress with normal stress sigmaNx + sigmaBx and the larger of the two shear
    /// magnitudes; the two shears are not added.
    /// </summary>
    protected virtual double GetEquivalentStress(
        double sigmaNx, double sigmaBx,
        double sigmaShearZ, double sigmaShearY)
    {
      var maxShear = Math.Max(Math.Abs(sigmaShearY), Math.Abs(sigmaShearZ));
      return Math.Sqrt(Math.Pow(sigmaNx + sigmaBx, 2) + 3 * Math.Pow(maxShear, 2));
    }

    #endregion
  }


  #endregion

  #region builder

  /// <summary>
  /// Implements AIJ 2017 steel checker plugin for beam elements
  /// </summary>
  [System.Serializable]
  [System.Runtime.Serialization.DataContract]
  public class AIJ_Beam_CheckerBuilder : CheckerBuilderElement1D, System.Runtime.Serialization.ISerializable
  {
    /// <summary>
    /// Material safety factor, read from the "gammaM" parameter (default 1) or passed to the direct
    /// constructor.
    /// </summary>
    protected double gammaM_;
    public double gammaM { get { return gammaM_; } }

    /// <summary>
    /// Moment modification factors indexed by element index; see AijElement1DCheck.C for how
    /// out-of-range indices are resolved.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    public List<double> C_ { get; protected set; } = new List<double> { 1 };


    /// <summary>
    /// Plugin path: keys "gammaM" and "C" must match those in
    /// AIJ_Beam_CheckerPlugin.DefaultParameters. A missing "C" falls back to 3.0, which makes the
    /// computed C win in GetBaseCalcDetailsElement.
    /// </summary>
    public AIJ_Beam_CheckerBuilder(CheckerBuilder_Params baseParameters, PluginParameters pluginParameters) :
      base(baseParameters, pluginParameters)
    {
      this.gammaM_ = pluginParameters.Get<double>("gammaM", 1);

      C_ = pluginParameters.Get<List<double>>("C", new List<double> { 3.0 });
    }

    /// <summary>
    /// Direct construction; a null cElements gives C = 1.0, which is used as-is for every element.
    /// </summary>
    public AIJ_Beam_CheckerBuilder(
      int nSamples, double maxDistance,                 // useful for 1D only
      string loadCaseCombinationName,                   // important for results - restrict calculation to one load case
      List<string> elemIds = null,                      // ids of elements that are checked
      List<Guid> elemGuids = null,                      // guids of elements that are checked
      Color? color = null,                              // color for visualisation

      double gammaM = 1.0,                              // plugin specific: combination factor is constant
      List<double> cElements = null
      ) :
      base(new CheckerBuilder_Params(loadCaseCombinationName, elemIds, elemGuids, color),
          nSamples, maxDistance)
    {
      this.gammaM_ = gammaM;

      C_ = cElements == null ? new List<double>() { 1.0 } : cElements;
    }

    /// <summary>
    /// Restores the builder from serialized data; the keys "gammaM" and "C" must match those
    /// written in GetObjectData.
    /// </summary>
    protected AIJ_Beam_CheckerBuilder(
#pragma warning disable 0628
    SerializationInfo info, StreamingContext context) : base(info, context)
    {
      this.gammaM_ = info.GetDouble("gammaM");
      C_ = (List<double>)info.GetValue(
        "C",
        typeof(List<double>));
    }
#pragma warning restore 0628

    /// <summary>
    /// Chooses the checker by the runtime cross-section type. Any other section type returns null,
    /// so callers get no checker for it.
    /// </summary>
    public override CheckElement1D Build(CroSec crosec)
    {
      switch (crosec)
      {
        case CroSec_Box crosec_box:
          return new AIJ_Box(this, crosec_box);
        case CroSec_Circle crosec_circle:
          return new AIJ_Circle(this, crosec_circle);
        case CroSec_T crosec_t:
          return new AIJ_TProfile(this, crosec_t);
        case CroSec_I crosec_i:
          return new AIJ_IProfile(this, crosec_i);
        default:
          return null;
      }
    }

    public override void GetObjectData
    (SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("gammaM", this.gammaM_);
      info.AddValue("C", C_);
    }

    public override string ToString()
    {
      var strs = base.ToString();
      // An empty combination name is shown as "all". gammaM is printed with two decimals in
      // invariant culture, and each C factor on its own line with its index.
      var lccStr = (this.LCCombiName == "") ? "all" : this.LCCombiName;
      strs += "AIJ(steel): LCC:" + lccStr + "; gammaM:" + this.gammaM.ToString("F2", CultureInfo.InvariantCulture) + " \n";

      for (int idx = 0; idx < C_.Count; ++idx)
      {
        strs += string.Format("C[{0}]:{1} \n",idx , C_[idx].ToString());
      }

      return strs;
    }

    /// <summary>
    /// Accepts only materials whose family is "steel", ignoring case.
    /// </summary>
    public override bool Accept(CroSec crosec)
    {
      return crosec.material.family.ToLower() == "steel";
    }
  }

  /// <summary>
  /// Registers the checker under its name, version and identifier so the plugin host can find it
  /// and call CreateBuilder.
  /// </summary>
  [CheckerPlugin("AIJ",
                 "AIJ",
                 "1.0.0",
                 "F462D04B-156A-47DF-8F80-52247604C703",
                  Description = "Design checker according to AIJ - a Japanese design-code for steel structures")]
  public class AIJ_Beam_CheckerPlugin : CheckerPluginBase
  {
    /// <summary>
    /// Returns a PluginParameters_Base object that contains default values for the plugin
    /// </summary>
    public override PluginParameters DefaultParameters
    {
      get
      {
        PluginParametersElement1D pars = new PluginParametersElement1D();
        pars.AddParameter("gammaM", "gammaM", "Material safety factor", 1.0);
        // The default C list has a single 1.0, which applies to every element through the
        // last-entry fallback.
        pars.AddParameter("C", "C", "Bending moment modification factors: the vector components X, Y, Z correspond to Mx, My, Mz.", new List<double> { 1.0 });
        return pars;
      }
    }

    /// <summary>
    /// Returns Icon that represents plugin
    /// </summary>
    public override Bitmap Icon
    {
      get
      {
        return global::SynoRo.Properties.Resources.AIJ_Checker;
      }
    }

    /// <summary>
    /// Create an instance of the builder belonging to the plugin
    /// </summary>
    public override CheckerBuilder CreateBuilder(
        CheckerBuilder_Params baseParameters,           // default parameters from Quadaria
        PluginParameters pluginParameters)       // parameters passed in from grasshopper
    {
      return new AIJ_Beam_CheckerBuilder(baseParameters, pluginParameters);
    }

    public override CheckerPluginMaterialCategory MaterialCategory
    {
      get
      {
        return CheckerPluginMaterialCategory.Steel;
      }
    }
  }
  #endregion

  #region box

  /// <summary>
  /// Box sections: shear uses the two webs or the two flanges, including their rounded corners, and
  /// bending strength is ft with no lateral buckling reduction.
  /// </summary>
  [System.Serializable]
  public class AIJ_Box : AijElement1DCheck
  {
    protected CroSec_Box croSec;

    protected override CroSec_Beam CroSec => croSec;

    public AIJ_Box(AIJ_Beam_CheckerBuilder builder, CroSec_Box croSec) : base(builder, croSec)
    {
      this.croSec = croSec;
    }
    protected override double GetSigmaShearZ(Force1D force1D)
    {
      return SigmaShearZ(croSec, force1D);
    }

    protected override double GetSigmaShearY(Force1D force1D)
    {
      return SigmaShearY(croSec, force1D);
    }

    protected override double GetFBending(double lambdaB, double pLambdaB, double eLambdaB)
    {
      return FBending(material);
    }

    /// <summary>
    /// Shear area of the two webs: each is a straight part of thickness t over height − 2r, plus a
    /// quarter-ring corner term π·t·(2r − t)/4.
    /// </summary>
    public static double SigmaShearZ(CroSec_Box croSec, Force1D force1D)
    {
      double area = 2.0 * ((croSec.w_thick * (croSec._height - 2.0 * croSec.fillet_r)) +
                           (Math.PI * croSec.w_thick * ((2.0 * croSec.fillet_r) - croSec.w_thick) / 4.0));
      return force1D.VzAbs / area;
    }

    /// <summary>
    /// Shear area of the two flanges, built like the web area but using each flange's own width and
    /// thickness.
    /// </summary>
    public static double SigmaShearY(CroSec_Box croSec, Force1D force1D)
    {
      double areaUpperFlange = (croSec.uf_thick * (croSec.uf_width - (2.0 * croSec.fillet_r))) +
                               (Math.PI * croSec.uf_thick * ((2.0 * croSec.fillet_r) - croSec.uf_thick) / 4.0);

      double areaLowerFlange = (croSec.lf_thick * (croSec.lf_width - (2.0 * croSec.fillet_r))) +
                           (Math.PI * croSec.lf_thick * ((2.0 * croSec.fillet_r) - croSec.lf_thick) / 4.0);

      double area = areaUpperFlange + areaLowerFlange;
      return force1D.VyAbs / area;
    }

    /// <summary>
    /// Returns ft whatever the slenderness arguments are; GetCalcDetailsElement still multiplies it
    /// by StrengthMultiplier.
    /// </summary>
    public static double FBending(AIJ_2017_Steel material)
    {
      return material.ft;
    }
  }

  #endregion

  #region circle

  /// <summary>
  /// Circular sections: shear uses the tube peak of twice the mean shear, and bending uses the
  /// resultant moment about the Y axis only.
  /// </summary>
  [System.Serializable]
  public class AIJ_Circle : AijElement1DCheck
  {
    protected CroSec_Circle croSec;
    protected override CroSec_Beam CroSec => croSec;

    public AIJ_Circle(AIJ_Beam_CheckerBuilder builder, CroSec_Circle croSec) : base(builder, croSec)
    {
      this.croSec = croSec;
    }

    protected override double GetSigmaShearZ(Force1D force1D)
    {
      return SigmaShearZ(croSec, force1D);
    }

    protected override double GetSigmaShearY(Force1D force1D)
    {
      return SigmaShearY(croSec, force1D);
    }

    protected override (double, double) GetSigmaBendingY(Force1D force1D)
    {
      return SigmaBendingY(croSec, force1D);
    }

    protected override (double, double) GetSigmaBendingZ(Force1D force1D)
    {
      return SigmaBendingZ(croSec, force1D);
    }

    protected override double GetFBending(double lambdaB, double pLambdaB, double eLambdaB)
    {
      return GetFBending(croSec, lambdaB, pLambdaB, eLambdaB, material);
    }

    protected override double GetEquivalentStress(
        double sigmaNx, double sigmaBx,
        double sigmaShearZ, double sigmaShearY)
    {
      return EquivalentStressSigmaXShear(sigmaNx, sigmaBx, sigmaShearZ, sigmaShearY);
    }

    public static double SigmaShearZ(CroSec_Circle croSec, Force1D force1D)
    {
      return 2.0 * force1D.VzAbs / croSec.A;
    }

    public static double SigmaShearY(CroSec_Circle croSec, Force1D force1D)
    {
      return 2.0 * force1D.VyAbs / croSec.A;
    }

    /// <summary>
    /// Uses the resultant sqrt(My² + Mz²), so both values are non-negative. SigmaBendingZ returns
    /// zeros so that the resultant is not counted a second time about Z.
    /// </summary>
    public static (double, double) SigmaBendingY(CroSec_Circle croSec, Force1D force1D)
    {
      // based on netz_y_pos = netz_y_neg
      double tension = Math.Sqrt(force1D.My * force1D.My + force1D.Mz * force1D.Mz);
      return (tension / croSec.Wely_z_pos, tension / croSec.Wely_z_neg);
    }

    public static (double, double) SigmaBendingZ(CroSec_Circle croSec, Force1D force1D)
    {
      return (0.0, 0.0);
    }

    /// <summary>
    /// Returns ft, ignoring slenderness and the cross-section arguments.
    /// </summary>
    public static double GetFBending(CroSec_Circle croSec, double lambdaB, double pLambdaB, double eLambdaB, AIJ_2017_Steel material)
    {
      return material.ft;
    }

    /// <summary>
    /// Combines the two shear components as a vector sum before taking the von Mises value with
    /// sigmaNx.
    /// </summary>
    public static double EquivalentStressSigmaXShear(
        double sigmaNx, double sigmaBx,
        double sigmaShearZ, double sigmaShearY)
    {
      var sigma1 = Math.Sqrt(Math.Pow(sigmaShearY, 2) + Math.Pow(sigmaShearZ, 2));
      return Math.Sqrt(Math.Pow(sigmaNx, 2) + 3.0 * Math.Pow(sigma1, 2));
    }
  }
  #endregion

  #region i-profile

  /// <summary>
  /// I-sections: web shear over the clear web depth, flange shear from both flanges, and the
  /// equivalent stress checked at two points of the section.
  /// </summary>
  [System.Serializable]
  public class AIJ_IProfile : AijElement1DCheck
  {
    protected CroSec_I croSec;
    protected override CroSec_Beam CroSec => croSec;

    public AIJ_IProfile(AIJ_Beam_CheckerBuilder builder, CroSec_I croSec) : base(builder, croSec)
    {
      this.croSec = croSec;
    }
    protected override double GetSigmaShearZ(Force1D force1D)
    {
      return SigmaShearZ(croSec, force1D);
    }

    protected override double GetSigmaShearY(Force1D force1D)
    {
      return SigmaShearY(croSec, force1D);
    }

    protected override double GetEquivalentStress(
        double sigmaNx, double sigmaBx,
        double sigmaShearZ, double sigmaShearY)
    {
      return EquivalentStressSigmaXShear(croSec, sigmaNx, sigmaBx, sigmaShearZ, sigmaShearY);
    }

    public static double SigmaShearZ(CroSec_I croSec, Force1D force1D)
    {
      // Web area between the flanges: web thickness times (height − upper and lower flange
      // thickness).
      double area = croSec.w_thick * (croSec._height - croSec.uf_thick - croSec.lf_thick);
      return force1D.VzAbs / area;
    }

    public static double SigmaShearY(CroSec_I croSec, Force1D force1D)
    {
      // Both flange areas divided by 1.5, so the result is 1.5 times the mean flange shear.
      double area = (croSec.uf_thick * croSec.uf_width + croSec.lf_thick * croSec.lf_width) / 1.5;
      return force1D.VyAbs / area;
    }

    /// <summary>
    /// Checks the web-to-flange junction, where bending is scaled by the clear web depth over
    /// height and combined with web shear, and the outer fibre, where full bending is combined with
    /// flange shear. The larger result is returned. For example, a height of 300 with 15-thick
    /// flanges scales bending by 270/300 = 0.9.
    /// </summary>
    public static double EquivalentStressSigmaXShear(CroSec_I croSec, double sigmaNx, double sigmaBx,
        double sigmaShearZ, double sigmaShearY)
    {
      double sigmaFlange = sigmaBx * (croSec._height - croSec.uf_thick - croSec.lf_thick) / croSec._height;
      var tensionLeft = Math.Sqrt(
        Math.Pow(sigmaNx + sigmaFlange, 2) +
        3.0 * Math.Pow(sigmaShearZ, 2)
      );
      var tensionRight = Math.Sqrt(
        Math.Pow(sigmaNx + sigmaBx, 2) +
        3.0 * Math.Pow(sigmaShearY, 2)
      );

      return Math.Max(tensionLeft, tensionRight);
    }
  }

  #endregion

  #region t-profile

  /// <summary>
  /// T-sections: only the shear areas differ from the generic check; bending and equivalent stress
  /// use the base formulas.
  /// </summary>
  [System.Serializable]
  public class AIJ_TProfile : AijElement1DCheck
  {
    protected CroSec_T croSec;

    protected override CroSec_Beam CroSec => croSec;

    public AIJ_TProfile(AIJ_Beam_CheckerBuilder builder, CroSec_T croSec) : base(builder, croSec)
    {
      this.croSec = croSec;
    }

    protected override double GetSigmaShearZ(Force1D force1D)
    {
      return SigmaShearZ(croSec, force1D);
    }

    protected override double GetSigmaShearY(Force1D force1D)
    {
      return SigmaShearY(croSec, force1D);
    }

    public static double SigmaShearZ(CroSec_T croSec, Force1D force1D)
    {
      // Web area below the flange: web thickness times (height − flange thickness).
      double area = croSec.w_thick * (croSec._height - croSec.uf_thick);
      return force1D.VzAbs / area;
    }

    public static double SigmaShearY(CroSec_T croSec, Force1D force1D)
    {
      // Single flange area divided by 1.5, giving 1.5 times the mean flange shear.
      double area = croSec.uf_thick * croSec.uf_width / 1.5;
      return force1D.VyAbs / area;
    }
  }

  #endregion
}
