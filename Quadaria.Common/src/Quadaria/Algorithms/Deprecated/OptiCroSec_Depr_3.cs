/*
 * Optimizes model cross sections through the designer pipeline. It checks the license, clones the
 * model, builds the FE model with loads and supports, sets up design spaces and the designer,
 * registers group and single elements, and runs the optimization. Afterwards it recomputes
 * displacement and compliance per load case. If any element was registered, it then writes the
 * chosen cross sections into the cloned model.
 */
using Quadaria.Algorithms.CroSecOpti;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Licenses;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

using feb;
using License = Quadaria.Licenses.License;

namespace Quadaria.Algorithms.Deprecated
{
  public class OptiCroSec_Depr_3
  {
    [Obsolete]
    public static void solve
    (Models.Model in_model, int n_samples,
     bool elast_design, int uls_iter, int sls_iter,
     double max_deform, double target_util,
     List<string> elem_ids, List<string> elem_grp_ids,
     List<CroSec> in_crosec,
     bool bisection_search,
     out List<double> max_displacements,
     out List<double> compliances,
     out string message,
     out Models.Model model) {

      #region checking licence

      string info;

      if (!License.license_is_valid(in_model, out info))
      { throw new Exception(info); }

      #endregion checking licence

      if (in_crosec.Count == 1)
      { throw new Exception("There is only one cross section in input-plug 'CroSecs' to select from. Define a list of cross sections for the optimizer to select from."); }

      message = string.Empty;
      // All later changes go to this clone, which is returned through model.
      model = in_model.Clone();
      model.cloneMaterialList();

      #region setting up FEM model

      foreach (CroSec crs in in_crosec)
      { model.setCroSecMaterial(crs); }
      
      model.buildFEModel(true);
      ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

      DeformThII deform = new DeformThII(model.febmodel);
      Response response = new Response(deform);
      #endregion setting up FEM model

      #region preparing cross section design spacees

      // the cross sections which each element may have.
      DesignSpaceBuilder designSpaceBuilder = new DesignSpaceBuilder(model);
      designSpaceBuilder.build(in_crosec, bisection_search);

      // denote chosen load cases
      VectIndexes lc_subset = new VectIndexes();
      for (int i = 0; i < model.lcActivation.NumberOfLoadCases; ++i)
      {
        model.lcActivation.checkLoadCaseIndex(i);
        lc_subset.Add(i);
      }

      // Takes the magnitude with a floor of 2: -5 gives 5, while 0 or 1 give 2.
      int num_samples = Math.Max(2, Math.Abs(n_samples));

      // build model designer
      ActionVisitor action = new ActionVisitor(model.febmodel, lc_subset, num_samples);
      ModelDesigner designer = new ModelDesigner(model.febmodel, response, action, uls_iter, sls_iter);
      designer.maxDeformationTarget(max_deform);

      // build print out values for cross section sizes after optimization
      DesignerBuilder opti_builder = new DesignerBuilder(model, designer, elast_design, designSpaceBuilder);

      // add elements which should be optimized.
      int num_opti_elements = 0;
      // Groups are registered first, so elements also named singly are skipped later by
      // DesignerBuilder; empty group ids are ignored.
      foreach (string grp_id in elem_grp_ids)

      {
        if (grp_id == string.Empty) { continue; }
        num_opti_elements += opti_builder.addElements(true, grp_id, target_util);
      }

      foreach (string elem_id in elem_ids)
      { num_opti_elements += opti_builder.addElements(false, elem_id, target_util); }

      // optimize cross sections
      try
      {

        // A positive result is the count of cross sections needing more than their family's
        // largest member; a negative one is passed on negated as an error code. The bare catch
        // turns any exception here, including one from handleError, into a generic one.
        int err = designer.optimize();
        if (err > 0)
        { message += string.Empty + err + " cross sections need to be bigger than their biggest family member."; }

        if (err < 0)
        { Utils.handleError(-err, deform); }
      }
      catch
      { throw new Exception("Could not optimize cross sections."); }

      #endregion preparing cross section design spacees

      // calculate new deformations
      updateFEModelState(model, response, out max_displacements, out compliances);

      // Displacements and compliances are computed even when nothing was registered, so the out
      // lists are filled before this early return.
      if (num_opti_elements == 0)
      {
        message += "No elements have been selected for optimization. Do the cross section family names of the elements match those given in the cross section list?";
        return;
      }

      // Update model cross sections
      ModelUpdater updater = new ModelUpdater(designer, model, in_crosec);
      updater.update(opti_builder.opti_elements);

      model.initMaterialCroSecLists();

      // Keeps these objects reachable up to here so the garbage collector can't reclaim them while
      // the steps above still run.
      GC.KeepAlive(lc_subset);
      GC.KeepAlive(action);
      GC.KeepAlive(designer);
      GC.KeepAlive(deform);
      GC.KeepAlive(response);
    }

    /// <summary>
    /// Recomputes the response, resets model.maxDisp to 0 and raises it to the largest
    /// per-load-case displacement. Both lists hold one entry per load case in index order, with
    /// compliance being the elastic energy from an EnergyVisitor.
    /// </summary>
    private static void updateFEModelState(Models.Model model, Response response, out List<double> max_displacements,
      out List<double> compliances) {
      try
      { response.update(); }
      catch
      { throw new Exception("Could not calculate deformed model after optimization of cross sections."); }

      model.maxDisp = 0;
      max_displacements = new List<double>();
      compliances = new List<double>();
      for (int k = 0; k < model.lcActivation.NumberOfLoadCases; ++k) {
        // Determine compliance
        EnergyVisitor visitor = new EnergyVisitor(model.febmodel, model.febmodel.state(k), k);
        visitor.visit(model.febmodel);

        double maxLoadCaseDisplacement = response.maxLoadCaseDisplacement(k, 1);
        model.maxDisp = Math.Max(model.maxDisp, maxLoadCaseDisplacement);

        max_displacements.Add(maxLoadCaseDisplacement);
        double compliance = visitor.elasticEnergy();

        compliances.Add(compliance);
      }
    }
  }
}
