/*
 * Colors each visible, active shell by the utilization for the result tag given at construction.
 * Values are scaled by 100 for a percent legend, and vertices sit at displaced node positions.
 */
using Rhino.Geometry;
using System;
namespace Quadaria.Results
{
  public class ShellsUtilisationMesh
  : ColoredMeshResultsVisitor
  {
    protected feb.SurfaceResultTag _res_tag;
    protected double _z_rel;
    public ShellsUtilisationMesh
    (Models.Model model
    , ResultsRenderLimits render_lims
    , feb.SurfaceResultTag tag
    , double z
    )
    : base
    (model
    , /*fac:*/ 100.0
    , /*unitB:*/ "utilization"
    , Utilities.INIReader.Instance().asString
      ("legend_utilization_number_fmt", "{0,9:0.0}%")
    , render_lims
    )
    {
      _color_scheme = "shell_utilization_legend_colors";
      _res_tag = tag;
      _z_rel = z;
    }
    public override void VisitShell(Elements.ModelShell shell)
    {
      if ((!shell.is_visible)||(!shell.is_active))
        return;

      Mesh mesh = shell.mesh.DuplicateMesh();
      mesh.VertexColors.Clear();
      mesh.Vertices.Clear();

      feb.ShellMesh sm = shell.feMesh(_model);
      // Header and factor are set again on every visit.
      _l_header = "utilization";
      _l_factor = 100.0;
      // The result is read with 1.0 and with -1.0, and each node keeps the one of larger
      // magnitude, sign included: 0.4 against -0.7 gives -0.7. On a tie the -1.0 value is kept.
      feb.VectReal util_max
      = sm.nodalScalarResult(_res_tag, 1.0, _model.superimpFacsStates);
      feb.VectReal util_min
      = sm.nodalScalarResult(_res_tag, -1.0, _model.superimpFacsStates);
      foreach(int ii in shell._node_inds)
      {
        // Each model node index is passed through meshInd before it indexes the result vectors.
        int node_ind = (int)sm.meshInd((uint)ii);
        double ut = Math.Abs(util_max[node_ind] ) > Math.Abs(util_min[node_ind])
        ? util_max[node_ind]
        : util_min[node_ind]
        ;
        _res_values.Add(ut);
      }
      foreach(int ii in shell._node_inds)
        mesh.Vertices.Add(new Point3d(_model.nodes[ii].pos_disp));

      _meshes.Add(mesh);
    }
  }
}
