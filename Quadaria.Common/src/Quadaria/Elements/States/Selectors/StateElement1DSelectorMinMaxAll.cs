/*
 * Chooses, for a position on a straight 1D element, the state of a load case combination that
 * minimizes or maximizes a leading result, or keeps all load cases. GetStates builds one state per
 * load case, or one combined state when there is no leading result type. GetState weighs these
 * states by the first value of the leading result and keeps the optimum found by
 * StatesWithOptimumWeight, using StateSupport0D.Tolerance. If several states tie, it compares them
 * again at a slightly shifted position, and if they still tie it merges them into one state.
 * splitToMinMaxSelector turns a selector into single-direction or per-load-case selectors.
 */
using System.Linq;
using Quadaria.Models;
using Quadaria.Utilities;
using System.Collections.Generic;
using Quadaria.Loads.Combination;

namespace Quadaria.Elements.States.Selectors {
	public class StateElement1DSelectorMinMaxAll : StateSelectorMinMaxAll<Element1DOption, StateElement1D>,
		IStateElement1DSelector {
		public StateElement1DSelectorMinMaxAll() {
		}

		public StateElement1DSelectorMinMaxAll(Model model, Element1DOption leadingResultType,
			string loadCaseCombinationNameOrIndex, bool minimize, bool maximize)
			: base(model, leadingResultType, loadCaseCombinationNameOrIndex, minimize, maximize) {
		}

		/// <summary>
		/// Hides the inherited member and always reports no single load case index.
		/// </summary>
		public new int? LoadCaseIndex => null;

		public List<IStateElement1DSelector> splitToMinMaxSelector() {
			var res = new List<IStateElement1DSelector>();
			if (Minimize && Maximize) {
				// min selector
				var selector = (StateElement1DSelectorMinMaxAll)MemberwiseClone();
				// MemberwiseClone makes a shallow copy, so both clones share Model,
				// LoadCaseCombination and the load case list with this object; only one direction
				// flag differs between them.
				selector.Maximize = false;
				res.Add(selector);
				// max selector
				selector = (StateElement1DSelectorMinMaxAll)MemberwiseClone();
				selector.Minimize = false;
				res.Add(selector);
			} else if (!Minimize && !Maximize) {
				// no min, no max selector
				for (int lcInd = 0; lcInd < LoadCaseCombination.LoadCases.Count; ++lcInd) {
					// With neither flag set, each load case gets its own index selector; for
					// example, a combination of 3 load cases yields selectors for indices 0, 1 and
					// 2.
					res.Add(new StateElement1DSelectorIndex(Model, LoadCaseCombination, lcInd));
				}
			} else {
				// Exactly one flag is set, so this selector is already single-direction.
				res.Add(this);
			}

			return res;
		}

		public IStateElement1D GetState(double position, ModelElementStraightLine element1D, Model model,
			bool isCurveReparametrized, out LoadCase leadingLoadCase, out int leadingLoadCaseInd) {
			List<StateElement1D> sts = GetStates(position, element1D, model, isCurveReparametrized);

			// only one load case in combination 
			if (sts.Count == 1) {
				// A single state means either one load case or LeadingResultType None, which puts
				// every load case in one state; only in the first case is the leading load case
				// known.
				leadingLoadCase = LoadCases.Count == 1 ? LoadCases[0] : null;
				leadingLoadCaseInd = LoadCases.Count == 1 ? 0 : -1;
				return sts[0];
			}

			var weights = sts.Select(i => i.GetResult(LeadingResultType, out _).First()).ToList();
			// Positions in sts line up with LoadCases because GetStates builds one state per load
			// case in that order, so an index returned here also indexes LoadCases.
			List<int> optimalStates = StatesWithOptimumWeight(sts, weights, StateSupport0D.Tolerance);
			// only one optimal load case with respect to weight
			if (optimalStates.Count == 1) {
				leadingLoadCaseInd = optimalStates[0];
				leadingLoadCase = LoadCases[optimalStates[0]];
				return sts[optimalStates[0]];
			}

			// #optimal states > 1: try again with weights from a slightly changed position
			double newPos = slightlyChangedPosition(position, element1D, model, isCurveReparametrized);
			// Only the weights come from the shifted position; the returned state is still taken
			// from sts at the original position, and the indices line up because both lists follow
			// LoadCases order.
			weights = GetStates(newPos, element1D, model, isCurveReparametrized)
				.Select(i => i.GetResult(LeadingResultType, out _).First()).ToList();
			optimalStates = StatesWithOptimumWeight(sts, weights, StateSupport0D.Tolerance);
			if (optimalStates.Count == 1) {
				leadingLoadCaseInd = optimalStates[0];
				leadingLoadCase = LoadCases[optimalStates[0]];
				return sts[optimalStates[0]];
			}

			// #optimal states > 1: Get State for all optimal load cases
			leadingLoadCaseInd = -1;
			// Still tied: index -1 and a null load case signal that there is no unique leader, and
			// the returned state spans every tied load case.
			leadingLoadCase = null;
			return new StateElement1D(model,
				optimalStates.Select(i => LoadCases[i]).ToList(), element1D, position, isCurveReparametrized,
				Minimize, Maximize);
		}

		/// <summary>
		/// Passes the 1D result-name table to the shared base registration.
		/// </summary>
		public override void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName,
			bool minimize, bool maximize, string tag) {
			AddTo(StateElement1DResults.resultNameOptions, selectorSet, model, loadCaseCombinationName, minimize,
				maximize, tag);
		}

		protected double slightlyChangedPosition(double position, ModelElementStraightLine element1D, Model model,
			bool isCurveReparametrized) {
			// For reparametrized curves the length is taken as 1.0. The shift is 0.1% of the
			// length; with length 5, position 2 becomes 2.005, while position 5 gives 5.005, which
			// is past the end and is pulled back to 4.995.
			double lineLength = isCurveReparametrized ? 1.0 : element1D.elementLength(model);
			position += lineLength * 0.001;
			// make sure we still have a valid position after increment
			if (position > lineLength) {
				position = lineLength * 0.999;
			}

			return position;
		}

		protected List<StateElement1D> GetStates(double position, ModelElementStraightLine element1D, Model model,
			bool isCurveReparametrized = true) {
			// Without a leading result there is no weight to compare, so a single state covers all
			// load cases.
			if (LeadingResultType == Element1DOption.None) {
				return [
					new StateElement1D(model, LoadCases, element1D, position, isCurveReparametrized, Minimize, Maximize)
				];
			}

			// One single-load-case state per entry, in LoadCases order, which GetState relies on
			// to map indices back to load cases.
			return LoadCases.Select(i => new StateElement1D(model, [i], element1D, position, isCurveReparametrized, Minimize,
				Maximize)).ToList();
		}

		protected override void AddTo(StateSelectorSet selectorSet, Model model, Element1DOption option,
			string loadCaseCombinationName, bool minimize, bool maximize) {
			selectorSet.StateElement1DSelector =
				new StateElement1DSelectorMinMaxAll(model, option, loadCaseCombinationName, minimize, maximize);
		}
	}
}
