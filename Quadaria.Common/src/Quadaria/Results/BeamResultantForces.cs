using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Results
{
  public static class BeamResultantForces
  {
    /// <summary>
    /// Return the resulting normal force, shear force and bending moment of each beam.
    /// </summary>
    public static void solve(Model model, List<string> retElemIds, string lcCombiName, double maxResDist, int maxResNum,
        out List<List<double>> N, out List<List<double>> V, out List<List<double>> M)
    {
      model.check_results_availability();

      // The element selector resolves the IDs; elements that are not straight lines are skipped
      // below, so inner list entries do not line up with ids when other element types are
      // selected.
      List<int> ids = model.element_selector.Select(retElemIds);

      // In case we don't have any load case combinations present in model - abort.
      if (model.lcActivation.LoadCaseCombinations.Count == 0)
        throw new Exception("There are no calculated load case combinations present in the model.");

      // If the input LC is null we got result for all LCs, we use the first LCX.
      if (lcCombiName == null)
        lcCombiName = model.lcActivation.LoadCaseCombinations[0].Name;

      // Get LCX.
      LoadCaseCombination lcx;
      // A name missing from the model throws here, and so does the first-combination default if
      // lookup by its name fails.
      if (!model.lcActivation.TryGetLoadCaseCombination(lcCombiName, out lcx))
        throw new Exception($"For the load case combination '{lcCombiName}' no results exist to work on.");

      // The capacity uses the model's total load case count, while the loop runs over the load
      // cases of the chosen combination only.
      N = new List<List<double>>(model.lcActivation.NumberOfLoadCases);
      V = new List<List<double>>(model.lcActivation.NumberOfLoadCases);
      M = new List<List<double>>(model.lcActivation.NumberOfLoadCases);

      for (int i = 0; i < lcx.LoadCases.Count; i++)
      {
        // One selector per load case index within the combination, so N[i], V[i] and M[i] belong
        // to lcx.LoadCases[i].
        var sel = new StateElement1DSelectorIndex(model, lcx, i);
        List<double> Nn = new List<double>(model.elems.Count);
        List<double> Vv = new List<double>(model.elems.Count);
        List<double> Mm = new List<double>(model.elems.Count);
        foreach (int id in ids)
        {
          var elem = model.elems[id];
          if (elem is ModelElementStraightLine line)
          {
            // The interval count is passed as maxResNum - 1, so maxResNum counts result points,
            // not intervals; for example, 5 points give 4 intervals.
            line.resultantCroSecForces(model, sel, maxResDist, maxResNum - 1, out var n, out var v, out var m);
            Nn.Add(n);
            Vv.Add(v);
            Mm.Add(m);
          }
        }
        N.Add(Nn);
        V.Add(Vv);
        M.Add(Mm);
      }
    }
  }
}
