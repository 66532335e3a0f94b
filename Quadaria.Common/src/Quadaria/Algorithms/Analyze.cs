/*
 * Runs a structural analysis on a clone of the input model for named load-case combinations after
 * a licence check. It returns, per combination, the maximum displacement, resultant force and
 * elastic energy, together with the analysed model. solve does the check and hands off to
 * solveLicensed, which builds a load-case activation, runs its calculation flow and reads the
 * ordered results back from that flow.
 */
using Quadaria.CrossSections;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Licenses;
using static feb.MsgHandler;
using static feb.MSG_CODES;

using Quadaria.Algorithms.CalculationFlow;

using ngeom = Quadaria.Geometry;

namespace Quadaria.Algorithms
{
  public static class Analyze
  {
    public static void solve(
      Quadaria.Models.Model inModel,
      IReadOnlyList<string> loadCaseCombiNames,
      out IReadOnlyList<double> lcMaxDisp,
      out IReadOnlyList<ngeom.Vector3> lcResultantForce,
      out IReadOnlyList<double> lcElasticEnergy,
      out Quadaria.Models.Model outModel,
      out string warning)
    {
      // An invalid licence throws with the licence message as its text, so no analysis runs.
      if (!Licenses.License.license_is_valid(inModel, out warning))
        throw new Exception(warning);
      solveLicensed(inModel, loadCaseCombiNames, out lcMaxDisp, out lcResultantForce, out lcElasticEnergy,
        out outModel, out warning);
    }

    /// <summary>
    /// The analysis that solve runs once the licence check has passed.
    /// </summary>
    internal static void solveLicensed(
      Quadaria.Models.Model inModel,
      IReadOnlyList<string> loadCaseCombiNames,
      out IReadOnlyList<double> lcMaxDisp,
      out IReadOnlyList<ngeom.Vector3> lcResultantForce,
      out IReadOnlyList<double> lcElasticEnergy,
      out Quadaria.Models.Model outModel,
      out string warning)
    {
      Model model = inModel.Clone();

      List<LoadCaseCombination> combinations = model.lcCombinationCollection
        .SelectLoadCaseCombinations(loadCaseCombiNames)
        .ToList();

      // This first activation is built from the selected combinations only to find the
      // combinations the analysis needs; the activation used for solving is rebuilt from those on
      // the next lines.
      model.lcActivation = new LoadCaseActivation(combinations);

      var calcFlow = model.lcActivation.CalculationFlow;

      var analysisCombinations = model.lcActivation.AnalysisLoadCaseCombinations;

      model.lcActivation = new LoadCaseActivation(analysisCombinations.ToList());

      calcFlow = model.lcActivation.CalculationFlow;

      // Execute fills outModel; the three result lists below are read from this same flow object
      // afterwards.
      calcFlow.Execute(model, model.lcActivation, out outModel, out List<string> warnings);

      outModel.dp.SetDisplayLoadCase(model, loadCaseCombiNames);

      warning = string.Join("\n", warnings);

      lcMaxDisp = calcFlow.LCMaxDispOrdered();

      lcResultantForce = calcFlow.LCResultantForceOrdered();

      lcElasticEnergy = calcFlow.LCElasticEnergyOrdered();
    }
  }
}
