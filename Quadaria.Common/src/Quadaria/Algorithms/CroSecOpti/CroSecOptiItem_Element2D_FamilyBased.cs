/*
 * Sizes a shell by searching an ordered cross-section family. Optimize clones the family iterator
 * and computes the forces for each checker builder once. It then steps the iterator with a pass or
 * fail verdict from IsSufficient until the iterator converges. The measured utilization of the
 * previous choice and the predicted utilization of the new one are recorded in the base class's
 * two histories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;

namespace Quadaria.Algorithms.CroSecOpti;

public class CroSecOptiItem_Element2D_FamilyBased : CroSecOpti_Element2D
{
	private readonly CroSecFamilyIterator _crosecFamilyItr;

	public CroSecOptiItem_Element2D_FamilyBased(CheckerModelInfo2D info, int subElementIdx, CroSecFamilyIterator crosecFamilyItr)
		: base(info, subElementIdx)
	{
		_crosecFamilyItr = crosecFamilyItr;
	}

	public CroSecOptiItem_Element2D_FamilyBased(IEnumerable<CheckerModelInfo2D> infos, CroSecFamilyIterator crosecFamilyItr)
		: base(infos)
	{
		_crosecFamilyItr = crosecFamilyItr;
	}

	public override void Optimize(double targetUtilization, Model model, CheckerModel checkModel, out bool isSufficient)
	{
		// Working on a clone means the stored iterator is in the same state at the start of every
		// call.
		CroSecFamilyIterator crosecFamilyIterator = (CroSecFamilyIterator)_crosecFamilyItr.Clone();
		isSufficient = false;
		List<(CheckerBuilderElement2D, List<(Force2D, LoadCase)>)> checkerBuilderForces = CheckerBuilders.Select((CheckerBuilderElement2D cb) => (cb, ModelAccessor.Forces(cb, model, checkModel).ToList())).ToList();
		// From the second iteration on, the previous choice is rechecked against the current
		// forces and its actual utilization is logged. This happens only if the last call
		// predicted above 0, and -1 marks a call that found no sufficient section.
		if (checkModel.currentOptiIterIdx > 0 && PredictedUtilizationHistory.Last() > 0.0)
		{
			UtilizationHistory.Add(ComputeMaxUtilization((CroSec_Shell)CurrentCroSecItem.CroSec, checkerBuilderForces, checkModel));
		}
		// The acceptance threshold comes from the base class, based on the iteration index and the
		// iteration maximum.
		double utilizationPredictor = GetTargetUtilizationPredictor(targetUtilization, checkModel.currentOptiIterIdx, checkModel.maxOptiIter);
		double predictedUtilization = -1.0;
		CurrentCroSecItem = crosecFamilyIterator.Current;
		while (!crosecFamilyIterator.IsConverged)
		{
			if (crosecFamilyIterator.CurrentIsLargest)
			{
				// Once the largest section is reached, the plain target replaces the predictor.
				utilizationPredictor = targetUtilization;
			}
			CroSec_Shell croSec = (CroSec_Shell)CurrentCroSecItem.CroSec;
			double maxUtilization;
			bool sufficient = IsSufficient(croSec, checkerBuilderForces, checkModel, utilizationPredictor, out maxUtilization);
			// The iterator narrows its search from the verdict, and Current is read after
			// stepping. When the loop ends, CurrentCroSecItem therefore holds the iterator's final
			// choice.
			crosecFamilyIterator.Step(sufficient);
			if (sufficient)
			{
				// Any passing candidate marks the result sufficient, and the utilization of the
				// last passing candidate becomes the prediction.
				isSufficient = true;
				predictedUtilization = maxUtilization;
			}
			CurrentCroSecItem = crosecFamilyIterator.Current;
		}
		PredictedUtilizationHistory.Add(predictedUtilization);
	}

	/// <summary>
	/// Returns the largest utilization over the builders that have a checker for croSec, or 0 if
	/// none of them do.
	/// </summary>
	private double ComputeMaxUtilization(CroSec_Shell croSec, List<(CheckerBuilderElement2D, List<(Force2D, LoadCase)>)> checkerBuilderForces, CheckerModel checkModel)
	{
		double maxUtilization = 0.0;
		foreach (var checkerBuilderForce in checkerBuilderForces)
		{
			CheckerBuilderElement2D checkerBuilder = checkerBuilderForce.Item1;
			List<(Force2D, LoadCase)> forces = checkerBuilderForce.Item2;
			if (checkModel.TryGetChecker(croSec, checkerBuilder, out var checker))
			{
				UtilizationResults_Item utilizationResults_Item = checker.Check(croSec, forces, false, 0);
				maxUtilization = Math.Max(maxUtilization, utilizationResults_Item.Utilization);
			}
		}
		return maxUtilization;
	}

	/// <summary>
	/// Fails at the first builder whose utilization exceeds the threshold, while a value equal to
	/// the threshold still passes. Builders without a checker are ignored, so a section with no
	/// checkers passes with maxUtilization 0.
	/// </summary>
	private bool IsSufficient(CroSec_Shell croSec, List<(CheckerBuilderElement2D, List<(Force2D, LoadCase)>)> checkerBuilderForces, CheckerModel checkModel, double targetUtilization, out double maxUtilization)
	{
		maxUtilization = 0.0;
		foreach (var checkerBuilderForce in checkerBuilderForces)
		{
			CheckerBuilderElement2D checkerBuilder = checkerBuilderForce.Item1;
			List<(Force2D, LoadCase)> forces = checkerBuilderForce.Item2;
			if (checkModel.TryGetChecker(croSec, checkerBuilder, out var checker))
			{
				UtilizationResults_Item utilizationResults_Item = checker.Check(croSec, forces, false, 0);
				if (utilizationResults_Item.Utilization > targetUtilization)
				{
					return false;
				}
				maxUtilization = Math.Max(maxUtilization, utilizationResults_Item.Utilization);
			}
		}
		return true;
	}
}
