using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Quadaria.Models;

namespace Quadaria.Utilities {
  /// <summary>
  /// ColorRange is a class that controls/generates a range of colors varying uniformly from a
  /// 'zero' value in the middle (a middle color) to the minimum and maximum extreme values.
  /// </summary>
  public class ColorRange {
    protected const double Smallvalue = 1e-10;

    /// <summary>
    /// Middle colors that the color will pass.
    /// </summary>
    protected List<Color> interval_colors_;
    protected Color max_color_;
    protected double max_val_;
    protected Color min_color_;
    protected double min_val_;

    protected double displayDeltaVal_;
    protected Color[] displayColors_;

    /// <summary>
    /// Number colors in the initial interval
    /// </summary>
    protected double neg_col_range_;

    /// <summary>
    /// Defines the interval that is associated to the negatives values:
    /// [min_val_, 0]
    /// </summary>
    protected double neg_val_range_;

    /// <summary>
    /// Number colors in the middle interval
    /// </summary>
    protected double pos_col_range_;

    /// <summary>
    /// Defines the interval that is associated to the positives values:
    /// [0, max_val_]
    /// </summary>
    protected double pos_val_range_;

    protected bool zero_centered_;

    private const double eps = 1E-08;

    /// <summary>
    /// ColorRange class constructor.
    /// </summary>
    /// <param name="min_val">
    /// Minimum value to examine. Every value less than min_val_ gets the first of the base colors.
    /// </param>
    /// <param name="max_val">
    /// Maximum value to examine.   Every value bigger than max_val_ gets the last of the base colors.
    /// </param>
    /// <param name="zero_centered">
    /// Specifies whether there is a zero crossing in the interval between min_val and max_val
    /// and whether the zero is centered in this interval.
    /// </param>
    /// <param name="base_colors">
    /// Sort of pivot colors in the range.
    /// </param>
    /// <param name="NumberOfDisplayColors">
    /// NumberOfDisplayColors summarize the set of colors between min_val_,max_val_ in a number of colors.
    /// These colors are used when to find the color associated to one of the values presented to ColorAt(value).
    /// </param>
    public ColorRange(
      double min_val,
      double max_val,
      bool zero_centered,
      IEnumerable<Color> base_colors,
      int NumberOfDisplayColors = 100) {
      // base_colors must not be empty, because First() throws. It is enumerated several times, so
      // a lazy sequence is re-evaluated each time.
      min_color_ = base_colors.First();
      max_color_ = base_colors.Last();
      interval_colors_ = new List<Color>(base_colors);
      // The ends are removed, so five base colours leave three interval colours. One base colour
      // leaves none.
      interval_colors_.RemoveAt(0);
      if (interval_colors_.Count != 0)
        interval_colors_.RemoveAt(interval_colors_.Count - 1);
      zero_centered_ = zero_centered;
      min_val_ = min_val;
      max_val_ = max_val;

      // determine negative and postive intervals
      if (min_val_ * max_val_ < 0) {
        // find division percentage between neg. and pos. values
        neg_val_range_ = -min_val;
        pos_val_range_ = max_val;
      } else if (min_val_ >= 0) {
        neg_val_range_ = 0;
        pos_val_range_ = max_val_ - min_val_;
        // A range that does not cross zero cannot be zero-centred.
        zero_centered_ = false;
      } else {
        neg_val_range_ = max_val_ - min_val_;
        pos_val_range_ = 0;
        zero_centered_ = false;
      }

      // A side tiny next to the opposite extreme is dropped. For min -1e-9 and max 1, 1e-9/1 <
      // eps, so the negative range becomes 0.
      if (min_val != 0)
        neg_val_range_ = neg_val_range_ / Math.Abs(max_val) > eps ? neg_val_range_ : 0.0;
      if (max_val != 0)
        pos_val_range_ = pos_val_range_ / Math.Abs(min_val) > eps ? pos_val_range_ : 0.0;

      if (zero_centered_) {
        // Zero-centred splits the colour index evenly. With three interval colours, each side
        // spans 1.0 and zero maps to the middle colour.
        neg_col_range_ = (interval_colors_.Count - 1) * 0.5;
        pos_col_range_ = neg_col_range_;
      } else {
        var min_norm = min_val_;
        var max_norm = max_val_;
        var diff_val = max_val_ - min_val_;
        // normalize min and max values
        if (diff_val != 0) {
          // Only the signs of min_norm and max_norm are used below.
          min_norm /= diff_val + ColorRange.Smallvalue;
          max_norm /= diff_val + ColorRange.Smallvalue;
        }

        if (min_norm * max_norm < 0) {
          if (neg_val_range_ + pos_val_range_ > 0) {
            // Colours are split in proportion to each side's share of the values. For min -1, max
            // 3 and five interval colours: neg = 4*1/4 = 1 and pos = 3.
            neg_col_range_ = (interval_colors_.Count - 1) * neg_val_range_ / (neg_val_range_ + pos_val_range_);
            pos_col_range_ = interval_colors_.Count - 1 - neg_col_range_;
          }
        } else if (min_norm >= 0) {
          neg_col_range_ = 0;
          pos_col_range_ = interval_colors_.Count - 1;
        } else {
          neg_col_range_ = interval_colors_.Count - 1;
          pos_col_range_ = 0;
        }
      }

      // precalculate almost every color in between min_val_ and max_val_
      displayColors_ = new Color[NumberOfDisplayColors];
      // The step uses N-1 so the last sample lands on max_val_. For range 0..99 and 100 colours
      // the step is 1.
      displayDeltaVal_ = (max_val_ - min_val_) / (NumberOfDisplayColors - 1);
      var cur_val = min_val_;
      for (var i = 0; i < NumberOfDisplayColors; ++i) {
        displayColors_[i] = MixedColorAt(cur_val);
        cur_val += displayDeltaVal_;
      }
      // The lookup step is range/N (0.99 in that example). ColorAt rounds by it and clamps the
      // index to the last colour.
      displayDeltaVal_ = (max_val_ - min_val_) / NumberOfDisplayColors;
    }

    public static List<Color> Colors(Model model, string color_scheme) {
      var userColors = model.dp.basic.plotColors ??
                       new List<Color>();

      // An empty list is replaced by the configured scheme, with five default colours as fallback.
      // A shorter list is padded by repeating its last colour until it has three, and the padding
      // is appended to the model's own list.
      if (userColors.Count <= 0) {
        var defaultColors = new[] {
          Color.Yellow, Color.Red, Color.White, Color.Blue,
          Color.LimeGreen
        };
        userColors = IniConfigData.IniConfig[color_scheme].AsListOf(defaultColors);
      } else if (userColors.Count < 3) {
        var max = userColors[userColors.Count - 1];
        while (userColors.Count < 3) {
          userColors.Add(max);
        }
      }

      return userColors;
    }

    /// <summary>
    /// Mixed color interpolation
    /// </summary>
    /// <param name="c1">Color 1 to interpolate</param>
    /// <param name="c2">Color 2 to interpolate</param>
    /// <param name="p">Percentage between c1 and c2</param>
    /// <returns>An RGB color that results from the interpolation of the c1,c2,p.</returns>
    public static Color MixedColor(Color c1, Color c2, double p) {
      // Each ARGB byte is blended, alpha included. Red and Blue at p 0.5 give (127, 0, 127),
      // because the byte cast truncates.
      var bChar1 = BitConverter.GetBytes(c1.ToArgb());
      var bChar2 = BitConverter.GetBytes(c2.ToArgb());

      var mix = new byte[4];
      for (var i = 0; i < 4; i++) mix[i] = (byte) (bChar1[i] * (1.0 - p) + bChar2[i] * p);

      // Rebuilds the colour from the byte order that GetBytes produced.
      return Color.FromArgb(mix[3], mix[2], mix[1], mix[0]);
    }

    /// <summary>
    /// User interface to the color predefined for a certain value.
    /// </summary>
    /// <param name="val">Value we want to know the color of</param>
    /// <returns></returns>
    public Color ColorAt(double val) {
      // Exceptions
      if (val > max_val_)
        return max_color_;
      if (val < min_val_)
        return min_color_;

      // Default behaviour
      try {
        // Convert.ToInt32 rounds to the nearest integer. A quotient that cannot become an int,
        // such as NaN, throws and yields max_color_.
        var i = displayDeltaVal_ == 0 ? 0 : Convert.ToInt32((val - min_val_) / displayDeltaVal_);
        i = i < displayColors_.Length ? i : displayColors_.Length - 1;
        return displayColors_[i];
      } catch {
        return max_color_;
      }
    }

    /// <summary>
    /// Gets the limits and colors of the intervals resulting of the logic in this class.
    /// </summary>
    /// <param name="n_intervals">
    /// Desired intervals
    /// </param>
    /// <returns></returns>
    public List<Color> IntervalColors(int n_intervals) {
      // The result has two more entries than IntervalLimits: min_color_ first and max_color_ last.
      var l = new List<Color> {min_color_};
      var intervals = IntervalLimits(n_intervals);
      foreach (var interval in intervals) l.Add(ColorAt(interval));
      l.Add(max_color_);
      return l;
    }

    /// <summary>
    /// Gets the limits of the intervals resulting of the logic in this class.
    /// </summary>
    /// <param name="n_intervals">
    /// Desired intervals
    /// </param>
    /// <returns></returns>
    public List<double> IntervalLimits(int n_intervals) {
      var intervals = new List<double>(n_intervals + 1) {min_val_};

      // When both value ranges are zero, only min_val_ is returned.
      if (neg_val_range_ + pos_val_range_ != 0) {
        if (zero_centered_ && neg_val_range_ != 0 && pos_val_range_ != 0) {
          // Zero Centered
          var int_num = n_intervals / 2;
          // Each side gets n/2 intervals, at least one, so an odd n loses one. For min -4, max 6
          // and n 4 the limits are -4, -2, 0, 3, 6.
          int_num = int_num == 0 ? 1 : int_num;

          var step = neg_val_range_ / int_num;
          for (var i = 0; i < int_num - 1; i++) intervals.Add(intervals[intervals.Count - 1] + step);
          intervals.Add(0);

          step = pos_val_range_ / int_num;
          for (var i = 0; i < int_num - 1; i++) intervals.Add(intervals[intervals.Count - 1] + step);
        } else {
          // Normalize distribution 
          var step = (max_val_ - min_val_) / n_intervals;
          // Gives n+1 evenly spaced limits, max_val_ included.
          for (var i = 0; i < n_intervals - 1; i++) intervals.Add(intervals[i] + step);
        }

        intervals.Add(max_val_);
      }

      return intervals;
    }

    /// <summary>
    /// Color mixing
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    private Color MixedColorAt(double val) {
      // Maps val to a fractional colour index. Negative values run from 0 at the minimum to
      // neg_col_range_ at zero. Positive values run from neg_col_range_ up to Count-1 at the
      // maximum.
      double color;
      // find percentage on the corresponding interval
      if (val >= 0)
        if (pos_val_range_ == 0) {
          color = neg_col_range_;
        } else {
          var inner_val = val;
          if (min_val_ > 0)
            inner_val = val - min_val_;
          inner_val /= pos_val_range_;
          color = neg_col_range_ + pos_col_range_ * inner_val;
        }
      else if (neg_val_range_ == 0) {
        color = neg_col_range_;
      } else {
        var inner_val = -val;
        if (max_val_ < 0)
          inner_val = max_val_ - val;
        inner_val /= neg_val_range_;
        color = neg_col_range_ * (1 - inner_val);
      }

      // determine interval to take the two colors from
      var color1 = Math.Min((int) color, interval_colors_.Count - 1);
      // get the position inside the interval
      var t = color - color1;
      // if greatest important value get the first color
      if (color1 == interval_colors_.Count - 1)
        return interval_colors_[interval_colors_.Count - 1];
      return MixedColor(interval_colors_[color1], interval_colors_[color1 + 1], t);
    }
  }
}
