using System.Collections.Generic;
using Rhino.Geometry;
using Quadaria.Elements;
using Quadaria.Geometry;
using System.Diagnostics.Contracts;
using Grasshopper.Kernel.Types;
using Quadaria.Models;
using Quadaria.Utilities;


namespace Quadaria.Results
{
    /// <summary>
    /// Generates graphics based on the original geometry (undisplaced) of a truss and beam model 
    /// </summary>
    public class ElementGeometryVisitor : MeshResultsVisitor
    {
        #region fields

        // the resulting graphics
        protected List<Line> _lines = new List<Line>();
        #endregion

        #region Constructors
        public ElementGeometryVisitor(Quadaria.Models.Model model) : base(model)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Transfers the generated graphics to containers for successive conversion to Rhino/Grasshopper
        /// drawable geometries.
        /// </summary>
        /// <param name="lines">line geometries</param>
        /// <param name="meshes">mesh geometries</param>
        public virtual void result(List<Line> lines, List<Mesh> meshes)
        {
            // Meshes are handed over as they are, without normals or welding.
            foreach (Mesh mesh in _meshes)
                meshes.Add(mesh);
            foreach (Line line in _lines)
                lines.Add(line);
        }
        // -- ModelElementVisitor
        /// <summary>
        /// Generates graphics for a model element that is a straight line aligned with its local x-axis connecting its
        /// endpoints.
        /// </summary>
        /// <param name="sl_elem"></param>
        public void VisitElementStraightLine(ModelElementStraightLine sl_elem)
        {
            // Hidden or inactive elements produce no line.
            if (!sl_elem.is_visible || !sl_elem.is_active) return;
            Point3d p1 = _model.nodes[sl_elem._node_inds[0]].pos;
            Point3d p2 = _model.nodes[sl_elem._node_inds[1]].pos;
            _lines.Add(new Line(p1, p2));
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
            // Hidden or inactive shells produce no mesh; a copy of the shell's mesh is passed on.
            if (!shell.is_visible || !shell.is_active) return;
            _meshes.Add(shell.mesh.DuplicateMesh());
        }

        #endregion
    }
}
