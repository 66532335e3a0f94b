/*
 * Emits the vertices of one cross-section ring of a 1D element's mesh at a given parameter along
 * the element. From picks one of two modes at creation: the displaced coordinate system of a
 * selected state, when the model's displacements are ready and a selector is given, or else the
 * undeformed element axis with its local axes. WriteSection then follows the mode fixed in
 * _hasDeformation.
 */
using feb;
using Quadaria.CrossSections.Geometry;
using Quadaria.Elements;
using Quadaria.Elements.Geometry;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using Model = Quadaria.Models.Model;

namespace Quadaria.Results.Writer
{
    /// <summary>
    /// Must be created through From: a default instance has _hasDeformation false and null
    /// directions, so WriteSection would throw on _xDir!.Value.
    /// </summary>
    public readonly struct DeformationResultWriter : IElement1DResultWriter
    {
        private readonly IStateElement1DSelector _stateSelector;
        private readonly bool _hasDeformation;

        /// <summary>
        /// Used only in undeformed mode, where they supply the axis point and the two section
        /// directions.
        /// </summary>
        private readonly Element? _febElement;
        private readonly Vector3? _xDir;
        private readonly Vector3? _yDir;

        private DeformationResultWriter(IStateElement1DSelector stateSelector)
        {
            _stateSelector = stateSelector;
            _hasDeformation = true;

            _febElement = null;
            _xDir = null;
            _yDir = null;
        }

        private DeformationResultWriter(Element febElement, Vector3 xDir, Vector3 yDir)
        {
            _stateSelector = null;
            _hasDeformation = false;

            _febElement = febElement;
            _xDir = xDir;
            _yDir = yDir;
        }

        public static DeformationResultWriter From(
            Model model,
            ModelElementStraightLine element1D,
            IStateElement1DSelector? stateSelector = null)
        {
            // Both conditions are needed; without a selector the writer falls back to the
            // undeformed geometry even when displacements exist.
            if (model.displacementsReady() && stateSelector != null)
            {
                return new DeformationResultWriter(stateSelector);
            }
            
            var febElement = model.febmodel.element(element1D.fe_id);
            var localSys = element1D.localCoSys(febElement);
            // Local-system entries 1 and 2 are stored as the two in-plane directions and passed
            // where the displaced mode passes Y and Z.
            return new DeformationResultWriter(febElement, localSys[1], localSys[2]);
        }

        public void WriteSection(
            Model model,
            ModelElementStraightLine element,
            ISweepableShape vertexEmitter,
            ElementMesh mesh,
            double parameter,
            double minEdgeLength)
        {
            if (_hasDeformation)
            {
                // The state at this parameter is turned into a coordinate system, moved by the
                // scaled and projected displacement, whose origin and Y/Z axes place the ring.
                var displacedCoSys = element.GetState1D(parameter, model, _stateSelector, false, out _, out _)
                    .DisplacedCoordinateSystem(
                        false,
                        model.dp.basic.DisplacementScale,
                        model.dp.basic.dispProjector.febProjector);
                vertexEmitter.EmitVertices(mesh, displacedCoSys.Origin, displacedCoSys.Y, displacedCoSys.Z, minEdgeLength);
            }
            else
            {
                // pointOnAxis is called with true; the resulting point becomes the ring origin,
                // and no strain field is passed.
                var axisPoint = _febElement?.pointOnAxis(parameter, true);
                vertexEmitter.EmitVertices(mesh, new Point3(axisPoint), _xDir!.Value, _yDir!.Value, minEdgeLength);
            }
        }
    }
}
