/*
 * Emits one cross-section ring of a 1D beam's mesh with a tension and a compression strain field
 * attached. Three factories pick a pair of moduli (1.0, E(0), or ft(0) and -fc(0)). Initialize
 * turns them into axial and bending rigidities and flags any modulus below a tolerance as invalid.
 * WriteSection evaluates the element state with each rigidity set and passes both fields, with
 * their flags, to the sweep profile.
 */
using feb;
using Quadaria.CrossSections;
using Quadaria.CrossSections.Geometry;
using Quadaria.Elements;
using Quadaria.Elements.Geometry;
using Quadaria.Elements.States.Selectors;
using Quadaria.Models;
using System.Linq;
using Quadaria.Loads.Combination;
using Model = Quadaria.Models.Model;

namespace Quadaria.Results.Writer
{
    public readonly struct StrainResultWriter : IElement1DResultWriter
    {
        /// <summary>
        /// Floor for the moduli; anything smaller, including zero or negative values, is raised to
        /// it and marks that side invalid.
        /// </summary>
        private const double StrainTolerance = 1e-10;

        private readonly IStateElement1DSelector stateSelector;

        /// <summary>
        /// Rigidities used with the tension-side and compression-side moduli; EI values stay 1 or 0
        /// unless the element is a model beam.
        /// </summary>
        private readonly double EATen;
        private readonly double EIyyTen;
        private readonly double EIzzTen;
        private readonly double EIyzTen;
        private readonly double EACom;
        private readonly double EIyyCom;
        private readonly double EIzzCom;
        private readonly double EIyzCom;
        private readonly bool tensionValid;
        private readonly bool compressionValid;

        private StrainResultWriter(
            IStateElement1DSelector stateElement1DSelector,
            double EATen,
            double EIyyTen,
            double EIzzTen,
            double EIyzTen,
            double EACom,
            double EIyyCom,
            double EIzzCom,
            double EIyzCom,
            bool tensionValid,
            bool compressionValid)
        {
            this.stateSelector = stateElement1DSelector;
            this.EATen = EATen;
            this.EIyyTen = EIyyTen;
            this.EIzzTen = EIzzTen;
            this.EIyzTen = EIyzTen;
            this.EACom = EACom;
            this.EIyyCom = EIyyCom;
            this.EIzzCom = EIzzCom;
            this.EIyzCom = EIyzCom;
            this.tensionValid = tensionValid;
            this.compressionValid = compressionValid;
        }

        /// <summary>
        /// A unit modulus makes the rigidities equal to the bare A and inertia values.
        /// </summary>
        public static StrainResultWriter ForStress(
            IStateElement1DSelector stateElement1DSelector,
            CroSec_Beam croSec,
            bool isModelBeam)
        {
            var tensionE = 1.0;
            var compressionE = 1.0;

            return Initialize(stateElement1DSelector, croSec, tensionE, compressionE, isModelBeam);
        }

        public static StrainResultWriter ForStrain(
            IStateElement1DSelector stateElement1DSelector,
            CroSec_Beam croSec,
            bool isModelBeam)
        {
            var tensionE = croSec.material.E(0);
            var compressionE = croSec.material.E(0);

            return Initialize(stateElement1DSelector, croSec, tensionE, compressionE, isModelBeam);
        }

        /// <summary>
        /// The compression modulus is the negated fc(0), so it is valid only if that negation is at
        /// least the tolerance.
        /// </summary>
        public static StrainResultWriter ForUtilization(
            IStateElement1DSelector stateElement1DSelector,
            CroSec_Beam croSec,
            bool isModelBeam)
        {
            var tensionE = croSec.material.ft(0);
            var compressionE = -croSec.material.fc(0);

            return Initialize(stateElement1DSelector, croSec, tensionE, compressionE, isModelBeam);
        }

        public void WriteSection(
            Model model,
            ModelElementStraightLine element,
            ISweepableShape sweepProfile,
            ElementMesh mesh,
            double parameter,
            double minEdgelength)
        {
            Vec3dProjector projector = model.dp.basic.dispProjector.febProjector;
            double scale = model.dp.basic.DisplacementScale;
            var state = element.GetState1D(parameter, model, stateSelector, false, out _, out _);
            var displacedCoSys = state.DisplacedCoordinateSystem(false, scale, projector);
            // Two evaluations of the same state, differing only in the rigidities used.
            var tensionStrainField = state.Strain(EATen, EIyyTen, EIzzTen, EIyzTen, out _);
            
            var compressionStrainField = state.Strain(EACom, EIyyCom, EIzzCom, EIyzCom, out _);
            // Only the first entry of each result is used; FirstOrDefault gives null for an empty
            // result.
            var tensionStrain = tensionStrainField.FirstOrDefault();
            var compressionStrain = compressionStrainField.FirstOrDefault();
            // If either side has no strain, the ring is emitted without a field rather than with a
            // partial one.
            if (tensionStrain != null && compressionStrain != null)
            {
                sweepProfile.EmitVertices(mesh, displacedCoSys.Origin, displacedCoSys.Y, displacedCoSys.Z, minEdgelength, new Element1DSectionStrainField(tensionStrain, compressionStrain, tensionValid, compressionValid));
            }
            else
            {
                sweepProfile.EmitVertices(mesh, displacedCoSys.Origin, displacedCoSys.Y, displacedCoSys.Z, minEdgelength);
            }
        }

        private static StrainResultWriter Initialize(
            IStateElement1DSelector stateElement1DSelector,
            CroSec_Beam croSec,
            double tensionE,
            double compressionE,
            bool isModelBeam)
        {
            var tensionValideness = true;
            // Example: ft(0) = 0 gives tensionE = 1e-10 and tensionValid false, which keeps the
            // rigidities positive while the flag marks that side invalid.
            if (tensionE < StrainTolerance)
            {
                tensionValideness = false;
                tensionE = StrainTolerance;
            }

            var compressionValideness = true;
            if (compressionE < StrainTolerance)
            {
                compressionValideness = false;
                compressionE = StrainTolerance;
            }

            // EA = E·A, e.g. E = 2.1e11 with A = 0.01 gives 2.1e9.
            var eaTen = tensionE * croSec.A;
            var eiyyTen = 1.0;
            var eizzTen = 1.0;
            var eiyzTen = 0.0;

            var eaCom = compressionE * croSec.A;
            var eiyyCom = 1.0;
            var eizzCom = 1.0;
            var eiyzCom = 0.0;

            // For other elements, only the axial rigidity is scaled; EIyy and EIzz stay 1 and EIyz
            // stays 0.
            if (isModelBeam)
            {
                eiyyTen = tensionE * croSec.Iyy;
                eizzTen = tensionE * croSec.Izz;
                eiyzTen = tensionE * croSec.Iyz;
                
                eiyyCom = compressionE * croSec.Iyy;
                eizzCom = compressionE * croSec.Izz;
                eiyzCom = compressionE * croSec.Iyz;
            }

            return new StrainResultWriter(
                stateElement1DSelector,
                eaTen,
                eiyyTen,
                eizzTen,
                eiyzTen,
                eaCom,
                eiyyCom,
                eizzCom,
                eiyzCom,
                tensionValideness,
                compressionValideness);
        }
    }
}
