/*
 * Searches a family by bisection until the remaining range is small, then finishes with a linear
 * walk from the bisection's lower bound. Every query and step is forwarded to whichever of its two
 * iterators is current.
 */
using System;

namespace Quadaria.Algorithms.CroSecOpti
{
  public class SteppingBisectionCroSecFamilyIterator : CroSecFamilyIterator
  {

    private double _minSpan;
    private LinearCroSecFamilyIterator _linearIterator;
    private BisectionCroSecFamilyIterator _bisectionIterator;
    private CroSecFamilyIterator _currentIterator;

    public override int Span => _currentIterator.Span;

    public override bool IsConverged => _currentIterator.IsConverged;

    public override bool CurrentIsLargest => _currentIterator.CurrentIsLargest;

    public SteppingBisectionCroSecFamilyIterator(CroSecFamily family, double linearSearchRatio = 1.0, int lowerBoundIdx = 0) : base(family)
    {
      if (linearSearchRatio < 0) throw new ArgumentException("The linear search ratio be non-negative.");
      linearSearchRatio = linearSearchRatio > 1 ? 1 : linearSearchRatio;
      // The threshold is counted in items: ratio 0.25 with 20 items gives 5, so bisection runs
      // until Span is at most 5. The default ratio 1.0 makes the threshold the full item count, so
      // the search starts linear at once.
      _minSpan = (int)(linearSearchRatio * family.Items.Count);
      _linearIterator = new LinearCroSecFamilyIterator(family, lowerBoundIdx);
      _bisectionIterator = new BisectionCroSecFamilyIterator(family, lowerBoundIdx);
      _currentIterator = _bisectionIterator;
      SetCurrentIterator();
    }

    public override CroSecFamilyItem Current
    {
      get { return _currentIterator.Current; }
    }

    /// <summary>
    /// Only moves from bisection to linear; the linear iterator's Span is int.MaxValue, so calling
    /// this after every step never resets an active linear search.
    /// </summary>
    private void SetCurrentIterator()
    {
      if (_currentIterator.Span <= _minSpan)
      {
        _currentIterator = _linearIterator;
        _linearIterator.Reset(_bisectionIterator.Low);
      }
    }

    public void Reset(int lowerBoundIdx = 0)
    {
      Steps = 0;
      _bisectionIterator.Reset(lowerBoundIdx);
      _currentIterator = _bisectionIterator;
      SetCurrentIterator();
    }

    public override bool Step(bool isSufficient)
    {
      var hasStepped = _currentIterator.Step(isSufficient);
      SetCurrentIterator();
      return hasStepped;
    }

    public override object Clone()
    {
      var result = new SteppingBisectionCroSecFamilyIterator(family)
      {
        _bisectionIterator = (BisectionCroSecFamilyIterator)_bisectionIterator.Clone(),
        _linearIterator = (LinearCroSecFamilyIterator)_linearIterator.Clone(),
        _minSpan = _minSpan,
        Steps = Steps
      };
      // Matches by reference which inner iterator was current, then points the copy at its own
      // matching clone.
      result._currentIterator = _currentIterator == _linearIterator
        ? result._linearIterator
        : result._bisectionIterator;
      result.SetCurrentIterator();
      return result;
    }
  }
}
