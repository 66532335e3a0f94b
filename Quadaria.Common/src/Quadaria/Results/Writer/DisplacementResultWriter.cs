/*
 * Emits one cross-section ring of a 1D element's displaced mesh and attaches the element's
 * translational displacement at that point as per-vertex data. It reads the state picked by the
 * selector, places the ring in the displaced coordinate system using the model's display scale and
 * projector, and passes a single value as the field.
 */
using Quadaria.CrossSections.Geometry;
using Quadaria.Elements;
using Quadaria.Elements.Geometry;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Models;
using feb;
using Quadaria.Loads.Combination;
using Model = Quadaria.Models.Model;

namespace Quadaria.Results.Writer
{
    public readonly struct DisplacementResultWriter : IElement1DResultWriter
    {
        private readonly IStateElement1DSelector stateSelector;

        private DisplacementResultWriter(IStateElement1DSelector stateElement1DSelector)
        {
            this.stateSelector = stateElement1DSelector;
        }

        public static DisplacementResultWriter From(IStateElement1DSelector stateElement1DSelector)
        {
            return new DisplacementResultWriter(stateElement1DSelector);
        }

        public void WriteSection(
            Model model,
            ModelElementStraightLine element1D,
            ISweepableShape sweepProfile,
            ElementMesh mesh,
            double parameter,
            double minEdgeLength)
        {
            // The same projector is used for placing the ring and for the displacement value, so
            // both follow the same display projection.
            Vec3dProjector projector = model.dp.basic.dispProjector.febProjector;
            double scale = model.dp.basic.DisplacementScale;
            var state = element1D
                .GetState1D(parameter, model, stateSelector, false, out _, out _);

            var displacedCoSys = state
                .DisplacedCoordinateSystem(false, scale, projector);

            // Both leading arguments are zero, and the projected resultant translational
            // displacement goes into the third slot.
            var centerStrain = new feb.CroSecStrain(
                0.0,
                0.0,
                state.GetResultantTranslationalDisplacements(out _, projector));

            // The same object is given as the tension and the compression field, with both flags
            // set, so the two sides of the field cannot differ.
            sweepProfile.EmitVertices(mesh, displacedCoSys.Origin, displacedCoSys.Y, displacedCoSys.Z, minEdgeLength, new Element1DSectionStrainField(centerStrain, centerStrain, true, true));
        }
    }
}
