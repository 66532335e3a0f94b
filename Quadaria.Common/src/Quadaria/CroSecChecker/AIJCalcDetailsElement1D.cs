using Quadaria.Elements;
using Quadaria.Results;
using System;
using System.Linq;

namespace Quadaria.CroSecChecker {
  #region detail calculations
  /// <summary>
  /// Calculation details of the strength multipliers. Used for serialization.
  /// </summary>
  public struct AIJCalcDetailsElement1D : System.Runtime.Serialization.ISerializable {

    /// <summary>
    /// Strength multiplier that was calculated.
    /// </summary>
    public double StrengthMultiplier { get; set; }

    /// <summary>
    /// Slenderness ratio for y direction.
    /// </summary>
    public double LambdaY { get; set; }

    /// <summary>
    /// Slenderness ratio for z direction.
    /// </summary>
    public double LambdaZ { get; set; }

    /// <summary>
    /// Buckling length in y-direction
    /// </summary>
    public double lkY { get; set; }

    /// <summary>
    /// Buckling length in z-direction
    /// </summary>
    public double lkZ { get; set; }

    /// <summary>
    /// Lateral-torsional buckling length
    /// </summary>
    public double lkLT { get; set; }

    /// <summary>
    /// Coefficient used to calc the slenderness multiplier Cny in y direction.
    /// </summary>
    public double nyY { get; set; }

    /// <summary>
    /// Coefficient used to calc the slenderness multiplier Cny in z direction.
    /// </summary>
    public double nyZ { get; set; }

    /// <summary>
    /// Torsional index C.
    /// </summary>
    public double C { get; set; }

    /// <summary>
    /// Protection amount p for lateral-torsional (pLambdaB).
    /// </summary>
    public double pLambdaB { get; set; }

    /// <summary>
    /// Bending moment critical load.
    /// </summary>
    public double Me { get; set; }

    /// <summary>
    /// Tension critical load.
    /// </summary>
    public double fTension { get; set; }

    /// <summary>
    /// Shear critical load.
    /// </summary>
    public double fShear { get; set; }

    /// <summary>
    /// Compression critical load in y-direction.
    /// </summary>
    public double fCompressionY { get; set; }

    /// <summary>
    /// Compression critical load in z-direction.
    /// </summary>
    public double fCompressionZ { get; set; }

    /// <summary>
    /// Critical bending load induced by the nz0 normal force and by My moment from transverse loading.
    /// </summary>
    public double fbY { get; set; }

    /// <summary>
    /// Critical bending load induced by the nz0 normal force and by Mz moment from transverse loading.
    /// </summary>
    public double fbZ { get; set; }

    /// <summary>
    /// Reconstructs calculation details from serialization.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    private AIJCalcDetailsElement1D(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) {
      // Every key read here must match a key that GetObjectData writes, or deserialization throws.
      this.StrengthMultiplier = info.GetDouble("StrengthMultiplier");
      this.lkY = info.GetDouble("lkY");
      this.lkZ = info.GetDouble("lkZ");
      this.lkLT = info.GetDouble("lkLT");
      this.LambdaY = info.GetDouble("LambdaY");
      this.LambdaZ = info.GetDouble("LambdaZ");
      this.nyY = info.GetDouble("nyY");
      this.nyZ = info.GetDouble("nyZ");
      this.C = info.GetDouble("C");
      this.pLambdaB = info.GetDouble("pLambdaB");
      this.Me = info.GetDouble("Me");
      this.fTension = info.GetDouble("fTension");
      this.fShear = info.GetDouble("fShear");
      this.fCompressionY = info.GetDouble("fCompressionY");
      this.fCompressionZ = info.GetDouble("fCompressionZ");
      this.fbY = info.GetDouble("fbY");
      this.fbZ = info.GetDouble("fbZ");
    }

    /// <summary>
    /// Serializes the class.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) {
      // The null check makes the failure point to the argument, rather than surfacing as a null
      // reference on the first AddValue.
      if (info == null)
        throw new ArgumentNullException("info");
      // The names of the keys form the stored format, so renaming a property must leave its key
      // string as it is.
      info.AddValue("StrengthMultiplier", StrengthMultiplier);
      info.AddValue("lkY", lkY);
      info.AddValue("lkZ", lkZ);
      info.AddValue("lkLT", lkLT);
      info.AddValue("LambdaY", LambdaY);
      info.AddValue("LambdaZ", LambdaZ);
      info.AddValue("nyY", nyY);
      info.AddValue("nyZ", nyZ);
      info.AddValue("C", C);
      info.AddValue("pLambdaB", pLambdaB);
      info.AddValue("Me", Me);
      info.AddValue("fTension", fTension);
      info.AddValue("fShear", fShear);
      info.AddValue("fCompressionY", fCompressionY);
      info.AddValue("fCompressionZ", fCompressionZ);
      info.AddValue("fbY", fbY);
      info.AddValue("fbZ", fbZ);
    }
  }
  #endregion
}
