/*
 * Adapts the AIJ 1D check to MLIT1024 allowable bending stresses. Per element, fbZ is fixed at the
 * tension allowable. Per section, fbY is recomputed from the buckling length, C and the current
 * force, using the Af and iz returned by GetComp_Af_iz, before the AIJ section check runs.
 * Subclasses without a GetComp_Af_iz override fall back to F/1.5 for fbY.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    [DataContract]
    public abstract class Mlit1024Element1DCheck : AijElement1DCheck
    {
        readonly MLIT1024_Beam_CheckerBuilder builder_;

        public Mlit1024Element1DCheck(MLIT1024_Beam_CheckerBuilder builder, CroSec croSec)
            : base(builder, croSec) { }

        protected override AIJCalcDetailsElement1D GetCalcDetailsElement(Force1DIterator force1DIterator,
                                                                         StructureElement1D element)
        {
            AIJCalcDetailsElement1D calcDetailsElement =
                GetBaseCalcDetailsElement(force1DIterator, element);
            // Weak-axis bending gets the tension allowable, so no lateral-buckling reduction is
            // applied to fbZ.
            calcDetailsElement.fbZ = calcDetailsElement.fTension * calcDetailsElement.StrengthMultiplier;
            return calcDetailsElement;
        }

        protected override AIJCalcDetailsElement1DSection CalcSection(Force1D force1D,
                                                    AIJCalcDetailsElement1D calcDetails,
                                                    int elemInd,
                                                    bool withDetails)
        {
            // fbY depends on the sign of My through GetComp_Af_iz, so it is written into the
            // shared details for each section before the base section check is called.
            calcDetails.fbY = GetFBendingMLIT(calcDetails.lkLT, calcDetails.C, force1D) * calcDetails.StrengthMultiplier;
            return base.CalcSection(force1D, calcDetails, elemInd, withDetails);
        }

        protected virtual (double Af, double iz) GetComp_Af_iz(Force1D force1D)
        {

            // Zero values send both branches of GetFBendingMLIT to F/1.5.
            return (0, 0);
        }

        /// <summary>
        /// Takes the larger of the two formulas, capped at F/1.5. Example: lkb/iz equal to
        /// LambdaTransElasticPlastic with C = 1 gives fb_1 = 0.6·F/1.5. A zero lkb makes fb_2
        /// infinite, so the cap returns F/1.5.
        /// </summary>
        protected double GetFBendingMLIT(double lkb, double C, Force1D force)
        {
            (double Af, double iz) = GetComp_Af_iz(force);
            double fb_1 = iz > 0
                ? (1 - 0.4 * Math.Pow(lkb / iz, 2) / (C * Math.Pow(material.LambdaTransElasticPlastic, 2)))
                      * (material_.F / 1.5)
                : material_.F / 1.5;
            double fb_2 = Af > 0 ? 8.9e7 * Af / (lkb * CroSec.getHeight()) : material_.F / 1.5;
            return Math.Min(Math.Max(fb_1, fb_2), material_.F / 1.5);
        }
    }
}
