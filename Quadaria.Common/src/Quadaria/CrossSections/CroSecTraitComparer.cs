/*
 * Compares cross-sections by their identifying traits rather than by geometry or reference. Two
 * sections are equal when name, family, shape() and country match under case-sensitive ordinal
 * comparison. GetHashCode mixes the same four strings, so equal sections hash alike.
 */
using System;
using System.Collections.Generic;

namespace Quadaria.CrossSections
{
  public sealed class CroSecTraitComparer : IEqualityComparer<CroSec>
  {
    public bool Equals(CroSec x, CroSec y)
    {
      if (ReferenceEquals(x, y)) return true;
      if (x is null || y is null) return false;
      if (!string.Equals(x.name, y.name, StringComparison.Ordinal)) return false;
      if (!string.Equals(x.family, y.family, StringComparison.Ordinal)) return false;
      if (!string.Equals(x.shape(), y.shape(), StringComparison.Ordinal)) return false;
      return string.Equals(x.country, y.country, StringComparison.Ordinal);
    }

    public int GetHashCode(CroSec crosec)
    {
      unchecked
      {
        if (crosec == null) return 0;

        // Uses the usual 17/31 combining scheme; unchecked lets the multiplications wrap on
        // overflow instead of throwing.
        int hash = 17;
        hash = hash * 31 + StringComparer.Ordinal.GetHashCode(crosec.name);
        hash = hash * 31 + StringComparer.Ordinal.GetHashCode(crosec.family);
        hash = hash * 31 + StringComparer.Ordinal.GetHashCode(crosec.shape());
        return hash * 31 + StringComparer.Ordinal.GetHashCode(crosec.country);
      }
    }
  }
}
