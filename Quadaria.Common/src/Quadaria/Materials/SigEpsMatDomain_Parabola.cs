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
  /// This class holds the parameters for a parabolic stress-strain relation.
  /// Many of such stress-strain relations make up a multi-linear material. 
  /// </summary>
  public class SigEpsMatDomain_Parabola : SigEpsMatDomain
  {
    /// <summary>
    /// This class holds the parameters for a parabolic stress-strain relation:
    /// </summary>
    /// <param name="epsLim">This is the strain, where the maximum stress is reached.</param>
    /// <param name="sigLim">This is the maximum stress.</param>
    public SigEpsMatDomain_Parabola(double epsLim, double sigLim)
      : base(Math.Min(epsLim, 0.0), Math.Max(epsLim, 0.0), Math.Min(sigLim, 0.0), Math.Max(sigLim, 0.0))
    {
      // The base limits hold the origin and the apex, ordered so epsMin <= epsMax: epsLim -0.002
      // gives the range [-0.002, 0].
      epsParabola_ = epsLim;
      sigParabola_ = sigLim;
      // The slope of the parabola at strain 0 is 2*sig/eps; for sig -2 and eps -0.002 this is
      // 2000.
      _E = 2 * sigParabola_ / epsParabola_;
    }
    
    // Serialization constructor
    protected SigEpsMatDomain_Parabola(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {

      // Only the limits are serialized; one of each pair is 0, so the nonzero one is taken as the
      // apex again.
      epsParabola_ = epsMin_ != 0 ? epsMin_ : epsMax_;
      sigParabola_ = sigMin_ != 0 ? sigMin_ : sigMax_;
      _E = 2 * sigParabola_ / epsParabola_;
    }

    private double epsParabola_;
    private double sigParabola_;

    /// <summary>
    /// Youngs modulus [kN/cm2]
    /// </summary>
    private readonly double _E;

    /// <summary>
    /// Get stress at given strain
    /// </summary>
    /// <param name="strain"></param>
    /// <returns></returns>
    public override double GetStress(double strain)
    {
      // The stress reaches sigParabola_ at strain epsParabola_ and is 0 at strain 0; for half of
      // eps it is 0.75 of sig.
      return sigParabola_ * (2 * strain / epsParabola_ - Math.Pow(strain / epsParabola_, 2));
    }

    public override double E0 { get { return _E; } }

    public override Vector3 InternalForces(double A, Point2YZ point, double strain)
    {
      // local coordinate system: beam axis = x, vertical = z, lateral = y
      Vector3 v;
      // calculating resulting normal force S
      v = new Vector3();
      v.X = A * GetStress(strain);

      // bending moment around local axis y
      v.Y = v.X * point.Z; // override the this*J formulation, is equivalent when y=0;

      // bending moment around local axis z
      v.Z = -v.X * point.Y; // override the this*J formulation, is equivalent when z=0;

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
      double z = point.Z;
      double y = point.Y;

      double sig = sigParabola_;
      double eps = epsParabola_;

      // The tangent modulus is the derivative 2*sig/eps*(1 - strain/eps), with strain = X + Y*z -
      // Z*y at the point; each entry scales it by the point moment arms.
      var const_factor = -2 * area * sig / Math.Pow(eps, 2);
      var K = new Matrix3x3sym
      {
        M00 = const_factor * (strainState.X + strainState.Y * z - strainState.Z * y - eps),
        M01 = const_factor * z * (strainState.Y * z - strainState.Z * y + strainState.X - eps),
        M02 = const_factor * y * (-strainState.Y * z + strainState.Z * y - strainState.X + eps),
        M11 = const_factor * Math.Pow(z, 2) * (strainState.Y * z - strainState.Z * y + strainState.X - eps),
        M12 = const_factor * y * z * (-strainState.Y * z + strainState.Z * y - strainState.X + eps),
        M22 = -const_factor * Math.Pow(y, 2) * (-strainState.Y * z + strainState.Z * y - strainState.X + eps)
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
      return $"Par(sigMin:{conv.toBase(SigMin)}{conv.unitB};sigMax:{conv.toBase(SigMax)}{conv.unitB};epsMin:{this.EpsMin};epsMax:{this.EpsMax})";
    }

    public static SigEpsMatDomain_Parabola FromVariables(Dictionary<string, string> Variables)
    {
      var stressConv = UnitsConversionFactory.Conv().InOutConversion["kN/cm2"];
      // Only the apex is read from text; the ToString output has sigMin/sigMax keys, not SIG and
      // EPS.
      double sigLim = stressConv.toBase(double.Parse(Variables["SIG"], Globalization.CultureInfo.InvariantCulture));
      double epsLim = double.Parse(Variables["EPS"], Globalization.CultureInfo.InvariantCulture);

      return new SigEpsMatDomain_Parabola(epsLim, sigLim);
    }
  }
}
