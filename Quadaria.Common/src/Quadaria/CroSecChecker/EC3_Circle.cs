/*
 * Runs the EC3 checks for circular sections on top of Ec3Element1DCheck. Classification depends
 * only on the height-to-thickness ratio. Both shear areas are equal, so the y resistance reuses
 * the z one. CheckSection runs the cross-section check first, and the stability check only when
 * buckling is allowed and the compression ratio reaches the limit. Lateral-torsional buckling
 * applies no reduction.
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
  [Serializable]
  public class EC3_Circle : Ec3Element1DCheck
  {
    protected CroSec_Circle croSec;
    protected override CroSec_Beam CroSec => croSec;

    #region public methods
    /// <summary>
    /// Constructor.
    /// </summary>
    public EC3_Circle(
      EC3_Beam_CheckerBuilder builder,
      CroSec_Circle croSec)
      : base(builder, croSec )
    {
      this.croSec = croSec;
      calculateProperties();
    }

    protected override int GetCsClass(Force1D force1D, EC3_2014_Steel material)
    {
      //Berechnung EN1993-1-1 5.5 und Tabelle 5.2.
      double eps = material.epsilon();
      // The class ignores the forces: the ratio is compared with 50, 70 and 90 times epsilon
      // squared. For example, epsilon 0.92 gives limits of about 42.3, 59.2 and 76.2, so a ratio
      // of 60 is class 3.
      double t2r = croSec.getHeight() / croSec.thick;

      int web_class;
      if (t2r < 50.0 * eps * eps) web_class = 1;
      else if (t2r < 70.0 * eps * eps) web_class = 2;
      else if (t2r < 90.0 * eps * eps) web_class = 3;
      else web_class = 4;

      return web_class;
    }

    protected override void calculateProperties()
    {
      // Both shear areas are 2A/pi; for example, A = 1000 gives about 636.6.
      Avy = (2.0 * croSec.A) / Math.PI;
      Avz = 2.0 * croSec.A / Math.PI; ;

      // A wall at least half the height leaves no hole (the Max also catches a negative value) and
      // takes 0.49 whatever the production type. Otherwise the production type decides, with 0.34
      // for types not listed.
      if (Math.Max(croSec.getHeight() - 2.0 * croSec.thick, 0) == 0.0)
      {
        AlphaY = 0.49;
        AlphaZ = 0.49;
      }
      else if (croSec.product == CroSec_Beam.Production.hot_finished || croSec.product == CroSec_Beam.Production.rolled)
      {
        AlphaY = 0.21;
        AlphaZ = 0.21;
      }
      else if (croSec.product == CroSec_Beam.Production.cold_formed)
      {
        AlphaY = 0.49;
        AlphaZ = 0.49;
      }
      else
      {
        AlphaY = 0.34;
        AlphaZ = 0.34;
      }
    }

    protected override UtilizationResults_Item CheckSection(
      Force1D force1D,
      LoadCase loadCase,
      EC3CalcDetailsElement1D calcDetails,
      int elemInd,
      bool withDetails,
      bool isTorsionallyFlexible,
      bool canBuckle)
    {
      // Check beam cross-section.
      EC3CalcDetailsElement1DSection EC3details = CroSecCheck(force1D, calcDetails, elemInd, withDetails);

      // Check beam stability.
      UtilizationResults_Item result;
      // Stability is skipped when buckling is disabled or NxMod / NRd stays below LimitRatio_Nneg.
      // In that case the overload without stability vectors builds the result.
      if (!canBuckle || force1D.NxMod / EC3details.NRd < LimitRatio_Nneg) // no relevant compression, no stability check required
      {
        result = GetUtilizationResultsItem(
          EC3details.UtilizationBendingCroSec,
          EC3details.UtilizationShearCroSec,
          EC3details,
          elemInd,
          withDetails,
          loadCase);
      }
      else // compression 
      {
        (EC3CalcDetailsElement1DSection, Vector3, Vector3) EC3Utilizations = StabilityCheck(force1D, EC3details, EC3details.csClass, true);

        // The stability check always runs with isTorsionallyFlexible true here, whatever the
        // argument, and the details object it returns is passed on to the result.
        result = GetUtilizationResultsItem(
          EC3details.UtilizationBendingCroSec,
          EC3details.UtilizationShearCroSec,
          EC3Utilizations.Item2,
          EC3Utilizations.Item3,
          EC3Utilizations.Item1,
          elemInd,
          withDetails,
          loadCase);
      }
      // fill the remaining stress values in the results
      result.SetStresses(CroSec.Stresses(force1D.N, force1D.M));
      // In both branches the result now carries the stresses that CroSec.Stresses gives for N and
      // M.
      return result;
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
    protected override double GetVZrd(Force1D force1D, int csClass, EC3_2014_Steel material)
    {
      if (croSec == null)
        throw new System.InvalidOperationException("No valid CroSec class.");

      // Torsionsausnutzung
      double UtilTors = UtilTorsion(force1D, material);
      double VzRd = 0.0;
      switch (csClass)
      {
        case 1:
        case 2:
          {
            // For classes 1 and 2, a torsion utilization below 1 reduces the resistance by sqrt(1
            // - UtilTors).
            VzRd = Avz * material.fyd(gammaM0) / Math.Sqrt(3);
            if (UtilTors < 1.0)
              VzRd = Math.Sqrt(1.0 - UtilTors) * VzRd;
            break;
          }
        case 3:
        case 4:
          {
            // Classes 3 and 4 use the same shear area, but without the torsion reduction.
            VzRd = Avz * material.fyd(gammaM0) / Math.Sqrt(3);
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
    protected override double GetVYrd(Force1D force1D, int csClass, EC3_2014_Steel material)
    {
      // Avy equals Avz, so the z resistance serves for y too.
      return GetVZrd(force1D, csClass, material);
    }
    /// <summary>
    /// Calculate torsional utilisation according EN 1993-1-1
    /// </summary>
    /// <param name="force1D">Truss forces</param>
    /// <param name="material">Material class</param>
    /// <returns>Torsion utilisation</returns>
    protected override double UtilTorsion(
      Force1D force1D,
      EC3_2014_Steel material)
    {
      // Elastic torsional stress ratio.
      double UT;

      // Unlike the C-profile check, there is no 1.25 factor: fyk 235 with a material gammaM0 of
      // 1.0 gives a limit of about 135.7. A zero fyk yields MaxValue.
      double tauT = GetTauTEd(force1D);
      // Calculate torsional stress: Eurocode EN-1993-1-1 chapter 6.2.6
      // Torsional flow stress tauT,max.
      if (material.fyk == 0)
        UT = double.MaxValue;
      else
        UT = tauT / (material.fyk / Math.Sqrt(3) / material.gammaM0);
      return UT;
    }

    public double GetVplTrd(
      Force1D force1D,
      double Vrd,
      EC3_2014_Steel material)
    {
      // Calculate torsional loads: Eurocode EN-1993-1-1 chapter 6.2.7 (7)
      double UtilT = UtilTorsion(force1D, material);

      // Reduction factor taking torsion into account
      double VplTrd = 0.0;
      // Here a torsion utilization of 1 or more gives zero resistance rather than the unreduced
      // value; for example, 0.19 gives 0.9 * Vrd.
      if (UtilT < 1.0)
        VplTrd = Math.Sqrt(1.0 - UtilT) * Vrd;

      return VplTrd;
    }

    protected override UtilizationResults_Item GetUtilizationResultsItem(
      Vector3 BendingCroSec,
      Vector3 ShearCroSec,
      Vector3 BendingStabilityY,
      Vector3 BendingStabilityZ,
      EC3CalcDetailsElement1DSection calcDetailsElement1DSection,
      int elemIndex,
      bool withDetails,
      LoadCase loadCase)
    {
      UtilizationResults_Item result = new UtilizationResults_Item(elemIndex, withDetails, loadCase);
      // Bending utilization is the largest OneNorm among the cross-section vector and the two
      // stability vectors. The overall value is the larger of that and the shear vector's OneNorm.
      double BendingCroSecUtil = Math.Max(Math.Max(BendingStabilityY.OneNorm, BendingStabilityZ.OneNorm), BendingCroSec.OneNorm);
      // Shear vector components map X to torsion, Y to Vy and Z to Vz.
      result.util_Vy = ShearCroSec.Y;
      result.util_Vz = ShearCroSec.Z;
      result.util_Mt = ShearCroSec.X;
      // Normal-force utilization takes the largest X component of the three bending vectors, while
      // My and Mz come from the cross-section vector only.
      result.util_N = Math.Max(Math.Max(BendingStabilityY.X, BendingStabilityZ.X), BendingCroSec.X);
      result.util_My = BendingCroSec.Y;
      result.util_Mz = BendingCroSec.Z;
      result.util = Math.Max(BendingCroSecUtil, ShearCroSec.OneNorm);
      if (withDetails)
        result.details = calcDetailsElement1DSection.GetDetailsAsString(elemIndex);
      return result;
    }

    /// <summary>
    /// Modified reduction factor for lateral-torsional buckling; no reduction for this cross-section.
    /// </summary>
    protected virtual double GetChiLTmod(
      double lamLTbar,
      double lkLT,
      double psiY,
      bool canBuckle = true)
    {
      // Returning 1.0 means lateral-torsional buckling applies no reduction; subclasses may
      // override this.
      return 1.0;
    }

    #endregion
  }
}
