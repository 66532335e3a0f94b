/*
 * A shared base for min/max selectors over all load cases of one active combination. The
 * constructor resolves the combination and stores the flags, throwing if the combination is not
 * active. Subclasses read LoadCases from it and rank their states with StatesWithOptimumWeight.
 * The AddTo that takes an options table matches the tag against each pattern and passes the first
 * match's result type to the virtual AddTo, which subclasses override to install a new selector.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States.Selectors
{
  public class StateSelectorMinMaxAll<TResType, TState>
  {
    protected readonly LoadCaseCombination loadCaseCombination_;
    protected readonly Model Model;
    protected readonly TResType LeadingResultType;
    /// <summary>
    /// Not readonly, so split clones can clear one of the two flags.
    /// </summary>
    protected bool Maximize;
    protected bool Minimize;

    protected StateSelectorMinMaxAll()
    {
    }

    protected StateSelectorMinMaxAll(Model model, TResType leadingResultType,
      string loadCaseCombinationNameOrIndex, bool minimize, bool maximize)
    {
      LeadingResultType = leadingResultType;
      if (!model.lcActivation.TryGetLoadCaseCombination(loadCaseCombinationNameOrIndex,
            out LoadCaseCombination lcc)
      ) {
        throw new Exception($"The load-case-combination '{loadCaseCombinationNameOrIndex}' is not active.");
      }
      Model = model;
      loadCaseCombination_ = lcc;
      Minimize = minimize;
      Maximize = maximize;
    }

    public IReadOnlyList<LoadCase> LoadCases => LoadCaseCombination.LoadCases;

    public LoadCaseCombination LoadCaseCombination => loadCaseCombination_;

    public virtual void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName,
      bool minimize, bool maximize, string tag)
    {
    }

    private const double Tolerance = 0.00000001;
    /// <summary>
    /// Walks the weights once and keeps the indices of the best value so far. A value within
    /// tolerance of the best joins the list, and the best moves to their mean; a better value
    /// starts the list again. With both flags set, the largest magnitude wins, starting from 0. The
    /// default tolerance of -1 never matches, so no values are grouped.
    /// </summary>
    protected List<int> StatesWithOptimumWeight(List<TState> states, List<double> weights, double tolerance = -1)
    {
      var LoadCaseInd = new List<int>();
      if (Maximize && Minimize) {
        var weight = 0.0;
        for (int i = 0; i < states.Count; i++) {
          if (Math.Abs(weights[i] - weight) < tolerance) {
            weight = (weight + weights[i]) / 2;
            LoadCaseInd.Add(i);
          } else {
            // Example with both flags set: weights -7 and 4 keep index 0, because |4| < |-7|.
            if (Math.Abs(weights[i]) < Math.Abs(weight)) {
              continue;
            }

            weight = weights[i];
            LoadCaseInd = new List<int> { i };
          }
        }
      } else if (Maximize) {
        var weight = double.MinValue;
        for (int i = 0; i < states.Count; i++) {
          // Example when maximizing with tolerance 1e-8: weights 5, 5.000000001 and 3 give indices
          // 0 and 1.
          if (Math.Abs(weights[i] - weight) < tolerance) {
            weight = (weight + weights[i]) / 2;
            LoadCaseInd.Add(i);
          } else {
            if (weights[i] <= weight) {
              continue;
            }
            weight = weights[i];
            LoadCaseInd = new List<int>() { i };
          } 
        }
      } else {
        var weight = double.MaxValue;
        for (int i = 0; i < states.Count; i++) {
          if (Math.Abs(weights[i] - weight) < tolerance) {
            weight = (weight + weights[i]) / 2;
            LoadCaseInd.Add(i);
          } else {
            if (weights[i] >= weight) {
              continue;
            }

            weight = weights[i];
            LoadCaseInd = new List<int>() { i };
          }
        }
      }

      return LoadCaseInd;
    }

    protected void ThrowIfInvalidLoadCase(Model model)
    {
      // Throws ArgumentException when the activation holds no load cases at all.
      if (model.lcActivation.NumberOfLoadCases == 0) {
        throw new ArgumentException(
          $"Cannot select a load case because there are none.");
      }
    }

    protected void AddTo(List<Tuple<string, TResType>> options, StateSelectorSet selectorSet, Model model,
      string loadCaseCombinationName, bool minimize, bool maximize, String tag)
    {
      foreach (var option in options) {
        // Patterns are tried in table order and ignore case. If none matches, the set is left
        // unchanged.
        if (!Regex.Match(tag, option.Item1, RegexOptions.IgnoreCase).Success) {
          continue;
        }
        AddTo(selectorSet, model, option.Item2, loadCaseCombinationName, minimize, maximize);
        break;
      }
    }

    protected virtual void AddTo(StateSelectorSet selectorSet, Model model, TResType resultType,
      string loadCaseCombinationName, bool minimize, bool maximize)
    {
    }

    public IEnumerable<int> GetFebLoadCaseIndices(LoadCaseActivation loadCaseActivation)
    {
      return loadCaseActivation.FebLoadCaseInds(loadCaseCombination_.Name);
    }
  }
}
