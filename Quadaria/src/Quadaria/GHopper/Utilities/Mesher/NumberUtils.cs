/*
 * Tolerance helpers for lists of doubles: an approximate equality test, in-place sorting that
 * drops near-duplicates, and the index of the smallest value.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public static class NumberUtils
    {
        /// <summary>
        /// True only when the values differ by strictly less than epsilon, so values exactly
        /// epsilon apart count as different.
        /// </summary>
        public static bool EpsilonEquals(double a, double b, double epsilon = 0.001) =>
            System.Math.Abs(a - b) < epsilon;

        /// <summary>
        /// Sorts the numbers and remove duplicates, retaining at least one occurrence.
        /// </summary>
        public static bool UniqueNumbers(List<double> numbers, double epsilon = 0.001)
        {
            // Lists with fewer than two entries are returned unsorted and report no removal.
            if (numbers.Count < 2)
                return false;

            numbers.Sort();

            var i = 0;
            var numbersRemoved = false;
            while (i < numbers.Count - 1)
                if (System.Math.Abs(numbers[i] - numbers[i + 1]) < epsilon)
                {
                    // The index stays put, so later values are compared with the kept value, not
                    // the removed one: 1.0, 1.0008, 1.0016 with epsilon 0.001 keeps 1.0 and
                    // 1.0016.
                    numbers.RemoveAt(i + 1);
                    numbersRemoved = true;
                }
                else
                    i++;

            return numbersRemoved;
        }

        public static int MinimumIndex(List<double> numbers)
        {
            var minIndex = 0;

            // An empty list returns 0, and ties keep the first occurrence.
            for (var i = 0; i < numbers.Count; i++)
                if (numbers[i] < numbers[minIndex])
                    minIndex = i;

            return minIndex;
        }
    }
}
