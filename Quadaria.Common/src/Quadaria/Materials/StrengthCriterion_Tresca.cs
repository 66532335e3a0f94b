using Quadaria.Geometry;
using System;

namespace Quadaria.Materials
{
    /// <summary>
    /// Tresca strength criterion.
    /// </summary>
    public class StrengthCriterion_Tresca : StrengthCriterion_VonMises
    {
        /// <summary>
        /// Initialize a new strength criterioan instance with reference to given material.
        /// </summary>
        public StrengthCriterion_Tresca(FemMaterial material) : base(material) { }

        /// <summary>
        /// Tresca comparative stress.
        /// </summary>
        protected override double ComparativeStressPrinc(Vector3 sigPrinc)
        {
            var S1 = sigPrinc.X;
            var S2 = sigPrinc.Y;
            // The third principal stress is zero, so the largest of |S1−S2|, |S1| and |S2| is the
            // Tresca difference.
            var a = Math.Abs(S1 - S2);
            var b = Math.Abs(S1);
            var c = Math.Abs(S2);
            var val = a > b ? a : b;
            return val > c ? val : c;
        }
    }
}
