/*
 * Runs the EC3 checks for sections with a C profile on top of the shared Ec3Element1DCheck logic.
 * The constructor stores the section and at once fills the shear areas and imperfection factors,
 * which the shear-resistance methods then read. Classification looks at the web and at each flange
 * separately. The shear resistances depend on that class and on the torsional utilization, and the
 * stability check adds a lateral-torsional buckling ratio and a general-stability value.
 */
using System;

using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Results;
using Quadaria.Materials;
using Quadaria.Geometry;

namespace Quadaria.CroSecChecker
{
  /// <summary>
  /// Class performing EC3 checks for the sections of an element with a C-profile.
  /// </summary>
  [Serializable]
  public class EC3_CProfile : Ec3Element1DCheck
  {
    protected CroSec_C croSec;
    protected override CroSec_Beam CroSec => croSec;

    #region public methods
    /// <summary>
    /// Initialize Eurocode 3 cross-section check class info.
    /// </summary>
    /// <param name="builder">Builder holding the check parameters</param>
    /// <param name="croSec">C cross-section object</param>
    public EC3_CProfile(
      EC3_Beam_CheckerBuilder builder,
      CroSec_C croSec)
      : base(builder, croSec)
    {
      this.croSec = croSec;
      calculateProperties();
    }

    protected override void calculateProperties()
    {
      // Calculate shear areas:
      double Uf_web_min = croSec.uf_thick * croSec.uf_width;
      // Flange areas use the full flange width times thickness, and Web_Flange is the clear web
      // between the flanges; for example, height 200, flanges 10 thick each and web 6 give (200 -
      // 20) * 6 = 1080.
      double Lf_web_min = croSec.lf_thick * croSec.lf_width;
      double Web_Flange = (croSec._height - croSec.uf_thick - croSec.lf_thick) * croSec.w_thick;
      // Rolled sections take the flanges as the y shear area, and the rest plus a fillet allowance
      // as the z shear area. Other production types split the area into clear web (z) and
      // everything else (y).
      if (croSec.product == CroSec_Beam.Production.rolled)
      {
        Avy = Uf_web_min + Lf_web_min;
        Avz = croSec.A - Uf_web_min - Lf_web_min + (croSec.w_thick + croSec.fillet_r)
          * ((croSec.uf_thick + croSec.lf_thick) * .5);
      }
      else
      {
        Avy = croSec.A - Web_Flange;
        Avz = Web_Flange;
      }
      // Calculate imperfection factor for lateral-torsional buckling:
      AlphaLt = 0.76;
      // Here the imperfection factors are constants that do not depend on the production type,
      // unlike in the box and circle checks.
      AlphaY = 0.49;
      AlphaZ = 0.49;
    }

    protected override int GetCsClass(
      Force1D force1D,
      EC3_2014_Steel material)
    {
      // Nx and My are taken into account according EC 3-1-1 chapter 5.5.2 (9) and table 5.2 pages 25-27.
      double NEd = force1D.Nx;
      double MyEd = force1D.My;
      double MzEd = force1D.Mz;
      double A = croSec.A;
      double Wy = croSec.Iyy;
      double Wz = croSec.Izz;
      double zs = croSec.zs;
      double ys = croSec.Ys;

      // Web edge stresses sit at the inner faces of the flanges, zs - uf_thick above and height -
      // lf_thick - zs below. Each combines N/A with My scaled by that distance, and the My term
      // enters with opposite signs at the two ends.
      double upper_stress = NEd / A + MyEd / Wy * (zs - croSec.uf_thick);
      double lower_stress = NEd / A - MyEd / Wy * (croSec._height - croSec.lf_thick - zs);

      int web_class = 0;
      if (croSec.w_thick > 0.0)
      {
        // The web counts as supported at both ends, with slenderness equal to clear web height
        // over thickness; for example, (200 - 10 - 10) / 6 = 30.
        double doubly_supported = (croSec._height - croSec.uf_thick - croSec.lf_thick) / croSec.w_thick;
        web_class = CroSecClassDoubleSupport(upper_stress, lower_stress, doubly_supported, material);
      }

      // Flange stresses are taken at flange mid-thickness, at the free tip (width - ys) and at the
      // web (w_thick - ys). Each flange is then classed as an outstand supported only at the web,
      // with ratio (width - w_thick) / thickness.
      upper_stress = NEd / A + MyEd / Wy * (zs - 0.5 * croSec.uf_thick) + Math.Abs(MzEd) / Wz * (croSec.uf_width - ys);
      lower_stress = NEd / A + MyEd / Wy * (zs - 0.5 * croSec.uf_thick) + Math.Abs(MzEd) / Wz * (croSec.w_thick - ys);
      int upper_flange_class = 0;
      if (croSec.uf_thick > 0.0)
      {
        double outstand_flange = (croSec.uf_width - croSec.w_thick) / croSec.uf_thick;
        upper_flange_class = CroSecClassSingleSupport(upper_stress, lower_stress, outstand_flange, material);
      }

      upper_stress = NEd / A - MyEd / Wy * (croSec._height - zs - 0.5 * croSec.lf_thick) + Math.Abs(MzEd) / Wz * (croSec.lf_width - ys);
      lower_stress = NEd / A - MyEd / Wy * (croSec._height - zs - 0.5 * croSec.lf_thick) + Math.Abs(MzEd) / Wz * (croSec.w_thick - ys);
      int lower_flange_class = 0;
      if (croSec.lf_thick > 0.0)
      {
        double outstand_flange = (croSec.lf_width - croSec.w_thick) / croSec.lf_thick;
        lower_flange_class = CroSecClassSingleSupport(upper_stress, lower_stress, outstand_flange, material);
      }
      // The worst part governs. A part with zero thickness keeps class 0 and so never governs.
      return Math.Max(web_class, Math.Max(upper_flange_class, lower_flange_class));
    }

    #endregion
    #region protected UtilityFunktions

    /// <summary>
    /// Calculate plastic shear resistance Vz,Rd according EN 1993-1-1 6.2.6
    /// </summary>
    /// <param name="force1D">Truss forces</param>
    /// <param name="csClass">Cross-section classydication</param>
    /// <param name="material">Material class</param>
    /// <returns>Plastic shear resistance Vz,Rd</returns>
    protected override double GetVZrd(
      Force1D force1D,
      int csClass,
      EC3_2014_Steel material)
    {
      if (croSec == null)
        throw new System.InvalidOperationException("No valid CroSec class.");

      // Torsionsausnutzung
      double UtilTors = UtilTorsion(force1D, material);
      double VzRd;
      switch (csClass)
      {
        case 1:
        case 2:
          {
            VzRd = Avz * material.fyd(gammaM0) / Math.Sqrt(3);
            // For classes 1 and 2, a torsion utilization below 1 reduces the plastic value by
            // sqrt(1 - UtilTors); for example, 0.36 gives a factor of 0.8. At 1 or above, the
            // unreduced value is returned.
            if (UtilTors < 1.0)
              VzRd *= Math.Sqrt(1.0 - UtilTors);
            break;
          }
        case 3:
        case 4:
          {
            // Classes 3 and 4 take the clear web area times fyd / sqrt(3) and apply no torsion
            // reduction.
            VzRd = croSec.w_thick * (croSec._height - croSec.uf_thick - croSec.lf_thick) *
              material.fyd(gammaM0) / Math.Sqrt(3);
            break;
          }
        default:
          throw new System.InvalidOperationException("No valid CroSec class.");
      }
      return VzRd;
    }
    /// <summary>
    /// Calculate plastic shear resistance Vy,Rd according EN 1993-1-1 6.2.6
    /// </summary>
    /// <param name="force1D">Truss forces</param>
    /// <param name="csClass">Cross-section classydication</param>
    /// <param name="material">Material class</param>
    /// <returns>Plastic shear resistance Vy,Rd</returns>
    protected override double GetVYrd(
      Force1D force1D,
      int csClass,
      EC3_2014_Steel material)
    {
      if (croSec == null)
        throw new System.InvalidOperationException("No valid CroSec class.");

      // Torsionsausnutzung
      double UtilTors = UtilTorsion(force1D, material);
      double VyRd;
      switch (csClass)
      {
        case 1:
        case 2:
          {
            VyRd = Avy * material.fyd(gammaM0) / Math.Sqrt(3);
            if (UtilTors < 1.0)
              VyRd *= Math.Sqrt(1.0 - UtilTors);
            break;
          }
        case 3:
        case 4:
          {
            // For classes 3 and 4, the resistance is the shear that brings the elastic stress V *
            // Sz / (Izz * t) to fyd / sqrt(3), where t is the sum of the flange thicknesses.
            VyRd = material.fyd(gammaM0) / Math.Sqrt(3) * (croSec.Izz * (croSec.uf_thick + croSec.lf_thick) / croSec.Sz);
            break;
          }
        default:
          throw new System.InvalidOperationException("No valid CroSec class.");
      }
      return VyRd;
    }

    protected override double UtilTorsion(
      Force1D force1D,
      EC3_2014_Steel material)
    {
      // Calculate torsional loads: Eurocode EN-1993-1-1 chapter 6.2.6
      // https://stahlbau-wiki.kit.edu/76.php

      // Torsional flow stress tauT,max.
      double tauT = GetTauTEd(force1D);
      if (material.fyk == 0)
        return double.MaxValue;
      // The torsional limit is 1.25 times fyk / sqrt(3), divided by the material's own gammaM0.
      // For example, fyk 235 and gammaM0 1.0 give about 169.6, so a tauT of 84.8 yields 0.5. A
      // zero fyk returns MaxValue instead of dividing by zero.
      return tauT / (1.25 * (material.fyk / Math.Sqrt(3)) / material.gammaM0);
    }

    protected override (
    EC3CalcDetailsElement1DSection,
    Vector3,
    Vector3)
      StabilityCheck(
      Force1D force1D,
      EC3CalcDetailsElement1DSection EC3details,
      int csClass,
      bool isTorsionallyFlexible = true)
    {
      Vector3 BendingStabilityY = new Vector3();
      Vector3 BendingStabilityZ = new Vector3();

      // Calculate lateral-torsional buckling factor: EN-1993-1-1 chapter 6.3.2.1 (3)

      EC3details.ChiLTMod = GetChiLTmod(EC3details.LambdaLTBar, EC3details.lkLT, EC3details.psiY);

      {
        // Fundamental lateral torsional buckling factor:

        double MyRd = EC3details.ChiLTMod * EC3details.MyRd * gammaM0 / gammaM1;
        // MyRd from the details is rescaled from gammaM0 to gammaM1 and reduced by ChiLTMod. A NaN
        // ratio, such as 0 / 0, is stored as 0.
        double util_LTB = force1D.MyAbs / MyRd;
        EC3details.UtilMyLTB = double.IsNaN(util_LTB) ? 0.0 : util_LTB;
        // Evaluate general stability
        double generalMyUtil = GeneralStabilityUtilizationNaumes(force1D, EC3details);
        // The general-stability value is written only into the Y component of both returned
        // vectors, while the lateral-torsional ratio stays in the details object.
        BendingStabilityY.Y = double.IsNaN(generalMyUtil) ? 0.0 : generalMyUtil;
        BendingStabilityZ.Y = double.IsNaN(generalMyUtil) ? 0.0 : generalMyUtil;
      }
      return (EC3details, BendingStabilityY, BendingStabilityZ);
    }

    #endregion
  }
}
