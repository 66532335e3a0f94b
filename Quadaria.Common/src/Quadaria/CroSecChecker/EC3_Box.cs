using Quadaria.CrossSections;
using Quadaria.Results;
using System;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Geometry;

namespace Quadaria.CroSecChecker
{
  [Serializable]
  public class EC3_Box : Ec3Element1DCheck
  {
    protected readonly CroSec_Box croSec_;
    protected override CroSec_Beam CroSec => croSec_;

    #region public methods
    /// <summary>
    /// Constructor.
    /// </summary>
    public EC3_Box(
      EC3_Beam_CheckerBuilder builder,
      CroSec_Box croSec)
      : base(builder, croSec )
    {
      this.croSec_ = croSec;
      calculateProperties();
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
      // The governing bending value is the largest of the cross-section check and the two
      // stability checks, each combined by one-norm.
      double BendingCroSecUtil = Math.Max(Math.Max(BendingStabilityY.OneNorm, BendingStabilityZ.OneNorm), BendingCroSec.OneNorm);
      result.util_Vy = ShearCroSec.Y;
      result.util_Vz = ShearCroSec.Z;
      // The X component of the shear vector holds the torsion utilisation.
      result.util_Mt = ShearCroSec.X;
      result.util_N = Math.Max(Math.Max(BendingStabilityY.X, BendingStabilityZ.X), BendingCroSec.X);
      result.util_My = BendingCroSec.Y;
      result.util_Mz = BendingCroSec.Z;
      // The overall utilisation is the larger of the bending and shear totals; they are not added
      // together.
      result.util = Math.Max(BendingCroSecUtil, ShearCroSec.OneNorm);
      if (withDetails)
        result.details = calcDetailsElement1DSection.GetDetailsAsString(elemIndex);
      return result;
    }

    #endregion
    #region protected methods

    /// <summary>
    /// Classydication calculation. EC 3-1-1 chapter 5.5.
    /// </summary>
    /// <param name="force1D">Truss forces</param>
    /// <param name="material">Material class</param>
    /// <returns>The cross-section classydication</returns>
    protected override int GetCsClass(Force1D force1D, EC3_2014_Steel material)
    {
      // Normal force N and bending moments My and Mz are taken into account.

      //Classydication regarding normal stress u_min, u_max.
      double u_min = force1D.Nx / croSec_.A + force1D.My / croSec_.Iyy * (croSec_.zs - croSec_.uf_thick - croSec_.fillet_r) + 
        Math.Abs(force1D.Mz) / croSec_.Izz * (0.5 * croSec_.uf_width);
      // u_min and u_max are the normal stresses at the two ends of the web, measured inside the
      // flanges and the fillet. Mz is taken by magnitude, so both signs of Mz give the same
      // result.
      double u_max = force1D.Nx / croSec_.A - force1D.My / croSec_.Iyy * (croSec_._height - croSec_.lf_thick - 
        croSec_.fillet_r - croSec_.zs) + Math.Abs(force1D.Mz) / croSec_.Izz * (0.5 * croSec_.uf_width);

      int web_class = 0;
      // A thickness of zero skips the web and leaves its class at 0, which then never governs the
      // maximum.
      if (croSec_.w_thick > 0.0)
      {
        double doubly_supported = (croSec_._height - 2.0 * croSec_.fillet_r) / croSec_.w_thick;
        web_class = CroSecClassDoubleSupport(u_min, u_max, doubly_supported, material);
      }

      // The flange stresses use the fibre at the centroid offset zs, and ±Mz at the flange edges
      // inside the webs.
      u_min = force1D.Nx / croSec_.A + force1D.My / croSec_.Iyy * (croSec_.zs) + Math.Abs(force1D.Mz) / croSec_.Izz * (0.5 * croSec_.uf_width - croSec_.w_thick - croSec_.fillet_r);
      u_max = force1D.Nx / croSec_.A + force1D.My / croSec_.Iyy * (croSec_.zs) - Math.Abs(force1D.Mz) / croSec_.Izz * (0.5 * croSec_.uf_width - croSec_.w_thick - croSec_.fillet_r);
      int upper_flange_class = 0;
      if (croSec_.uf_thick > 0.0)
      {
        double outstand_flange = (croSec_.uf_width - 2.0 * croSec_.fillet_r) / croSec_.uf_thick;
        upper_flange_class = CroSecClassDoubleSupport(u_min, u_max, outstand_flange, material);
      }

      u_min = force1D.Nx / croSec_.A - force1D.My / croSec_.Iyy * (croSec_._height - croSec_.zs) + Math.Abs(force1D.Mz) / croSec_.Izz * (0.5 * croSec_.lf_width - croSec_.w_thick - croSec_.fillet_r);
      u_max = force1D.Nx / croSec_.A - force1D.My / croSec_.Iyy * (croSec_._height - croSec_.zs) - Math.Abs(force1D.Mz) / croSec_.Izz * (0.5 * croSec_.lf_width - croSec_.w_thick - croSec_.fillet_r);
      int lower_flange_class = 0;
      if (croSec_.lf_thick > 0.0)
      {
        double outstand_flange = (croSec_.lf_width - 2.0 * croSec_.fillet_r) / croSec_.lf_thick;
        lower_flange_class = CroSecClassDoubleSupport(u_min, u_max, outstand_flange, material);
      }

      // The section class is the worst of its parts; if every thickness is zero, the class is 0.
      return Math.Max(web_class, Math.Max(upper_flange_class, lower_flange_class));
    }

    protected override void calculateProperties()
    {
      // Replace fillets (half circle) by its bounding box. Calculate height of the web.
      double webHeight = croSec_._height - croSec_.lf_thick - croSec_.uf_thick;
      //calculate mean flange-width 
      double Width = (croSec_.lf_width + croSec_.uf_width) * .5;
      // tSteg is the length of the sloped web; for equal flange widths it equals webHeight.
      double tSteg = Math.Sqrt(Math.Pow((croSec_.lf_width - croSec_.uf_width) / 2.0, 2.0) + webHeight * webHeight);

      // Fillet corner radius (bending area)
      double rXY = croSec_.fillet_r1;

      // For rounded boxes, the area is split in proportion to height and width. For example, with
      // height 200 and width 100, Avz is 2/3 of A.
      if (croSec_.fillet_r > (1e-20))
      {
        Avz= croSec_.A * croSec_._height / (croSec_._height + Width);
        Avy= croSec_.A * Width / (croSec_._height + Width);
      }
      else
      {
        // Calculate effective shear area of cross-section.
        Avz= 2.0 * croSec_.w_thick * (tSteg + 0.5 * (croSec_.lf_thick + croSec_.uf_thick) - rXY);

        // Each flange counts its width minus the web thickness and the corner radius.
        Avy = croSec_.lf_thick * (croSec_.lf_width - croSec_.w_thick - rXY) + croSec_.uf_thick * (croSec_.uf_width - croSec_.w_thick - rXY);
      }

      // Calculate correction factor.
      if (croSec_.product == CroSec_Beam.Production.hot_finished)
      {
        // Imperfection factors: 0.21 for hot-finished, 0.49 for cold-formed, and 0.34 for any
        // other production.
        AlphaY = 0.21;
        AlphaZ = 0.21;
      }
      else if (croSec_.product == CroSec_Beam.Production.cold_formed)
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
      if (croSec_ == null)
        throw new System.InvalidOperationException("No valid CroSec class.");

      // Torsionsausnutzung
      double UtilTors = UtilTorsion(force1D, material);
      double VzRd = 0.0;
      switch (csClass)
      {
        case 1:
        case 2:
          {
            // This uses gammaM0, as does GetVYrd, so both shear directions apply the same
            // partial factor.
            VzRd = Avz * material.fyd(gammaM0) / Math.Sqrt(3);
            // Only torsion utilisation below 1 reduces the resistance; at 1 or above, the
            // unreduced value is kept.
            if (UtilTors < 1.0)
              VzRd = Math.Sqrt(1.0 - UtilTors) * VzRd;
            break;
          }
        case 3:
        case 4:
          {
            // Classes 3 and 4 use the elastic shear-flow resistance, with the two webs as
            // thickness.
            VzRd = material.fyd(gammaM0) / Math.Sqrt(3) * (croSec_.Iyy * (croSec_.w_thick * 2.0) / croSec_.Sy);
            break;
          }
        default:
          throw new System.InvalidOperationException("No valid CroSec class.");
      }
      return VzRd;
    }

    /// <summary>
    /// Calculate plastic shear resistance VLy,Rd according EN 1993-1-1 6.2.6
    /// Herleitung nach https://stahlbau-wiki.kit.edu/334.php ...
    /// </summary>
    /// <param name="force1D">Truss forces</param>
    /// <param name="csClass">Cross-section classydication</param>
    /// <param name="material">Material class</param>
    /// <returns>Plastic shear resistance Vy,Rd</returns>
    protected override double GetVYrd(Force1D force1D, int csClass, EC3_2014_Steel material)
    {
      if (croSec_ == null)
        throw new System.InvalidOperationException("No valid CroSec class.");

      // Torsionsausnutzung
      double UtilTors = UtilTorsion(force1D, material);
      double VyRd = 0.0;
      switch (csClass)
      {
        case 1:
        case 2:
          {
            VyRd = Avy * material.fyd(gammaM0) / Math.Sqrt(3);
            if (UtilTors < 1.0)
              VyRd = Math.Sqrt(1.0 - UtilTors) * VyRd;
            break;
          }
        case 3:
        case 4:
          {
            VyRd = material.fyd(gammaM0) / Math.Sqrt(3) * (croSec_.Izz * (croSec_.uf_thick + croSec_.lf_thick) / croSec_.Sz);
            break;
          }
        default:
          throw new System.InvalidOperationException("No valid CroSec class.");
      }
      return VyRd;
    }

    /// <summary> 
    /// Herleitung Schubspannung
    /// https://www.tt.bv.tum.de/wp-content/uploads/2016/12/TM_I-Uebung_12_Schubspannung_Duennwandige_Profile.pdf
    /// </summary>
    /// <param name="force1D">Truss forces</param>
    public virtual double GetTauVzEd(Force1D force1D)
    {
      // Both webs carry the vertical shear flow, hence the doubled web thickness.
      return (force1D.VzAbs * croSec_.Sy) / (croSec_.Iyy * (croSec_.w_thick * 2.0));
    }

    /// <summary>
    /// Herleitung Schubspannung
    /// https://www.tt.bv.tum.de/wp-content/uploads/2016/12/TM_I-Uebung_12_Schubspannung_Duennwandige_Profile.pdf
    /// </summary>
    /// <param name="force1D">Truss forces</param>
    public virtual double GetTauVyEd(Force1D force1D)
    {
      return (force1D.VyAbs * croSec_.Sz) / (croSec_.Izz * (croSec_.uf_thick + croSec_.lf_thick));
    }

    protected override double UtilTorsion(
      Force1D force1D,
      EC3_2014_Steel material)
    {
      // Elastic torsional stress ratio.
      double UT;
      double tauT = GetTauTEd(force1D);

      // Calculate torsional stress: Eurocode EN-1993-1-1 chapter 6.2.6
      // https://stahlbau-wiki.kit.edu/76.php
      // Torsional flow stress tauT,max.
      if (material.fyk == 0)
        UT = double.MaxValue;
      else
        UT = tauT / (material.fyk / Math.Sqrt(3) / material.gammaM0);
      return UT;
    }

    /// <summary>
    /// Calculate plastic shear resistance VplT,Rd regarding torsion according EN 1993-1-1 6.2.7 (7)
    /// </summary>
    /// <param name="force1D">Truss forces</param>
    /// <param name="Vrd">Shear resistance without torsion</param>
    /// <param name="material">Material class</param>
    /// <returns>Plastic shear resistance VplT,Rd regarding torsion according EN 1993-1-1 6.2.7 (7)</returns>
    public virtual double GetVplTrd(
      Force1D force1D,
      double Vrd,
      EC3_2014_Steel material)
    {
      // Calculate torsional loads: Eurocode EN-1993-1-1 chapter 6.2.7 (7)
      double UtilT = UtilTorsion(force1D, material);

      // Reduction factor taking torsion into account
      double VplTrd = 0.0;
      // When UtilT is 1 or more, the resistance is 0.
      if (UtilT < 1.0)
        VplTrd = Math.Sqrt(1.0 - UtilT) * Vrd;

      return VplTrd;
    }

    /// <summary>
    /// Modified reduction factor for lateral-torsional buckling; no reduction for this cross-section.
    /// </summary>
    public virtual double GetChiLTmod(
      double lamLTbar,
      double lkLT,
      double psiY,
      bool canBuckle = true)
    {
      // Always returns 1.0, so lateral-torsional buckling never reduces the bending resistance
      // here.
      return 1.0;
    }

    #endregion

  }
}
