/*
 * A piecewise-linear scale. limits holds the breakpoints, and each range between neighboring
 * breakpoints is split into equal intervals. l_ints holds each range's interval length, and i_inds
 * holds the cumulative interval count at each breakpoint. interval() maps a value to a global
 * interval index plus a fraction, and intervalLimits lists the interval boundaries.
 */
using System.Collections.Generic;

namespace Quadaria.Utilities
{
  public class NumberRanges
  {
    protected List<double> limits = new List<double>();
    protected List<double> l_ints = new List<double>();
    protected List<double> i_inds = new List<double>();

    public NumberRanges(double min_limit)
    {
      limits.Add(min_limit);
      i_inds.Add(0.0);
    }

    /// <summary>
    /// Example: NumberRanges(0) followed by addRange(10, 5) gives limits [0, 10], l_ints [2] and
    /// i_inds [0, 5]. A further addRange(20, 2) adds l_int 5 and i_ind 7.
    /// </summary>
    public void addRange(double limit, double n_int)
    {
      l_ints.Add((limit - limits[limits.Count - 1]) / n_int);
      limits.Add(limit);
      i_inds.Add(i_inds[i_inds.Count - 1] + n_int);
    }

    /// <summary>
    /// Ranges whose interval length is at most eps are skipped. With the scale from the addRange
    /// example, the first range yields 0, 2, 4, 6, 8, 10. Its overshoot of 2, one interval, carries
    /// into the next range as one interval of 5, which yields 15 and 20.
    /// </summary>
    public List<double> intervalLimits(double eps)
    {
      List<double> result = new List<double>();
      double val = limits[0];
      for (int i = 0; i < limits.Count - 1; i++)
      {
        if (l_ints[i] <= eps) continue;
        double count = i_inds[i];
        do
        {
          result.Add(val);
          val += l_ints[i];
          count++;
        } while (val <= limits[i + 1] + eps && count <= i_inds[i + 1] + eps);
        if (i < limits.Count - 2)
        {
          // The overshoot past the breakpoint is rescaled from this range's interval length to the
          // next range's, keeping the same count of intervals.
          val = limits[i + 1] + (val - limits[i + 1]) / l_ints[i] * l_ints[i + 1];
        }
      }
      return result;
    }

    public RangePosition interval(double val, out int ind, out double pos)
    {
      pos = -1.0;
      ind = -1;
      int lower = 0;
      int upper = limits.Count - 1;
      // Out-of-range results leave ind at -1 and pos at -1.
      if (val < limits[lower]) return RangePosition.under_range;
      if (val > limits[upper]) return RangePosition.over_range;
      // The top limit is special-cased so that it falls in the last interval with fraction 1,
      // rather than one past the end.
      if (val == limits[upper])
      {
        ind = (int)i_inds[upper] - 1;
        pos = 1.0;
        return RangePosition.in_range;
      }
      // Binary search finds lower with limits[lower] < val <= limits[upper], so a value on an
      // interior breakpoint is counted at the end of the lower range.
      while (upper - lower != 1)
      {
        int mid = (lower + upper) / 2;
        if (val <= limits[mid]) upper = mid;
        else lower = mid;
      }
      // Example with the scale above: val = 13 lies in range 1, so pos = 5 + 3 / 5 = 5.6, giving
      // ind 5 and pos 0.6. A zero interval length leaves pos at the range's starting index.
      pos = i_inds[lower];
      if (l_ints[lower] != 0.0)
      {
        pos = pos + (val - limits[lower]) / l_ints[lower];
      }
      ind = (int)pos;
      pos = pos - ind;
      return RangePosition.in_range;
    }

    public enum RangePosition
    {
      under_range = 0,
      in_range = 1,
      over_range = 2,
    }
  }
}
