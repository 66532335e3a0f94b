using Quadaria.Geometry;
using System;

namespace Quadaria.Materials
{
    /// <summary>
    /// Rankine strength criterion.
    /// </summary>
    public class StrengthCriterion_Rankine : StrengthCriterion_VonMises
    {
        /// <summary>
        /// Initialize a new strength criterioan instance with reference to given material.
        /// </summary>
        public StrengthCriterion_Rankine(FemMaterial material) : base(material) { }

        /// <summary>
        /// Rankine comparative stress.
        /// </summary>
        protected override double ComparativeStressPrinc(Vector3 sigPrinc)
        {
            var S1 = Math.Abs(sigPrinc.X);
            var S2 = Math.Abs(sigPrinc.Y);
           // Only the largest principal stress magnitude counts; uniaxial gives the same value as
           // Mises.
           return S1 > S2 ? S1 : S2;
        }
    }
}
