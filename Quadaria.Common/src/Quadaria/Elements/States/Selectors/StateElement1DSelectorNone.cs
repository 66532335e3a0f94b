/*
 * Stands in for a 1D selector when no load case combination is selected. It reports no
 * combination, returns a StateElement1DNone at any position with leading index -1 and a null load
 * case, splits only into itself, and yields no Feb load case indices.
 */
using System;
using System.Collections.Generic;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States.Selectors;

public class StateElement1DSelectorNone : IStateElement1DSelector {
	public StateElement1DSelectorNone() {}

	public LoadCaseCombination LoadCaseCombination => null;
	public int? LoadCaseIndex => 0;

	public IStateElement1D GetState(double position, ModelElementStraightLine element1D, Model model, bool isCurveReparametrized,
		out LoadCase leadingLoadCase, out int leadingLoadCaseInd) {
		leadingLoadCaseInd = -1;
		leadingLoadCase = null;
		return new StateElement1DNone(model, element1D, position, isCurveReparametrized, true);
	}

	public List<IStateElement1DSelector> splitToMinMaxSelector() {
		return [this];
	}

	/// <summary>
	/// Intentionally empty, so registering this selector leaves the selector set unchanged.
	/// </summary>
	public void AddTo(StateSelectorSet selectorSet, Model model, string loadCaseCombinationName, bool minimize, bool maximize, string tag) {}

	public IEnumerable<int> GetFebLoadCaseIndices(LoadCaseActivation loadCaseActivation) {
		return Array.Empty<int>();
	}
}
