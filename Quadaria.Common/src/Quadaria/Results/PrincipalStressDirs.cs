/*
 * Returns principal stress origins, directions and values for one load case at a given layer, by
 * checking that results exist and passing the layer index and position to
 * ModelResult.CollectPrincStress.
 */
using System;
using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;

namespace Quadaria.Results
{
  /// <summary>
  /// Wrapper functions for calculating principal stresses and directions from finite element simulation results.
  /// </summary>
  // ------------------------------------------------------------------
  public static class PrincipalStressDirs
  // ------------------------------------------------------------------
  {
    public static void solve(
        Model model,
        LoadCase loadCase,
        int layerInd, 
        double layerPos,
        out IList<Point3> princOrigins, 
        out IList<Vector3> princVec1S, 
        out IList<Vector3> princVec2S,
        out IList<double> princVal1S, 
        out IList<double> princVal2S
    )    
    {
	    if (null == model.febmodel || !model.febmodel.displacementsReady())
	    {
	    	throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");
	    }

      // The two trailing flags, false and true, are passed through unchanged, and the outputs are
      // whatever CollectPrincStress assigns.
      ModelResult.CollectPrincStress(
           model,
           loadCase,
           layerInd,
           out princOrigins, out princVec1S, out princVec2S, 
           out princVal1S, out princVal2S, layerPos, false, true);
    }
  }
}
