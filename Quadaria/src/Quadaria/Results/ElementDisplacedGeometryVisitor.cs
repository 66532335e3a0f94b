using System.Collections.Generic;
using Rhino.Geometry;
using Quadaria.Elements;
using Quadaria.Geometry;
using System.Diagnostics.Contracts;
using Grasshopper.Kernel.Types;
using Quadaria.Models;
using Quadaria.Utilities;
using System.Drawing;

namespace Quadaria.Results
{
    /// <summary>
    /// For the visualization of deformations this visitor generates graphics of truss and beam elements from the original
    /// geometry displaced along the results.
    /// </summary>
    public class ElementDisplacedGeometryVisitor : MeshResultsVisitor
    {
        #region fields
        // the resulting graphics
        protected List<Curve> _curves = new List<Curve>();
        #endregion

        #region Constructors

        public ElementDisplacedGeometryVisitor(Quadaria.Models.Model model) : base(model)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Transfers the generated graphics to containers for successive translation to drawable Rhino/Grasshopper
        /// objects.
        /// </summary>
        /// <param name="curves">line geometries</param>
        /// <param name="meshes">mesh geometries</param>
        public virtual void result(List<Curve> curves, List<Mesh> meshes)
        {
            foreach (Mesh mesh in _meshes)
                if (mesh != null)
                {
                    // compute normals and weld meshes
                    mesh.Normals.ComputeNormals();
                    // Welding with angle 0 merges coincident vertices without smoothing across
                    // creases.
                    mesh.Weld(0);
                    meshes.Add(mesh);
                }
            curves.AddRange(_curves);
        }
        // -- ModelElementVisitor
        /// <summary>
        /// Generates graphics for a model element that is a straight line aligned with its local x-axis connecting its
        /// endpoints.
        /// </summary>
        /// <param name="sl_elem"></param>
        public void VisitElementStraightLine(ModelElementStraightLine sl_elem)
        {
            if (!sl_elem.is_visible || !sl_elem.is_active) return;
            List<Point3d> points = new List<Point3d>();
            // Without solver displacements only the two undisplaced node positions are used,
            // giving a straight line.
            if (_model.displacementsReady())
            {
                // add displaced points
                int numLC = _model.dp.basic.visibleLoadCase;

                feb.Element fe_elem = _model.febmodel.element(sl_elem.fe_id);
                int nCroSec = sl_elem.nCroSec(_model, fe_elem);

                double length = sl_elem.elementLength(fe_elem);
                // Sampling matches the cross-section display: a length of 6 with 4 sections
                // samples 0, 2, 4, 6. A count of 1 divides by zero.
                double step = length / (nCroSec - 1);
                double pos = 0;

                for (int i = 0; i < nCroSec; i++)
                {
                    feb.PointState state = sl_elem.scaledState(fe_elem, pos, numLC, _model);
                    feb.Vec3d pt = fe_elem.pointOnAxis(pos, false);
                    feb.Vec3d disp_trans = state.dispTransGlobal();
                    // Only the translation is scaled by the display factor here; the point on the
                    // axis itself stays at true scale.
                    disp_trans.scale(_model.dp.basic.dispScale);
                    pt.add(disp_trans);
                    Point3d pt3d = new Point3d(pt.x(), pt.y(), pt.z());

                    points.Add(pt3d);
                    pos += step;
                }

            }
            else
            {
                // add the straight line from node 0 to node 1
                points.Add(_model.nodes[sl_elem._node_inds[0]].pos);
                points.Add(_model.nodes[sl_elem._node_inds[1]].pos);
            }
            // A degree-3 interpolated curve runs through every sampled point; with only two points
            // it is a straight segment.
            Curve crv = Curve.CreateInterpolatedCurve(points, 3);
            _curves.Add(crv);

        }

        public override void VisitBeam(ModelBeam beam)
        {
            VisitElementStraightLine(beam);
        }

        public override void VisitTruss(ModelTruss truss)
        {
            VisitElementStraightLine(truss);
        }

        public override void VisitSpring(ModelSpring spring)
        {
            VisitElementStraightLine(spring);
        }


        public override void VisitShell(ModelShell shell)
        {
            if (!shell.is_visible || !shell.is_active) return;
            // The shell mesh is duplicated so recoloring and moving vertices leaves the model's
            // own mesh unchanged.
            Mesh mesh = shell.mesh.DuplicateMesh();

            Color color;
            if (shell.colorIsSet)
                color = shell.color;
            else
                color = INIReader.Instance().asColor("shell_cross_section_color",
                                        System.Drawing.Color.LightBlue);

            for (int v = 0; v < mesh.Vertices.Count; v++) mesh.VertexColors.Add(color);

            // Vertices are replaced by displaced node positions in node order, so the shell's node
            // list must match the original vertex order one to one; faces and colors are kept.
            mesh.Vertices.Clear();
            foreach (int node_ind in shell._node_inds)
                mesh.Vertices.Add(_model.nodes[node_ind].pos_disp);

            _meshes.Add(mesh);
        }

        #endregion
    }
}
