using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Loads.Combination;

namespace Quadaria.Elements.States
{
  /// <summary>
  /// An iterator over Force1D blocks.
  /// </summary>
  [Serializable]
  public class Force1DIterator : IEnumerable<Force1D>
  {
    /// <summary>
    /// Prefix offsets into the flat force list: sub-element k owns the entries from [k] up to, not
    /// including, [k+1]. Example: counts 3 and 2 give 0, 3, 5.
    /// </summary>
    protected List<int> subElementIndexes;
    protected IReadOnlyList<Force1D> csForces_;
    protected LoadCase loadCase_;

    public LoadCase LoadCase => loadCase_;

    public Force1DIterator(IEnumerable<IEnumerable<Force1D>> csForces, LoadCase loadCase) : base()
    {
      // csForces is enumerated several times here, so a lazy source is re-evaluated each time.
      csForces_ = csForces.SelectMany(f => f).ToList();
      loadCase_ = loadCase;
      int acc = 0;
      subElementIndexes = new List<int>(csForces.Count() + 1) { acc };
      foreach (var subElemForcces in csForces)
      {
        acc += subElemForcces.Count();
        subElementIndexes.Add(acc);
      }
    }

    /// <summary>
    /// Generates a collection of Force1DIterators from an element and a load case combination.
    /// One <c>Force1DIterator</c> is generated for each load case in the combination and each
    /// gives all computed intermediate forces based on the accuracy.
    /// </summary>
    /// <param name="model">The model.</param>
    /// <param name="element">The 1D element.</param>
    /// <param name="ts">The parameters that determine the amount of intermediate forces.</param>
    /// <param name="isCurveParametrized">True if `ts` is curve parametrized, otherwise `ts `will be interpreted as a positional values and normalized with respect to the 1D element length.</param>
    /// <param name="loadCaseCombination">The load case combination.</param>
    /// <returns>An IEnumberable over lists of Force1D splitted by load case.</returns>
    public static IEnumerable<Force1DIterator> GetForce1DIterators(Quadaria.Models.Model model,
      Quadaria.Elements.StructureElement1D element, IEnumerable<double> ts, bool isCurveParametrized,
      LoadCaseCombination loadCaseCombination)
    {
      // Each group of t values on one sub-element gives the states at those positions for every
      // load case in the combination.
      List<IEnumerable<StateElement1D>> stateElement1Ds = element.GetLocalTs(ts, isCurveParametrized).Select(elemT =>
        StateElement1D.StateElement1Ds(model, loadCaseCombination.LoadCases, elemT.Item1, elemT.Item2,
        isCurveParametrized, true, true)).ToList();

      List<List<List<Force1D>>> result = new List<List<List<Force1D>>>(loadCaseCombination.LoadCases.Count());
      for (int i = 0; i < loadCaseCombination.LoadCases.Count(); i++)
      {
        result.Add(new List<List<Force1D>>(stateElement1Ds.Count()));
        for (int j = 0; j < stateElement1Ds.Count(); j++)
        {
          result[i].Add(new List<Force1D>(stateElement1Ds[j].Count()));
        }
      }

      for (int i = 0; i < stateElement1Ds.Count(); i++)
      {
        foreach (StateElement1D stateElement in stateElement1Ds[i])
        {
          int lc = 0;
          // GetAllForces is taken to yield one force per load case, in the same order as
          // LoadCases; a longer sequence would run past result.
          foreach (Force1D f in stateElement.GetAllForces())
          {
            result[lc++][i].Add(f);
          }
        }
      }

      // One iterator per load case, each holding that load case's forces split by sub-element.
      return result.Select((i, lcIdx) => new Force1DIterator(i, loadCaseCombination.LoadCases[lcIdx])).ToList();
    }

    /// Returns the element-specific iterator with load case information.
    /// <returns>The load case information with the associated iterator over forces.</returns>
    public IEnumerator<Force1D> GetEnumerator()
    {
      return csForces_.GetEnumerator();
    }

    /// Returns the element-specific iterator with load case information.
    /// <returns>The load case information with the associated iterator over forces.</returns>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    /// The offsets hold one more entry than there are sub-elements.
    /// </summary>
    public int SubElementCount => subElementIndexes.Count - 1;
    public IEnumerable<Force1D> this[int subElementIndex]
    {
      get
      {
        if (subElementIndex < 0 || subElementIndex >= SubElementCount)
          throw new ArgumentOutOfRangeException("subElementIndex", $"Sub-element index must be between 0 and {SubElementCount - 1}.");

        int start = subElementIndexes[subElementIndex];
        int end = subElementIndexes[subElementIndex + 1];
        for (int i = start; i < end; i++)
          yield return csForces_[i];
      }
    }

    /// <summary>
    /// Gets the forces at start, mid (for polylines: subelement start with largest component value) 
    /// and end of the member.
    /// </summary>
    /// <param name="component">The component.</param>
    /// <returns>Forces at start, mid and end.</returns>
    public virtual (Force1D, Force1D, Force1D) GetForcesAtStartMidEnd(Force1D.ForceComponent component)
    {
      // With an odd count this is the true middle, e.g. 5 entries give index 2.
      int midIndex = csForces_.Count / 2;
      // If there is no middle sub element, take the sub element with larger force (TORSION!)
      if (csForces_.Count % 2 == 0 && csForces_.Count > 1)
      {
        // With an even count the nearer of the two central entries with the larger absolute
        // component is used, e.g. 4 entries compare index 1 against index 2.
        midIndex = Math.Abs(csForces_[midIndex - 1][component]) > Math.Abs(csForces_[midIndex][component]) ? 
             midIndex - 1 : midIndex;

      }
      // Throws on an empty force list.
      return (csForces_.First(), csForces_[midIndex], csForces_.Last());
    }

    /// <summary>
    /// Gets the forces at two quarter points.
    /// </summary>
    /// <returns>Forces</returns>
    public virtual (Force1D, Force1D) GetForcesAtQuaterpoints()
    {
      // Example: 9 entries give indexes 2 and 6; with 10 entries, 2.25 rounds to 2 and 6.75 rounds
      // to 7.
      int quaterIndex = (int)Math.Round((csForces_.Count - 1) * 0.25);
      int threeQuaterIndex = (int)Math.Round((csForces_.Count - 1) * 0.75);
      return (csForces_[quaterIndex], csForces_[threeQuaterIndex]);
    }

    /// <summary>
    /// Gets the maximum for one force component..
    /// </summary>
    /// <param name="component">The force component.</param>
    /// <returns>Extreme.</returns>
    public Force1D GetMaxForce1D(Force1D.ForceComponent component)
      => csForces_.OrderByDescending(w => w[component]).First();

    /// <summary>Computes a shape result's force at the middle of its associated element.</summary>
    /// <returns>the <see cref="Force1D"/> at the 1D element's midpoint</returns>
    public Force1D ForceAtMidPoint()
    {
      return csForces_[csForces_.Count / 2];
    }

    /// <summary>
    /// Checks if this Force1D is point Loading.
    /// </summary>
    /// <param name="component">The component.</param>
    /// <returns>is pointloading?</returns>
    public bool IsPointLoading(Force1D.ForceComponent component)
    {
      // Counts the steps between neighbouring values that exceed TOLERANCE; fewer than two steps
      // count as point loading.
      int pLoadingIter = 0;
      for (int i = 0; i < csForces_.Count - 1; i++)
        if (Math.Abs(csForces_[i + 1][component] - csForces_[i][component]) > TOLERANCE)
          pLoadingIter++;
      return pLoadingIter < 2;
    }

    private static double TOLERANCE = 1e-8;
  }
}
