/*
 * Base for iterators that walk a CroSecFamily's items, taking a sufficiency verdict on each step.
 */
using System;

namespace Quadaria.Algorithms.CroSecOpti
{
  public abstract class CroSecFamilyIterator : ICloneable
  {

    protected readonly CroSecFamily family;

    internal CroSecFamilyIterator(CroSecFamily family)
    {
      this.family = family ?? throw new ArgumentNullException(nameof(family));
      Reset();
    }

    public int Steps { get; protected set; }
    public abstract int Span { get; }
    public abstract CroSecFamilyItem Current { get; }
    public abstract bool IsConverged { get; }
    public abstract bool CurrentIsLargest { get; }

    /// <summary>
    /// Derived classes hide this with their own Reset, so a call through a base reference only
    /// zeroes Steps and ignores lowerBoundIdx.
    /// </summary>
    public void Reset(int lowerBoundIdx = 0)
    {
      Steps = 0;
    }

    public abstract bool Step(bool isSufficient);

    public abstract object Clone();
  }
}
