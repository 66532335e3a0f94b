/*
 * Extension helpers for nested collections: a lazy transpose of a sequence of sequences, nested
 * Select shortcuts, and copies of a 2D array either into row arrays or into its transpose. Span2D
 * provides the row and column access for the array methods.
 */
namespace Quadaria.Utilities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using CommunityToolkit.HighPerformance;

    /// <summary>
    /// Helper methods for collections.
    /// </summary>
    public static class UtilsIEnumerable
    {
        /// <summary>
        /// Transposes an IEnumerable of IEnumerables.
        /// https://stackoverflow.com/questions/38032106/linq-equivalent-to-zip-of-more-than-two-collections
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static IEnumerable<IEnumerable<T>> Transpose<T>(
        this IEnumerable<IEnumerable<T>> source)
        {
            // Because this is an iterator method, the check runs only when enumeration starts, not
            // at the call.
            if (source == null) throw new ArgumentNullException(nameof(source));

            var enumerators = source.Select(x => x.GetEnumerator()).ToArray();
            try
            {
                // All stops at the first exhausted enumerator, so the output has as many rows as
                // the shortest inner sequence: [[1,2,3],[4,5]] gives [1,4] and [2,5].
                while (enumerators.All(x => x.MoveNext()))
                {
                    // Each row is copied to an array because Current changes on the next MoveNext.
                    yield return enumerators.Select(x => x.Current).ToArray();
                }
            }
            finally
            {
                // Runs both on completion and when the caller stops early, so every inner
                // enumerator is disposed.
                foreach (var enumerator in enumerators)
                    enumerator.Dispose();
            }
        }

        public static IEnumerable<IEnumerable<IEnumerable<V>>> NestedForEach<T, V>(this IEnumerable<IEnumerable<IEnumerable<T>>> source, Func<T, V> eval)
        {
            // The result is lazy: eval runs again each time the result is enumerated.
            return source.Select(i1 => i1.Select(i2 => i2.Select(eval)));
        }

        public static IEnumerable<IEnumerable<V>> NestedForEach<T,V>(this IEnumerable<IEnumerable<T>> source, Func<T, V> eval)
        {
            return source.Select(i1=>i1.Select(eval));
        }

        public static IEnumerable<IEnumerable<T>> ToEnumerable2d<T>(this T[,] multidim)
        {
            var span = new Span2D<T>(multidim);
            int dim1 = span.Height;
            var l = new List<T[]>(dim1);
            for (int height = 0; height < dim1; height++)
            {
                // Each row is copied into its own array, so the result does not alias the 2D
                // array.
                l.Add(span.GetRow(height).ToArray());
            }
            return l;
        }

        public static T[,] Transpose<T>(this T[,] multidim)
        {
            var span = new Span2D<T>(multidim);
            // Span2D's Height is the row count and Width the column count, so a 2x3 array yields a
            // 3x2 result.
            var t = new T[span.Width, span.Height];
            var t_span = new Span2D<T>(t);
            for (int col = 0, N = span.Width; col < N; col++)
            {
                // Column col of the source becomes row col of the result, giving t[j,i] =
                // multidim[i,j].
                span.GetColumn(col).CopyTo(t_span.GetRow(col));
            }
            return t;
        }
    }
}
