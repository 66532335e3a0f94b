/*
 * Base for shell cross-section optimization items. It holds the checker builders to run and a
 * model accessor that hides whether the item covers one mesh face or a whole group. The update
 * methods push the current cross-section into the solver model or the structural model through
 * that accessor. The static factory picks direct optimization when the first info's first builder
 * supports it, and family-based search otherwise. Either kind is built as one group item or as one
 * item per mesh face.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.CroSecChecker;
using Quadaria.Elements;
using Quadaria.Models;
using FebModel = feb.Model;

namespace Quadaria.Algorithms.CroSecOpti;

public abstract class CroSecOpti_Element2D : CroSecOpti_Element
{
	private readonly List<CheckerBuilderElement2D> _checkerBuilders = new List<CheckerBuilderElement2D>();

	protected CroSecOpti_Element2D_ModelAccessor ModelAccessor;

	protected IEnumerable<CheckerBuilderElement2D> CheckerBuilders => _checkerBuilders;

	protected CroSecOpti_Element2D(CheckerModelInfo2D info2D, int subElementIdx)
	{
		// The per-face form records subElementIdx as a running face index across the info's
		// membranes.
		ModelAccessor = new CroSecOpti_Element2D_ModelAccessor_Individual(info2D, subElementIdx);
		_checkerBuilders.AddRange(info2D.CheckerBuilders);
		SubElementIdx = subElementIdx;
	}

	/// <summary>
	/// Infos must be non-empty, because Max throws on an empty sequence; the factory returns before
	/// reaching this point in that case.
	/// </summary>
	protected CroSecOpti_Element2D(IEnumerable<CheckerModelInfo2D> infos)
	{
		ModelAccessor = new CroSecOpti_Element2D_ModelAccessor_Group(infos);
		var builderLists = infos.Select((CheckerModelInfo2D info) => info.CheckerBuilders.ToList()).ToList();
		var maxBuilderCount = builderLists.Max((List<CheckerBuilderElement2D> list) => list.Count);
		// Builder lists are merged round-robin. For lists [A,B] and [C], index 0 yields A,C and
		// index 1 yields B, giving A,C,B, and Distinct then drops repeats.
		_checkerBuilders = Enumerable.Range(0, maxBuilderCount).SelectMany((int i) => from list in builderLists
			where i < list.Count
			select list[i]).ToList();
		_checkerBuilders = new List<CheckerBuilderElement2D>(_checkerBuilders.Distinct());
	}

	public override bool update(FebModel febModel)
	{
		// Returns whether any solver element's cross-section handle changed.
		return ModelAccessor.update(febModel, CurrentCroSecItem.FebElementCroSec);
	}

	public override void update(Model model)
	{
		ModelAccessor.update(model, CurrentCroSecItem.CroSec);
	}

	public override IEnumerable<string> GetElementIndexes()
	{
		return ModelAccessor.GetElementIndexes();
	}

	public static IEnumerable<CroSecOpti_Element> createCroSecOptiElem2Ds(bool asGroup, IEnumerable<CheckerModelInfo2D> structureElement2DCheckerInfos, CroSecFamilyFactory croSecFamilyCollection, double linearSearchRatio)
	{
		List<CroSecOpti_Element> optiElems = new List<CroSecOpti_Element>();
		// An empty input yields an empty list.
		if (!structureElement2DCheckerInfos.Any())
		{
			return optiElems;
		}
		// Only the first info's first builder decides the route for the whole batch.
		if (structureElement2DCheckerInfos.First().CheckerBuilders.Any() && structureElement2DCheckerInfos.First().CheckerBuilders.First().SupportsDirectOptimization)
		{
			if (asGroup)
			{
				optiElems.Add(new CroSecOptiItem_Element2D_Continuous(structureElement2DCheckerInfos));
			}
			else
			{
				foreach (CheckerModelInfo2D structureElement2DCheckerInfo in structureElement2DCheckerInfos)
				{
					int faceOffset = 0;
					foreach (ModelElement subElem in structureElement2DCheckerInfo.Element.SubElems)
					{
						ModelMembrane modelMembrane = (ModelMembrane)subElem;
						foreach (int faceIdx in Enumerable.Range(0, modelMembrane.mesh.Faces.Count))
						{
							// The face index is offset by the faces of earlier sub-elements, so the
							// accessor receives a running index across the info's sub-elements.
							optiElems.Add(new CroSecOptiItem_Element2D_Continuous(structureElement2DCheckerInfo, faceOffset + faceIdx, subElem));
						}
						faceOffset += modelMembrane.mesh.Faces.Count;
					}
				}
			}
		}
		else if (asGroup)
		{
			// The group's family and starting index come from the first info's first sub-element.
			// If that family name is missing from the factory, no item is created for the group.
			CrossSections.CroSec crosec = structureElement2DCheckerInfos.First().Element.SubElems.First().crosec;
			string family = crosec.family;
			if (croSecFamilyCollection.Crosec2DFamilies.TryGetValue(family, out var crosecFamily))
			{
				int crosecIndex = crosecFamily.IndexOf(crosec);
				SteppingBisectionCroSecFamilyIterator crosecFamilyItr = new SteppingBisectionCroSecFamilyIterator(crosecFamily, linearSearchRatio, crosecIndex);
				optiElems.Add(new CroSecOptiItem_Element2D_FamilyBased(structureElement2DCheckerInfos, crosecFamilyItr));
			}
		}
		else
		{
			foreach (CheckerModelInfo2D structureElement2DCheckerInfo in structureElement2DCheckerInfos)
			{
				int faceOffset = 0;
				foreach (ModelElement subElem in structureElement2DCheckerInfo.Element.SubElems)
				{
					CrossSections.CroSec crosec = subElem.crosec;
					string family = crosec.family;
					if (croSecFamilyCollection.Crosec2DFamilies.TryGetValue(family, out var crosecFamily))
					{
						int crosecIndex = crosecFamily.IndexOf(crosec);
						foreach (int faceIdx in Enumerable.Range(0, ((ModelMembrane)subElem).mesh.Faces.Count))
						{
							// Each face gets its own iterator, so faces of one sub-element search
							// independently from the same starting index.
							SteppingBisectionCroSecFamilyIterator crosecFamilyItr = new SteppingBisectionCroSecFamilyIterator(crosecFamily, linearSearchRatio, crosecIndex);
							// The face index is offset by the faces of earlier sub-elements, so the
							// accessor receives a running index across the info's sub-elements.
							optiElems.Add(new CroSecOptiItem_Element2D_FamilyBased(structureElement2DCheckerInfo, faceOffset + faceIdx, crosecFamilyItr));
						}
					}
					// The offset advances even when the family lookup fails, which keeps later
					// faces aligned with the accessor's running index.
					faceOffset += (subElem as ModelMembrane)?.mesh.Faces.Count ?? 0;
				}
			}
		}
		return optiElems;
	}
}
