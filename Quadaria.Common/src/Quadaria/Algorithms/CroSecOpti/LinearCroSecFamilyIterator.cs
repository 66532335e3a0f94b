/*
 * Walks a cross-section family one item at a time from a start index. It moves up while the caller
 * reports the current item insufficient and stops at the first sufficient item or the last one.
 */
namespace Quadaria.Algorithms.CroSecOpti
{
  public class LinearCroSecFamilyIterator : CroSecFamilyIterator
  {
    private int _currentIdx;
    private bool _isConverged;

    public override CroSecFamilyItem Current
    {
      get
      {
        if (family.Items.Count == 0)
          return null;
        return family.Items[_currentIdx];
      }
    }

    /// <summary>
    /// Reported as int.MaxValue so the stepping bisection iterator, which switches once Span drops
    /// to its threshold, never switches away from a linear search.
    /// </summary>
    public override int Span
    {
      get { return int.MaxValue; }
    }

    public override bool IsConverged
    {
      get { return _isConverged; }
    }

    public override bool CurrentIsLargest
    {
      get { return _currentIdx == family.Items.Count - 1; }
    }

    public LinearCroSecFamilyIterator(CroSecFamily family, int currentIdx = 0) : base(family) => Reset(currentIdx);

    public void Reset(int lowerBoundIdx = 0)
    {
      _isConverged = family.Items.Count == 0 || family.Items.Count == 1;
      Steps = 0;
      _currentIdx = lowerBoundIdx;
    }

    /// <summary>
    /// Returns true only when it moved; Steps counts insufficient verdicts, including the one at
    /// the last item that ends the search.
    /// </summary>
    public override bool Step(bool isSufficient)
    {
      if (IsConverged || family.Items.Count == 0)
        return false;

      if (!isSufficient)
      {
        Steps++;
        if (_currentIdx < family.Items.Count - 1)
        {
          _currentIdx++;
          return true;
        }
      }

      _isConverged = true;
      return false;
    }

    public override object Clone()
    {
      return new LinearCroSecFamilyIterator(family)
      {
        _currentIdx = _currentIdx,
        _isConverged = IsConverged,
        Steps = Steps
      };
    }
  }
}
