/*
 * Sizes a shell cross-section directly rather than by stepping through a family. Each constructor
 * clones a shell cross-section, converts its materials and builds the matching solver
 * cross-section as the starting item. Optimize then passes that cross-section through each checker
 * builder in turn, and each checker returns an adjusted cross-section from the forces the model
 * accessor supplies. The final section becomes the current item, wrapped together with the initial
 * item.
 */
using System.Collections.Generic;
using System.Linq;
using feb;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Results;
using Model = Quadaria.Models.Model;

namespace Quadaria.Algorithms.CroSecOpti;

public class CroSecOptiItem_Element2D_Continuous : CroSecOpti_Element2D
{
	private readonly CroSecFamilyItem _initialCroSecFamilyItem;

	public CroSecOptiItem_Element2D_Continuous(IEnumerable<CheckerModelInfo2D> infos)
		: base(infos)
	{
		// The group form seeds the whole group with a clone of the first info's first sub-element
		// cross-section.
		var croSec = (CroSec_Shell)infos.First().Element.SubElems.First().crosec.Clone();
		var materials = croSec.Materials.Select((FemMaterial m) => m.FebMaterial()).ToList();
		var febElementCroSec = (Surface3DCroSec)croSec.febCroSec(materials);
		_initialCroSecFamilyItem = new CroSecFamilyItem(croSec, febElementCroSec, materials);
	}

	public CroSecOptiItem_Element2D_Continuous(CheckerModelInfo2D info, int subElementIdx, ModelElement subElem)
		: base(info, subElementIdx)
	{
		var croSec = (CroSec_Shell)subElem.crosec.Clone();
		var materials = croSec.Materials.Select((FemMaterial m) => m.FebMaterial()).ToList();
		var febElementCroSec = (Surface3DCroSec)croSec.febCroSec(materials);
		_initialCroSecFamilyItem = new CroSecFamilyItem(croSec, febElementCroSec, materials);
	}

	public override void Optimize(double targetUtilization, Model model, CheckerModel checkModel, out bool isSufficient)
	{
		// Each call restarts from the initial cross-section, not from CurrentCroSecItem, and each
		// checker's output feeds the next checker, so builder order matters.
		var croSec = (CroSec_Shell)_initialCroSecFamilyItem.CroSec;
		foreach (CheckerBuilderElement2D checkerBuilder in CheckerBuilders)
		{
			CheckElement2D checker;
			if (checkerBuilder.SupportsDirectOptimization)
			{
				checker = checkerBuilder.Build(croSec);
			}
			else if (!checkModel.TryGetChecker(croSec, checkerBuilder, out checker))
			{
				continue;
			}
			var forces = ModelAccessor.Forces(checkerBuilder, model, checkModel);
			croSec = checker.Optimize(targetUtilization, croSec, forces);
		}
		// No utilization is checked here, so the result is always reported as sufficient.
		isSufficient = true;
		CurrentCroSecItem = new CroSecFamilyItem(croSec, _initialCroSecFamilyItem);
	}
}
