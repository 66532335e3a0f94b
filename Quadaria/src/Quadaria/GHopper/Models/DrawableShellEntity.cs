namespace Quadaria.GHopper.Models
{
    /// <summary>
    /// What the shell view renders, numbered as its response-properties input describes: -1 none,
    /// 0 cross section, 1 thickness, then utilization, displacement, the two principal stresses
    /// and the equivalent stress.
    /// </summary>
    public enum DrawableShellEntity
    {
        None = -1,
        CrossSection = 0,
        CrossSectionThicknessColored = 1,
        ElementsUtilizationColored = 2,
        ElementsDisplacementColored = 3,
        ElementsMaxPrincipalStressColored = 4,
        ElementsMinPrincipalStressColored = 5,
        ElementsVonMisesStressColored = 6
    }
}
