/*
 * Computes iso-lines of user-supplied per-vertex scalar values over the model's shell mesh, giving
 * one result set per input line. Values are matched to mesh vertices by vertex index. The mesh
 * takes displaced positions from a cloned model that holds a single fresh load case combination.
 * Each line is then passed to IsoLines.Create_iso_line on one shared TriStream.
 */
using System;
using System.Collections.Generic;
using feb;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using LoadCase = Quadaria.Loads.Combination.LoadCase;
using Model = Quadaria.Models.Model;


namespace Quadaria.Utilities
{
  public static class UserIsoLines
  {
    public static void solve(
      Model model,
      List<double> inVals,
      List<Line3> lines,
      double dLtol,
      bool smooth,
      int maxIter,
      LoadCase loadCase,
      out List<List<List<PolyLine3>>> isoLines,
      out List<List<double>> isoValues)
    {
      isoLines = new List<List<List<PolyLine3>>>();
      isoValues = new List<List<double>>();

      var tmesh = new ShellMesh();

      for (var i = 0; i < model.febmodel.numberOfTriMeshes(); i++)
        tmesh.add(model.febmodel.triMesh(i));

      tmesh.finalizeConstruction();

      // With no values both outputs stay empty lists, though the mesh has already been built.
      if (inVals.Count == 0)
        return;

      // get the scalar field (all mesh vertices) with iso values as member
      // variables reference the scalar field
      var vp = new VectReal(tmesh.numberOfVertexes());
      // A vertex whose index lies past the end of inVals takes the last value; with 3 values,
      // vertex index 5 gets inVals[2].
      var badVal = inVals[inVals.Count - 1];
      for (var i = 0; i < tmesh.numberOfVertexes(); i++)
      {
        var ind = tmesh.vertex(i).ind();
        if (ind < inVals.Count)
          vp.Add(inVals[ind]);
        else
          vp.Add(badVal);
      }

      // Work happens on a clone so that clearing states and load case combinations does not touch
      // the caller's model.
      var modelCopy = model.Clone();

      modelCopy.febmodel = modelCopy.febmodel.clear_states_collection();
      modelCopy.febmodel.swigCMemOwn = true;
      modelCopy.febmodel = modelCopy.febmodel.clear_load_case_combinations();
      modelCopy.febmodel.swigCMemOwn = true;

      var lcc = new feb.LoadCaseCombination(0, 1) {swigCMemOwn = false};
      modelCopy.febmodel.add(lcc);

      var pp = tmesh.nodalVectorResult(modelCopy.febmodel, SurfaceResultTag.displaced_position, 0,
        modelCopy.dp.basic.DisplacementScale);

      var flowPath = new TriStream(tmesh.mesh(), pp);
      flowPath.addNodalScals(vp);

      foreach (var line in lines)
      {
        IsoLines.Create_iso_line(line, flowPath, smooth, out var isoVals, out var isoLs);
        isoValues.Add(isoVals);
        isoLines.Add(isoLs);
      }

      // Keeps the SWIG wrappers reachable until every iso-line is created, so their finalizers
      // cannot release native objects mid-computation.
      GC.KeepAlive(modelCopy);
      GC.KeepAlive(modelCopy.febmodel);
      GC.KeepAlive(tmesh);
      GC.KeepAlive(vp);
      GC.KeepAlive(pp);
      GC.KeepAlive(flowPath);
    }
  }
}
