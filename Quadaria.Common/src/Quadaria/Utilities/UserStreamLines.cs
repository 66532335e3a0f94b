using System;
using System.Collections.Generic;
using feb;
using Quadaria.Geometry;
using Quadaria.Models;
using Model = Quadaria.Models.Model;


namespace Quadaria.Utilities
{
  public static class UserStreamLines
  {
    /// <summary>
    /// Given a mesh of arbitrary shape all subjected to structural loads, find the collection of flow lines that correspond to the
    /// points given in parameter called "lines" and the direction vectors in parameter "in_vecs".
    /// </summary>
    /// <param name="model">
    /// An assemblage of a structure with the load halded by the considered mesh.
    /// </param>
    /// <param name="in_vecs">
    /// A collection of normalized direction vectors (or their unnormalized counterparts).
    /// </param>
    /// <param name="lines">
    /// A collection of lines attached by a common terminal point and whose other ends are at the seed points of the desired 
    /// collection of flow lines. The algorithm finds just as tha many flow lines as there are line segments in paramter called
    /// "lines".
    /// </param>
    /// <param name="dLtol">
    /// The maximum allowable tolerance/distance in determining the locations of the seed points. Even if the seed points do not 
    /// rest precisely on the mesh, the found flow lines are closest to the seed points where the maximum allowable shift of seed
    /// points is limited to the value of paramter "dLtol".
    /// </param>
    /// <param name="max_iter">
    /// A parameter determining the maximum number of interations that will be performed while tracing the flow lines on the given
    /// mesh.
    /// </param>
    /// <param name="dAtol">
    /// A parameter governing the minimum relative change between two succesive values of total angle increment in the given 
    /// iteration and the total angle increment in total done for the ongoing derivation of a given flow line.
    /// </param>
    /// <param name="out_stream_lines">
    /// For each line in "lines", a list of the found flow paths, each of them given as a list of line segments.
    /// </param>
    public static void solve(
      Model model,
      List<Vector3> in_vecs,
      List<Line3> lines,
      double dLtol,
      double dAtol,
      int max_iter,
      out List<List<List<Line3>>> out_stream_lines)
    {
      out_stream_lines = new List<List<List<Line3>>>();

      var tmesh = new ShellMesh();

      for (var i = 0; i < model.febmodel.numberOfTriMeshes(); i++)
        tmesh.add(model.febmodel.triMesh(i));

      tmesh.finalizeConstruction();

      // As for iso-lines, an empty vector list returns an empty result after the mesh is built.
      if (in_vecs.Count == 0)
        return;

      // get the vector field (all mesh vertices) with direction vectors as member
      // variables reference the vector field
      var vv = new VectVec3d(tmesh.numberOfVertexes());
      // Vertices whose index is past the end of in_vecs reuse the last vector. Example: with 2
      // vectors, a vertex of index 5 gets in_vecs[1].
      var last = in_vecs[in_vecs.Count - 1];
      var lastVec3D = new Vec3d(last.X, last.Y, last.Z);
      for (var i = 0; i < tmesh.numberOfVertexes(); i++)
      {
        var ind = tmesh.vertex(i).ind();
        if (ind < in_vecs.Count)
        {
          var v = in_vecs[ind];
          vv.Add(new Vec3d(v.X, v.Y, v.Z));
        }
        else
        {
          vv.Add(lastVec3D);
        }
      }

      VectVec3d pp;
      // Without a selected load case, positions are taken from case 0 with a scale of 0, which
      // gives the undeformed geometry.
      if (model.dp.StateSelectorSet.StateElement2DSelector.febLoadCaseIndex != null)
      {
        pp = tmesh.nodalVectorResult(model.febmodel, SurfaceResultTag.displaced_position,
          (int) model.dp.StateSelectorSet.StateElement2DSelector.febLoadCaseIndex,
          model.dp.basic.DisplacementScale);
      }
      else
      {
        pp = tmesh.nodalVectorResult(model.febmodel, SurfaceResultTag.displaced_position, 0, 0);
      }

      
      var flowPath = new TriStream(tmesh.mesh(), pp, 500, 1e-8, dAtol);
      flowPath.addNodalVecs(vv);

      foreach (var line in lines)
      {
        var pS = line.PointAtStart;
        var pE = line.PointAtEnd;
        var v0 = new Vec3d(pS.X, pS.Y, pS.Z);
        var v1 = new Vec3d(pE.X, pE.Y, pE.Z);
        var out_stream_line = new List<List<Line3>>();
        out_stream_lines.Add(out_stream_line);
        var insertFirstFace = true;


        // Each call replaces the flow paths, so they are read straight after it, before the next
        // line is traced.
        flowPath.traceNodalDirections(0, v0, v1, dLtol, max_iter, insertFirstFace);
        for (var i_flow_path = 0; i_flow_path < flowPath.numberOfFlowPaths(); i_flow_path++)
        {
          var fp = flowPath.flowpath(i_flow_path);

          // A path of n points gives n - 1 segments; a path of 0 points would make the capacity
          // negative and throw.
          var SLpos = new List<Line3>(fp.Count - 1);
          for (var i_pnt = 0; i_pnt < fp.Count - 1; i_pnt++)
          {
            var v3dA = fp[i_pnt].pos_disp;
            var v3dB = fp[i_pnt + 1].pos_disp;
            var p3A = new Point3(v3dA.x(), v3dA.y(), v3dA.z());
            var p3B = new Point3(v3dB.x(), v3dB.y(), v3dB.z());
            var l = new Line3(p3A, p3B);

            SLpos.Add(l);
          }

          out_stream_line.Add(SLpos);
        }

        // The seed vectors are kept alive across the native trace call.
        GC.KeepAlive(v0);
        GC.KeepAlive(v1);
      }

      GC.KeepAlive(pp);
      GC.KeepAlive(flowPath);
      GC.KeepAlive(tmesh);
      GC.KeepAlive(vv);
    }
  }
}
