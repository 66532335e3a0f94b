/*
 * Specialises the I-profile Eurocode 3 checker for T sections. It reuses the I-profile derivation
 * of shear areas and production type, then pins the three imperfection factors to fixed values. It
 * also replaces the class 3 and 4 shear resistances with elastic formulas built on the T section's
 * single web or single flange.
 */
using System;
using Quadaria.CrossSections;
using Quadaria.Elements.States;
using Quadaria.Materials;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    public class EC3_TProfile : EC3_IProfile
    {
        /// <summary>
        /// Typed T-section reference. CroSec is overridden to return it, so every CroSec access in
        /// the inherited code goes through this field.
        /// </summary>
        protected CroSec_T croSec;
        protected override CroSec_Beam CroSec => croSec;

        public EC3_TProfile(EC3_Beam_CheckerBuilder builder, CroSec_T croSec) :
            base(builder, croSec)
        {
            this.croSec = croSec;
            calculateProperties();
        }

        /// <summary>
        /// The base derivation runs first so that Avy, Avz and product are set. The alpha factors
        /// are then overwritten whatever the production type.
        /// </summary>
        protected override void calculateProperties()
        {
            base.calculateProperties();
            AlphaLt = 0.76;
            AlphaY = 0.49;
            AlphaZ = 0.49;
        }

        protected override double GetVZrd(Force1D force1D, int csClass, EC3_2014_Steel material)
        {
            if (CroSec == null)
                throw new InvalidOperationException("No valid CroSec class.");
            double utilT = UtilTorsion(force1D, material);

            double VZrd = 0;
            switch (csClass)
            {
                case 1:
                case 2:
                    VZrd = Avz * material.fyd() / Math.Sqrt(3);
                    if (utilT < 1)
                        VZrd = Math.Sqrt(1 - utilT) * VZrd;
                    break;
                case 3:
                case 4:
                    // Inverts τ = V·Sy/(Iyy·t) at τ = fyd/√3, with the web thickness as the shear
                    // width.
                    VZrd = material.fyd() / Math.Sqrt(3) * CroSec.Iyy * croSec.w_thick / CroSec.Sy;
                    break;
                default:
                    throw new InvalidOperationException("No valid CroSec class.");
            }
            return VZrd;
        }

        protected override double GetVYrd(Force1D force1D, int csClass, EC3_2014_Steel material)
        {
            if (CroSec == null)
                throw new InvalidOperationException("No valid CroSec class.");
            double utilT = UtilTorsion(force1D, material);

            double VYrd = 0;
            switch (csClass)
            {
                case 1:
                case 2:
                    VYrd = Avy * material.fyd() / Math.Sqrt(3);
                    if (utilT < 1)
                        VYrd = Math.Sqrt(1 - utilT) * VYrd;
                    break;
                case 3:
                case 4:
                    // Only the upper flange thickness is used as the shear width for lateral
                    // shear.
                    VYrd = material.fyd() / Math.Sqrt(3) * CroSec.Izz * croSec.uf_thick / CroSec.Sz;
                    break;
                default:
                    throw new InvalidOperationException("No valid CroSec class.");
            }
            return VYrd;
        }
    }
}
