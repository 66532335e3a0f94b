/*
 * Draws each visible, active shell as two surfaces colored by thickness, with beams and trusses
 * skipped. Each vertex's half-thickness comes from the heights of its adjacent faces. One mesh
 * copy is pushed by minus that amount along the displaced-node normals and the other by plus that
 * amount.
 */
using Quadaria.CrossSections;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace Quadaria.Results
{
  public class ShellsCroSecColored
  : ColoredMeshResultsVisitor
  {
    public ShellsCroSecColored
    (Models.Model model, ResultsRenderLimits render_lims)
    : base
    (model
    , /*fac:*/ Utilities.UnitsConversionFactories.Conv().cm().toUnit(1.0)
    , /*unitB:*/ "thickness" + Utilities.UnitsConversionFactories.Conv().cm().unitB
    , Utilities.INIReader.Instance().asString
      ("legend_resdisp_number_fmt", "{0,9:0.00e+00}")
    , render_lims
    )
    { _color_scheme = "thickness_legend_colors"; }
    public override void VisitBeam(Elements.ModelBeam beam) { }
    public override void VisitTruss(Elements.ModelTruss truss) { }
    public override void VisitShell(Elements.ModelShell shell)
    {
      if ((!shell.is_visible) || (!shell.is_active))
        return;

      // vertTh accumulates face heights per vertex, and vertD counts how many faces touch that
      // vertex.
      List<double> vertTh = new List<double>(shell.mesh.Vertices.Count);
      List<int> vertD = new List<int>(shell.mesh.Vertices.Count);
      for (int vert = 0; vert < shell.mesh.Vertices.Count; ++vert)
      {
        vertTh.Add(0.0);
        vertD.Add(0);
      }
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
      // The sum divided by twice the face count is half the mean; faces of 0.2 and 0.3 give
      // 0.5/(2*2) = 0.125. A vertex with no faces stays at 0.
      for (int vert = 0; vert < shell.mesh.Vertices.Count; ++vert)
        if (vertD[vert] != 0)
          vertTh[vert] /= (2 * vertD[vert]);

      Mesh mesh0 = shell.mesh.DuplicateMesh();
      List<Vector3d> vv = shell.dispNormalVectors(this._model);
      // Runs twice, with sign -1 and then +1, producing the lower and upper surfaces.
      for (int sign = -1; sign < 2; sign += 2)
      {
        Mesh mesh = mesh0.DuplicateMesh();
        mesh.Vertices.Clear();
        // Mesh vertex ii is taken as node shell._node_inds[ii], so vertTh and the normals are
        // indexed in that node order.
        for (int ii = 0; ii < shell._node_inds.Count; ++ii)
        {
          // The stored value is the full thickness, twice the half value.
          _res_values.Add(vertTh[ii] * 2.0);
          mesh.Vertices.Add(
          new Point3d(_model.nodes[shell._node_inds[ii]].pos_disp)
          + sign * vertTh[ii] * vv[ii]);
        }
        // The lower copy's normals and orientation are reversed, so the two surfaces face opposite
        // ways.
        if (sign == -1)
          mesh.Flip(true
          , true
          , true
          );
        _meshes.Add(mesh);
      }
    }
  }
}
