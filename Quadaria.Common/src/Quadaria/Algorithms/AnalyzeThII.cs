/*
 * Runs a second-order analysis for one chosen load case on a deep clone of the model, iterating up
 * to max_iter times toward the tolerance rtol. It then collects per-load-case maximum
 * displacement, dead weight and elastic energy the same way as the first-order variant. The
 * warning always starts with a deprecation notice and may then gain rigid-body, buckling and
 * non-convergence messages, checked in that order once the response is updated.
 * fe2model_update_NII is called on the clone after the results are collected.
 */
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Licenses;
using static feb.MsgHandler;
using static feb.MSG_CODES;

namespace Quadaria.Algorithms
{
  public static class AnalyzeThII
  {
    public static void solve(Model in_model,
      string lcc_nii,
      double rtol,
      int max_iter,
      bool nii_lt0,
      out List<double> lc_max_disp,
      out List<double> lc_gravity_force,
      out List<double> lc_elastic_energy,
      out Model model,
      out string warning)
    {
      warning = string.Empty;
      // A max_iter of zero or less becomes 1, so at least one iteration is requested.
      max_iter = max_iter < 1 ? 1 : max_iter;

      lc_max_disp = new List<double>();
      lc_gravity_force = new List<double>();
      lc_elastic_energy = new List<double>();

      // as we want to make modifications to the model we create a deep clone,
      {
        model = in_model.Clone();
        model.deepCloneFEModel();
        ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);
      }

      warning += "This component is deprecated. Please use the new 'Analyze'-component with corresponding Load Case Combination Options instead.";

      // A number is the load-case index (-1: all load cases), else the named load case is taken.
      int lc_nii = int.TryParse(lcc_nii, out int lc_ind) ? lc_ind : model.lcActivation.febLoadCaseInds(lcc_nii)[0];
      // lc_nii is the value of lcc_nii when it parses as an integer, e.g. "2" gives 2; otherwise
      // it is the first FE load-case index mapped to that name.
      feb.DeformThII deform = new feb.DeformThII(model.febmodel, lc_nii, rtol,
        max_iter, nii_lt0);
      feb.Response response = new feb.Response(deform);
      Utils.handleError(response.update(), deform);

      // check for kinematic point mechanisms
      long dofs = deform.nKinematicModes();
      if (dofs > 0)
      {
        if (dofs == 1)
          warning += "There is 1 rigid body mode in the system.";
        else
          warning += "There are " + dofs + " rigid body modes in the system.";

        string msg = @" This means some parts can move freely without causing deformation.
 Try to use the 'Eigen Modes'-component and activate the display of local coordinate axes: The first eigen-mode will be the rigid body motion.
 If this does not help, check whether you have a pinned support directly attached to a hinge. A hinge introduces an extra node which may cause the problem.
 When analyzing a flat shell structure one has to lock the rotation perpendicular to the plate in at least one node.
";
        warning += msg;
      }

      // check for loss of stability
      long neneg = deform.nNegEigenvalues();
      // A positive count of negative eigenvalues is reported as that many buckling modes, with a
      // singular or plural sentence.
      if (neneg > 0)
      {
        if (neneg == 1)
          warning += "The structural system buckles under the given loads in 1 mode. ";
        else
          warning += "The structural system buckles under the given loads in " + neneg + " modes. ";

        warning += "Reduce the compressive normal forces.\n\n";
      }

      // check for convergence
      if (!deform.converged())
      {
        var con = UnitsConversionFactory.Conv();
        // Both the reached error and the target tolerance are printed with the length unit label
        // from UnitsConversionFactory.
        warning += "Displacement increments did not converge: The Euclidean norm of " +
                  "the difference of the nodal displacements for the last two iterations was " +
                  deform.equiError() + con.m().unitB + ". The target tolerance is " + rtol + con.m().unitB + ".\n\n";
      }

      model.maxDisp = 0.0;

      for (int i = 0; i < model.lcActivation.NumberOfLoadCases; i++)
      {
        double maxdisp = response.maxLoadCaseDisplacement(i, 1);
        model.maxDisp = Math.Max(model.maxDisp, maxdisp);
        lc_max_disp.Add(maxdisp);

        double lcgforce = deform.deadWeight(i);
        lc_gravity_force.Add(lcgforce);

        // As in the first-order variant, elastic energy is half the load case's compliance.
        double lcener = deform.compliance(i) * 0.5;
        lc_elastic_energy.Add(lcener);
      }
      model.fe2model_update_NII();
      model.result_type = "LoadCase";

      // Yes, this is important!
      GC.KeepAlive(deform);
      GC.KeepAlive(response);
    }
  }
}
