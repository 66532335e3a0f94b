/*
 * Searches a cross-section family by bisection for the lowest index judged sufficient. It narrows
 * the closed range Low..High around Mid after each verdict the caller passes to Step.
 */
using System.Linq;

namespace Quadaria.Algorithms.CroSecOpti
{
  public class BisectionCroSecFamilyIterator : CroSecFamilyIterator
  {
    public int Low { get; protected set; }
    public int High { get; protected set; }
    public int Mid => (Low + High) / 2;

    public override int Span => High - Low + 1;

    public override CroSecFamilyItem Current
    {
      get
      {
        if (family.Items.Count == 0)
          return null;
        return family.Items[Mid];
      }
    }

    private bool _isConverged;

    public override bool IsConverged
    {
      get { return _isConverged; }
    }

    public override bool CurrentIsLargest
    {
      get { return Mid == family.Items.Count - 1; }
    }

    public BisectionCroSecFamilyIterator(CroSecFamily family, int lowerBoundIdx = 0) : base(family) => Reset(lowerBoundIdx);

    public void Reset(int lowerBoundIdx = 0)
    {
      Low = lowerBoundIdx;
      High = family.Items.Count - 1;
      _isConverged = !family.Items.Any();
      Steps = 0;
    }

    /// <summary>
    /// A sufficient verdict keeps Mid as the best candidate and an insufficient one drops it. For
    /// example, with 8 items: Mid 3 sufficient gives 0..3, Mid 1 insufficient gives 2..3, Mid 2
    /// sufficient gives 2..2, which converges at index 2.
    /// </summary>
    public override bool Step(bool isSufficient)
    {
      if (IsConverged || family.Items.Count == 0 || Low > High)
        return false;

      var mid = Mid;
      if (isSufficient)
      {
        High = mid;
      }
      else
      {
        Low = mid + 1;
      }

      Steps++;

      if (Low == High)
        _isConverged = true;

      return true;
    }

    /// <summary>
    /// Constructing from family resets Low to 0, and the initializer then overwrites every field
    /// with this iterator's state.
    /// </summary>
    public override object Clone()
    {
      return new BisectionCroSecFamilyIterator(family)
      {
        Low = Low,
        High = High,
        _isConverged = IsConverged,
        Steps = Steps
      };
    }
  }
}
