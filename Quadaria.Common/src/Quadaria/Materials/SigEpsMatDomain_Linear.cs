using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Utilities;
using Globalization = System.Globalization;
using Quadaria.Geometry;


namespace Quadaria.Materials
{
  /// <summary>
  /// This class holds the parameters for a linear stress-strain relation.
  /// Many of such linear stress-strain relations make up a multi-linear material. 
  /// </summary>
  public class SigEpsMatDomain_Linear : SigEpsMatDomain
  {
    // Youngs modulus [kN/cm2]
    private readonly double _E;

    /// <summary>
    /// This class holds the parameters for a linear stress-strain relation:
    /// </summary>
    /// <param name="epsMin">This is strain of the lower epsilon-sigma coordinate.</param>
    /// <param name="epsMax">This is strain of the higher epsilon-sigma coordinate.</param>
    /// <param name="sigMin">This is stress of the lower epsilon-sigma coordinate.</param>
    /// <param name="sigMax">This is the stress of the higher epsilon-sigma coordinate.</param>
    public SigEpsMatDomain_Linear(double epsMin, double epsMax, double sigMin, double sigMax)
      :
      base(epsMin, epsMax, sigMin, sigMax)
    {
      // The slope comes from the two end points; equal epsMin and epsMax give a division by zero
      // and an infinite or NaN modulus.
      _E = (sigMax_ - sigMin_) / (epsMax_ - epsMin_);
    }

    /// <summary>
    /// This class holds the parameters for a linear stress-strain relation:
    /// </summary>
    /// <param name="E">This is E modulus of the stress-strain characteristic.</param>
    /// <param name="sigMin">This is stress of the lower epsilon-sigma coordinate.</param>
    /// <param name="sigMax">This is the stress of the higher epsilon-sigma coordinate.</param>
    public SigEpsMatDomain_Linear(double E, double sigMin, double sigMax)
      : base((sigMin / E), (sigMax / E), sigMin, sigMax) { _E = E; }

    /// <summary>
    /// This constructor describes an almost infinite range 
    /// characteristic stress strain diagram with the
    /// specified E modulus.
    /// </summary>
    /// <param name="E">E modulus in kN/cm2</param>
    public SigEpsMatDomain_Linear(double E) 
      : base
      (
        -double.MaxValue / E, 
        double.MaxValue / E,
        -double.MaxValue,
        double.MaxValue
       ) { _E = E; }
    
    // Serialization constructor
    protected SigEpsMatDomain_Linear(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // The modulus is not stored, so it is rebuilt from the end points; for the single-argument
      // constructor the limits are ±double.MaxValue and the recomputed value equals E.
      this._E = (0.5 * sigMax_ - 0.5 * sigMin_) / (0.5 * epsMax_ - 0.5 * epsMin_);
    }

    public override double E0 { get { return _E; } }

    /// <summary>
    /// Constant stress at strain = 0
    /// </summary>
    /// <returns>Stress at strain=0</returns>
    private double GetConstStressAtOrigin()
    {
      // constant stress at strain = 0
      if (SigMin == 0.0 || SigMax == 0.0)
        return 0.0;

      // Extrapolates the line back to strain 0: with SigMin 10, epsMin 0.001 and E 20000 this
      // gives 10 - 20 = -10.
      if (SigMin > 0.0)
        return SigMin - epsMin_ * _E;
      else
        return SigMax - epsMax_ * _E;
    }

    /// <summary>
    /// Get stress at given strain
    /// </summary>
    /// <param name="strain"></param>
    /// <returns></returns>
    public override double GetStress(double strain)
    {
      // Linear interpolation between the end points; strains outside the domain are extrapolated,
      // not clipped.
      double slope = (0.5 * SigMax - 0.5 * SigMin) / (0.5 * this.EpsMax - 0.5 * this.EpsMin);
      return (0.5 * SigMin + 0.5 * SigMax) + slope * (strain - (0.5 * this.EpsMin + 0.5 * this.EpsMax));
    }

    public override Vector3 InternalForces(double A, Point2YZ point, double strain)
    {
      // local coordinate system: beam axis = x, vertical = z, lateral = y
      Vector3 v = new Vector3(0, 0, 0);
      // calculating resulting normal force S
      double sig = GetStress(strain);

      // normal force
      v.X = A * sig;
      // bending moment around local axis y, resulting from z coordinate <=> vertical offset of this sigma-eps line
      v.Y = v.X * point.Z; //  override the this*J formulation, is equivalent when y=0;
      //bending moment around local axis z, resulting from y coordinate <=> lateral offset of this sigma-eps line
      v.Z = -v.X * point.Y; //  override the this*J formulation, is equivalent when z=0;

      return v;
    }

    public override Vector3 InternalForces(Vector3 strainState, PolyLine2 poly)
    {
      return InternalForces(strainState, AreaPoints(poly.Points));
    }

    public override Vector3 InternalForces(Vector3 strainState, Point2YZ point0, Point2YZ point1, double h)
    {
      return InternalForces(strainState, AreaPoints(point0, point1, h));
    }
    

    public override Matrix3x3sym StiffnessMatrix(double area, Point2YZ point, Vector3 strainState)
    {
      // The stiffness of one point is the tangent modulus times its area; the matrix entries
      // follow from N = EA(e + kY*z - kZ*y) with the same signs as InternalForces.
      var tangModul = area * _E;

      var K = new Matrix3x3sym
      {
        M00 = tangModul,
        M01 = tangModul * point.Z,
        M02 = -tangModul * point.Y,
        M11 = tangModul * Math.Pow(point.Z, 2),
        M12 = -tangModul * point.Y * point.Z,
        M22 = tangModul * Math.Pow(point.Y, 2)
      };
        
      return K;
    }

    public override Matrix3x3sym StiffnessMatrix(Vector3 strainState, PolyLine2 poly)
    {
      return StiffnessMatrix(strainState, AreaPoints(poly.Points));
    }

    public override Matrix3x3sym StiffnessMatrix(Vector3 strainState, Point2YZ point0, Point2YZ point1, double h)
    {
      return StiffnessMatrix(strainState, AreaPoints(point0, point1, h));
    }
    
    /// <summary>
    /// Return the string representation of the material curve (one of the line sections of the multi-linear curve)
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      var conv = UnitsConversionFactory.Conv().kN_cm2();
      // The stress is passed through toBase here, while the Const domain uses toUnit.
      return $"Lin(sigMin:{conv.toBase(SigMin)}{conv.unitB};sigMax:{conv.toBase(SigMax)}{conv.unitB};epsMin:{this.EpsMin};epsMax:{this.EpsMax})";
    }

    public static SigEpsMatDomain_Linear FromVariables(Dictionary<string, string> Variables)
    {
      var stressConv = UnitsConversionFactory.Conv().InOutConversion["kN/cm2"];
      // SIGMIN and SIGMAX are given in kN/cm2 and converted to base units; missing keys make the
      // dictionary lookup throw.
      double sigMin = stressConv.toBase(double.Parse(Variables["SIGMIN"], Globalization.CultureInfo.InvariantCulture));
      double sigMax = stressConv.toBase(double.Parse(Variables["SIGMAX"], Globalization.CultureInfo.InvariantCulture));
      double epsMin = double.Parse(Variables["EPSMIN"], Globalization.CultureInfo.InvariantCulture);
      double epsMax = double.Parse(Variables["EPSMAX"], Globalization.CultureInfo.InvariantCulture);

      return new SigEpsMatDomain_Linear(epsMin, epsMax, sigMin, sigMax);
    }
  }
}
