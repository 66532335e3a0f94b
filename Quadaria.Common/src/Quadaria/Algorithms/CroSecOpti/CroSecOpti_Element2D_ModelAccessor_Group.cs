/*
 * Applies one cross-section to every membrane of every info in a group. The cached force lists of
 * all infos are flattened into one sequence, so a checker sees the whole group as a single set of
 * load cases.
 */
using System.Collections.Generic;
using System.Linq;
using feb;
using Quadaria.CroSecChecker;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using FebModel = feb.Model;
using LoadCase = Quadaria.Loads.Combination.LoadCase;
using Model = Quadaria.Models.Model;

namespace Quadaria.Algorithms.CroSecOpti;

public class CroSecOpti_Element2D_ModelAccessor_Group : CroSecOpti_Element2D_ModelAccessor
{
	private readonly IEnumerable<CheckerModelInfo2D> _infos;

	public CroSecOpti_Element2D_ModelAccessor_Group(IEnumerable<CheckerModelInfo2D> infos)
	{
		_infos = infos;
	}

	public override IEnumerable<(Force2D, LoadCase)> Forces(CheckerBuilderElement2D checkerBuilder, Model model, CheckerModel checkerModel)
	{
		// The cache gives each builder one force list per sub-element, and the second SelectMany
		// flattens those lists.
		return _infos.SelectMany((CheckerModelInfo2D info) => info.CheckerBuilderForcesCache[checkerBuilder]).SelectMany((IEnumerable<(Force2D, LoadCase)> forcesPerSubElement) => forcesPerSubElement);
	}

	public override bool update(FebModel febModel, ElementCroSec crosec)
	{
		bool changedAnything = false;
		foreach (CheckerModelInfo2D info in _infos)
		{
			foreach (ModelMembrane modelElement in info.Element.ModelElements)
			{
				for (int i = modelElement.fe_ind_begin; i < modelElement.fe_ind_end; i++)
				{
					ElementCroSec elementCroSec = febModel.element(i).crosec();
					// A change is detected by native pointer identity, not by value. The |= keeps
					// the flag true once it is set, while every element is still assigned.
					changedAnything |= ElementCroSec.getCPtr(elementCroSec).Handle != ElementCroSec.getCPtr(crosec).Handle;
					febModel.element(i).crosec(crosec);
				}
			}
		}
		return changedAnything;
	}

	public override void update(Model model, CrossSections.CroSec crosec)
	{
		foreach (CheckerModelInfo2D info in _infos)
		{
			foreach (ModelMembrane modelElement in info.Element.ModelElements)
			{
				// Every membrane receives the same cross-section reference.
				modelElement.crosec = crosec;
			}
		}
	}

	public override IEnumerable<string> GetElementIndexes()
	{
		foreach (CheckerModelInfo2D info in _infos)
		{
			foreach (ModelMembrane modelElement in info.Element.ModelElements)
			{
				yield return modelElement.ind.ToString();
			}
		}
	}
}
