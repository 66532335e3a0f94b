using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Quadaria.Models;
using Quadaria.Loads.Combination;

namespace Quadaria.Algorithms
{
  /// <summary>
  /// Eigen-modes of the stiffness matrix, optionally with the normal forces of second order
  /// analyses of load-case combinations; each mode is a load case of an added combination.
  /// </summary>
  public static class EigenModes
  {
    /// <summary>
    /// feb.SparseEigen has statics, so the eigen solutions of all instances (eigen modes,
    /// vibration and buckling modes) run one at a time.
    /// </summary>
    public static readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

    public static void solve(Model inModel, int fromShapeInd, int shapesNum, int maxIter, double eps, int sign,
      out List<double> eigenValues, out Model model, out string warning)
    {
      solve(inModel, fromShapeInd, shapesNum, false, new List<string>(), maxIter, eps, sign,
        out eigenValues, out model, out warning);
    }

    public static void solve(Model inModel, int fromShapeInd, int shapesNum, bool withThII,
      List<string> lCaseCombiThIINames, int maxIter, double eps, int sign,
      out List<double> eigenValues, out Model model, out string warning)
    {
      if (!Licenses.License.license_is_valid(inModel, out warning))
        throw new Exception(warning);
      solveLicensed(inModel, fromShapeInd, shapesNum, withThII, lCaseCombiThIINames, maxIter, eps, sign,
        out eigenValues, out model, out warning);
    }

    /// <summary>
    /// The analysis that solve runs once the licence check has passed.
    /// </summary>
    internal static void solveLicensed(Model inModel, int fromShapeInd, int shapesNum, bool withThII,
      List<string> lCaseCombiThIINames, int maxIter, double eps, int sign,
      out List<double> eigenValues, out Model model, out string warning)
    {
      feb.Eigenform eigen = null;
      feb.Response response = null;
      feb.VectReal values = new feb.VectReal();
      semaphore.Wait();
      try
      {
        int modesLcc = Prepare(inModel, "EigenModes", fromShapeInd, shapesNum, out model, out warning, out string name);
        if (maxIter > 0)
        {
          int iu = fromShapeInd + shapesNum - 1;
          eigen = withThII
            ? new feb.Eigenform(model.febmodel, fromShapeInd, iu, maxIter, eps, sign, 1.0,
                model.febmodel.add(Utils.GetFebLoadCaseCombination(lCaseCombiThIINames, model)))
            : new feb.Eigenform(model.febmodel, fromShapeInd, iu, maxIter, eps, sign, 1.0);
          model.febmodel.touch();
          response = new feb.Response(eigen);
          Utils.handleError(response.update(modesLcc), eigen);
          values = eigen.eigenvalues();
        }
        model.result_type = "EigenMode";
        model.dp.SetDisplayLoadCase(model, name);
      }
      finally
      {
        semaphore.Release();
      }

      // At most shapesNum values are returned, even if the solver gives more.
      eigenValues = values.Take(shapesNum).ToList();
      GC.KeepAlive(eigen);
      GC.KeepAlive(response);
    }

    /// <summary>
    /// Checks the first mode index (the callers have checked the licence), and gives a copy of the
    /// model to which a combination of shapesNum load cases (one a mode) is added, with its feb index.
    /// </summary>
    internal static int Prepare(Model inModel, string combinationName, int fromShapeInd, int shapesNum,
      out Model model, out string warning, out string name)
    {
      // Mode indices start at 1.
      if (fromShapeInd < 1)
        throw new Exception("First index of the modes has to be larger than 0. You chose " + fromShapeInd);
      warning = string.Empty;

      var modes = new LoadCaseCombination(
        inModel.lcCombinationCollection.UniqueLoadCaseCombinationName(combinationName), shapesNum)
      {
        Options = new LoadCaseCombinationOptionsEigenModes()
      };
      name = modes.Name;
      model = inModel.Clone();
      model.deepCloneFEModel();
      model.lcCombinationCollection = model.lcCombinationCollection.DeepClone();
      model.lcCombinationCollection.Add(modes);
      model.lcActivation = model.lcActivation.Clone();
      model.lcActivation.Clean(model);
      return model.lcActivation.Add(modes, model.febmodel);
    }
  }
}
