/*
 * Holds shell view preferences and converts them into a ShellDisplay. It serializes itself through
 * ISerializable: GetObjectData writes twelve named values and the protected constructor reads the
 * same twelve, so both lists must change together. Instances built with the public constructor
 * start with both scaling factors at 1.0 and every flag false.
 */
using System;
using System.Runtime.Serialization;

namespace Quadaria.Models
{
  [Serializable]
  public class ShellViewPreferences : ISerializable
  {
    public double ScalingFactorLocalAxes { get; set; } = 1.0;
    public double ScalingFactorPrincipalDirections { get; set; }= 1.0;

    public ShellViewPreferences()
    {
    }

    protected ShellViewPreferences(SerializationInfo info, StreamingContext context)
    {
      if (info == null)
        throw new System.ArgumentNullException();
      DisplayLocalAxes = info.GetBoolean("DisplayLocalAxes");
      ScalingFactorLocalAxes = info.GetDouble("ScalingFactorLocalAxes");
      ScalingFactorPrincipalDirections = info.GetDouble("ScalingFactorPrincipalDirections");
      DisplayPrincipalStresses = info.GetBoolean("DisplayPrincipalStresses");
      FiberPosition = info.GetDouble("FiberPosition");
      // This key ends in a space, exactly as GetObjectData writes it; trimming it on one side only
      // would make this read throw for a missing key.
      DisplayColoredElementsFirstPrincipalStressBased = info.GetBoolean("DisplayColoredElementsFirstPrincipalStressBased ");
      DisplayColoredElementsSecondPrincipalStressBased = info.GetBoolean("DisplayColoredElementsSecondPrincipalStressBased");
      DisplayColoredElementsVanMisesStressBased = info.GetBoolean("DisplayColoredElementsVanMisesStressBased");
      DisplayCrossSections = info.GetBoolean("DisplayCrossSections");
      DisplayColoredCrossSectionsThicknessBased = info.GetBoolean("DisplayColoredCrossSectionsThicknessBased");
      DisplayColoredCrossSectionDisplacementBased = info.GetBoolean("DisplayColoredCrossSectionDisplacementBased");
      DisplayColoredCrossSectionUtilizationBased = info.GetBoolean("DisplayColoredCrossSectionUtilizationBased");
    }

    public bool DisplayLocalAxes { get; set; }
    public bool DisplayPrincipalStresses { get; set; }
    public double FiberPosition { get; set; }
    public bool DisplayColoredElementsFirstPrincipalStressBased { get; set; }
    public bool DisplayColoredElementsSecondPrincipalStressBased { get; set; }
    public bool DisplayColoredElementsVanMisesStressBased { get; set; }

    public bool DisplayCrossSections { get; set; }
    public bool DisplayColoredCrossSectionsThicknessBased { get; set; }
    public bool DisplayColoredCrossSectionDisplacementBased { get; set; }
    public bool DisplayColoredCrossSectionUtilizationBased { get; set; }

    /// <summary>
    /// Only FiberPosition is carried over, into fiberPosition. DisplayLocalAxes and
    /// DisplayPrincipalStresses are not copied, and they, like every other ShellDisplay member,
    /// start at their defaults.
    /// </summary>
    public ShellDisplay ToShellDisplay()
    {
      return new ShellDisplay
      {
        fiberPosition = this.FiberPosition,
      };
    }

    /// <summary>
    /// Key names must match the reading constructor character for character; SerializationInfo
    /// looks values up by name, so their order does not matter.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("DisplayLocalAxes", DisplayLocalAxes);
      info.AddValue("ScalingFactorLocalAxes", ScalingFactorLocalAxes);
      info.AddValue("ScalingFactorPrincipalDirections", ScalingFactorPrincipalDirections);
      info.AddValue("DisplayPrincipalStresses", DisplayPrincipalStresses);
      info.AddValue("FiberPosition", FiberPosition );
      info.AddValue("DisplayColoredElementsFirstPrincipalStressBased ", DisplayColoredElementsFirstPrincipalStressBased);
      info.AddValue("DisplayColoredElementsSecondPrincipalStressBased", DisplayColoredElementsSecondPrincipalStressBased);
      info.AddValue("DisplayColoredElementsVanMisesStressBased", DisplayColoredElementsVanMisesStressBased);
      info.AddValue("DisplayCrossSections", DisplayCrossSections);
      info.AddValue("DisplayColoredCrossSectionsThicknessBased", DisplayColoredCrossSectionsThicknessBased);
      info.AddValue("DisplayColoredCrossSectionDisplacementBased", DisplayColoredCrossSectionDisplacementBased);
      info.AddValue("DisplayColoredCrossSectionUtilizationBased", DisplayColoredCrossSectionUtilizationBased);
    }

    public object Clone()
    {
      // All properties are value types, so MemberwiseClone yields a fully separate copy.
      return (ShellViewPreferences)MemberwiseClone();
    }
  }
}
