/*
 * Collects principal stress directions of a calculated model at one layer position under a
 * caller-supplied set of superposition factors. It returns origin points and two direction vectors
 * in three parallel lists. The model's own factors are swapped out for the call and put back
 * afterwards, so the model keeps its previous state once collection succeeds.
 */
using System;
using System.Collections.Generic;
using Quadaria.Models;
using Rhino.Geometry;
using Grasshopper.Kernel;
using System.Windows.Forms;
using Quadaria.Nodes;
using Quadaria.Loads;
using Quadaria.Utilities;

namespace Quadaria.Results
{
  public class Component_PrincipalStressDirs
  {
    #region component code
    /// <summary>
    /// Collects the principal stress directions of the model at the given
    /// layer position for the given superposition factors.
    /// </summary>
    public static void
      solve(
            Model model,
            double layer_pos,
            feb.VectReal superimp_factors,
            out List<Point3d> princ_origins,
            out List<Vector3d> princ_v0s,
            out List<Vector3d> princ_v1s)
    {
      if (model.febmodel == null || !model.febmodel.displacementsReady())
      {
        throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");
      }

      // set / restore factors:
      feb.VectReal org_superimp_factors = model.superimpFacsStates;
      // The factors are set on the model before collecting, so the collected directions reflect
      // them.
      model.superimpFacsStates = superimp_factors;

      princ_origins = new List<Point3d>();
      princ_v0s = new List<Vector3d>();
      princ_v1s = new List<Vector3d>();
      model.dp.collectPrincStress(model, princ_origins, princ_v0s, princ_v1s, layer_pos, false, true);

      // restore factors
      model.superimpFacsStates = org_superimp_factors;
    }
    #endregion
  }
}
