/*
 * Runs MLIT1024 checks on circular sections. Shear stresses, both bending stress pairs, the
 * allowable bending stress and the equivalent stress all come from static AIJ_Circle helpers, with
 * the stored section passed in where the helper needs geometry.
 */
using Quadaria.Utilities;
using System;
using Quadaria.Results;
using Quadaria.Materials;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.CrossSections;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    public class MLIT1024_Circle : Mlit1024Element1DCheck
    {
        protected CroSec_Circle croSec;
        protected override CroSec_Beam CroSec => croSec;

        public MLIT1024_Circle( MLIT1024_Beam_CheckerBuilder builder, CroSec_Circle croSec)
            : base(builder, croSec)
        {
            this.croSec = croSec;
        }        

        protected override double GetSigmaShearZ(Force1D force1D)
        {
            return AIJ_Circle.SigmaShearZ(croSec, force1D);
        }

        protected override double GetSigmaShearY(Force1D force1D)
        {
            return AIJ_Circle.SigmaShearY(croSec, force1D);
        }

        protected override (double, double) GetSigmaBendingY(Force1D force1D)
        {
            return AIJ_Circle.SigmaBendingY(croSec, force1D);
        }

        protected override (double, double) GetSigmaBendingZ(Force1D force1D)
        {
            return AIJ_Circle.SigmaBendingZ(croSec, force1D);
        }

        /// <summary>
        /// Unlike the box check, this passes all three slenderness values through, so the allowable
        /// stress varies with slenderness.
        /// </summary>
        protected override double GetFBending(double lambdaB, double pLambdaB, double eLambdaB)
        {
            return AIJ_Circle.GetFBending(croSec, lambdaB, pLambdaB, eLambdaB, material);
        }

        /// <summary>
        /// Combines the axial, bending and both shear stresses in a single equivalent stress
        /// without passing any section geometry.
        /// </summary>
        protected override double GetEquivalentStress(double sigmaNx, double sigmaBx, double sigmaShearZ, double sigmaShearY)
        {
            return AIJ_Circle.EquivalentStressSigmaXShear(sigmaNx, sigmaBx, sigmaShearZ, sigmaShearY);
        }
    }
}
