/*
 * Holds one 1D structure element, the checker builders assigned to it and the positions at which
 * it is sampled, and caches force iterators per builder. UpdateForces must run before
 * CheckerBuilderForcesCache is read, since the cache is null until then; CheckerModel.UpdateForces
 * calls it for every info in parallel. GetCheckers looks up the cross-section checkers that
 * CheckerModel cached for these builders.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.CroSecChecker
{
  public class CheckerModelInfo1D
  {
    /// <summary>
    /// Replaced as a whole on each UpdateForces call, so no entry carries over from an earlier
    /// model.
    /// </summary>
    private Dictionary<CheckerBuilderElement1D, IEnumerable<Force1DIterator>> _checkerBuilderForcesCache;
    public Quadaria.Elements.StructureElement1D Element { get; private set; }

    public IEnumerable<CheckerBuilderElement1D> CheckerBuilders { get; private set; }
    public IEnumerable<double> Positions { get; private set; }

    public IReadOnlyDictionary<CheckerBuilderElement1D, IEnumerable<Force1DIterator>> CheckerBuilderForcesCache => _checkerBuilderForcesCache;

    public CheckerModelInfo1D(StructureElement1D element, IEnumerable<CheckerBuilderElement1D> checkerBuilders, IEnumerable<double> positions)
    {
      Element = element;
      CheckerBuilders = checkerBuilders;
      Positions = positions;
    }

    public void UpdateForces(Model model, CheckerModel checkModel)
    {
      // Local to this call, so builders sharing a load case combination reuse one force list;
      // three builders on two combinations compute forces twice.
      Dictionary<LoadCaseCombination, IEnumerable<Force1DIterator>> lcc2Forces = new Dictionary<LoadCaseCombination, IEnumerable<Force1DIterator>>(); 
      _checkerBuilderForcesCache = new Dictionary<CheckerBuilderElement1D, IEnumerable<Force1DIterator>>();
      foreach (var checkBuilder in CheckerBuilders)
      {
        _checkerBuilderForcesCache[checkBuilder] = CheckerBuilderForces(model, checkModel, lcc2Forces, checkBuilder);
      }
    }

    public IEnumerable<Force1DIterator> CheckerBuilderForces(Model model, CheckerModel checkModel, Dictionary<LoadCaseCombination, IEnumerable<Force1DIterator>> lcc2Forces, CheckerBuilderElement1D checkerBuilder)
    {
      if (!checkModel.CheckerBuilderLoadCaseCombination.TryGetValue(checkerBuilder, out var lcCombi))
      {
        throw new System.InvalidOperationException($"Load case combination for checker builder '{checkerBuilder}' not found.");
      }

      if (lcc2Forces.TryGetValue(lcCombi, out var forces))
      {
        return forces;
      }

      // Materialized once so every builder sharing this list enumerates the same computed forces.
      forces = Force1DIterator.GetForce1DIterators(model, Element, Positions, true, lcCombi).ToList();
      lcc2Forces[lcCombi] = forces;
      return forces;
    }

    /// <summary>
    /// Builders without a checker cached for this cross section are skipped, so the sequence may be
    /// empty.
    /// </summary>
    public IEnumerable<CheckElement1D> GetCheckers(CheckerModel model, CroSec crosec)
    {
      foreach (var builder in CheckerBuilders)
      {
        if (model.TryGetChecker(crosec, builder, out var checker))
        {
          yield return checker;
        }
      }
    }
  }
}
