/*
 * Maps numbers to colors on top of NumberRanges. Values below or above the range get their own
 * colors, and in-range values take the color of the interval they fall in. AddColors builds the
 * interval colors by blending the inner entries of a palette, and colors() returns the min color,
 * then the interval colors, then the max color. AddColors must run before interval(double) or
 * colors() are used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.Utilities
{
  public class ColoredNumberRanges : NumberRanges
  {
    protected Color beyond_max_color;
    protected Color beyond_min_color;
    protected List<Color> interval_colors;

    public ColoredNumberRanges(double max_limit) : base(max_limit)
    {
    }

    public List<Color> colors()
    {
      List<Color> result = new List<Color>();
      result.Add(beyond_min_color);
      result.AddRange(interval_colors);
      result.Add(beyond_max_color);
      return result;
    }

    /// <summary>
    /// Blends the two colors per byte. BitConverter uses machine byte order, which on little-endian
    /// machines puts alpha in byte 3 and blue in byte 0, the same order FromArgb receives here. For
    /// example, red and blue at p = 0.5 give (127, 0, 127) after truncation.
    /// </summary>
    protected static Color mixedColor(Color c1, Color c2, double p)
    {
      byte[] bytes1 = BitConverter.GetBytes(c1.ToArgb());
      byte[] bytes2 = BitConverter.GetBytes(c2.ToArgb());
      byte[] mixed = new byte[4];
      for (int i = 0; i < 4; i++)
      {
        mixed[i] = (byte)(bytes1[i] * (1.0 - p) + bytes2[i] * p);
      }
      return Color.FromArgb(mixed[3], mixed[2], mixed[1], mixed[0]);
    }

    /// <summary>
    /// The first and last palette entries become the beyond-range colors. n_color counts those two
    /// as well, so n_color - 2 interval colors are produced. A helper scale from 0 to n_color - 2,
    /// split into Count - 3 steps, maps each interval i to a palette segment and a blend fraction.
    /// For example, 5 colors with n_color = 4 give colors[1] and colors[2].
    /// </summary>
    public void AddColors(List<Color> colors, int n_color)
    {
      if (colors.Count < 4)
      {
        throw new Exception("There need to be at least four colors.");
      }
      beyond_min_color = colors[0];
      beyond_max_color = colors[colors.Count - 1];
      interval_colors = new List<Color>();
      if (n_color == 3)
      {
        interval_colors.Add(colors[1]);
        return;
      }
      NumberRanges ranges = new NumberRanges(0.0);
      ranges.addRange(n_color - 2, colors.Count - 3);
      for (int i = 0; i < n_color - 2; i++)
      {
        int ind;
        double pos;
        ranges.interval(i, out ind, out pos);
        interval_colors.Add(mixedColor(colors[ind + 1], colors[ind + 2], pos));
      }
    }

    public void AddColors(Quadaria.Models.Model model, string color_sheme, int n_colors)
    {
      List<Color> plotColors = new List<Color>();
      // When the model defines no plot colors, the five built-in colors serve as the fallback for
      // the scheme lookup in the INI reader.
      if (model.dp.basic.plotColors.Count == 0)
      {
        plotColors.Add(Color.Yellow);
        plotColors.Add(Color.Red);
        plotColors.Add(Color.White);
        plotColors.Add(Color.Blue);
        plotColors.Add(Color.LimeGreen);
        plotColors = INIReader.Instance().asColorList(color_sheme, plotColors);
      }
      else
      {
        plotColors = model.dp.basic.plotColors;
      }
      AddColors(plotColors, n_colors);
    }

    /// <summary>
    /// Out-of-range values return the beyond colors. Otherwise the integer interval index picks the
    /// color and the fraction is ignored.
    /// </summary>
    public Color interval(double val)
    {
      int ind;
      double pos;
      RangePosition rangePos = interval(val, out ind, out pos);
      if (rangePos == RangePosition.over_range) return beyond_max_color;
      if (rangePos == RangePosition.under_range) return beyond_min_color;
      return interval_colors[ind];
    }
  }
}
