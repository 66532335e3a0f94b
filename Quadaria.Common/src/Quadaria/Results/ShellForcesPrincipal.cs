/*
 * Computes principal shell forces N1, N2, V1, V2, M1 and M2 with their load case indices for the
 * selected elements. It maps ids and GUIDs to element indices, visits those elements with a
 * ShellsPrincipalCrossSectionForces evaluator built for the load case selection, and then reads
 * every output from that evaluator.
 */
using System;
using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Elements;
using System.Linq;

namespace Quadaria.Results
{
  /// <summary>
  /// Wrapper functions for calculating principal shell forces from finite element simulation results.
  /// </summary>
  // ------------------------------------------------------------------
  public static class ShellForcesPrincipal
  // ------------------------------------------------------------------
  {
    /// <summary>
    /// Evaluate the principal N1,N2,V1,V2,M1,M2  state element forces for a shell element.
    /// </summary>
    // --------------------------------------------------------------
    public static void solve(
      Model model, List<string> elem_ids, List<Guid> elem_guids, string lCSelection,
      out List<List<List<double>>> N1, out List<List<List<double>>> N2,
      out List<List<List<double>>> V1, out List<List<List<double>>> V2,
      out List<List<List<double>>> M1, out List<List<List<double>>> M2,
      out List<List<List<int>>> lcInds) {
      // The check runs before the outputs are assigned, so callers get an exception instead of
      // empty lists.
      if (null == model.febmodel || !model.febmodel.displacementsReady())
        throw new Exception(
          "There are no calculated results available for the model. Did you forget to calculate the model?");

      N1 = new List<List<List<double>>>();
      N2 = new List<List<List<double>>>();
      V1 = new List<List<List<double>>>();
      V2 = new List<List<List<double>>>();
      M1 = new List<List<List<double>>>();
      M2 = new List<List<List<double>>>();
      lcInds = new List<List<List<int>>>();
      // Indices found by id come before those found by GUID, and the concatenation keeps any
      // element matched by both.
      var elemInds = model.ElementInds(elem_ids).Concat(model.ElementInds(elem_guids));

      ShellsPrincipalCrossSectionForces principalShellForces =
        new ShellsPrincipalCrossSectionForces(model, lCSelection);
      principalShellForces.VisitElements(elemInds.Select(ind => model.elems[ind]));
      // result must follow VisitElements so the evaluator has seen the elements, and it reassigns
      // every output created above.
      principalShellForces.result(out N1, out N2, out V1, out V2, out M1, out M2, out lcInds);
    }
  }
}
