/*
 * Holds one 2D structure element with its checker builders and caches one force iterator per
 * builder, built by UpdateForces. Unlike the 1D info it has no sampling positions and is filled
 * through property setters, so CheckerBuilders must be set before UpdateForces runs.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads.Combination;
using System.Collections.Generic;

namespace Quadaria.CroSecChecker
{
  public class CheckerModelInfo2D
  {
    private Dictionary<CheckerBuilderElement2D, Force2DIterator> _checkerBuilderForcesCache;
    public StructureElement2D Element { get; set; }
    public List<CheckerBuilderElement2D> CheckerBuilders { get; set; }

    public IReadOnlyDictionary<CheckerBuilderElement2D, Force2DIterator> CheckerBuilderForcesCache => _checkerBuilderForcesCache;

    public void UpdateForces(Quadaria.Models.Model model, CheckerModel checkModel)
    {
      // Builders sharing a load case combination receive the same Force2DIterator instance,
      // created once per combination during this call.
      Dictionary<LoadCaseCombination, Force2DIterator> lcc2Forces = new Dictionary<LoadCaseCombination, Force2DIterator>();
      _checkerBuilderForcesCache = new Dictionary<CheckerBuilderElement2D, Force2DIterator>();
      foreach (var checkBuilder in CheckerBuilders)
      {
        _checkerBuilderForcesCache[checkBuilder] = CheckerBuilderForces(model, checkModel, lcc2Forces, checkBuilder);
      }
    }

    public Force2DIterator CheckerBuilderForces(Quadaria.Models.Model model, CheckerModel checkModel, Dictionary<LoadCaseCombination, Force2DIterator> lcc2Forces, CheckerBuilderElement2D checkerBuilder)
    {
      // Every builder must have been registered with a combination when the CheckerModel was
      // built; otherwise this throws.
      if (!checkModel.CheckerBuilderLoadCaseCombination.TryGetValue(checkerBuilder, out var lcCombi))
      {
        throw new System.InvalidOperationException($"Load case combination for checker builder '{checkerBuilder}' not found.");
      }

      if (lcc2Forces.TryGetValue(lcCombi, out var forces))
      {
        return forces;
      }

      forces = new Force2DIterator(model, Element, lcCombi);
      lcc2Forces[lcCombi] = forces;
      return forces;
    }

    /// <summary>
    /// Yields only checkers the model cached for this cross section and builder pair, and nothing
    /// if none match.
    /// </summary>
    public IEnumerable<CheckElement2D> GetCheckers(CheckerModel model, CroSec crosec)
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
