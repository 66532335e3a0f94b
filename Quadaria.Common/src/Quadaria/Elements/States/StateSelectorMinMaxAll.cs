/*
 * Base for selectors that weigh end-states over all load cases of one active combination and keep
 * the minimum, maximum or largest-magnitude ones. The constructor resolves the combination through
 * the model's load-case activation and throws if it is not active. Derived classes compute one
 * weight per candidate state and pass the weights to StatesWithOptimumWeight. Registration runs
 * from their public AddTo override through the options overload, which picks the result type for
 * the protected virtual AddTo.
 */
using Quadaria.Elements.States.Selectors;
using Quadaria.Models;
using Quadaria.Loads.Combination;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Quadaria.Elements.States
{
    public class StateSelectorMinMaxAll<TResType, TState>
    {

        protected readonly LoadCaseCombination loadCaseCombination_;
        protected readonly Model Model;
        protected readonly TResType LeadingResultType;


        /// <summary>
        /// These flags are mutable, unlike the fields above, so split copies can clear one of them.
        /// </summary>
        protected bool Maximize;
        protected bool Minimize;

        protected StateSelectorMinMaxAll() { }

        protected StateSelectorMinMaxAll(Model model, TResType leadingResultType,
          string loadCaseCombinationNameOrIndex, bool minimize, bool maximize)
        {
            LeadingResultType = leadingResultType;
            if(!model.lcActivation.TryGetLoadCaseCombination(loadCaseCombinationNameOrIndex,
             out LoadCaseCombination loadCaseCombination))
                throw new Exception($"The load-case-combination '{loadCaseCombinationNameOrIndex}' is not active.");
            Model = model;
            loadCaseCombination_ = loadCaseCombination;
            Minimize = minimize;
            Maximize = maximize;
        }

        public IReadOnlyList<LoadCase> LoadCases => LoadCaseCombination.LoadCases;
        public LoadCaseCombination LoadCaseCombination => loadCaseCombination_;

        public virtual void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName, bool minimize, bool maximize, string tag)
        {
        }

        private const double Tolerance = 1e-8;
        /// <summary>
        /// Returns the indices of the states whose weight is optimal, grouping weights within
        /// tolerance of the running best as ties. The default of -1 can never exceed an absolute
        /// difference, so it disables grouping and only the last strict winner is returned. Empty
        /// states yield an empty list.
        /// </summary>
        protected List<int> StatesWithOptimumWeight(List<TState> states, List<double> weights, double tolerance = -1)
        {
            var rc = new List<int>();
            // With both flags set, the largest magnitude wins, and a later weight of equal
            // magnitude replaces an earlier one: [-4, 4] gives index 1.
            if (Maximize && Minimize)
            {
                double w = 0;
                for (int i = 0; i < states.Count; i++)
                {
                    if (System.Math.Abs(weights[i] - w) < tolerance)
                    {
                        // The running weight moves to the mean of the tied values, so a chain of
                        // near-equal weights can still be grouped.
                        w = (w + weights[i]) / 2;
                        rc.Add(i);
                    }
                    else if (System.Math.Abs(weights[i]) >= System.Math.Abs(w))
                    {
                        w = weights[i];
                        rc = new List<int> { i };
                    }
                }
            }
            else if (Maximize)
            {
                // For example, [3, 5, 5+1e-12] with tolerance 1e-10: 3 replaces MinValue, 5
                // replaces 3, and the last weight lies within tolerance, giving [1, 2].
                double w = double.MinValue;
                for (int i = 0; i < states.Count; i++)
                {
                    if (System.Math.Abs(weights[i] - w) < tolerance)
                    {
                        w = (w + weights[i]) / 2;
                        rc.Add(i);
                    }
                    else if (weights[i] > w)
                    {
                        w = weights[i];
                        rc = new List<int> { i };
                    }
                }
            }
            else
            {
                // Minimize-only, and also the case with neither flag set, searches for the
                // smallest weight.
                double w = double.MaxValue;
                for (int i = 0; i < states.Count; i++)
                {
                    if (System.Math.Abs(weights[i] - w) < tolerance)
                    {
                        w = (w + weights[i]) / 2;
                        rc.Add(i);
                    }
                    else if (weights[i] < w)
                    {
                        w = weights[i];                        
                        rc = new List<int> { i };
                    }
                }
            }
            return rc;
        }

        protected void ThrowIfInvalidLoadCase(Model model)
        {
            if (model.lcActivation.NumberOfLoadCases == 0)
                throw new ArgumentException("Cannot select a load case because there are none.");
        }

        /// <summary>
        /// Handles the boilerplate of trying to retrieve the given 'resultName' from the provided
        /// 'Options'. If the resultName is not found, nothing is added.
        /// </summary>
        protected void AddTo(
          List<Tuple<string, TResType>> options,
          StateSelectorSet selectorSet,
          Model model, string loadCaseCombinationName,
          bool minimize, bool maximize, string tag)
        {
            foreach (var result in options)
            {
                // Options are tried in list order and the first case-insensitive regex match wins,
                // so broader patterns earlier in the list shadow later ones. No match leaves the
                // set unchanged.
                var m = Regex.Match(tag, result.Item1, RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    AddTo(selectorSet, model, result.Item2, loadCaseCombinationName,
                      minimize, maximize);
                    return;
                }
            }
        }

        /// <summary>
        /// Placeholder for setups.
        /// </summary>
        protected virtual void AddTo(StateSelectorSet selectorSet, Model model,
          TResType resultType,
          string loadCaseCombinationName,
          bool minimize, bool maximize)
        {
        }
    }
}
