/*
 * Sizes cross sections under EC3 rules on a clone of the input model. It checks the license and
 * the candidate count, sets candidate materials, builds the FE model with loads and supports, and
 * wraps it in a feb.DeformThII analysis and a response. The candidate sections become family
 * design spaces; a ModelDesigner with an ActionVisitor covers every load case, and
 * DesignerBuilderEC3 registers group ids before individual ids. After optimize, the response is
 * updated to get per-load-case displacements and compliances, and ModelUpdaterEC3 writes the
 * chosen sections back unless no elements were registered.
 */
using System;
using System.Collections.Generic;
using feb;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;
using Model = Quadaria.Models.Model;

namespace Quadaria.Algorithms.Deprecated
{
  public class OptiCroSecEC3_4_Deprecated
  {
    [Obsolete]
    public static void solve(Model               in_model,
                             int                 n_samples,
                             bool                elast_design,
                             int                 uls_iter,
                             int                 sls_iter,
                             double              max_deform,
                             double              target_util,
                             List<string>        elem_ids,
                             List<string>        elem_grp_ids,
                             List<CroSec>        in_crosec,
                             bool                bisection_search,
                             double              gamma_m0,
                             double              gamma_m1,
                             out List<double>    max_displacements,
                             out List<double>    compliances,
                             out string          message,
                             out Model           model) {
      string errMsg;
      if (!Licenses.License.license_is_valid(in_model, out errMsg)) {
        throw new Exception(errMsg);
      }

      // Only a count of exactly one is rejected here; an empty list passes this check.
      if (in_crosec.Count == 1) {
        throw new Exception("There is only one cross section in " +
                            "input-plug 'CroSecs' to select from. " +
                            "Define a list of cross sections for the " +
                            "optimizer to select from.");
      }

      message = string.Empty;

      model = in_model.Clone();
      model.cloneMaterialList();
      
      // Build FE model
      foreach (var crosec in in_crosec) {
        model.setCroSecMaterial(crosec);
      }
      model.buildFEModel(true);

      // create loads and supports.
      ModelBuilderFEB.AddLoadsAndSupports(model , model.lcActivation);
      
      var deform = new feb.DeformThII(model.febmodel);
      var response = new feb.Response(deform);
      
      // Make cross section groups to be iterated over.
      var designSpaces = new DesignSpaceBuilderEC3(model);
      designSpaces.build(in_crosec, bisection_search);

      // Create a Designer for re-dimensioning elements.
      var loadCaseIndices = new feb.VectIndexes();
      // Every load case of the model is used, each checked before it is added.
      for (int loadCase_i = 0; loadCase_i < model.lcActivation.NumberOfLoadCases;
           loadCase_i++) {
        model.lcActivation.checkLoadCaseIndex(loadCase_i);
        loadCaseIndices.Add(loadCase_i);
      }
      // Takes the absolute value with a floor of 2: -5 gives 5, and 0 or 1 gives 2.
      int n = Math.Max(2, Math.Abs(n_samples));
      var visitor = new ActionVisitor(model.febmodel, loadCaseIndices, n);
      var designer = new feb.ModelDesigner(model.febmodel, response, visitor, uls_iter, sls_iter);
      designer.maxDeformationTarget(max_deform);

      // Specify Designer Mediator Builder
      var designerBuilder = new DesignerBuilderEC3(model, designer, elast_design, designSpaces, gamma_m0, gamma_m1);

      // Add elements, sort them and create element states in each step
      int n_elems = 0;
      // Groups go first; because DesignerBuilderEC3 skips elements already added, an element named
      // by both a group id and an individual id is designed with its group.
      foreach (string elem_grp_id in elem_grp_ids) {
        if (elem_grp_id==string.Empty) {
          continue;
        }
        n_elems += designerBuilder.addElements(true, elem_grp_id, target_util);
      }
      foreach (string elem_id in elem_ids) {
        n_elems += designerBuilder.addElements(false, elem_id, target_util);
      }

      // Optimize
      try {
        // A positive result is reported in message, a negative one is negated and passed to
        // handleError, and zero adds nothing. Any exception thrown in this block becomes the
        // generic message below.
        int errs = designer.optimize();
        if (errs > 0) {
          message += string.Empty
                     + errs.ToString() +
                     " cross sections need to be bigger than their biggest family member.";
        }
        if (errs < 0) {
          Utils.handleError(-errs, deform);
        }
      }
      catch {
        throw new Exception("Could not optimize cross sections.");
      }

      // Update response analysis (so that max displacements are updated)
      updateFEModelState(model, response, out max_displacements, out compliances);
      
      // Returning here leaves the clone's elements and sections unchanged.
      if (n_elems == 0) {
        message += "No elements have been selected for optimization. "
                   + "Do the cross section family names of the "
                   + "elements match those given in the cross section list?";
        return;
      }

      // Update model's elements, create new fe_model
      var elementUpdater = new ModelUpdaterEC3(designer, model, in_crosec);
      elementUpdater.update(designerBuilder.opti_elements);

      GC.KeepAlive(loadCaseIndices);
      GC.KeepAlive(visitor);
      GC.KeepAlive(designer);
      GC.KeepAlive(deform);
      GC.KeepAlive(response);
    }

    /// <summary>
    /// Recomputes the response, then for each load case records its maximum displacement and the
    /// elastic energy an EnergyVisitor gathers from that case's state. model.maxDisp is the largest
    /// over all cases and stays 0 when there are none; displacements 0.02 and 0.05 give a maxDisp
    /// of 0.05.
    /// </summary>
    private static void updateFEModelState(
      Model model, feb.Response response,
      out List<double> max_displacements, out List<double> compliances) {
      try {
        response.update();
      } catch {
        throw new Exception("Could not calculate deformed model " +
                            "after optimization of cross sections.");
      }
      model.maxDisp = 0;
      max_displacements = new List<double>();
      compliances = new List<double>();
      for (int loadCase = 0 ; loadCase < model.lcActivation.NumberOfLoadCases ; loadCase++ ) {
        double maxdisp = response.maxLoadCaseDisplacement(loadCase , 1);
        model.maxDisp = Math.Max(model.maxDisp , maxdisp);
        max_displacements.Add(maxdisp);

        var energy = new feb.EnergyVisitor(
          model.febmodel ,
          model.febmodel.state(loadCase) ,
          loadCase);
        energy.visit(model.febmodel);
        double compliance = energy.elasticEnergy();
        compliances.Add(compliance);
      }
    }
  }
}
