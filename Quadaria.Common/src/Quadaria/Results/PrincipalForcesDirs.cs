/*
 * Collects principal membrane forces, moments and transverse shear vectors for the selected
 * elements of one load case. Three calls to ModelResult.CollectPrincResultants, for the nRes, mRes
 * and vRes tags, fill the corresponding direction and value outputs. The origins returned are
 * those of the last call.
 */
using System;
using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;

namespace Quadaria.Results
{
  /// <summary>
  /// Wrapper functions for calculating principal forces and directions from finite element simulation results.
  /// </summary>
  // ------------------------------------------------------------------
  public static class PrincipalForcesDirs
  // ------------------------------------------------------------------
  {
    /// <summary>
    /// elem_id is resolved through the model's element selector into the element indices passed to
    /// every collection call.
    /// </summary>
    public static void solve(
        Model model,
        string elem_id,
        LoadCase loadCase,
        out IList<Point3> princ_origins,
        out IList<Vector3> princ_n1_vec,
        out IList<Vector3> princ_n2_vec,
        out IList<Vector3> princ_m1_vec,
        out IList<Vector3> princ_m2_vec,
        out IList<Vector3> v1_vec,
        out IList<Vector3> v2_vec,
        out IList<double> princ_n1_val,
        out IList<double> princ_n2_val,
        out IList<double> princ_m1_val,
        out IList<double> princ_m2_val
      )      
    {
	    // The check comes before any output is assigned, so callers get an exception rather than
	    // empty lists.
	    if (null == model.febmodel || !model.febmodel.displacementsReady())
	    {
	    	throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");
	    }
	    
	    princ_origins = new List<Point3>();
	    princ_m1_vec = new List<Vector3>();
      princ_m2_vec = new List<Vector3>();
      princ_n1_vec = new List<Vector3>();
      princ_n2_vec = new List<Vector3>();
	    v1_vec = new List<Vector3>();
      v2_vec = new List<Vector3>();
      princ_m1_val = new List<double>();
      princ_m2_val = new List<double>();
      princ_n1_val = new List<double>();
      princ_n2_val = new List<double>();
	    IList<double> princ_v1_val = new List<double>();
      IList<double> princ_v2_val = new List<double>();
      List<int> elems = model.element_selector.Select(elem_id);
      // Index 0 is passed as the load case index to all three calls, alongside loadCase itself.
      int lcInd = 0;    

      ModelResult.CollectPrincResultants(model, loadCase, lcInd, elems,
          out princ_origins, out princ_n1_vec, out princ_n2_vec, 
          out princ_n1_val, out princ_n2_val,
          feb.SurfaceResultTag.nRes);
      
      // Because princ_origins is an out argument of each call, it is reassigned every time. Only
      // the list from the vRes call reaches the caller.
      princ_origins.Clear();
      
      ModelResult.CollectPrincResultants(model, loadCase, lcInd, elems,
          out princ_origins, out princ_m1_vec, out princ_m2_vec,
          out princ_m1_val, out princ_m2_val,
          feb.SurfaceResultTag.mRes);
      
      princ_origins.Clear();

      // The shear values go into local lists, while the shear directions are returned through
      // v1_vec and v2_vec.
      ModelResult.CollectPrincResultants(model, loadCase, lcInd, elems,
          out princ_origins, out v1_vec, out v2_vec,
          out princ_v1_val, out princ_v2_val,
          feb.SurfaceResultTag.vRes
      );
    }
  }
}
