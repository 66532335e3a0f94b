/*
 * Runs a linear first-order analysis of a deep clone of the model, with loads and supports added.
 * For each load case of the activation it lists the maximum displacement, the dead weight and half
 * the compliance as elastic energy. Rigid body modes found by the solver are reported in warning,
 * and the largest displacement over all load cases is stored on the returned model.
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
  [Obsolete]
  public static class AnalyzeThI
  {
    public static void solve(Model in_model,
      out IReadOnlyList<double> lc_max_disp,
      out IReadOnlyList<double> lc_gravity_force,
      out IReadOnlyList<double> lc_elastic_energy,
      out string warning,
      out Model model)
    {
      warning = string.Empty;

      var lc_max_disp_list = new List<double>();
      var lc_gravity_force_list = new List<double>();
      var lc_elastic_energy_list = new List<double>();

      // as we want to make modifications to the model we create a deep clone,
      {
        model = in_model.Clone();
        model.deepCloneFEModel();
        ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);
      }

      // currently linear analysis assumes constant geometry
      feb.Deform deform = new feb.Deform(model.febmodel);
      feb.Response response = new feb.Response(deform);
      Utils.handleError(response.update(), deform);

      // check for kinematic point mechanisms
      long dofs = deform.nKinematicModes();
      // Any kinematic mode gets a singular or plural count sentence followed by the same hint
      // text; for example, dofs 3 gives "There are 3 rigid body modes in the system." plus the
      // hints.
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

      // maxDisp starts at zero and ends as the largest load-case value, so with no load cases it
      // stays zero and all three lists are empty.
      model.maxDisp = 0.0;

      for (int i = 0; i < model.lcActivation.NumberOfLoadCases; i++)
      {
        double maxdisp = response.maxLoadCaseDisplacement(i, 1);
        model.maxDisp = Math.Max(model.maxDisp, maxdisp);
        lc_max_disp_list.Add(maxdisp);

        double lcgforce = deform.deadWeight(i);
        lc_gravity_force_list.Add(lcgforce);

        // Elastic energy is half the compliance, e.g. a compliance of 4.0 gives 2.0.
        double lcener = deform.compliance(i) * 0.5;
        lc_elastic_energy_list.Add(lcener);
      }

      lc_max_disp = lc_max_disp_list;
      lc_gravity_force = lc_gravity_force_list;
      lc_elastic_energy = lc_elastic_energy_list;
      model.result_type = "LoadCase";

      // Yes, this is important!
      GC.KeepAlive(deform);
      // Keeps response, like deform above, from being collected before this point, even though
      // neither is read after the load-case loop.
      GC.KeepAlive(response);
    }
  }
}
