/*
 * Picks the smallest and/or largest values from Vector3 sequences, nested sequences of doubles or
 * flat sequences of doubles, and reports where they came from when the input allows it. Every
 * value comparison adds or subtracts Tolerance, so values closer than 1e-10 count as tied, and the
 * scan direction of each branch then decides which position is reported. The rule differs between
 * branches and overloads. With neither flag set, the double overloads return the data unchanged or
 * flattened, with matching indices. On empty input the scanning branches return their seed values,
 * such as double.MaxValue for a minimum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;

namespace Quadaria.Utilities
{
    public static class OptimumItem
    {
        /// <summary>
        /// Absolute margin used in every comparison below: two values that differ by at most 1e-10
        /// are treated as tied, and each branch keeps either the earlier or the later of them.
        /// </summary>
        private const double Tolerance = 1e-10;

        /// <summary>
        /// Takes the max or min values from a list of Vector3 instances
        /// depending of which parameter is set to False.
        /// </summary>
        public static Vector3 Optimized(
            this IEnumerable<Vector3> vectors, bool minimize,
            bool maximize, out int selectedInd)
        {
            /* handle 1-item-lists */

            selectedInd = 0;
            // Take(2) stops after two elements, so this single-item test never walks a long
            // sequence; an empty sequence fails it and falls through to the branches below.
            if (vectors.Take(2).Count() == 1)
            {
                return vectors.First();
            }

            /* prepare for cases with more than one item */

            selectedInd = -1;

            // From here on selectedInd stays -1, because every branch builds its result one
            // component at a time, and the result need not equal any single input vector.
            if (minimize && maximize)
            {
                // for comparing without knowing an "anchor" we use the absolute values of the components
                Vector3 opt = new Vector3(0,0,0);
                foreach (var v in vectors)
                {
                    // Keeps whichever component has the larger magnitude, with its original sign,
                    // and a near-tie goes to the later vector. Example: X values -3 then 2 give
                    // -3, since 3 > 2 + Tolerance. Because the seed is zero, empty input returns
                    // the zero vector.
                    opt.X = Math.Abs(opt.X) > Math.Abs(v.X) + Tolerance ? opt.X : v.X;
                    opt.Y = Math.Abs(opt.Y) > Math.Abs(v.Y) + Tolerance ? opt.Y : v.Y;
                    opt.Z = Math.Abs(opt.Z) > Math.Abs(v.Z) + Tolerance ? opt.Z : v.Z;
                }
                return opt;
            }
            if (maximize)
            {
                var opt = new Vector3(double.MinValue, double.MinValue, double.MinValue);
                foreach (var v in vectors)
                {
                    // A later vector replaces a component unless it is smaller by more than
                    // Tolerance, so near-ties go to the later vector.
                    opt.X = opt.X > v.X + Tolerance ? opt.X : v.X;
                    opt.Y = opt.Y > v.Y + Tolerance ? opt.Y : v.Y;
                    opt.Z = opt.Z > v.Z + Tolerance ? opt.Z : v.Z;
                }
                return opt;
            }
            else /* minimize */
            {
                // Reached when only minimize is set and also when both flags are false. As with
                // maximize, near-ties go to the later vector.
                var opt = new Vector3( double.MaxValue, double.MaxValue, double.MaxValue );
                foreach (var v in vectors)
                {
                    opt.X = opt.X < v.X - Tolerance ? opt.X : v.X;
                    opt.Y = opt.Y < v.Y - Tolerance ? opt.Y : v.Y;
                    opt.Z = opt.Z < v.Z - Tolerance ? opt.Z : v.Z;
                }
                return opt;
            }
        }


        /// <summary>
        /// This function takes the min and/or max from a list of lists of doubles
        /// and returns the tuple (min value, max value) if minimize=True and maximize=True or
        /// (min value) if minimize=True, maximize=False and (max value)
        /// if minimize=False and maximize=True.
        /// however, if minimize=False and maximize=False then simply the lists is flattened.
        /// </summary>
        public static List<double> Optimized(
            this IEnumerable<IEnumerable<double>> items, bool minimize, bool maximize,
            out List<int> selectedInds)
        {
            // In this overload every reported index is the position of the inner sequence within
            // the outer one, not a position inside the inner sequence.
            if (minimize && maximize)
            {
                double minVal = double.MaxValue;
                int minInd = 0;
                double maxVal = double.MinValue;
                int maxInd = 0;
                int i = 0;
                foreach (var s in items)
                {
                    foreach (double d in s)
                    {
                        // Each value is first tested as a new maximum, with near-ties going to the
                        // later value. The nested check lets the first value, which always beats
                        // the double.MinValue seed, also become the minimum. Example with 5, 3, 7:
                        // 5 sets both, 3 sets the minimum through the else branch, and 7 sets only
                        // the maximum, giving [3, 7].
                        if (d > maxVal - Tolerance)
                        {
                            maxVal = d;
                            maxInd = i;
                            if (d < minVal - Tolerance)
                            {
                                minVal = d;
                                minInd = i;
                            }
                        }
                        else if (d < minVal + Tolerance)
                        {
                            minVal = d;
                            minInd = i;
                        }
                    }
                    ++i;
                }
                selectedInds = new List<int> { minInd, maxInd };
                return new List<double> { minVal, maxVal };
            }
            else if (!minimize && !maximize)
            {
                // Flatten a list of lists of doubles.
                // The alternative would be
                //    items.SelectMany(m => m).ToList();
                // which is more readable but has the problem that selectedInds is hard to build.
                selectedInds = new List<int>();
                List<double> ld = new List<double>();
                int i = 0;
                foreach (var val in items)
                {
                    ld.AddRange(val);
                    // Adds one outer index per value, so ld and selectedInds stay parallel:
                    // [[1,2],[3]] gives [1,2,3] and [0,0,1]. Each inner sequence is enumerated
                    // once by AddRange and again by Count.
                    for (int j = 0; j < val.Count(); ++j)
                        selectedInds.Add(i);
                    ++i;
                }
                return ld;
            }
            else if (maximize) // && !minimize
            {
                double val = double.MinValue;
                int ind = 0;
                int i = 0;
                foreach (var s in items)
                {
                    foreach (var d in s)
                    {
                        // The strict test keeps the first value among near-ties, so the earliest
                        // inner sequence that holds the maximum is reported.
                        if (d > val + Tolerance)
                        {
                            val = d;
                            ind = i;
                        }
                    }
                    ++i;
                }
                selectedInds = new List<int> { ind };
                return new List<double> { val };
            }
            else // minimize && !maximize)
            {
                double val = double.MaxValue;
                int ind = 0;
                // The scan runs backwards over both levels, with i counting down from the last
                // outer position. The strict test keeps the first hit in that order, so among
                // near-ties the highest outer index wins. Example: [[2],[1],[1]] gives value 1
                // with index 2.
                int i = items.Count() - 1;
                foreach (var s in items.Reverse())
                {
                    foreach (double d in s.Reverse())
                    {
                        if (d < val - Tolerance)
                        {
                            val = d;
                            ind = i;
                        }
                    }
                    --i;
                }
                selectedInds = new List<int> { ind };
                return new List<double> { val };
            }
        }


        /// <summary>
        /// Finds the minimum and/or maximum value and the associated index in the given IEnumerable.
        /// 
        /// If both minimize and maximize are true, both minimum and maximum are returned in that order,
        /// so the output list may have a length of two, otherwise it has a length of one.
        /// </summary>
        public static IEnumerable<double> Optimized(
            this IEnumerable<double> items, bool minimize, bool maximize, out List<int> selectedInds)
        {
            /* handle 1-item-lists */

            if (items.Take(2).Count() == 1)
            {
                // A single item is returned as the input sequence itself, whatever the flags are.
                selectedInds = new List<int> { 0 };
                return items;
            }

            /* prepare for cases with more than one item */

            if (minimize && maximize)
            {
                double minVal = double.MaxValue;
                int minInd = 0;
                double maxVal = double.MinValue;
                int maxInd = 0;
                int i = 0;
                foreach (double val in items)
                {
                    // Same scheme as the nested overload, but here the indices are positions in
                    // items.
                    if (val > maxVal - Tolerance)
                    {
                        maxVal = val;
                        maxInd = i;
                        if (val < minVal - Tolerance)
                        {
                            minVal = val;
                            minInd = i;
                        }
                    }
                    else if (val < minVal + Tolerance)
                    {
                        minVal = val;
                        minInd = i;
                    }
                    ++i;
                }
                selectedInds = new List<int> { minInd, maxInd };
                return new List<double> { minVal, maxVal };
            }
            else if (!minimize && !maximize)
            {
                // Neither flag: the input passes through unchanged, and the indices run from 0 to
                // count minus 1.
                selectedInds = Enumerable.Range(0, items.Count()).ToList();
                return items;
            }
            else if (maximize) // && !minimize
            {
                double val = double.MinValue;
                int ind = 0;
                int i = 0;
                foreach (var v in items)
                {
                    // The strict test keeps the earliest position among near-ties.
                    if (v > val + Tolerance)
                    {
                        val = v;
                        ind = i;
                    }
                    ++i;
                }
                selectedInds = new List<int> { ind };
                return new List<double> { val };
            }
            else // minimize && !maximize)
            {
                double val = double.MaxValue;
                int ind = 0;
                // A backward scan with a strict test keeps the last position among near-ties: 4,
                // 1, 1 yields value 1 at index 2.
                int i = items.Count() - 1;
                foreach (double v in items.Reverse())
                {
                    if (v < val - Tolerance)
                    {
                        val = v;
                        ind = i;
                    }
                    // index has to run backwards
                    --i;
                }
                selectedInds = new List<int> { ind };
                return new List<double> { val };
            }
        }

        /// <summary>
        /// A non-extension variant that returns its results through out parameters. With both flags
        /// set, the minimum comes before the maximum. Its tie rules reverse those of the
        /// single-flag Optimized branches: the minimum scan runs forwards and keeps the first
        /// near-tie, and the maximum scan runs backwards and keeps the last.
        /// </summary>
        public static void Optimize(IEnumerable<double> values,bool minimize, bool maximize,out IEnumerable<double> outValues, out IEnumerable<int> outIndices)
        {
            if (!minimize && !maximize)
            {
                outValues = values;
                outIndices = Enumerable.Range(0,values.Count());
                return;
            }

            List<double> tmpOutValues = new List<double>(2);
            List<int> tmpOutIndices = new List<int>(2);

            if (minimize)
            {
                double minVal = double.MaxValue;
                int minInd = 0;
                int i = 0;
                foreach (double val in values)
                {
                    if (val < minVal - Tolerance)
                    {
                        minVal = val;
                        minInd = i;
                    }
                    ++i;
                }
                tmpOutValues.Add(minVal);
                tmpOutIndices.Add(minInd);
            }
            if (maximize)
            {
                double maxVal = double.MinValue;
                int maxInd = 0;
                // Example: 4, 9, 9 gives value 9 at index 2. The backward scan meets position 2
                // first, and position 1 is not greater by more than Tolerance.
                int i = values.Count() - 1;
                foreach (double val in values.Reverse())
                {
                    if (val > maxVal + Tolerance)
                    {
                        maxVal = val;
                        maxInd = i;
                    }
                    --i;
                }
                tmpOutValues.Add(maxVal);
                tmpOutIndices.Add(maxInd);
            }

            outValues = tmpOutValues;
            outIndices = tmpOutIndices;
        }
    }
}
