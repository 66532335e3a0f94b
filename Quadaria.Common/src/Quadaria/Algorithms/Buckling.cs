/*
 * Runs a buckling analysis on a clone of the input model and returns the load factors for a range
 * of mode shapes. The two public solve overloads check the licence and then pass on to
 * solveLicensed; the shorter overload uses every load case combination in the model's activation.
 * solveLicensed adds a new eigenmode combination for the mode shapes and builds the working
 * combination from the given names. It runs the feb buckling solver while holding the shared
 * eigenmode semaphore, then sets the returned model to display the buckling modes.
 */
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Licenses;
using Quadaria.Models;
using Quadaria.Loads.Combination;
using static feb.MsgHandler;
using static feb.MSG_CODES;

namespace Quadaria.Algorithms
{
  public static class Buckling
  {
    public static void solve(
      Model inModel,
      int fromShapeInd,
      int shapesNum,
      int maxIter,
      double eps,
      int sign,
      out List<double> loadFactors,
      out Model model,
      out string msg)
    {
      // The working combination is every load case combination known to the input model's
      // activation, taken by name.
      solve(inModel, fromShapeInd, shapesNum,
        inModel.lcActivation.LoadCaseCombinations.Select(i => i.Name).ToList(),
        maxIter, eps, sign, out loadFactors, out model, out msg);
    }

    public static void solve(
        Model inModel,
        int fromShapeInd,
        int shapesNum,
        List<string> lCaseCombiThIINames,
        int maxIter,
        double eps,
        int sign,
        out List<double> loadFactors,
        out Model model,
        out string msg)
    {
      // A failed check throws with the licence message, so solveLicensed never runs without a
      // valid licence.
      if (!Licenses.License.license_is_valid(inModel, out msg))
        throw new Exception(msg);
      solveLicensed(inModel, fromShapeInd, shapesNum, lCaseCombiThIINames, maxIter, eps, sign,
        out loadFactors, out model, out msg);
    }

    /// <summary>
    /// The analysis that solve runs once the licence check has passed.
    /// </summary>
    internal static void solveLicensed(
        Model inModel,
        int fromShapeInd,
        int shapesNum,
        List<string> lCaseCombiThIINames,
        int maxIter,
        double eps,
        int sign,
        out List<double> loadFactors,
        out Model model,
        out string msg)
    {
      // Mode indices start at 1.
      if (fromShapeInd < 1)
        throw new Exception("First index of buckling-modes has to be larger than 0. You chose " + fromShapeInd);

      msg = string.Empty;

      loadFactors = new List<double>();
      feb.Response response = null;
      feb.Buckling buck = null;
      feb.VectReal lambdas = new feb.VectReal();

      // The name is made unique against the input model's combinations, so it cannot clash with an
      // existing one.
      LoadCaseCombination buckCombination = new LoadCaseCombination(
          inModel.lcCombinationCollection.UniqueLoadCaseCombinationName("BucklingModes"),
          shapesNum
      )
      {
        Options = new LoadCaseCombinationOptionsEigenModes()
      };

      // feb.SparseEigen has statics.
      // The multiple instances calculate same result, it doesn't crash.
      // Yet it's faster to wait for existing result.
      EigenModes.semaphore.Wait();
      try
      {
        model = inModel.Clone();
        model.deepCloneFEModel();
        // Each instance excecutes this with a common model.
        model.lcCombinationCollection = model.lcCombinationCollection.DeepClone();
        model.lcCombinationCollection.Add(buckCombination);
        model.lcActivation = model.lcActivation.Clone();
        model.lcActivation.Clean(model);
        var buckLc = model.lcActivation.Add(buckCombination, model.febmodel);

        feb.LoadCaseCombination workCombination = Utilities.Utils.GetFebLoadCaseCombination(lCaseCombiThIINames, model);

        int workCombiNum = model.febmodel.add(workCombination);

        double max_prev_eig_error = 1.0;
        // If maxIter is 0 or less, no solver runs and the load factors stay empty.
        if (maxIter > 0)
        {
          // The requested mode range is inclusive, e.g. fromShapeInd 2 with shapesNum 3 asks for
          // modes 2 to 4.
          buck = new feb.Buckling(model.febmodel, fromShapeInd, fromShapeInd + shapesNum - 1, maxIter,
          eps, sign, max_prev_eig_error, workCombiNum);

          model.febmodel.touch();

          response = new feb.Response(buck);
          // The response is solved for the buckling combination's load case, and handleError gets
          // the update's result along with the solver.
          Utilities.Utils.handleError(response.update(buckLc), buck);
          lambdas = buck.loadFactors();
        }
      }
      finally
      {
        // Releasing in finally frees the semaphore for other callers even when cloning or solving
        // throws.
        EigenModes.semaphore.Release();
      }

      // At most shapesNum factors are returned, even if the solver gives more.
      for (int i = 0; i < Math.Min(lambdas.Count, shapesNum); i++)
        loadFactors.Add(lambdas[i]);

      model.result_type = "BucklingMode";
      // The returned model shows the new buckling combination rather than a load case.
      model.dp.SetDisplayLoadCase(
          model,
          buckCombination.Name
      );

      // The native-backed objects are kept from collection until this point, after the load
      // factors have been copied out.
      GC.KeepAlive(lambdas);
      GC.KeepAlive(buck);
      GC.KeepAlive(response);
    }
  }
}
