/*
 * Traces transverse shear lines by running PrincipalMomentLines.principal_lines with a single
 * transverse shear strategy and returning only that strategy's results, indexed per seed line,
 * flow path and segment.
 */
using System;
using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Loads.Combination;

namespace Quadaria.Results
{
  /// <summary>
  /// Wrapper functions for calculating transverse shear f lines from finite element simulation results.
  /// </summary>
  //-------------------------------------------------------------------
  public static class TransverseShearLines
  //-------------------------------------------------------------------
  {
    public static void solve(
        Model model,
        LoadCase loadCase,
        List<Line3> lines,
        double dLtol, 
        double dAtol,
        int max_iter,
        Action<double> reportProgress,
        System.Threading.CancellationToken cancellationToken,
        out List<List<List<Line3>>> shear_lines_res
    )
    {
      // With one strategy, principal_lines produces exactly one top-level entry.
      var resStrats = new List<feb.Surface3DVecEvalStrategy>()
      {
        new feb.Surface3dTransverseShear(0)
      };

      List<List<List<List<Line3>>>> princ_lines_res;
      PrincipalMomentLines.principal_lines(
        model,
        lines,
        dLtol,
        dAtol,
        max_iter,
        loadCase,
        resStrats,
        reportProgress,
        cancellationToken,
        out princ_lines_res
      );

      // If cancellation stops tracing early, index 0 still exists once the strategy loop has run,
      // and only the finished seed lines are returned.
      shear_lines_res = princ_lines_res[0];
    }
  }
}
