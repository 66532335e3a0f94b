/*
 * Colors shell meshes by a nodal surface result chosen by tag at a relative thickness position
 * z_rel, and leaves the legend and coloring to the base class result(). VisitShell copies each
 * visible, active shell's mesh, replaces its vertices with the displaced node positions, and
 * appends one result value per node in the same order to _res_values, which result() reads one
 * value per vertex. It also widens _min_res and _max_res with the values at both faces, z_rel -1
 * and +1.
 */
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.Elements;
using feb;
using Quadaria.Models;
using Quadaria.Loads;

namespace Quadaria.Results
{
  // shows the first eigenvalues of stress or strain of the elements
  public class ShellsPrincipalSigEpsMesh : ColoredMeshResultsVisitor
  {

    protected feb.SurfaceResultTag _res_tag;
    protected double _z_rel;

    public ShellsPrincipalSigEpsMesh(
          Model model,
          ResultsRenderLimits render_lims,
          feb.SurfaceResultTag tag,
          double z_rel
          )
          : base(
              model,
              UnitsConversionFactories.Conv().mystrain().toUnit(1.0), 
              "strain" + UnitsConversionFactories.Conv().mystrain().unitB,
              INIReader.Instance().asString("legend_strain_number_fmt", "{0,9:0.00e+00}"),
              render_lims
              ) {

      _res_tag = tag;
      _z_rel = z_rel;
      // The three stress tags each pick their own color scheme; other tags keep the base default.
      if (_res_tag == feb.SurfaceResultTag.sig1) {
        _color_scheme = "shell_sig1_legend_colors";
      }
      else if (_res_tag == feb.SurfaceResultTag.sig2) {
        _color_scheme = "shell_sig2_legend_colors";
      }
      else if (_res_tag == feb.SurfaceResultTag.sigV) {
        _color_scheme = "shell_sigV_legend_colors";
      }
    }

    public override void VisitShell(Quadaria.Elements.ModelShell shell)
    {
      // Hidden or inactive shells add neither a mesh nor any values, so meshes and values stay
      // aligned.
      if (!shell.is_visible || !shell.is_active) return;

      Mesh m = new Mesh();
      m.CopyFrom(shell.mesh);
      m.VertexColors.Clear();
      m.Vertices.Clear();

      feb.ShellMesh fem = shell.feMesh(_model);

      // adapt text and units strings
      if (_res_tag == feb.SurfaceResultTag.sig1 || _res_tag == feb.SurfaceResultTag.sig2
        || _res_tag == feb.SurfaceResultTag.sigV) {

        // For stress tags this replaces the strain header and factor set in the constructor;
        // because it happens here, a visitor that sees no shell keeps the strain labels.
        _l_header = "stress" + UnitsConversionFactories.Conv().kN_cm2().unitB;
        _l_factor = UnitsConversionFactories.Conv().kN_cm2().toUnit(1.0);
      } 

      // determine minimum and maximum values
      double z_rel_max = -1;
      feb.VectReal res;
      for (int i = 0; i < 2; i++) {
        res = fem.nodalScalarResult(_res_tag, z_rel_max, _model.superimpFacsStates);

        for (int j = 0; j < res.Count; j++) {
          _min_res = _min_res < res[j] ? _min_res : res[j];
          _max_res = _max_res > res[j] ? _max_res : res[j];
        }
        z_rel_max += 2.0;
      }

      // extract nodal results
      res = fem.nodalScalarResult(_res_tag, _z_rel, _model.superimpFacsStates);
      foreach(int i in shell._node_inds) {
        // fem.meshInd turns a model node index into its position in the FE result vector.
        _res_values.Add(res[fem.meshInd((uint)i)]);
      }

      // add mesh vertices
      foreach (int i in shell._node_inds)
      {
        m.Vertices.Add(new Point3d(_model.nodes[i].pos_disp));
      }
      _meshes.Add(m);
    }
  } // class ShellsPrincipalSigEpsMesh
} // namespace
