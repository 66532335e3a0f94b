/*
 * Colors each visible, active shell by the size of its nodal displacement, the square root of the
 * squared displacement under the superimposed states. The copied mesh keeps its faces, and its
 * vertices are rebuilt at the displaced node positions in _node_inds order. The mesh is registered
 * first and then filled through the same reference.
 */
using feb;
using Quadaria.Elements;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;

namespace Quadaria.Results
{
  public class ShellsResultantDisp
  : ElementsResultantDisp
  {    
    public ShellsResultantDisp
    (Models.Model model, ResultsRenderLimits render_lims)
    : base(model, render_lims) {}
    public override void VisitShell(ModelShell shell)
    {
      if ((!shell.is_visible) || (!shell.is_active))
        return;

      Mesh mesh = shell.mesh.DuplicateMesh();
      mesh.VertexColors.Clear();
      mesh.Vertices.Clear();

      _meshes.Add(mesh);

      var nodeInds = shell._node_inds;
      var febmodel = _model.febmodel;
      var superimps = _model.superimpFacsStates;

      foreach (var ii in nodeInds)
      {
        double resultAtNodeII
        = Math.Sqrt(febmodel.node((uint)_model.nodes[ii].ind)
        .squaredDisplacement(superimps));
        _res_values.Add(resultAtNodeII);
        mesh.Vertices.Add(new Point3d(_model.nodes[ii].pos_disp));
      }
    }
  }
}
