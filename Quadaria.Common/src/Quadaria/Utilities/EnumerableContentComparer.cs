/*
 * Decides whether two sequences hold equal elements in the same order, using the default equality
 * comparer of T. It hashes them in a matching order-sensitive way, so it can key dictionaries or
 * sets by sequence content.
 */
namespace Quadaria.Utilities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Compares enumerables if they have the same content.
    /// </summary>
    public class EnumerableContentComparer<T> : IEqualityComparer<IEnumerable<T>>
    {
        public bool Equals(IEnumerable<T> x, IEnumerable<T> y)
        {
            if ((object)x == (object)y)
            {
                return true;
            }

            // Count() enumerates each sequence once here, and the Zip below enumerates them again,
            // so lazily produced sequences are walked twice. Differing lengths end the check
            // early.
            if (x == null || y == null || x.Count() != y.Count())
            {
                return false;
            }

            var comparer = EqualityComparer<T>.Default;
            foreach (var pair in x.Zip(y, (a,b) => (a,b)))
            {
                if (!comparer.Equals(pair.a, pair.b))
                {
                    return false;
                }
            }

            return true;
        }

        public int GetHashCode(IEnumerable<T> items)
        {
            int res = 17;
            var comparer = EqualityComparer<T>.Default;
            foreach (T i in items)
            {
                // Order matters: with int hashes equal to the values, [1,2] gives 17*23+1=392,
                // then 392*23+2=9018, while [2,1] gives a different result.
                res = res * 23 + comparer.GetHashCode(i);
            }
            return res;
        }
    }
}
