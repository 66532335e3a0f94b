using Quadaria.CrossSections;
using Quadaria.Elements.States;
using Quadaria.Materials;
using Quadaria.Utilities;
using System;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    public class MLIT1024_IProfile : Mlit1024Element1DCheck
    {
        protected CroSec_I croSec;
        protected override CroSec_Beam CroSec => croSec;

        public MLIT1024_IProfile(MLIT1024_Beam_CheckerBuilder builder, CroSec_I croSec)
            : base(builder, croSec)
        {
            this.croSec = croSec;
        }

        protected override double GetSigmaShearZ(Force1D force1D)
        {
            return AIJ_IProfile.SigmaShearZ(croSec, force1D);
        }

        protected override double GetSigmaShearY(Force1D force1D)
        {
            return AIJ_IProfile.SigmaShearY(croSec, force1D);
        }

        /// <summary>
        /// Negative My compresses the upper flange; the compressed T is that flange plus a sixth of
        /// the height of web.
        /// </summary>
        protected override (double Af, double iz) GetComp_Af_iz(Force1D force1D)
        {
            double Af = force1D.My < 0
                ? croSec.uf_width * croSec.uf_thick
                : croSec.lf_width * croSec.lf_thick;
            double h_calc = croSec.getHeight() / 6;
            double Ac = force1D.My < 0
                ? croSec.uf_width * croSec.uf_thick + (h_calc - croSec.uf_thick) * croSec.w_thick
                : croSec.lf_width * croSec.lf_thick + (h_calc - croSec.lf_thick) * croSec.w_thick;
            double I = force1D.My < 0
                        ? Math.Pow(croSec.uf_width, 3) * croSec.uf_thick / 12 + (h_calc - croSec.uf_thick) * Math.Pow(croSec.w_thick, 3) / 12
                        : Math.Pow(croSec.lf_width, 3) * croSec.lf_thick / 12 + (h_calc - croSec.lf_thick) * Math.Pow(croSec.w_thick, 3) / 12;
            // Radius of gyration about the web axis of the compressed T part; h_calc must exceed
            // the flange thickness for a positive web share.
            double iz = Math.Sqrt(I / Ac);
            return (Af, iz);
        }

        protected override double GetEquivalentStress(double sigmaNx, double sigmaBx, double sigmaShearZ, double sigmaShearY)
        {
            return AIJ_IProfile.EquivalentStressSigmaXShear(croSec, sigmaNx, sigmaBx, sigmaShearZ, sigmaShearY);
        }
    }
}
