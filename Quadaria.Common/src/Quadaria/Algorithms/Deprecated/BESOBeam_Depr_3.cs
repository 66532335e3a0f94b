/*
 * Runs an element activation optimization on a clone of the input model and returns the result as
 * plain lists. It adds loads and supports to the clone, checks the requested load cases, builds a
 * deformation and response analysis on the FE model, and configures a feb.BESODesigner with the
 * mass ratio, iteration counts, force factors, step factor, minimum distance and cut rate.
 * addBESOElements then hands element groups to the designer, and optimize runs. Afterwards each
 * model element is cloned with the activation its FE element ended up with, and the designer's
 * per-entry histories and weight distribution are copied into managed lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;
using Quadaria.Loads;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Utilities;
using Quadaria.Supports;
using Quadaria.Geometry;
using Quadaria.Results;

namespace Quadaria.Algorithms.Deprecated {
  public class BESOBeam_Depr_3
  {
    [Obsolete]
    public static void solve(
      Model             in_model,
      List<string>      elem_ids,
      List<int>         load_case_inds,
      double            mass_ratio,
      int               n_mass_iter,
      int               n_max_iter,
      double            tenfac,
      double            comfac,
      double            shefac,
      double            momfac,
      double            stepfac,
      double            mindist,
      double            cutrate,
      out List<List<bool>> history,   
      out List<bool>    model_activation_state,
      out List<double>  weights,
      out double        max_disp,
      out Model         model)
    {
      string errMsg;
      if (!Licenses.License.license_is_valid(in_model, out errMsg))
        throw new Exception(errMsg);

      // Produce new model with specified mass.
      model = in_model.Clone();
      model.cloneElements();
      model.deepCloneFEModel();

      // create loads and supports.
      ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

      TenComEliminator.elementsToBeProcessed(model, elem_ids);
      
      feb.VectIndexes loadCaseIndices = new feb.VectIndexes();
      foreach (int ind in load_case_inds)
      {
        // Each requested index is checked against the model's load case activation before it is
        // passed on; the order of load_case_inds is kept.
        model.lcActivation.checkLoadCaseIndex(ind);
        loadCaseIndices.Add(ind);
      }

      // cutrate goes to minElemWeightRatio; a value of 1.0 or more is rejected before any analysis
      // is built.
      if (cutrate >= 1.0)
        throw new Exception("WLimit >= 1 means that all elements will be set inactive after last iteration.");

      // Model elements that are already inactive are switched off in the FE model before the
      // designer is created, so they start out excluded; membranes are left as they are here.
      foreach (var me in model.elems)
      {
        if (me.IsActive == false && !(me is ModelMembrane))
          model.febmodel.element(me.fe_id).activate(false);
      }

      // create finite element Model
      var deform = new feb.Deform(model.febmodel);

      var response = new feb.Response(deform);
      // Create a Designer for shifting elements.
      var BESO = new feb.BESODesigner(
        model.febmodel, response, loadCaseIndices, tenfac, comfac, shefac, momfac, mass_ratio, n_mass_iter, n_max_iter);

      BESO.pilgrimStepFactor(stepfac);
      BESO.minElemDistance(mindist);
      BESO.minElemWeightRatio(cutrate);

      // Groups are added only after all designer parameters have been set.
      addBESOElements(elem_ids, model, BESO);
      
      // Any exception from optimize or maxDisplacement is replaced by one generic message, so the
      // original exception's detail is lost.
      try
      {
        BESO.optimize();
        max_disp = BESO.maxDisplacement();
      }
      catch
      {
        throw new Exception("Singular stiffness matrix: Can not solve static system. " +
                            "Make sure that boundary conditions are set so that the structure can not move in rigid body modes. " +
                            "It could also be a result of the ESO/BESO procedure.");
      }

      // Each element is cloned and given its FE element's post-optimization activation;
      // model_activation_state is later read in this same order.
      List<ModelElement> elems = new List<ModelElement>(model.elems.Count);
      for (int i = 0; i < model.elems.Count; i++)
      {
        ModelElement me = model.elems[i].Clone();
        me.IsActive = model.febmodel.element(me.fe_id).isActive();
        elems.Add(me);
      }
      model.elems = elems;
      
      // One inner list per history entry, each copied element by element from the designer's
      // VectBool.
      history = new List<List<bool>>(BESO.numberOfHistories());
      for (int i = 0; i < BESO.numberOfHistories(); i++)
      {
        feb.VectBool hist = BESO.history(i);
        List<bool> iterHistory = new List<bool>(hist.Count);
        foreach (var h in hist)
          iterHistory.Add(h);
        history.Add(iterHistory);
      }

      model_activation_state = new List<bool>(model.elems.Count);
      foreach (var elem in model.elems)
        model_activation_state.Add(elem.IsActive);

      feb.VectReal weightVec = BESO.weightsDitribution();
      weights = new List<double>(weightVec.Count);
      foreach (double w in weightVec)
        weights.Add(w);

      // Keeps these managed wrappers reachable up to this point, so their native objects are not
      // finalized while the designer may still use them.
      GC.KeepAlive(loadCaseIndices);
      GC.KeepAlive(BESO);
      GC.KeepAlive(deform);
      GC.KeepAlive(response);
    }
    /// <summary>
    /// Chooses the grouping: no ids means one group per non-membrane element; one id means one
    /// group per selected non-membrane element; several ids mean one group per id. For example, ids
    /// "a" and "b" give two groups holding the non-membrane elements each selects; an id that
    /// selects only membranes still adds an empty group.
    /// </summary>
    protected static void addBESOElements(List<string> elem_ids, Model model, feb.BESODesigner BESO)
    {
      // If no element sets are defined for optimization all elements will be subject to optimization.
      if (elem_ids.Count == 0)
      {
        for (int i = 0; i < model.elems.Count; i++)
        {
          if (!(model.elems[i] is ModelMembrane))
          {
            // swigCMemOwn = false means the C# wrapper will not free the native group or element
            // when it is collected, leaving them to the native side after they are added to the
            // designer.
            feb.BESOGroup elemGroup = new feb.BESOGroup(); elemGroup.swigCMemOwn = false;
            feb.BESOElem elem = new feb.BESOElem(model.febmodel.element(model.elems[i].fe_id)); elem.swigCMemOwn = false;
            elemGroup.add(elem);
            BESO.add(elemGroup);
          }
        }
        return;
      }

      // With a single id, each selected element still becomes its own group rather than all of
      // them forming one shared group.
      if (elem_ids.Count == 1)
      {
        var inds = model.element_selector.Select(elem_ids[0]);
        foreach (int i in inds)
        {
          if (!(model.elems[i] is ModelMembrane))
          {
            feb.BESOGroup elemGroup = new feb.BESOGroup(); elemGroup.swigCMemOwn = false;
            feb.BESOElem elem = new feb.BESOElem(model.febmodel.element(model.elems[i].fe_id)); elem.swigCMemOwn = false;
            elemGroup.add(elem);
            BESO.add(elemGroup);
          }
        }
        return;
      }

      foreach (string elem_id in elem_ids)
      {
        feb.BESOGroup elemGroup = new feb.BESOGroup(); elemGroup.swigCMemOwn = false;
        foreach (int i in model.element_selector.Select(elem_id))
        {
          if (!(model.elems[i] is ModelMembrane))
          {
            feb.BESOElem elem = new feb.BESOElem(model.febmodel.element(model.elems[i].fe_id)); elem.swigCMemOwn = false;
            elemGroup.add(elem);
          }
        }
        BESO.add(elemGroup);
      }
    }
  }
}
