/*
 * Holds a pair of load factors, upper and lower, and combines pairs bound by bound: Or widens to
 * the larger upper and smaller lower, Plus adds, Scaled multiplies, and Neg and Inverse act on
 * each bound. Every operation returns a new instance and leaves this one unchanged.
 */
using System;

namespace Quadaria.Loads.Combination
{
  public class CombinationFactor
  {
    private ( double upper, double lower ) _facs;

    public (double upper, double lower) Facs =>_facs;

    public CombinationFactor(double fac)

    {
      _facs = ( fac, fac );
    }

    public CombinationFactor(double upper, double lower)
    {
      _facs = ( upper, lower );
    }

    /// <summary>
    /// Example: (1.5|1.0) Or (1.35|0.0) gives (1.5|0.0).
    /// </summary>
    public CombinationFactor Or(CombinationFactor other)
    {
      return new CombinationFactor(Math.Max(Upper, other.Upper), Math.Min(Lower, other.Lower));
    }
    public CombinationFactor Plus(CombinationFactor other)
    {
      return new CombinationFactor(Upper + other.Upper, Lower + other.Lower);
    }
    public CombinationFactor Scaled(CombinationFactor other)
    {
      return new CombinationFactor(Upper * other.Upper, Lower * other.Lower);
    }
    public CombinationFactor Inverse()
    {
      // Throws when either bound is exactly zero, because each bound is inverted separately; tiny
      // nonzero bounds pass and give very large factors.
      if (Upper == 0 || Lower == 0) throw new DivideByZeroException();
      return new CombinationFactor(1 / Upper, 1 / Lower);
    }
    public double Upper
    {
      get {return _facs.upper;}
    }
    public double Lower
    {
      get { return _facs.lower; }
    }
    public bool IsZero
    {
      get { return Math.Abs(Upper) < 1.0E-10 && Math.Abs(Lower) < 1.0E-10; }
    }

    public CombinationFactor Neg()
    {
      return new CombinationFactor(-this.Facs.upper, -this.Facs.lower);
    }

    public override string ToString()
    {
      // Equal bounds print as one number, such as 1.35; unequal ones print as (1.5|0).
      if (Facs.upper == Facs.lower)
        return Facs.upper.ToString();
      return "("+ Facs.upper.ToString()+"|"+Facs.lower.ToString()+")";
    }

    public bool IsUnity()
    {
      return Facs.upper == 1 && Facs.lower == 1;
    }
  }
}
