/*
 * Builds iso-lines on the model's shell meshes for per-vertex values given by the user. The values
 * are mapped onto the vertices of the combined mesh, and the mesh is placed at its displaced
 * position. One set of iso-lines with their values is produced for each given line.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry;

using Quadaria.Models;
using Quadaria.Loads;
using Quadaria.Results;
using Quadaria.Geometry;

namespace Quadaria.Results
{
  public class Component_UserIsoLines : Component_IsoLines
  {
    public static void solve
    ( Model model
    , List<double> in_vals
    , List<Line> lines
    , double dLtol, bool smooth, uint max_iter
    ,
    out List<List<List<Curve>>> iso_lines
    , out List<List<double>> iso_values
    )
    {
      iso_lines = new List<List<List<Curve>>>();
      iso_values = new List<List<double>>();
      feb.ShellMesh sm = new feb.ShellMesh();
      for (uint i = 0; i < model.febmodel.numberOfTriMeshes(); i++)
      { sm.add(model.febmodel.triMesh(i)); }
      sm.finalizeConstruction();

      // With no values, both outputs stay empty.
      if(in_vals.Count == 0) return;
      
      feb.VectReal pv = new feb.VectReal((int)sm.numberOfVertexes());
      double last_in_val = in_vals[in_vals.Count - 1];
      {
        for (int j = 0; j < (int)sm.numberOfVertexes(); j++)
        {
          int vi = (int)sm.vertex((uint)j).ind();
          // Vertices whose index exceeds the value list reuse the last value. For example, with
          // three values, vertex index 5 gets in_vals[2].
          if (vi < in_vals.Count) { pv.Add(in_vals[vi]); }
          else { pv.Add(last_in_val); }
        }
      }

      feb.VectVec3d disp = sm.nodalVectorResult
        (
        feb.SurfaceResultTag.displaced_position,
        model.superimpFacsDisplacements
        );

      feb.TriStream tris = new feb.TriStream(sm.mesh(), disp);
      tris.addNodalScals(pv);
      foreach (Line line in lines)
      {
        List<double> values; List<List<Curve>> iso_lns;
        Component_IsoLines.create_iso_line
          (line, tris, smooth, out values, out iso_lns);
        iso_values.Add(values);
        iso_lines.Add(iso_lns);
      }
    }
  }
}
