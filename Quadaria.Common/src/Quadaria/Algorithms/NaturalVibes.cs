using Quadaria.Geometry;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;

namespace Quadaria.Algorithms
{
  /// <summary>
  /// Natural vibration modes of a model, optionally with the normal forces of second order
  /// analyses of load-case combinations; each mode is a load case of an added combination.
  /// </summary>
  public static class NaturalVibes
  {
    public static void solve(Model inModel, int fromShapeInd, int shapesNum, int maxIter, double eps,
      List<double> loadVector, EigenShapesScalingType scaling,
      out List<double> natFrequencies, out List<double> modalMasses, bool withLumpedMasses,
      out List<Vector3> lumpedMasses, out List<Vector3> participationFacs,
      out List<double> loadVectorParticipationFacs, out Model model)
    {
      solve(inModel, fromShapeInd, shapesNum, false, new List<string>(), maxIter, eps, loadVector, scaling,
        out natFrequencies, out modalMasses, withLumpedMasses, out lumpedMasses, out participationFacs,
        out loadVectorParticipationFacs, out model);
    }

    /// <summary>
    /// Frequencies, modal masses and participation factors (along the global axes) of the modes
    /// fromShapeInd to fromShapeInd + shapesNum - 1, at most shapesNum of each. The participation
    /// factors of the given load vector (one value a degree of freedom) are computed if it is not
    /// empty, the lumped translational masses of the nodes if asked for.
    /// </summary>
    public static void solve(Model inModel, int fromShapeInd, int shapesNum, bool withThII,
      List<string> lCaseCombiThIINames, int maxIter, double eps,
      List<double> loadVector, EigenShapesScalingType scaling,
      out List<double> natFrequencies, out List<double> modalMasses, bool withLumpedMasses,
      out List<Vector3> lumpedMasses, out List<Vector3> participationFacs,
      out List<double> loadVectorParticipationFacs, out Model model)
    {
      if (!Licenses.License.license_is_valid(inModel, out string msg))
        throw new Exception(msg);
      solveLicensed(inModel, fromShapeInd, shapesNum, withThII, lCaseCombiThIINames, maxIter, eps, loadVector, scaling,
        out natFrequencies, out modalMasses, withLumpedMasses, out lumpedMasses, out participationFacs,
        out loadVectorParticipationFacs, out model);
    }

    /// <summary>
    /// The analysis that solve runs once the licence check has passed.
    /// </summary>
    internal static void solveLicensed(Model inModel, int fromShapeInd, int shapesNum, bool withThII,
      List<string> lCaseCombiThIINames, int maxIter, double eps,
      List<double> loadVector, EigenShapesScalingType scaling,
      out List<double> natFrequencies, out List<double> modalMasses, bool withLumpedMasses,
      out List<Vector3> lumpedMasses, out List<Vector3> participationFacs,
      out List<double> loadVectorParticipationFacs, out Model model)
    {
      natFrequencies = new List<double>();
      modalMasses = new List<double>();
      lumpedMasses = new List<Vector3>();
      participationFacs = new List<Vector3>();
      loadVectorParticipationFacs = new List<double>();
      feb.NaturalVibe vibe = null;
      feb.Response response = null;
      EigenModes.semaphore.Wait();
      try
      {
        int modesLcc = EigenModes.Prepare(inModel, "NaturalVibes", fromShapeInd, shapesNum, out model, out _, out string name);
        if (maxIter > 0)
        {
          int iu = fromShapeInd + shapesNum - 1;
          vibe = withThII
            ? new feb.NaturalVibe(model.febmodel, fromShapeInd, iu, maxIter, eps, 1, 1.0,
                model.febmodel.add(Utils.GetFebLoadCaseCombination(lCaseCombiThIINames, model)))
            : new feb.NaturalVibe(model.febmodel, fromShapeInd, iu, maxIter, eps, 1, 1.0);
          vibe.setResultScaling((int)scaling);
          if (loadVector != null && loadVector.Count > 0)
            vibe.set_R(new feb.VectReal(loadVector));
          model.febmodel.touch();
          response = new feb.Response(vibe);
          Utils.handleError(response.update(modesLcc), vibe);

          natFrequencies = vibe.naturalFrequencies().Take(shapesNum).ToList();
          modalMasses = vibe.modalMass().Take(shapesNum).ToList();
          participationFacs = vibe.partCoeff().Take(shapesNum).Select(v => new Vector3(v.x(), v.y(), v.z())).ToList();
          if (loadVector != null && loadVector.Count > 0)
            loadVectorParticipationFacs = vibe.partCoeff_R().Take(shapesNum).ToList();
          if (withLumpedMasses)
            lumpedMasses = vibe.nodalLumpedTranslationalMass().Select(v => new Vector3(v.x(), v.y(), v.z())).ToList();
        }
        model.result_type = "NaturalVibe";
        model.dp.SetDisplayLoadCase(model, name);
      }
      finally
      {
        EigenModes.semaphore.Release();
      }
      GC.KeepAlive(vibe);
      GC.KeepAlive(response);
    }
  }
}
