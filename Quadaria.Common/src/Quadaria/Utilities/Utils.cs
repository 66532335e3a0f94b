using System;
using System.Collections.Generic;

namespace Quadaria.Utilities
{
  /// <summary>
  /// Small numeric helpers shared by the geometry and the model.
  /// </summary>
  public static partial class Utils
  {
    /// <summary>
    /// An element counts as vertical when the z part of its unit direction is at least 1 / verticality_tol.
    /// </summary>
    public static double verticality_tol = 1.000000005;

    /// <summary>
    /// Pads l up to length s by repeating its last element, so a short per-item input list can be
    /// indexed up to s-1. A list already of length s or more is left unchanged; an empty list with
    /// s &gt; 0 throws.
    /// </summary>
    public static void blowUp<T>(List<T> l, int s)
    {
      if (l.Count < s)
      {
        T lastElem = l[l.Count - 1];
        for (int i = l.Count; i < s; i++)
          l.Add(lastElem);
      }
    }

    public static double ToRad(double degrees)
    {
      return degrees * Math.PI / 180.0;
    }

    public static double ToDeg(double radians)
    {
      return radians * 180.0 / Math.PI;
    }

    /// <summary>
    /// Clamps a curve parameter to [0, 1].
    /// </summary>
    public static double ClampNormalized(this double value)
    {
      return value < 0.0 ? 0.0 : value > 1.0 ? 1.0 : value;
    }
  }
}
