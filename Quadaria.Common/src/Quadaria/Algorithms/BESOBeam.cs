using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Quadaria.Licenses;
using static feb.MsgHandler;
using static feb.MSG_CODES;

namespace Quadaria.Algorithms
{
  public static class BESOBeam
  {
    public static void solve(Model inModel, List<string> elemIds, List<string> elemGrpIds, List<string> loadCaseIds,
      double massRatio, int nMassIter, int nMaxIter,
      double tenFac, double comFac, double sheFac, double momFac,
      double stepFac, double minDist, double cutRate, double softKillFactor,
      Action<double> reportProgress,
      CancellationToken cancellationToken,
      out List<List<bool>> history,
      out List<bool> modelActivationState,
      out List<double> weights, out double maxDisp, out Model model)
    {
      if (!Licenses.License.license_is_valid(inModel, out string msg)) throw new Exception(msg);
      solveLicensed(inModel, elemIds, elemGrpIds, loadCaseIds, massRatio, nMassIter, nMaxIter, tenFac, comFac, sheFac,
        momFac, stepFac, minDist, cutRate, softKillFactor, reportProgress, cancellationToken,
        out history, out modelActivationState, out weights, out maxDisp, out model);
    }

    /// <summary>
    /// The optimisation that solve runs once the licence check has passed.
    /// </summary>
    internal static void solveLicensed(Model inModel, List<string> elemIds, List<string> elemGrpIds, List<string> loadCaseIds,
      double massRatio, int nMassIter, int nMaxIter,
      double tenFac, double comFac, double sheFac, double momFac,
      double stepFac, double minDist, double cutRate, double softKillFactor,
      Action<double> reportProgress,
      CancellationToken cancellationToken,
      out List<List<bool>> history,
      out List<bool> modelActivationState,
      out List<double> weights, out double maxDisp, out Model model)
    {

      history = new List<List<bool>>();
      modelActivationState = new List<bool>();
      weights = new List<double>();
      maxDisp = 0.0;
      // The outputs are set before the early returns, so a cancelled run returns empty results and
      // a null model.
      model = null;

      // Elements are cloned too, because IsActive is rewritten after the optimisation.
      model = inModel.Clone();
      model.cloneElements();
      model.deepCloneFEModel();
      ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

      if (cancellationToken.IsCancellationRequested) return;

      model.febmodel.softKillFactor(softKillFactor);

      // if the load case names are empty, use all of them
      if (loadCaseIds.Count == 0) loadCaseIds = model.lcCombinationCollection.LoadCaseIds.ToList();

      feb.VectIndexes lcaseInds = new feb.VectIndexes(
        model.lcActivation.FebLoadCaseInds(model, loadCaseIds)
      );

      if (lcaseInds.Count == 0)
        throw new Exception("No load cases are selected for BESO.");

      // cutRate must stay below 1, or every element would end up inactive.
      if (cutRate >= 1.0)
        throw new Exception(
        "WLimit >= 1 means that all elements will be set inactive after last iteration.");

      // Elements already inactive, other than membranes, are switched off in the FE model before
      // the optimisation starts.
      foreach (ModelElement elem in model.elems)
        if (!elem.IsActive && !(elem is ModelMembrane))
          model.febmodel.element(elem.fe_id).activate(false);

      // create fe-solver and response-object
      feb.Deform deform = new feb.Deform(model.febmodel);
      feb.Response response = new feb.Response(deform);

      // create instance of BESODesigner
      feb.BESODesigner BESO = new feb.BESODesigner(
        model.febmodel, response, lcaseInds, tenFac, comFac, sheFac,
        momFac, massRatio, nMassIter, nMaxIter);

      BESO.pilgrimStepFactor(stepFac);
      BESO.minElemDistance(minDist);
      BESO.minElemWeightRatio(cutRate);

      if (cancellationToken.IsCancellationRequested) return;

      // add BESO-groups to BESODesigner
      foreach (string group_id in elemGrpIds)
      {
        // Empty group ids are skipped. Element ids are passed on unchecked, and an empty selection
        // adds nothing.
        if (group_id == string.Empty) continue;
        addBESOElements(true, group_id, model, BESO);
      }

      // add BESO-elements to BESODesigner (individual elements)
      foreach (string elem_id in elemIds)
        addBESOElements(false, elem_id, model, BESO);

      int handlerrors = BESO.optimize();

      // Error 51 means the structure has no volume, so it gets its own message before the generic
      // handler.
      if (handlerrors == 51)
        throw new Exception("BESO failed to converge: The structure has no volume so it is not possible to optimize towards the target volume ratio.");

      Utils.handleError(handlerrors, deform);

      maxDisp = BESO.maxDisplacement();
      if (cancellationToken.IsCancellationRequested) return;

      {
        var elems = new List<ModelElement>(model.elems.Count);
        for (int i = 0; i < model.elems.Count; i++)
        {
          var elem = model.elems[i].Clone();
          // The active state of each element is taken from the soft-kill flag after the
          // optimisation.
          elem.IsActive = !model.febmodel.element(elem.fe_id).softKilled();
          elems.Add(elem);
        }
        model.elems = elems;
      }

      history = new List<List<bool>>(BESO.numberOfHistories());
      for (int i = 0; i < BESO.numberOfHistories(); i++)
      {
        feb.VectBool hist = BESO.history(i);
        var stdHist = new List<bool>(hist.Count);
        foreach (bool b in hist) stdHist.Add(b);
        history.Add(stdHist);
      }

      modelActivationState = new List<bool>(model.elems.Count);
      foreach (var e in model.elems) modelActivationState.Add(e.IsActive);

      var wdist = BESO.weightsDitribution();
      weights = new List<double>(wdist.Count);
      foreach (var d in wdist) weights.Add(d);

      if (cancellationToken.IsCancellationRequested) return;
      model.result_type = "LoadCase";
      // The first ordered load case combination is displayed, so at least one must exist.
      model.dp.SetDisplayLoadCase(model,
          model.lcCombinationCollection.OrderedLoadCaseCombinations.Select(i => i.Name).First()
      );

      // Tell the garbage collector it cannot destruct lcaseInds, BESO, deform and response before this point
      GC.KeepAlive(lcaseInds);
      GC.KeepAlive(BESO);
      GC.KeepAlive(deform);
      GC.KeepAlive(response);
    }

    /// <summary>
    /// It creates feb.BESOGroup or feb.BESOElem and adds it to feb.BESODesigner.
    /// </summary>
    /// <returns>Returns true if at least one element was selected.</returns>
    /// <param name="as_group"></param>
    /// <param name="elem_id">Element identifier. Every set of numbers is interpreted as an element.
    /// So if model contains only one mesh and you select "1 2 3", then "1, 2, 3" or "1, 2-3"
    /// groups will be created.</param>
    /// <param name="model">Quadaria model.</param>
    /// <param name="BESO">BESO analysis.</param>
    private static bool addBESOElements(bool as_group, string elem_id,
        Model model, feb.BESODesigner BESO)
    {
      List<int> ies = model.element_selector.Select(elem_id);
      if (ies.Count == 0) return false;

      // Groups are created without managed ownership because the designer keeps using them after
      // this method returns.
      feb.BESOGroup beso_group = new feb.BESOGroup() { swigCMemOwn = false };
      foreach (int i in ies)
      {
        // ignore the membranes (type of element not supported by beso)
        if (model.elems[i] is ModelMembrane) continue;

        feb.BESOElem elem = new feb.BESOElem(
          model.febmodel.element(model.elems[i].fe_id)) { swigCMemOwn = false };

        // add this element to BESO group
        beso_group.add(elem);

        if (!as_group)
        {
          BESO.add(beso_group);
          // Copy can't delete the newly created group, it needs to live after this method
          beso_group = new feb.BESOGroup() { swigCMemOwn = false };
        }
      }

      if (as_group) BESO.add(beso_group); // add complete group to BESODesigner
      else beso_group.swigCMemOwn = true;

      return true;
    }
  }
}
