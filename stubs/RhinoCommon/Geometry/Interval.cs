// Stand-in of the CAD program's RhinoCommon: a numeric domain.
using System;

namespace Rhino.Geometry
{
  [Serializable]
  public struct Interval : IEquatable<Interval>
  {
    public double T0, T1;
    public Interval(double t0, double t1) { T0 = t0; T1 = t1; }
    public Interval(Interval other) : this(other.T0, other.T1) { }
    public static Interval Unset => new Interval(RhinoMath.UnsetValue, RhinoMath.UnsetValue);
    /// <summary>
    /// Any index other than 0 reads or writes T1 in this stub, whereas RhinoCommon throws
    /// IndexOutOfRangeException for indices other than 0 and 1.
    /// </summary>
    public double this[int i] { get => i == 0 ? T0 : T1; set { if (i == 0) T0 = value; else T1 = value; } }
    public double Min => Math.Min(T0, T1);
    public double Max => Math.Max(T0, T1);
    public double Mid => 0.5 * (T0 + T1);
    public double Length => T1 - T0;
    public bool IsValid => RhinoMath.IsValidDouble(T0) && RhinoMath.IsValidDouble(T1);
    public bool IsIncreasing => T0 < T1;
    public bool IsSingleton => T0 == T1;
    public double ParameterAt(double normalized) => T0 + normalized * (T1 - T0);
    public double NormalizedParameterAt(double t) => T1 == T0 ? 0 : (t - T0) / (T1 - T0);
    public bool IncludesParameter(double t) => t >= Min && t <= Max;
    public bool IncludesParameter(double t, bool strict) => strict ? t > Min && t < Max : IncludesParameter(t);
    public void Swap() { var t = T0; T0 = T1; T1 = t; }
    public static bool operator ==(Interval a, Interval b) => a.T0 == b.T0 && a.T1 == b.T1;
    public static bool operator !=(Interval a, Interval b) => !(a == b);
    public bool Equals(Interval o) => this == o;
    public override bool Equals(object obj) => obj is Interval i && this == i;
    public override int GetHashCode() => T0.GetHashCode() ^ (T1.GetHashCode() * 31);
    public override string ToString() => FormattableString.Invariant($"{T0},{T1}");
  }
}
