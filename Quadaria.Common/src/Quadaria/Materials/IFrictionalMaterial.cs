namespace Quadaria.Materials
{
    /// <summary>
    /// A material whose strength grows with pressure (soil, rock, concrete in the Mohr-Coulomb and
    /// Drucker-Prager criteria): its angle of internal friction and its cohesion.
    /// </summary>
    public interface IFrictionalMaterial
    {
        /// <summary>The angle of internal friction φ, in radians.</summary>
        double Phi();

        /// <summary>The cohesion c, a stress.</summary>
        double C();
    }
}
