using Quadaria.Elements;
using Quadaria.Models;
using Rhino.Geometry;

namespace Quadaria.Results
{
    /// <summary>
    /// Generates resultant displacement meshes of beams and trusses when passed through a quadaria model
    /// using the Visitor pattern.
    /// </summary>
    public class BeamsResultantDisp : ElementsResultantDisp
    {
        public BeamsResultantDisp(Models.Model model, ResultsRenderLimits render_lims)
            : base(model, render_lims)
        {
        }

        /// <summary>
        /// Beams and trusses both add their displacement meshes into the shared mesh list using the
        /// same result values.
        /// </summary>
        public override void VisitBeam(ModelBeam beam)
        {
            beam.addResultantDispMesh(_meshes, _model, _res_values);
        }

        public override void VisitTruss(ModelTruss truss)
        {
            truss.addResultantDispMesh(_meshes, _model, _res_values);
        }

    }

}
