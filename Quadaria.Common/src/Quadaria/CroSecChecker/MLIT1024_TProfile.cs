/*
 * Runs MLIT1024 checks on T sections. Shear stresses come from AIJ_TProfile helpers, and
 * GetComp_Af_iz models the compression zone for both signs of My.
 */
using Quadaria.CrossSections;
using Quadaria.Elements.States;
using Quadaria.Materials;
using Quadaria.Utilities;
using System;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    public class MLIT1024_TProfile : Mlit1024Element1DCheck
    {
        protected CroSec_T croSec;
        protected override CroSec_Beam CroSec => croSec;

        public MLIT1024_TProfile(MLIT1024_Beam_CheckerBuilder builder, CroSec_T croSec)
            : base(builder, croSec)
        {
            this.croSec = croSec;
        }

        protected override double GetSigmaShearZ(Force1D force1D)
        {
            return AIJ_TProfile.SigmaShearZ(croSec, force1D);
        }

        protected override double GetSigmaShearY(Force1D force1D)
        {
            return AIJ_TProfile.SigmaShearY(croSec, force1D);
        }

        /// <summary>
        /// A negative My treats the single flange plus a web strip to one sixth of the height as
        /// the compression zone. Otherwise only the web stem over h/6 is used, and its area also
        /// serves as Af. Example: height 0.6 and w_thick 0.01 give Af = Ac = 0.001 and iz =
        /// 0.01/√12 ≈ 0.0029.
        /// </summary>
        protected override (double Af, double iz) GetComp_Af_iz(Force1D force1D)
        {
            double h_calc = croSec.getHeight() / 6;
            double Af = force1D.My < 0
                ? croSec.uf_width * croSec.uf_thick
                : croSec.w_thick * h_calc;
            double Ac = force1D.My < 0
                ? croSec.uf_width * croSec.uf_thick + (h_calc - croSec.uf_thick) * croSec.w_thick
                : h_calc * croSec.w_thick;
            double I = force1D.My < 0
                ? Math.Pow(croSec.uf_width, 3) * croSec.uf_thick / 12 + (h_calc - croSec.uf_thick) * Math.Pow(croSec.w_thick, 3) / 12
                : h_calc * Math.Pow(croSec.w_thick, 3) / 12;
            double iz = Math.Sqrt(I / Ac);
            return (Af, iz);
        }
    }
}
