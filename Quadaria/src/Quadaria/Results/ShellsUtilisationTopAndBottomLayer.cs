/*
 * Colors each visible, active shell by signed utilization on two surfaces, offset by half the
 * local thickness below and above the displaced mid-surface, with beams and trusses skipped. The
 * thickness averaging and offsets are the same as in ShellsCroSecColored. Here the sign also goes
 * to nodalScalarResult, so each surface gets its own utilization values.
 */
using System;
using Rhino.Geometry;
using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections;

namespace Quadaria.Results
{
  public class ShellsUtilisationTopAndBottomLayer
  : ColoredMeshResultsVisitor
  {
    public ShellsUtilisationTopAndBottomLayer
    (Models.Model model, ResultsRenderLimits render_lims)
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
    }
    public override void VisitBeam(Elements.ModelBeam beam) { }
    public override void VisitTruss(Elements.ModelTruss truss) { }
    public override void VisitShell(Elements.ModelShell shell)
    {
      if ((!shell.is_visible) || (!shell.is_active))
        return;

      // calculate vertex thicknesses
      List<double> vertTh = new List<double>(shell.mesh.Vertices.Count);
      List<int> vertD = new List<int>(shell.mesh.Vertices.Count);
      for (int vert = 0; vert < shell.mesh.Vertices.Count; ++vert)
      {
        vertTh.Add(0.0);
        vertD.Add(0);
      }
      Mesh mesh0 = shell.mesh.DuplicateMesh();
      for (int face = 0; face < shell.mesh.Faces.Count; ++face)
      {
        double th = shell.crossection.getHeight(face);
        vertTh[shell.mesh.Faces[face].A] += th;
        vertTh[shell.mesh.Faces[face].B] += th;
        vertTh[shell.mesh.Faces[face].C] += th;
        vertD[shell.mesh.Faces[face].A] += 1;
        vertD[shell.mesh.Faces[face].B] += 1;
        vertD[shell.mesh.Faces[face].C] += 1;
      }
      // Gives half the mean adjacent-face height; faces of 0.2, 0.2 and 0.2 give 0.6/(2*3) = 0.1.
      for (int vert = 0; vert < shell.mesh.Vertices.Count; ++vert)
        if (vertD[vert] != 0)
          vertTh[vert] /= (2 * vertD[vert]);

      feb.ShellMesh sm = shell.feMesh(_model);
      List<Vector3d> vv = shell.dispNormalVectors(this._model);
      for (int sign = -1; sign < 2; sign += 2)
      {
        // The sign is passed as the second argument, so the -1 surface and the +1 surface read
        // different values.
        feb.VectReal util
        = sm.nodalScalarResult(feb.SurfaceResultTag.util_signed, sign
        , _model.superimpFacsStates);
        Mesh mesh = mesh0.DuplicateMesh();
        mesh.Vertices.Clear();
        for (int ii = 0; ii < shell._node_inds.Count; ++ii)
        {
          // Values and vertices are appended in the same loop order, so each vertex gets its
          // value.
          _res_values.Add(util[ii]);
          mesh.Vertices.Add(
          new Point3d(_model.nodes[shell._node_inds[ii]].pos_disp)
          + sign * vertTh[ii] * vv[ii]);
        }
        // The lower surface is reversed so the two copies face opposite ways.
        if (sign == -1)
          mesh.Flip(true, true, true);
        _meshes.Add(mesh);
      }
    }
  }
}
