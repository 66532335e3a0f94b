// Stand-in of the CAD program's RhinoCommon: numeric constants and helpers.
using System;

namespace Rhino
{
  public static class RhinoMath
  {
    public const double UnsetValue = -1.23432101234321e+308;
    public const float UnsetSingle = -1.234321e+38f;
    public const double ZeroTolerance = 2.3283064365386963e-10;
    public const double SqrtEpsilon = 1.490116119385000000e-8;
    public const double DefaultAngleTolerance = Math.PI / 180.0;
    public const double Epsilon = double.Epsilon;
    public static bool IsValidDouble(double x) => x != UnsetValue && !double.IsNaN(x) && !double.IsInfinity(x);
    public static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
    public static double ToDegrees(double radians) => radians * 180.0 / Math.PI;
    public static double Clamp(double v, double lo, double hi) => v < lo ? lo : v > hi ? hi : v;
    public static int Clamp(int v, int lo, int hi) => v < lo ? lo : v > hi ? hi : v;
    public static bool EpsilonEquals(double a, double b, double eps) => Math.Abs(a - b) <= eps;
  }

  public enum UnitSystem { None = 0, Angstroms = 12, Nanometers = 13, Microns = 1, Millimeters = 2, Centimeters = 3, Decimeters = 14, Meters = 4, Kilometers = 5, Microinches = 6, Mils = 7, Inches = 8, Feet = 9, Miles = 10, Parsecs = 22, CustomUnitSystem = 11, Unset = 255 }

  public static class RhinoApp
  {
    public static void WriteLine(string message) => Console.WriteLine(message);
    public static void WriteLine(string format, params object[] args) => Console.WriteLine(format, args);
    public static void Write(string message) => Console.Write(message);
    /// <summary>
    /// Fixed at 7; RhinoCommon reports the running program's major version.
    /// </summary>
    public static int ExeVersion => 7;
    /// <summary>
    /// Runs the delegate at once on the calling thread; RhinoCommon hands it to the UI thread.
    /// </summary>
    public static void InvokeOnUiThread(Delegate method, params object[] args) => method.DynamicInvoke(args);
  }
}
