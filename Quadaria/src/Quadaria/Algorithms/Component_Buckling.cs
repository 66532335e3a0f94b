/*
 * Runs a buckling eigenvalue analysis on a deep copy of a model and returns the requested buckling
 * load factors together with the modified copy. The copy first gets a second-order deformation
 * pass whose member forces serve as normal forces. If an iteration limit is given, an iterative
 * buckling solve then runs over a contiguous range of mode indices. A warning text comes back when
 * the solver reports no NII force, and the native solver objects are disposed at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Rhino.Geometry;

using feb = Quadaria.feb;
using Quadaria.Utilities;

using Quadaria.Models;
using Quadaria.Loads;
using Quadaria.Elements;
using Quadaria.Supports;

namespace Quadaria.Algorithms
{
  /// <summary>
  /// Calculation of buckling modes via deformation method PIIone.
  /// </summary>
  public class Component_Buckling
  {
    public static void solve
    (
      Model         in_model,
      int           from_shape_ind,
      int           shapes_num,
      int           max_iter,
      double        eps,
      int           sign,
      out List<double> load_factors,
      out Model     model,
      out string    msg
    )
    {
      // initialize output-variables in case of error
      msg = "";
      load_factors = new List<double>();

      // cloning model so we do not touch the original
      model = (Model)in_model.Clone();
      // do a deep cloning so the original-model cannot be altered by Quadaria
      model.deepCloneFEModel();

      // This check runs after cloning, so an invalid index throws while the caller's model stays
      // untouched and the out values are already set to empty.
      if(from_shape_ind < 1)
      {
        throw new Exception
        (
          $"First index of buckling-modes has to be larger than 0. You chose {from_shape_ind}"
        );
      }

      // dummy-normal-forces for calculation of normal-stiffness-matrix
      feb.DeformThII thII_norm = new feb.DeformThII(model.febmodel);
      feb.Response response = new feb.Response(thII_norm);
      Utils.handleError(response.updateMemberForces(), thII_norm);

      // do a PIIone calculation
      double err = 1;
      feb.Buckling pII_buck = null;
      feb.VectReal lfVal = new feb.VectReal();
      // With max_iter of zero or less, no buckling solver is built, lfVal stays empty and the
      // result list comes back empty.
      if (max_iter > 0)
      {
        // Modes are requested as a closed range: from_shape_ind 2 with shapes_num 3 asks for modes
        // 2 to 4.
        pII_buck = new feb.Buckling(model.febmodel,
                                    from_shape_ind, from_shape_ind + shapes_num - 1,
                                    max_iter, eps, sign, err);            
        model.febmodel.touch();
        response = new feb.Response(pII_buck);
        Utils.handleError(response.updateMemberForces(), pII_buck);

        // Collect calculated buckling-factors
        lfVal = pII_buck.loadFactors();
      }
      if (pII_buck != null && !pII_buck.NII_defined())
        msg = "There is no normal force NII defined for calculating " +
              "the geometric stiffness of the elements of the model. " +
              "Either do a ThII analysis before calculating the buckling load factors " +
              "or set NII for the elements manually.";

      model.syncNumberOfLoadcases();

      // Copies at most shapes_num factors, even if the solver returned more.
      for (int i = 0; i < Math.Min(lfVal.Count, shapes_num); i++)
      {
        load_factors.Add(lfVal[i]);
      }

      lfVal.Dispose();
      if (pII_buck != null)
        pII_buck.Dispose();
      thII_norm.Dispose();
      response.Dispose();
    }
  }
}
