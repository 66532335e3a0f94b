/*
 * Abstract link between an optimization item and the models. It supplies the forces to check for
 * each builder and writes a chosen cross-section into the solver model, reporting whether anything
 * changed, or into the structural model. It also names the elements it covers.
 */
using System.Collections.Generic;
using feb;
using Quadaria.CroSecChecker;
using Quadaria.Elements.States;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using FebModel = feb.Model;
using LoadCase = Quadaria.Loads.Combination.LoadCase;
using Model = Quadaria.Models.Model;

namespace Quadaria.Algorithms.CroSecOpti;

public abstract class CroSecOpti_Element2D_ModelAccessor
{
	public abstract IEnumerable<(Force2D, LoadCase)> Forces(CheckerBuilderElement2D checkerBuilder, Model model, CheckerModel checkerModel);

	public abstract bool update(FebModel model, ElementCroSec crosec);

	public abstract void update(Model model, CrossSections.CroSec crosec);

	public abstract IEnumerable<string> GetElementIndexes();
}
