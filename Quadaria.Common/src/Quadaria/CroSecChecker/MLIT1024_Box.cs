/*
 * Runs MLIT1024 checks on box sections. Shear stresses and the allowable bending stress come from
 * static AIJ_Box helpers.
 */
using Quadaria.CrossSections;
using Quadaria.Elements.States;
using Quadaria.Materials;
using Quadaria.Results;
using Quadaria.Utilities;
using System;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    public class MLIT1024_Box : Mlit1024Element1DCheck
    {
        protected CroSec_Box croSec;
        protected override CroSec_Beam CroSec => croSec;

        public MLIT1024_Box( MLIT1024_Beam_CheckerBuilder builder, CroSec_Box croSec)
            : base(builder, croSec)
        {
            this.croSec = croSec;
        }

        protected override double GetSigmaShearZ(Force1D force1D)
        {
            return AIJ_Box.SigmaShearZ(croSec, force1D);
        }

        protected override double GetSigmaShearY(Force1D force1D)
        {
            return AIJ_Box.SigmaShearY(croSec, force1D);
        }

        /// <summary>
        /// The slenderness arguments are ignored; the allowable bending stress depends only on the
        /// material.
        /// </summary>
        protected override double GetFBending(double lambdaB, double pLambdaB, double eLambdaB)
        {
            return AIJ_Box.FBending(material);
        }
    }
}
