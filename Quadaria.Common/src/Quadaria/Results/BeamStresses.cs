using Quadaria.Elements.States.Selectors;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using System.Collections.Generic;
using System;
using Quadaria.Elements;
using System.Linq;

namespace Quadaria.Results
{
  public static class BeamStresses
  {
    /// <summary>
    /// Returns the stresses of selected beam elements at selected relative positions along the beam.
    /// </summary>
    /// <param name="model">The model to extract the results from.</param>
    /// <param name="elementsIDs">List of element IDs to extract the results from.
    /// Set null or an empty list to automatically select all elements.</param>
    /// <param name="elementsGUIDs">List of element GUIDs to extract the results from.
    /// Set null or an empty list to automatically select all elements.</param>
    /// <param name="resultSelection">Selects the results for the stress calculations. Available options are:
    /// 
    /// "sig_zz top SET ULS"
    /// "sig_zz top SET SLS"
    /// "sig_zz top SET ALL"
    /// "sig_zz bottom SET ULS"
    /// "sig_zz bottom SET SLS"
    /// "sig_zz bottom SET ALL"
    /// 
    /// </param>
    /// <param name="positions">Relative positions along the beams in interval [0.0,1.0] to retrieve the stresses from.</param>
    /// <returns>The three lists have to be interpreted like this:
    /// 
    /// beam ind
    ///  |transverse position ind
    ///  |  |calc. result ind (normal|bending moment stress)
    ///  |  |  |
    /// res[0][0][0]
    /// 
    /// </returns>
    public static void solve(Model model, List<string> elementsIDs, List<Guid> elementsGUIDs,
        string resultSelection, List<double> positions,
        out List<List<List<double>>> results,
        out List<List<List<LoadCase>>> governingLoadCasesAll)
    {
      model.check_results_availability();

      // The factory here is called directly, unlike the instance lookup used by BeamForces; a None
      // selector still means the string was not recognised.
      IStateElement1DSelector selector = StateSelectorFactory.GetSelectorElement1D(model, resultSelection);
      if (selector is StateElement1DSelectorNone)
        throw new Exception($"Could not select result '{resultSelection}'.");

      List<IStateElement1DSelector> minMaxSelectors = selector.splitToMinMaxSelector();

      // Positions outside [0,1] are rejected before any element is processed.
      Utils.CheckTRange(positions, 0, 1, true);

      // Unlike BeamForces, inactive elements are not filtered out here; duplicates from IDs and
      // GUIDs are kept.
      var lineElements = model.ElementInds(elementsIDs)
        .Concat(model.ElementInds(elementsGUIDs))
        .Select(i => model.elems[i])
        .OfType<ModelElementStraightLine>();

      results = new List<List<List<double>>>();
      governingLoadCasesAll = new List<List<List<LoadCase>>>();
      foreach (var el in lineElements)
      {
        List<List<double>> elResults = GetCollectionOfStresses(positions, el, model, minMaxSelectors, out List<List<LoadCase>> govLoadCases);
        results.Add(elResults);
        governingLoadCasesAll.Add(govLoadCases);
      }
      return;
    }

    private static List<List<double>> GetCollectionOfStresses(IEnumerable<double> positions, ModelElementStraightLine element, Model model,
      List<IStateElement1DSelector> stateSelectors,
      out List<List<LoadCase>> governingLoadCases)
    {
      var count = positions.Count();

      governingLoadCases = new List<List<LoadCase>>();
      List<List<double>> stresses = new List<List<double>>();

      foreach (var position in positions)
      {
        var elemStresses = new List<double>(count);
        var loadCases = new List<LoadCase>(count);

        foreach (var selector in stateSelectors)
        {
          // One state can give several normal stresses, so the inner list grows by that number for
          // each selector and is not one entry per selector.
          var stress = element.GetState1D(position, model, selector,
              true,
              out LoadCase lc,
              out _)
              .NormalStress(out List<int> _);

          elemStresses.AddRange(stress);
          // Each stress value gets its own copy of the governing load case, so both inner lists
          // keep the same length.
          loadCases.AddRange(stress.Select(item => lc));
        }

        stresses.Add(elemStresses);
        governingLoadCases.Add(loadCases);
      }
      return stresses;
    }
  }
}
