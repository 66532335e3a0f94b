/*
 * Ties one optimization item to a single mesh face, identified by a running face index across an
 * info's membranes.
 */
using System.Collections.Generic;
using feb;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using FebModel = feb.Model;
using LoadCase = Quadaria.Loads.Combination.LoadCase;
using Model = Quadaria.Models.Model;

namespace Quadaria.Algorithms.CroSecOpti;

public class CroSecOpti_Element2D_ModelAccessor_Individual : CroSecOpti_Element2D_ModelAccessor
{
	private readonly CheckerModelInfo2D _info;

	private int _subElementIdx;

	private int _subElementParentIdx;

	private ModelMembrane _subElementParent;

	public CroSecOpti_Element2D_ModelAccessor_Individual(CheckerModelInfo2D info, int subElementIdx)
	{
		_info = info;
		_subElementIdx = subElementIdx;
		_subElementParentIdx = subElementIdx;
		// Converts the running index into a membrane plus a local face index. With membranes of 4
		// and 6 faces, index 7 skips the first membrane (7-4=3) and lands on face 3 of the second.
		// An index past the last face leaves the parent null.
		foreach (ModelMembrane modelElement in info.Element.ModelElements)
		{
			if (_subElementParentIdx < modelElement.mesh.Faces.Count)
			{
				_subElementParent = modelElement;
				break;
			}
			_subElementParentIdx -= modelElement.mesh.Faces.Count;
		}
	}

	public override IEnumerable<(Force2D, LoadCase)> Forces(CheckerBuilderElement2D checkerBuilder, Model model, CheckerModel checkerModel)
	{
		// Forces are looked up by the running index, not by the local one.
		return _info.CheckerBuilderForcesCache[checkerBuilder][this._subElementIdx];
	}

	public override bool update(FebModel febModel, ElementCroSec crosec)
	{
		// The solver element is found at the membrane's first solver index plus the local face
		// index.
		feb.Element element = febModel.element(_subElementParent.fe_ind_begin + _subElementParentIdx);
		ElementCroSec elementCroSec = element.crosec();
		bool result = ElementCroSec.getCPtr(elementCroSec).Handle != ElementCroSec.getCPtr(crosec).Handle;
		element.crosec(crosec);
		return result;
	}

	public override void update(Model model, CrossSections.CroSec crosec)
	{
		// Rather than replacing the membrane's cross-section, this edits the shell held in the
		// model at the membrane's index. Its name becomes the family ID, and only this face's
		// entry is overwritten with the new section's default item.
		CroSec_Shell shell = (CroSec_Shell)model.elems[_subElementParent.ind].crosec;
		shell.name = crosec.familyID;
		shell.elem_crosecs[_subElementParentIdx] = ((CroSec_Shell)crosec).elem_crosecs.DefaultItem;
	}

	public override IEnumerable<string> GetElementIndexes()
	{
		// The face is identified as membrane index, a dot, then local face index, for example 5.3.
		yield return $"{_subElementParent.ind}.{_subElementParentIdx}";
	}
}
