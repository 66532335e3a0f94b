using System;
using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Elements;
using System.Linq;

namespace Quadaria.Results
{
  /// <summary>
  /// Wrapper functions for calculating local shell forces from finite element simulation results.
  /// </summary>
  // ------------------------------------------------------------------
  public static class ShellForcesLocal
  // ------------------------------------------------------------------
  {
    /// <summary>
    /// Evaluate the local Nxx, Nyy, Nxy, Vx, Vy, Mxx, Myy, Mxy state element forces for a shell element.
    /// </summary>
    // --------------------------------------------------------------
    public static void Solve(
      Model model, List<string> elemIds, string lCSelection,
      out List<List<List<double>>> nxx, out List<List<List<double>>> nyy,
      out List<List<List<double>>> nxy, out List<List<List<double>>> mxx,
      out List<List<List<double>>> myy,  out List<List<List<double>>> mxy,
      out List<List<List<double>>> vx, out List<List<List<double>>> vy,
      out List<List<List<int>>> lcInds) {
      // Overload with no element GUIDs, so only the string ids select elements.
      Solve(model, elemIds, new List<Guid>(), lCSelection, out nxx, out nyy, out nxy, out mxx, out myy, out mxy, out vx,
        out vy, out lcInds);
    }

    /// <summary>
    /// Evaluate the local Nxx, Nyy, Nxy, Vx, Vy, Mxx, Myy, Mxy state element forces for a shell element.
    /// </summary>
    // --------------------------------------------------------------
    public static void Solve(
      Model model, List<string> elemIds, List<Guid> elemGuids, string lCSelection,
      out List<List<List<double>>> nxx, out List<List<List<double>>> nyy,
      out List<List<List<double>>> nxy, out List<List<List<double>>> mxx, 
      out List<List<List<double>>> myy, out List<List<List<double>>> mxy,
      out List<List<List<double>>> vx, out List<List<List<double>>> vy,
      out List<List<List<int>>> lcInds) {
      // Needs solved displacements, because the forces are read from the analysis result.
      if (null == model.febmodel || !model.febmodel.displacementsReady())
        throw new Exception(
          "There are no calculated results available for the model. Did you forget to calculate the model?");

      nxx = new List<List<List<double>>>();
      nyy = new List<List<List<double>>>();
      nxy = new List<List<List<double>>>();
      mxx = new List<List<List<double>>>();
      myy = new List<List<List<double>>>();
      mxy = new List<List<List<double>>>();
      vx = new List<List<List<double>>>();
      vy = new List<List<List<double>>>();
      lcInds = new List<List<List<int>>>();
      // Elements found by id and by GUID are concatenated without removing duplicates, so an
      // element given both ways is visited twice.
      var elemInds = model.ElementInds(elemIds).Concat(model.ElementInds(elemGuids));

      // The visitor gathers forces for every visited element over the selected load cases. The
      // output lists are the ones the visitor returns and replace the empty lists assigned above.
      ShellsLocalCrossSectionForces localShellForces = new ShellsLocalCrossSectionForces(model, lCSelection);
      localShellForces.VisitElements(elemInds.Select(ind => model.elems[ind]));
      // Note the out order of vx and vy, which come before the moments here. This differs from the
      // parameter order of Solve.
      localShellForces.result(out nxx, out nyy, out nxy, out vx, out vy, out mxx, out myy, out mxy, out lcInds);
    }
  }
}
