using System;
using System.Collections.Generic;
using System.Linq;


namespace Quadaria.Utilities
{
  /// <summary>
  /// A function that tells whether it has a result for its argument, and gives it.
  /// </summary>
  public delegate (bool, TResult) TryFunc<in TSource, TResult>(TSource source);

  public static class EnumerableExtensions
  {
    public static IEnumerable<TResult> SelectWhere<TSource, TResult>(
      this IEnumerable<TSource> source, TryFunc<TSource, TResult> function)
    {
      foreach (var item in source)
      {
        var (valid, res) = function(item);
        if (valid)
          yield return res;
      }
    }

    /// <summary>
    ///   Given a sequence of doubles 'a1, a2, ..., aN' return sequence 'b1, ..., bN+k, aN' such that all distances between
    ///  members
    ///    of the resulting sequence are not larger than <paramref name="maxDistance" />.
    /// </summary>
    /// <param name="source">
    ///   A sequence of doubles that forms the input of this generic sequence splitting procedure.
    /// </param>
    /// <param name="maxDistance">
    ///   The maximum allowable distance between members of the resulting sequence
    /// </param>
    /// <param name="minIntervals">
    ///   The minimum number of intervals into which the distance between two adjacent members of the input is split.
    /// </param>
    /// <returns>
    ///   A sequence of doubles with the largest distance between two adjacent members being not larger than
    /// <paramref name="maxDistance" />.
    /// </returns>
    public static IEnumerable<double> Split(
      this IEnumerable<double> source, double maxDistance, int minIntervals = 1)
    {
      return source.Split(v => v, r => r, maxDistance, minIntervals);
    }

    /// <summary>
    ///   Given a sequence source of doubles 'a1, a2, ..., aN' return a sequence 'b1, ..., bN+k, aN' of objects of type
    /// <typeparamref name="T" />
    ///    such that the distance between each pair of adjacent input members is split into equal intervals,
    ///  at least <paramref name="minIntervals" /> of them and none larger than <paramref name="maxDistance" />.
    /// </summary>
    /// <typeparam name="T">
    ///   The output type, that is, the type of the members of the output sequence.
    /// </typeparam>
    /// <param name="source">
    ///   The input sequence.
    /// </param>
    /// <param name="fromObjectToDouble">
    ///   Convertion of objects of type <typeparamref name="T" /> into doubles that is to be used when subjecting objects
    ///    of type <typeparamref name="T" /> to the inequalities mentioned above.
    /// </param>
    /// <param name="fromDoubleToObject">
    ///   A convertion of doubles back into objects of type <typeparamref name="T" />.
    /// </param>
    /// <param name="maxDistance">
    ///   A maximum distance between the underlying doubles such that they allow for a conversion of the original sequence
    ///    of objects of type <typeparamref name="T" /> into a sequence of the same objects mapped by
    ///    <paramref name="fromObjectToDouble" />
    ///    and such that all their distances are not larger than <paramref name="maxDistance" />.
    /// </param>
    /// <param name="minIntervals">
    ///   A positive integer indicating the minimum number of intervals into which the distance between each pair of
    ///   adjacent members of the source sequence is split.
    /// </param>
    /// <returns>
    ///   A sequence of objects of converted from a sequence of doubles with their distances being not larger than
    /// <paramref name="maxDistance" />.
    /// </returns>
    public static IEnumerable<T> Split<T>(this IEnumerable<T> source,
      Func<T, double> fromObjectToDouble, Func<double, T> fromDoubleToObject, double maxDistance,
      int minIntervals = 1)
    {
      // Values are converted to doubles as the sequence is read, so the source is enumerated only
      // once. Each input value is yielded once, and the final value is yielded at the end.
      using var sourceEnumerator = source.Select(fromObjectToDouble).GetEnumerator();
      if (!sourceEnumerator.MoveNext())
        yield break;
      var start = sourceEnumerator.Current;
      // Setting end to start covers a single-element source: the loop does not run and that
      // element alone is yielded.
      var end = start;
      while (sourceEnumerator.MoveNext())
      {
        yield return fromDoubleToObject(start);
        end = sourceEnumerator.Current;
        var range = end - start;
        // Example: range 10, maxDistance 3 and minIntervals 1 give ceil(3.33) = 4 intervals of
        // 2.5, so the yielded points are start, start+2.5, +5 and +7.5, and end comes on the next
        // step. A zero range gives minIntervals intervals of zero width, which repeats the value.
        // A descending range gives a negative or zero count, so minIntervals applies and the
        // increment is negative. minIntervals of 0 or less with a zero range divides by zero,
        // which gives NaN values.
        var intervalsCount = Math.Max((int) Math.Ceiling(range / maxDistance), minIntervals);
        var increment = range / intervalsCount;
        for (var i = 1; i < intervalsCount; i++)
        {
          start += increment;
          yield return fromDoubleToObject(start);
        }

        // Resetting start to the exact input value keeps rounding drift from accumulating across
        // segments.
        start = end;
      }

      yield return fromDoubleToObject(end);
    }

    public static HashSet<T> ToHashset<T>(this IEnumerable<T> source)
    {
      var hash = new HashSet<T>();
      foreach (var @object in source)
        hash.Add(@object);
      return hash;
    }
  }
}
