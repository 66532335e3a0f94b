using System;

namespace Quadaria.Utilities
{
  /// <summary>
  /// Small numeric helpers shared by the geometry and the model.
  /// </summary>
  public static partial class Utils
  {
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
