/*
 * Runs the EC5 checks for circular cross-sections without shape-specific changes: stresses,
 * KShape, Kcr and Km all come from the base class.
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
    /// Circle profile based cross-section stress calculations.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EC5_Circle : Ec5Element1DCheck
    {
        [DataMember]
        private readonly CroSec_Circle croSec_;
        protected override CroSec_Beam CroSec => croSec_;

        public EC5_Circle(EC5_Beam_CheckerBuilder builder, CroSec_Circle croSec) : base(builder, croSec)
        {
            // Assigned before calculateProperties because the CroSec override returns this field.
            croSec_ = croSec;
            calculateProperties();
        }

        protected override void calculateProperties()
        {
            base.calculateProperties();
        }
    }
}
