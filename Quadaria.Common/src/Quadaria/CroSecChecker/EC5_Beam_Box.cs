/*
 * Applies the EC5 checks to box cross-sections and changes only what differs for that shape. Km
 * and KShape are fixed to 1. Both shear stresses use first moment of area over second moment times
 * wall thickness instead of the base estimate 1.5·V/A, and fall back to the base whenever the
 * section values are not positive.
 */
using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.Results;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads.Combination;
using System;
using System.Runtime.Serialization;

namespace Quadaria.CroSecChecker
{
    /// <summary>
    /// Box profile based cross-section stress calculations.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EC5_Beam_Box : Ec5Element1DCheck
    {
        [DataMember]
        private readonly CroSec_Box croSec_;
        protected override CroSec_Beam CroSec => croSec_;

        public EC5_Beam_Box(EC5_Beam_CheckerBuilder builder, CroSec_Box croSec) : base(builder, croSec)
        {
            // Set before calculateProperties because the CroSec override returns this field.
            croSec_ = croSec;

            calculateProperties();
        }

        protected override void calculateProperties()
        {
            base.calculateProperties();
            // With Km = 1, both bending interaction sums in the base class give the same value.
            Km = 1;//always
        }

        protected override double GetTauZd(Force1D force1D)
        {
            // The denominator is Iyy times twice w_thick. A zero or negative result, or a
            // non-positive Sy, falls back to the base 1.5·Vz/A.
            double corrigedIyy = croSec_.Iyy * 2 * croSec_.w_thick;
            if (corrigedIyy <= 0 || croSec_.Sy <= 0)
                return base.GetTauZd(force1D);

            //shear stress must be multiplied with 2
            // https://structx.com/Shear_Formulas_012.html
            var tau = force1D.VzAbs * croSec_.Sy / corrigedIyy;
            return tau;
        }

        protected override double GetTauYd(Force1D force1D)
        {
            //shear stress must be multypied with 2 (?)
            // https://structx.com/Shear_Formulas_012.html

            double corrigedIzz = croSec_.Izz * (croSec_.uf_thick + croSec_.lf_thick);
            if (corrigedIzz <= 0 || croSec_.Sz <= 0)
                return base.GetTauYd(force1D);

            var tau = force1D.VyAbs * croSec_.Sz / corrigedIzz;
            return tau;
        }

        protected override double KShape => 1;
    }
}
