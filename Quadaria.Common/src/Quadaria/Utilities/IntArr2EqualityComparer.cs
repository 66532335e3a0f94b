namespace Quadaria.Utilities
{
    using System.Collections.Generic;

    /// <summary>
    /// Customized equality comparison for arrays of two integers.
    /// </summary>
    public class IntArr2EqualityComparer : IEqualityComparer<int[]>
    {
        /// <summary>
        /// Determines whether the specified value s are equal.
        /// </summary>
        /// <param name="x">The first integer array.</param>
        /// <param name="y">The second integer array.</param>
        /// <returns></returns>
        public bool Equals(int[] x, int[] y)
        {
            // Only the first two elements are compared, so longer arrays are equal if they share
            // that prefix. Null or short arrays throw.
            if (x[0] != y[0])
                return false;

            return (x[1] == y[1]);
        }

        /// <summary>
        /// Returns the hashcode computed from the integer array.
        /// </summary>
        /// <param name="obj">The integer array.</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", 
            MessageId = "object", Justification = "Follows signature of interface")]
        public int GetHashCode(int[] obj)
        {
            unchecked
            {
                // unchecked lets the multiplication wrap on overflow instead of throwing. For
                // example, [1, 2] gives (391 + 1) * 23 + 2 = 9018.
                return ((17 * 23) + obj[0]) * 23 + obj[1];
            }
        }
    }
}
