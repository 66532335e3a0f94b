using System;
using System.Globalization;
using System.Linq;

using Quadaria.Geometry;

using Xbim.Common;
using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;


namespace Quadaria.Exporters.Ifc
{
  ///<summary>
  /// static class for extension methods
  ///</summary>
  internal static class Conversions
  {
    public static double Ensure(this IIfcValue value)
    {
      if (value != null)
        return value.ToDouble();
      return 0.0;
    }

    public static string GetElementId(this IIfcElement element)
    {
      // An empty name is treated like a missing one, so the id falls back to the GlobalId.
      if (element.Name.HasValue && element.Name.Value.ToString().Length > 0)
        return element.Name.Value.ToString();
      return element.GlobalId.ToString();
    }

    public static Vector3? GetGravity(this IIfcStructuralLoadGroup group)
    {
      // A load case stores the coefficients directly, and only the first three are read; a load
      // case with fewer than three falls through to the description check below.
      if (group is IIfcStructuralLoadCase loadCase && loadCase.SelfWeightCoefficients.Count >= 3)
        return new Vector3(
          (double)loadCase.SelfWeightCoefficients[0],
          (double)loadCase.SelfWeightCoefficients[1],
          (double)loadCase.SelfWeightCoefficients[2]);

      string description = group.Description?.ToString();
      const string key = "SelfWeightCoefficients=";
      // Other groups can carry gravity in their description as the key followed by three numbers;
      // for example "SelfWeightCoefficients=0 0 -1" gives (0, 0, -1).
      if (description == null || !description.StartsWith(key, StringComparison.Ordinal))
        return null;

      // The split is on single spaces, so "0  0 -1" yields four parts and the count check returns
      // null.
      string[] parts = description.Substring(key.Length).Split(' ');
      if (parts.Length != 3 ||
        !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double x) ||
        !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y) ||
        !double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double z))
      {
        return null;
      }

      return new Vector3(x, y, z);
    }

    /// <summary>
    /// A missing name gives an empty string; unlike GetElementId, there is no fallback to the
    /// GlobalId.
    /// </summary>
    public static string GetMemberName(this IIfcProduct member)
    {
      if (!member.Name.HasValue)
        return string.Empty;
      return member.Name.Value.ToString();
    }

    /// <summary>
    /// RefDirection, flattened to the profile plane and normalized, is turned 90 degrees
    /// counter-clockwise to give the y direction; for example (1, 0) gives (0, 1, 0) and (0, 1)
    /// gives (-1, 0, 0). Profiles that are not parameterized, or that have no RefDirection, get (0,
    /// 1, 0).
    /// </summary>
    public static Vector3 GetProfileYDirection(this IIfcProfileDef profile)
    {
      IIfcAxis2Placement2D placement = (profile as IIfcParameterizedProfileDef)?.Position;
      if (placement?.RefDirection == null)
        return new Vector3(0.0, 1.0, 0.0);

      Vector3 profileZ = new Vector3(placement.RefDirection.X, placement.RefDirection.Y, 0.0).Unitized;
      return new Vector3(-profileZ.Y, profileZ.X, 0.0);
    }

    /// <summary>
    /// Applies a unit factor to a double value.
    /// </summary>
    public static double Scale(this double value, double factor)
    {
      return value * factor;
    }

    /// <summary>
    /// Applies a unit factor to an IfcPositiveLengthMeasure value.
    /// </summary>
    public static double Scale(this IfcPositiveLengthMeasure value, double factor)
    {
      return (double)value * factor;
    }

    /// <summary>
    /// Converts an IFC numeric value to a double using invariant culture.
    /// </summary>
    public static double ToDouble(this IIfcValue value)
    {
      // Invariant culture matters when Value is a string such as "1.5", which then parses the same
      // on every machine locale.
      return Convert.ToDouble(value.Value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Only double, long, int, bool and invariant-culture numeric strings succeed, and a bool maps
    /// to 1.0 or 0.0. A null value or any other type returns false with result 0.0.
    /// </summary>
    public static bool TryToDouble(this IIfcValue value, out double result)
    {
      switch (value?.Value)
      {
        case double doubleValue:
          result = doubleValue;
          return true;
        case long longValue:
          result = longValue;
          return true;
        case int intValue:
          result = intValue;
          return true;
        case bool boolValue:
          result = boolValue ? 1.0 : 0.0;
          return true;
        case string text:
          return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        default:
          result = 0.0;
          return false;
      }
    }

    /// <summary>
    /// Negative values are clamped, so -2.5 gives 0.0; null also gives 0.0.
    /// </summary>
    public static double ToDoubleNonNegative(this IIfcValue value)
    {
      if (value != null)
        return Math.Max(value.ToDouble(), 0.0);
      return 0.0;
    }

    /// <summary>
    /// Converts an IfcAxis2Placement3D to a Quadaria Transform3.
    /// </summary>
    public static Transform3 ToTransform3(this IIfcAxis2Placement3D placement)
    {
      // A missing placement or location puts the origin at (0, 0, 0).
      Point3 origin = placement?.Location != null ? placement.Location.ToPoint3() : new Point3(0.0, 0.0, 0.0);

      Vector3 z = placement?.Axis != null
        ? new Vector3(placement.Axis.X, placement.Axis.Y, placement.Axis.Z)
        : new Vector3(0.0, 0.0, 1.0);
      // A zero-length axis is replaced by global Z before it is normalized.
      if (z.SquaredLength <= 0.0)
        z = new Vector3(0.0, 0.0, 1.0);
      z = z.Unitized;

      Vector3 x = placement?.RefDirection != null
        ? new Vector3(placement.RefDirection.X, placement.RefDirection.Y, placement.RefDirection.Z)
        : new Vector3(1.0, 0.0, 0.0);
      // Removes the part of the reference direction that lies along z, so x ends up perpendicular
      // to it; z = (0, 0, 1) with reference (1, 0, 1) gives (1, 0, 0).
      x = x - (z * Vector3.DotProduct(x, z));
      // A reference parallel to the axis leaves almost nothing. The fallback is global Z when the
      // axis is far from Z, otherwise global X. For example, z = (1, 0, 0) with reference (2, 0,
      // 0) falls back to (0, 0, 1).
      if (x.SquaredLength <= 1e-12)
        x = Math.Abs(z.Z) < 0.9 ? new Vector3(0.0, 0.0, 1.0) : new Vector3(1.0, 0.0, 0.0);
      // Projecting again makes the fallback perpendicular to z as well, before it is normalized.
      x = (x - (z * Vector3.DotProduct(x, z))).Unitized;

      // z × x completes a right-handed frame with both inputs already unit and perpendicular.
      Vector3 y = Vector3.CrossProduct(z, x);
      return new Transform3(x, y, z, origin);
    }

    /// <summary>
    /// A null operator gives the identity. Each given axis is normalized and then multiplied by
    /// Scl, so the scale is uniform. When Axis3 is missing, or the operator is not 3D, z is taken
    /// as x × y.
    /// </summary>
    public static Transform3 ToTransform3(this IIfcCartesianTransformationOperator op)
    {
      if (op == null)
        return Transform3.Identity;

      Point3 origin = op.LocalOrigin != null ? op.LocalOrigin.ToPoint3() : new Point3(0.0, 0.0, 0.0);
      double scale = (double)op.Scl;
      Vector3 x = op.Axis1 != null
        ? new Vector3(op.Axis1.X, op.Axis1.Y, op.Axis1.Z).Unitized
        : new Vector3(1.0, 0.0, 0.0);
      Vector3 y = op.Axis2 != null
        ? new Vector3(op.Axis2.X, op.Axis2.Y, op.Axis2.Z).Unitized
        : new Vector3(0.0, 1.0, 0.0);
      Vector3 z = op is IIfcCartesianTransformationOperator3D op3d && op3d.Axis3 != null
        ? new Vector3(op3d.Axis3.X, op3d.Axis3.Y, op3d.Axis3.Z).Unitized
        : Vector3.CrossProduct(x, y);

      return new Transform3(x * scale, y * scale, z * scale, origin);
    }

    /// <summary>
    /// Converts three double components to a Quadaria scaled Vector3.
    /// </summary>
    public static Vector3 ToVector3(double x, double y, double z, double factor)
    {
      // Each component is multiplied by the factor; (1, 2, 3) with factor 1000 gives (1000, 2000,
      // 3000).
      return new Vector3(x * factor, y * factor, z * factor);
    }

    public static Vector3 ToVector3(this IIfcDirection dir)
    {
      return new Vector3(dir.X, dir.Y, dir.Z);
    }

    /// <summary>
    /// Missing components count as zero through Ensure, so a load with only ForceZ = -5 and factor
    /// 1 gives (0, 0, -5). The moment, linear and displacement helpers below follow the same
    /// pattern.
    /// </summary>
    public static Vector3 ToForceVector3(this IIfcStructuralLoadSingleForce load, double factor)
    {
      return ToVector3(
        load.ForceX.Ensure(),
        load.ForceY.Ensure(),
        load.ForceZ.Ensure(),
        factor);
    }

    public static Vector3 ToMomentVector3(this IIfcStructuralLoadSingleForce load, double factor)
    {
      return ToVector3(
        load.MomentX.Ensure(),
        load.MomentY.Ensure(),
        load.MomentZ.Ensure(),
        factor);
    }

    public static Vector3 ToVector3LinearForce(this IIfcStructuralLoadLinearForce load, double factor)
    {
      return ToVector3(
        load.LinearForceX.Ensure(),
        load.LinearForceY.Ensure(),
        load.LinearForceZ.Ensure(),
        factor);
    }

    public static Vector3 ToVector3LinearMoment(this IIfcStructuralLoadLinearForce load, double factor)
    {
      return ToVector3(
        load.LinearMomentX.Ensure(),
        load.LinearMomentY.Ensure(),
        load.LinearMomentZ.Ensure(),
        factor);
    }

    public static Vector3 ToVector3Translation(this IIfcStructuralLoadSingleDisplacement load, double factor)
    {
      return ToVector3(
        load.DisplacementX.Ensure(),
        load.DisplacementY.Ensure(),
        load.DisplacementZ.Ensure(),
        factor);
    }

    public static Vector3 ToVector3Rotation(this IIfcStructuralLoadSingleDisplacement load, double factor)
    {
      return ToVector3(
        load.RotationalDisplacementRX.Ensure(),
        load.RotationalDisplacementRY.Ensure(),
        load.RotationalDisplacementRZ.Ensure(),
        factor);
    }

    /// <summary>
    /// Converts an IfcCartesianPoint to a Quadaria 3D point.
    /// </summary>
    public static Point3 ToPoint3(this IIfcCartesianPoint point)
    {
      // A Z that reads as NaN is taken as 0.
      double z = double.IsNaN(point.Z) ? 0.0 : point.Z;
      return new Point3(point.X, point.Y, z);
    }

    public static Point3 ToPoint3(this IIfcCartesianPoint point, double factor)
    {
      double z = double.IsNaN(point.Z) ? 0.0 : point.Z;
      // NaN is replaced before scaling, so a missing Z stays 0 whatever the factor.
      return new Point3(point.X * factor, point.Y * factor, z * factor);
    }
  }
}
