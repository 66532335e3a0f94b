/*
 * Traces force flow lines over the model's shell triangles for one load case and returns, for each
 * input line, a group of traced paths as line segments. All triangle meshes of the FE model are
 * merged into one shell mesh, nodal flow directions are computed from the given directions and
 * their positions, and displaced node positions are taken scaled by the model's displacement
 * scale. A stream tracer built from these is run once per input line, and each path it reports is
 * turned into consecutive segments. Cancellation is checked between stages and before each line,
 * returning with whatever res holds then.
 */
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Quadaria.Results
{
  public static class ForceFlowLines
  {
    public static void Solve(
      Model model,
      double layer_pos,
      List<Vector3> in_force_dirs,
      List<Point3> in_force_dir_pos,
      List<Line3> lines,
      double max_sec_len,
      double dAtol,
      double theta,
      int max_iter,
      LoadCase loadCase,
      Action<double> reportProgress,
      CancellationToken cancellationToken,
      out List<List<List<Line3>>> res)
    {
      // Assigned before any check so the out parameter is set on every early return, including
      // cancellation before tracing starts.
      res = new List<List<List<Line3>>>();
      if (model.febmodel == null || !model.febmodel.displacementsReady())
        throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");

      // create a shell mesh
      var shell_mesh = new feb.ShellMesh();
      for (var i = 0; i < model.febmodel.numberOfTriMeshes(); i++)
        shell_mesh.add(model.febmodel.triMesh(i));
      shell_mesh.finalizeConstruction();

      // if there are no initial direction positions given set a default position
      if (in_force_dir_pos.Count == 0)
        in_force_dir_pos.Add(default(Point3));

      if (cancellationToken.IsCancellationRequested)
        return;

      // convert in_force_dirs to feb.VectVec3d
      var dirs = new feb.VectVec3d(in_force_dirs.Count);
      var dir_pos = new feb.VectVec3d(in_force_dirs.Count);

      // Positions drive this loop, so the default point added above, which stays in the caller's
      // list, still yields one direction entry.
      for (var i = 0; i < in_force_dir_pos.Count; i++)
      {
        var pt = in_force_dir_pos[i];
        dir_pos.Add(new feb.Vec3d(pt.X, pt.Y, pt.Z));

        // A position without its own direction reuses the last given one; with three positions and
        // one direction, all three take index 0.
        var ndir = in_force_dirs.Count > i ? i : in_force_dirs.Count - 1;
        var dir = in_force_dirs[ndir];
        dirs.Add(new feb.Vec3d(dir.X, dir.Y, dir.Z));
      }

      // get the FE LC number
      var fe_lc = model.lcActivation.FebLoadCaseInd(loadCase);

      if (cancellationToken.IsCancellationRequested)
        return;

      // calcutate nodal vecs
      var nodal_vecs = shell_mesh.nodalFlowDirResult(model.febmodel, dirs, dir_pos, layer_pos, fe_lc, 1.0, theta);

      if (cancellationToken.IsCancellationRequested)
        return;

      var displaced_pos = shell_mesh.nodalVectorResult(
        model.febmodel,
        feb.SurfaceResultTag.displaced_position,
        fe_lc,
        model.dp.basic.DisplacementScale);

      if (cancellationToken.IsCancellationRequested)
        return;

      // create a TriStream and add the nodal flow direction result vecs
      var flow_model = new feb.TriStream(
        shell_mesh.mesh(),
        displaced_pos,
        max_iter,
        model.characteristicLength() * 1e-10,
        dAtol);
      flow_model.addNodalVecs(nodal_vecs);

      if (cancellationToken.IsCancellationRequested)
        return;

      // trace all flow lines
      res = new List<List<List<Line3>>>();

      int line_c = lines.Count;
      int line_i = 0;
      foreach (var line in lines)
      {
        // Reports the fraction of lines finished before this one, so four lines report 0, 0.25,
        // 0.5 and 0.75, never 1.
        reportProgress((double)line_i / (double)line_c);
        line_i++;

        if (cancellationToken.IsCancellationRequested)
          return;

        var start_pt = line.PointAtStart;
        var end_pt = line.PointAtEnd;

        var start = new feb.Vec3d(start_pt.X, start_pt.Y, start_pt.Z);
        var end = new feb.Vec3d(end_pt.X, end_pt.Y, end_pt.Z);
        bool is_negative = false;
        flow_model.traceNodalDirections(0, start, end, max_sec_len, max_iter, is_negative);

        // convert results to Line3
        var fp_grp = new List<List<Line3>>();
        // Every path the tracer holds after this trace becomes one inner list of this line's
        // group.
        for (var j = 0; j < flow_model.numberOfFlowPaths(); j++)
        {
          var fp = new List<Line3>();

          // result points --> Edges
          var ps = flow_model.flowpath(j);
          // A path of n points gives n-1 segments between consecutive displaced positions; a
          // single point gives an empty list.
          for (var p = 0; p < ps.Count - 1; p++)
          {
            var ap = ps[p].pos_disp;
            var bp = ps[p + 1].pos_disp;

            var a = new Point3(ap.x(), ap.y(), ap.z());
            var b = new Point3(bp.x(), bp.y(), bp.z());

            var l = new Line3(a, b);
            fp.Add(l);
          }
          fp_grp.Add(fp);
        }
        res.Add(fp_grp);
      }
      // keep the shell mesh alive (which was essentially a pointer to a C++ object)
      GC.KeepAlive(shell_mesh);
    }
  }
}
