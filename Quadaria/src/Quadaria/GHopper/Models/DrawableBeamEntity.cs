namespace Quadaria.GHopper.Models
{
    /// <summary>
    /// What the beam view renders. The values from -1 to 3 are those the parametric beam view's
    /// value list offers; the stored preferences keep the value.
    /// </summary>
    public enum DrawableBeamEntity
    {
        None = -1,
        CrossSection = 0,
        ColoredCrossSectionStress = 1,
        ColoredCrossSectionUtilization = 2,
        ColoredCrossSectionDisplacement = 3,
        ColoredAxisDisplacement,
        ColoredAxisBucklingLengthY,
        ColoredAxisBucklingLengthZ,
        ColoredAxisBucklingLengthLt,
        ColoredAxisNII,
        ColoredAxisUtil,
        ColoredAxisUtilN,
        ColoredAxisUtilVy,
        ColoredAxisUtilVz,
        ColoredAxisUtilMt,
        ColoredAxisUtilMy,
        ColoredAxisUtilMz,
        ColoredAxisUtilLcInd,
        ColoredAxisSigMax,
        ColoredAxisSigMin,
        ColoredAxisTauMax
    }
}
