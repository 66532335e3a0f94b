using System.Collections.Generic;
using System.Linq;
using Quadaria.Utilities;
using Globalization = System.Globalization;
using Quadaria.Geometry;


namespace Quadaria.Materials
{
  /// <summary>
  /// This class holds the parameters for a constant stress-strain relation.
  /// Many of such stress-strain relations make up a multi-linear material. 
  /// </summary>
  public class SigEpsMatDomain_Const : SigEpsMatDomain
  {
    /// <summary>
    /// This class holds the parameters for a constant stress-strain relation:
    /// </summary>
    /// <param name="_epsMin">This is strain of the lower epsilon-sigma coordinate.</param>
    /// <param name="_epsMax">This is strain of the higher epsilon-sigma coordinate.</param>
    /// <param name="sig">This is the constant stress level.</param>
    public SigEpsMatDomain_Const(double _epsMin, double _epsMax, double sig)
      : base(_epsMin, _epsMax, sig, sig) { }

    /// <summary>
    /// Get stress at given strain
    /// </summary>
    /// <param name="strain"></param>
    /// <returns></returns>
    public override double GetStress(double strain)
    {
      // The stress is the same at every strain, so the argument is ignored and sigMin_ equals
      // sigMax_ by construction.
      return sigMin_;
    }

    /// <summary>
    /// A flat stress level has zero slope, so this domain never wins the initial-domain choice in
    /// SigEpsMatRange over a domain with positive slope.
    /// </summary>
    public override double E0 { get { return 0.0; } }

    public override Vector3 InternalForces(double area, Point2YZ point, double strain)
    {
      // local coordinate system: beam axis = x, vertical = z, lateral = y
      Vector3 v = new Vector3(0,0,0);
      // calculating resulting normal force S
      double sig = GetStress(strain);

      // normal force
      v.X = area * sig;
      // bending moment around local axis y, resulting from z coordinate <=> vertical offset of this sigma-eps line
      v.Y = v.X * point.Z; //  override the this*J formulation, is equivalent when y=0;
      //bending moment around local axis z, resulting from y coordinate <=> lateral offset of this sigma-eps line
      v.Z = -v.X * point.Y; //  override the this*J formulation, is equivalent when z=0;

      // Example: area 2, sig 10, point (y 3, z 4) gives N 20, My 80, Mz -60.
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

    public override Matrix3x3sym StiffnessMatrix(Vector3 strainState, PolyLine2 poly)
    {
      return StiffnessMatrix(strainState, AreaPoints(poly.Points));
    }

    public override Matrix3x3sym StiffnessMatrix(double area, Point2YZ point, Vector3 strainState)
    {
      return new Matrix3x3sym();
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
      // The stress is converted out of base units to kN/cm2 so that FromVariables, which converts
      // back with toBase, reads the same value.
      var conv = UnitsConversionFactory.Conv().kN_cm2();
      return $"Const(sig:{conv.toUnit(SigMin)}{conv.unitB};epsMin:{this.EpsMin};epsMax:{this.EpsMax})";
    }

    public static SigEpsMatDomain_Const FromVariables(Dictionary<string, string> Variables)
    {
      // SIG is read in kN/cm2 and converted to base units; the strains are unitless and parsed
      // with invariant culture so a dot is always the decimal separator.
      double sig = UnitsConversionFactory.Conv().InOutConversion["kN/cm2"].toBase(double.Parse(Variables["SIG"], Globalization.CultureInfo.InvariantCulture));
      double epsMin = double.Parse(Variables["EPSMIN"], Globalization.CultureInfo.InvariantCulture);
      double epsMax = double.Parse(Variables["EPSMAX"], Globalization.CultureInfo.InvariantCulture);

      return new SigEpsMatDomain_Const(epsMin, epsMax, sig);
    }
  }
}
