/*
 * Traces first and second principal stress direction lines at one layer position. It builds the
 * two stress strategies and delegates all meshing, tracing and segment conversion to
 * PrincipalMomentLines.principal_lines.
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
  /// Wrapper functions for calculating principal stress lines from finite element simulation results.
  /// </summary>
  // ------------------------------------------------------------------
  public static class PrincipalStressLines
  // ------------------------------------------------------------------
  {
    public static void solve(
        Model model,
        double layer_pos,
        List<Line3> lines,
        double dLtol,
	  		double dAtol,
        int max_iter,
        LoadCase lcSuperImp,
        Action<double> reportProgress,
        System.Threading.CancellationToken cancellationToken,
        out List<List<List<List<Line3>>>> princ_lines_res
    )
    {
      // The strategy order fixes the result index: princ_lines_res[0] holds first principal stress
      // lines and [1] holds second principal stress lines.
      var resStrats = new List<feb.Surface3DVecEvalStrategy>();
      resStrats.Add(new feb.Surface3dFirstPrincipalStress(0, layer_pos));
      resStrats.Add(new feb.Surface3dSecondPrincipalStress(0, layer_pos));
      PrincipalMomentLines.principal_lines(
	    	model,
	    	lines,
	    	dLtol,
	    	dAtol,
	    	max_iter,
	    	lcSuperImp,
	    	resStrats,
	    	reportProgress,
	    	cancellationToken,
	    	out princ_lines_res
			);
    }
  }
}
