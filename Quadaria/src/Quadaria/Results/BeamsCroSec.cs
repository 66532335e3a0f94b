/*
 * Builds one mesh per visible, active beam or truss by sketching its cross section at equally
 * spaced points along the finite element axis. When displacement results exist, each point and its
 * local axes come from the scaled state of the visible load case. The vertices are then coloured,
 * and group sizes are recorded so the sketched sections form one beam mesh.
 */
using System;
using Grasshopper.Kernel.Types;
using System.Linq;
using Quadaria.Elements;
using Rhino;
using Rhino.Geometry;
using System.Drawing;
using Quadaria.Utilities;
using Quadaria.Models;
using Quadaria.CrossSections;
using Rhino.Collections;

namespace Quadaria.Results
{
    /// <summary>
    /// Generates meshes that show the cross sections of given beam model elements.
    /// </summary>
    public class BeamsCroSec : MeshResultsVisitor
    {
        #region Constructors

        public BeamsCroSec(Quadaria.Models.Model model)
            : base(model)
        {
        }
        #endregion

        #region Methods
        public override void VisitBeam(ModelBeam beam)
        {
            // Hidden or inactive beams add no mesh.
            if (!beam.is_visible || !beam.is_active) return;
            int numLC = _model.dp.basic.visibleLoadCase;

            // fe_id is the id recorded when the element was added to the finite element model.
            feb.Element fe_elem = _model.febmodel.element(beam.fe_id);
            int nCroSec = beam.nCroSec(_model, fe_elem);

            double length = beam.elementLength(fe_elem);
            // Sections span the full length including both ends; for example, length 6 with
            // nCroSec 4 gives step 2 and positions 0, 2, 4 and 6.
            double step = length / (nCroSec - 1);
            double pos = 0;

            // Mesh
            Mesh mesh = new Mesh();

            // The mesh is added before it is filled, and because the list holds the same object,
            // the sketches below still end up in it.
            _meshes.Add(mesh);

            // At least one face is used even if the setting is zero or negative.
            int nFaces = Math.Max(_model.dp.beam.nCroSecFaces, 1);

            for (int i = 0; i < nCroSec; i++)
            {
                feb.Vec3d pt = fe_elem.pointOnAxis(pos);
                Vector3d[] cosy;
                // With results, the point is moved by the displacement scaled by dispScale, and
                // the axes follow the deformed state; otherwise the undeformed axis and axes are
                // used.
                if (_model.displacementsReady())
                {
                    // add displacements
                    feb.PointState state = beam.scaledState(fe_elem, pos, numLC, _model);
                    state.scale(_model.dp.basic.dispScale);
                    pt.add(state.dispTransGlobal());
                    // local coordinates
                    cosy = beam.localCoSys(fe_elem, state);
                }
                else
                {
                    cosy = beam.localCoSys(fe_elem);
                }
                Point3d pt3d = new Point3d(pt.x(), pt.y(), pt.z());
                beam.crossection.
                    sketch(mesh, null, pt3d, cosy, null, nFaces);

                pos += step;
            }

            // vertex color
            System.Drawing.Color color;
            // check wether color was set by user
            if (beam.colorIsSet)
                color = beam.color;
            else
                color = INIReader.Instance().asColor("beam_cross_section_color",
                        System.Drawing.Color.Blue);
            // Colours are added after all sections are sketched, so there is exactly one colour
            // per vertex.
            for (int v = 0; v < mesh.Vertices.Count; v++)
                mesh.VertexColors.Add(color);

            // add group info for the mesh
            Utils.generateBeamMesh(mesh, beam.crossection.sketchGroupSizes(nFaces), 0, nCroSec);
        }

        /// <summary>
        /// A truss is a ModelBeam, so it is drawn by the same cross-section path.
        /// </summary>
        public override void VisitTruss(ModelTruss truss)
        {
            VisitBeam(truss);
        }
        #endregion
    }
}
