/*
 * Chooses cross sections for selected elements of a copy of the input model so they meet EC3
 * checks, using the feb ModelDesigner. solve builds a design space from in_crosec, sets up the
 * designer over every load case, registers elements by group and by id through DesignerBuilderEC3,
 * and runs optimize. updateFEModelState then recomputes the deformed state and the per-load-case
 * results, and ModelUpdaterEC3 writes the chosen cross sections into the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry;

using Quadaria.Utilities;
using Quadaria.CrossSections;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Loads;
using Quadaria.Elements;
using Quadaria.GHopper.Elements;
using Quadaria.Supports;
using Quadaria.GHopper.Supports;
using Quadaria.Materials;
using Quadaria.Loads;
using Quadaria.Displaing;
using Quadaria.Models;
using Quadaria.GHopper.Models;

namespace Quadaria.Algorithms
{
  public class Component_OptiCroSecEC3

  {

    /// <summary>
    /// Optimization cross sections to fullfil the EC3 
    /// </summary>
    public static void solve(
      Model in_model,
      int n_samples,
      bool elast_design,
      int uls_iter,
      int sls_iter,
      double max_deform,
      double target_util,
      List<string> elem_ids,
      List<string> elem_grp_ids,
      List<CroSec> in_crosec,
      bool bisection_search,
      double gamma_m0,
      double gamma_m1,
      out List<double> max_displacements,
      out List<double> compliances,
      out string message,
      out Model model)
    {
      // Only a list of exactly one cross section is rejected here, since one entry leaves nothing
      // to select from.
      if (in_crosec.Count == 1)
      {
        throw new Exception("There is only one cross section in input-plug 'CroSecs' to select from. Define a list of cross sections for the optimizer to select from.");
      }

      message = "";

      // The designer and updater below act on this copy, whose FE model is cloned as well, rather
      // than on in_model.
      model = (Model)in_model.Clone();
      model.deepCloneFEModel();

      feb.DeformThII deform = new feb.DeformThII(model.febmodel);
      feb.Response response = new feb.Response(deform);

      DesignSpaceBuilderEC3 design = new DesignSpaceBuilderEC3();
      design.build(in_crosec, bisection_search);

      feb.VectSizeT loadcase_ids = new feb.VectSizeT();

      // Every load case from 0 to numLC - 1 takes part in the design.
      for (uint lc = 0; lc < model.numLC; lc++)
        loadcase_ids.Add(lc);

      // Negative counts are made positive and anything below 2 is raised to 2. For example, -5
      // gives 5, and 0 or 1 gives 2.
      uint n_samp = Math.Max(2, (uint)Math.Abs(n_samples));
      feb.ActionVisitor action_vis =
        new feb.ActionVisitor(loadcase_ids, n_samp);

      feb.ModelDesigner designer =
        new feb.ModelDesigner(
          response, action_vis, (uint)uls_iter, (uint)sls_iter);
      designer.maxDeformationTarget(max_deform);

      DesignerBuilderEC3 builder =
        new DesignerBuilderEC3(model,
                               designer,
                               elast_design,
                               design,
                               gamma_m0,
                               gamma_m1);

      // Counts the elements registered by both loops below, and a total of zero is reported after
      // optimization. Empty group names are skipped, but element ids are passed on as given.
      int n_elem = 0;

      // add all elements with specified group names
      // to be considered for optimization
      foreach (string elem_grp_id in elem_grp_ids)
        if (elem_grp_id != "")
          n_elem += builder.addElements(true, elem_grp_id, target_util);


      // add all elements with the specified element names
      // to be considered for optimization
      foreach (string elem_id in elem_ids)
        n_elem += builder.addElements(false, elem_id, target_util);

      // A positive return is the number of cross sections that need more than their largest family
      // member, and a negative one is an error code passed as -ret to Utils.handleError. The catch
      // replaces any exception from either call with one generic message.
      try
      {
        int ret = designer.optimize();
        if (ret > 0)
        {
          message = message + ret +
            " cross sections need to be bigger than" +
                " their biggest family member.";
        }
        if (ret < 0)
        {
          Utils.handleError(-ret, deform);
        }
      }
      catch
      {
        throw new Exception(
          "Could not optimize cross sections.");
      }

      // This runs even when no elements were selected, so the displacement and compliance outputs
      // are still filled.
      updateFEModelState(model, response, out max_displacements, out compliances);


      // Returns before ModelUpdaterEC3 runs, so model keeps the cross sections it was cloned with.
      if (n_elem == 0)
      {
        message = message +
          "No elements have been selected for optimization. Do the cross section family names of the elements match those given in the cross section list?";
        return;
      }

      ModelUpdaterEC3 selectedCroSecElems =
        new ModelUpdaterEC3(designer,  model, in_crosec);

      selectedCroSecElems.update(
        builder.opti_elements
        );


      // dispose the FEModel optimization space
      loadcase_ids.Dispose();
      action_vis.Dispose();
      designer.Dispose();
      deform.Dispose();
      response.Dispose();
    }

    /// <summary>
    /// Recomputes nodal displacements and member forces, then records each load case's largest
    /// displacement and half its compliance, keeping the overall largest in model.maxDisp. For
    /// maxima of 0.01 and 0.03, max_displacements is [0.01, 0.03] and maxDisp ends at 0.03, and a
    /// compliance of 4.0 is stored as 2.0.
    /// </summary>
    private static void updateFEModelState(
      Model model,
      feb.Response response,
      out List<double> max_displacements,
      out List<double> compliances)
    {
      try
      {
        response.updateNodalDisplacements();
        response.updateMemberForces();
      }
      catch
      {
        throw new Exception(
          "Could not calculate deformed model after optimization of cross sections.");
      }


      model.maxDisp = 0;
      max_displacements = new List<double>();
      compliances = new List<double>();
      for (int lc = 0; lc < model.numLC; lc++)
      {
        // compute deformations
        double this_load_case_max_displacement = response.maxDisplacement(lc);
        model.maxDisp =
          Math.Max(model.maxDisp, this_load_case_max_displacement);
        max_displacements.Add(this_load_case_max_displacement);

        // compute compliance
        double this_load_case_compliance =
          response.compliance(lc) * 0.5;
        compliances.Add(this_load_case_compliance);

      }
    }
  }
}
