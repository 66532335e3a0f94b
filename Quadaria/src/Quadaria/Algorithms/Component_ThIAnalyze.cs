using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Algorithms
{
  /// <summary>
  /// Analyzing a structure.
  /// </summary>
  /// <input name="_model">A quadaria model.</input>
  /// <output name="lc_max_disp">The maximal displacements for each load case.</output>
  /// <output name="lc_gravity_force">Gravity forces (external support reactions) for each load case.</output>
  /// <output name="lc_elastic_energy">Elastic energy (in beams and shells) for each load case.</output>
  public class Component_ThIAnalyze
  {
    /// <summary>
    /// Analyses a clone of in_model. Each list gets one entry per load case, in load-case order.
    /// </summary>
    public static void solve(Model in_model,
      out List<double> lc_max_disp,
      out List<double> lc_gravity_force,
      out List<double> lc_elastic_energy,
      out Model model)
    {
      lc_max_disp = new List<double>();
      lc_gravity_force = new List<double>();
      lc_elastic_energy = new List<double>();

      // The input model may have been changed since the last analysis, so initialize the underlying febmodel again
      model = (Model)in_model.Clone();
      model.deepCloneFEModel();

      feb.Deform febmodel = new feb.Deform(model.febmodel);
      feb.Response febr = new feb.Response(febmodel);
      // calculate nodal displacements
      Utils.handleError(febr.updateNodalDisplacements(), febmodel);
      // calculate member forces
      Utils.handleError(febr.updateMemberForces(), febmodel);
      // Reset here so that maxDisp ends up as the largest displacement over all load cases.
      model.maxDisp = 0.0;

      for (int i = 0; i < model.numLC; ++i)
      {
        double max_disp = febr.maxDisplacement(i);
        // calculate displacements
        model.maxDisp = Math.Max(model.maxDisp, max_disp);
        lc_max_disp.Add(max_disp);
        // calculate support reactions due to deadweight
        double gravity_work = febmodel.deadWeight((uint)i);
        lc_gravity_force.Add(gravity_work);
        // calculate elastic energy
        double compliance = febr.compliance(i);
        // Elastic energy is half the compliance: a compliance of 4.0 gives 2.0.
        double el_energy = 0.5 * compliance;
        lc_elastic_energy.Add(el_energy);
      }
      // The native objects are released here rather than left for the finalizer.
      febmodel.Dispose();
      febr.Dispose();
    }
  }
}
