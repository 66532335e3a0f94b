/*
 * Runs a second-order (theory II) analysis on a clone of the input model and reads the results
 * back out per load case. solve limits the iteration count, copies the model and its FE model, and
 * passes that FE model to DeformThII. It wraps the analysis in a Response to get member forces and
 * writes a message if the iterations did not converge. It then fills three lists indexed by load
 * case, updates model.maxDisp, and copies each element's normal force from its FE element into
 * ModelElement.nII before disposing the native objects.
 */
using System;
using System.Collections.Generic;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;
using feb;

namespace Quadaria.Algorithms
{
  public class Component_AnalyzeThII
  {
    public static void solve(
            Model in_model
          , int lc_nii
          , double rtol
          , int max_iter
          , bool nii_lt0
          , out List<double> lc_max_disp
          , out List<double> lc_gravity_force
          , out List<double> lc_elastic_energy
          , out Model model, out string msg)
    {
      msg = "";
      // Keeps the limit at 1 or more before the uint cast below; for example 0 or -3 both become
      // 1.
      max_iter = max_iter < 1 ? 1 : max_iter;
      lc_max_disp = new List<double>();
      lc_gravity_force = new List<double>();
      lc_elastic_energy = new List<double>();

      // The caller's in_model is left alone; every later change, including nII and maxDisp, is
      // made on this clone.
      model = (Model)in_model.Clone();
      model.cloneElements();
      model.deepCloneFEModel();

      // perform an theory II order analysis on a copy of febmodel
      DeformThII defthii = new DeformThII( model.febmodel
                                         , lc_nii, rtol
                                         , (uint)max_iter
                                         , nii_lt0);

      Response resp = new Response(defthii);

      Utils.handleError(resp.updateMemberForces(), defthii);

      // The analysis results are still collected and returned when it fails to converge; only msg
      // reports the remaining error against rtol.
      if (!defthii.converged())
      {
          var conv = UnitsConversionFactories.Conv();
          msg = "Displacement increments did not converge: The Euclidean norm"
              + " of the difference of the nodal displacements for the last"
              + " two iterations was "
              + defthii.convergence_error()
              + conv.m().unitB
              + ". The target tolerance is "
              + rtol
              + conv.m().unitB
              + ". ";
      }

      // Reset so the loop below leaves the largest maximum displacement over all load cases.
      model.maxDisp = 0.0;

      for (int lc = 0; lc < model.numLC; lc++)
      {
        // maximum displacement
        double max_disp = resp.maxDisplacement(lc);
        model.maxDisp = Math.Max(model.maxDisp, max_disp);
        lc_max_disp.Add(max_disp);

        // gravity force
        double fgrav = defthii.deadWeight((uint)lc);
        lc_gravity_force.Add(fgrav);

        // elastic energy
        double energy = resp.compliance(lc) * 0.5;
        lc_elastic_energy.Add(energy);
      }

      // fe_id links each model element to its element in the cloned FE model, so the value comes
      // from this analysis.
      foreach(var elem_ in model.elems) {
        var fe_elem = model.febmodel.element(elem_.fe_id);
        double nII = fe_elem.SWIG_NII_value();
        elem_.nII = nII;
      }

      defthii.Dispose();
      resp.Dispose();
    }
  }
}
