using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Utilities
{
  public static partial class Utils
  {
    /// <summary>
    /// Combines three sequences element by element; the result is as long as the shortest one.
    /// </summary>
    public static IEnumerable<TResult> ZipThree<T1, T2, T3, TResult>(IEnumerable<T1> first, IEnumerable<T2> second,
      IEnumerable<T3> third, Func<T1, T2, T3, TResult> resultSelector)
      => first.Zip(second, (a, b) => (a, b)).Zip(third, (ab, c) => resultSelector(ab.a, ab.b, c));
  }
}
