/*
 * Holds the per-calculation options attached to a load case combination: an eigenmode run, a
 * small-displacement run with an InitialNII switch, and a derived ThII variant with iteration
 * settings. Each class stores its kind in the protected CalculationType_ field, which its
 * constructor sets and the CalculationType property exposes. Equality is by value and exact type:
 * the operators route through Equals, which pattern-matches the argument, rejects a differing
 * run-time type and then compares fields, so a ThI and a ThII never compare equal even when their
 * shared fields match. Clone returns a MemberwiseClone, copying the fields as they are.
 */
using System;
using System.Runtime.Serialization;

using Quadaria.Utilities;

namespace Quadaria.Loads.Combination
{
  [Serializable]
  [DataContract]
  public class LoadCaseCombinationOptionsEigenModes : ILoadCaseCombinationOptions, IEquatable<ILoadCaseCombinationOptions>
  {
    /// <summary>
    /// Serialized with the data contract; the constructor is its only writer here, so every
    /// instance built in code reports EigenModes.
    /// </summary>
    [DataMember] protected CalculationType CalculationType_;

    public LoadCaseCombinationOptionsEigenModes()
    {
      CalculationType_ = CalculationType.EigenModes;
    }

    public CalculationType CalculationType => CalculationType_;

    /// <summary>
    /// Null on the left equals only null on the right; otherwise Equals decides, so the right side
    /// may be any options type, and a different type gives false.
    /// </summary>
    public static bool operator ==(LoadCaseCombinationOptionsEigenModes lhs, ILoadCaseCombinationOptions rhs)
    {
      if (ReferenceEquals(lhs, null))
        return ReferenceEquals(rhs, null);
      return lhs.Equals(rhs);
    }

    public static bool operator !=(LoadCaseCombinationOptionsEigenModes lhs, ILoadCaseCombinationOptions rhs)
    {
      return !(lhs == rhs);
    }

    /// <summary>
    /// Hashes only the kind, the one field that Equals compares.
    /// </summary>
    public override int GetHashCode()
    {
      return CalculationType.GetHashCode();
    }

    public override string ToString()
    {
      return $"Eigenmodes;";
    }

    public LoadCaseCombinationOptionsEigenModes Clone()
    {
      return (LoadCaseCombinationOptionsEigenModes)MemberwiseClone();
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as ILoadCaseCombinationOptions);
    }

    /// <summary>
    /// A null argument or any other options type fails the pattern match; a subclass instance with
    /// the same kind is still rejected by the GetType test further down.
    /// </summary>
    public virtual bool Equals(ILoadCaseCombinationOptions otherLoadCaseCombinationOptions)
    {
      // If parameter is null, return false.
      if (!(otherLoadCaseCombinationOptions is LoadCaseCombinationOptionsEigenModes other))
      {
        return false;
      }

      // Optimization for a common success case.
      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // If run-time types are not exactly the same, return false.
      if (GetType() != other.GetType())
      {
        return false;
      }

      // Return true if the fields match.
      // Note that the base class is not invoked because it is
      // System.Object, which defines Equals as reference equality.
      return CalculationType == other.CalculationType;
    }
  }

  [Serializable]
  [DataContract]
  public class LoadCaseCombinationOptionsThI : ILoadCaseCombinationOptions, IEquatable<ILoadCaseCombinationOptions>
  {
    /// <summary>
    /// Readonly, so only the constructors and deserialization set it; it is true unless the second
    /// constructor is given false.
    /// </summary>
    [DataMember] public readonly bool InitialNII;
    [DataMember] protected CalculationType CalculationType_;

    public LoadCaseCombinationOptionsThI()
    {
      CalculationType_ = CalculationType.SmallDisp;
      InitialNII = true;
    }

    /// <summary>
    /// The derived ThII constructor forwards its own initialNII argument through this overload.
    /// </summary>
    public LoadCaseCombinationOptionsThI(bool initialNII = true)
    {
      CalculationType_ = CalculationType.SmallDisp;
      InitialNII = initialNII;
    }

    public CalculationType CalculationType => CalculationType_;

    public static bool operator ==(LoadCaseCombinationOptionsThI lhs, ILoadCaseCombinationOptions rhs)
    {
      if (ReferenceEquals(lhs, null))
        return ReferenceEquals(rhs, null);
      return lhs.Equals(rhs);
    }

    public static bool operator !=(LoadCaseCombinationOptionsThI lhs, ILoadCaseCombinationOptions rhs)
    {
      return !(lhs == rhs);
    }

    public override int GetHashCode()
    {
      // A value tuple of the kind and the flag, so instances that are equal under Equals get the
      // same hash.
      return (CalculationType, InitialNII).GetHashCode();
    }

    public override string ToString()
    {
      // Yields for example "SmallDisp;initialNII=True", since bool.ToString gives True or False.
      return $"SmallDisp;" +
             $"initialNII={InitialNII.ToString()}";
    }

    public LoadCaseCombinationOptionsThI Clone()
    {
      return (LoadCaseCombinationOptionsThI)MemberwiseClone();
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as ILoadCaseCombinationOptions);
    }

    /// <summary>
    /// Virtual so that ThII can override it and send every interface-typed comparison to its own
    /// typed Equals.
    /// </summary>
    public virtual bool Equals(ILoadCaseCombinationOptions otherLoadCaseCombinationOptions)
    {
      // If parameter is null, return false.
      if (!(otherLoadCaseCombinationOptions is LoadCaseCombinationOptionsThI other))
      {
        return false;
      }

      // Optimization for a common success case.
      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // If run-time types are not exactly the same, return false.
      if (GetType() != other.GetType())
      {
        return false;
      }

      // Return true if the fields match.
      // Note that the base class is not invoked because it is
      // System.Object, which defines Equals as reference equality.
      return CalculationType == other.CalculationType &&
             InitialNII == other.InitialNII;
    }
  }

  [Serializable]
  [DataContract]
  public class LoadCaseCombinationOptionsThII : LoadCaseCombinationOptionsThI, IEquatable<LoadCaseCombinationOptionsThII>
  {
    /// <summary>
    /// Computed on each read: the ini entry niiLt0Limit, read with As(0d), is treated as a kN value
    /// and converted to the base unit. Neither limit is serialized, and neither takes part in
    /// equality.
    /// </summary>
    public double NIILt0Limit => UnitsConversionFactory.Conv().InOutConversion["kN"].toBase(IniConfigData.IniConfig["niiLt0Limit"].As(0d));
    public double NIIGt0Limit => UnitsConversionFactory.Conv().InOutConversion["kN"].toBase(IniConfigData.IniConfig["niiGt0Limit"].As(0d));

    /// <summary>
    /// These initializers apply to the parameterless constructor too: CombiNII true, Tolerance 1e-7
    /// and MaxIter 50, while NoTenNII and NoComNII stay false.
    /// </summary>
    [DataMember] public readonly bool CombiNII = true;
    [DataMember] public readonly bool NoTenNII;
    [DataMember] public readonly bool NoComNII;
    [DataMember] public readonly double Tolerance = 1e-7;
    [DataMember] public readonly int MaxIter = 50;

    public LoadCaseCombinationOptionsThII() { }

    public LoadCaseCombinationOptionsThII(
        bool initialNII, bool combiNII, bool noTenNii, bool noComNII,
        double tolerance, int maxIter)
        : base(initialNII)
    {
      // Replaces the SmallDisp kind that the base constructor has just set.
      CalculationType_ = CalculationType.SmallDispThII;
      CombiNII = combiNII;
      NoTenNII = noTenNii;
      NoComNII = noComNII;
      Tolerance = tolerance;
      MaxIter = maxIter;
    }

    public override int GetHashCode()
    {
      return (CalculationType, InitialNII, CombiNII, NoTenNII, NoComNII, Tolerance, MaxIter).GetHashCode();
    }

    public override string ToString()
    {
      // Two labels differ from the field names: NoComNII prints as NoComNIIMem and Tolerance as
      // TolDisp. Tolerance is formatted with the current culture's ToString.
      return $"SmallDispThII;" +
          $"initialNII={InitialNII.ToString()};" +
          $"CombiNII={CombiNII.ToString()};" +
          $"NoTenNII={NoTenNII.ToString()};" +
          $"NoComNIIMem={NoComNII.ToString()};" +
          $"TolDisp=" + Tolerance.ToString() + ";" +
          $"MaxIter=" + MaxIter.ToString();
    }

    public LoadCaseCombinationOptionsThII Clone()
    {
      return (LoadCaseCombinationOptionsThII)MemberwiseClone();
    }

    /// <summary>
    /// Both the object and the interface overloads funnel into the typed Equals below; the as-cast
    /// yields null for any other type, and that method rejects null.
    /// </summary>
    public override bool Equals(object obj)
    {
      return Equals(obj as LoadCaseCombinationOptionsThII);
    }

    public override bool Equals(ILoadCaseCombinationOptions otherLoadCaseCombinationOptions)
    {
      return Equals(otherLoadCaseCombinationOptions as LoadCaseCombinationOptionsThII);
    }

    /// <summary>
    /// Tolerance values count as equal when they differ by less than 1e-20; every other field must
    /// match exactly.
    /// </summary>
    public bool Equals(LoadCaseCombinationOptionsThII other)
    {
      // If parameter is null, return false.
      if (ReferenceEquals(other, null))
        return false;

      // Optimization for a common success case.
      if (ReferenceEquals(this, other))
        return true;

      // If run-time types are not exactly the same, return false.
      if (GetType() != other.GetType())
        return false;

      // Return true if the fields match.
      return CalculationType == other.CalculationType &&
             InitialNII == other.InitialNII &&
             CombiNII == other.CombiNII &&
             NoTenNII == other.NoTenNII &&
             NoComNII == other.NoComNII &&
             Math.Abs(Tolerance - other.Tolerance) < 1e-20 &&
             MaxIter == other.MaxIter;
    }
  }
}
