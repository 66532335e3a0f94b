using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Quadaria.Models;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;

namespace Quadaria.Results
{
  public class ResultsLegend
  {
    private Model _model;
    private readonly string _numberFmt;
    private readonly int _nIntervals;
    private readonly ResultsRenderLimits _renderLimits;

    // default values
    private List<double> _values = new List<double>();
    /// <summary>
    /// The starting extremes make the first Min and Max calls take the values' own limits.
    /// </summary>
    private double _maxRes = double.MinValue;
    private double _minRes = double.MaxValue;

    /// <summary>
    /// Factor by which the results are scaled
    /// </summary>
    public double Factor { get; set; }

    /// <summary>
    /// description of the result, e.g. Deformation[mm]
    /// </summary>
    public string Header { get; set; }

    /// <summary>
    /// list of distinct values (as strings) associated with the classes represented by the colors
    /// </summary>
    public List<string> Tags { get; private set; }

    public List<Color> Colors { get; private set; }

    public ColorRange ColoredNumberRange
    {
      get;
      private set;
    }

    public bool CenterColorRangeOnZero { get; set; } = true;
    public string ColorSchemeName { get; set; } = "legend_colors";

    public
    ResultsLegend(Model model, ResultsRenderLimits renderLimits,
        double factor, string header, string numberFmt, bool? centerColorRangeOnZero = null)
    {
      _model = model;
      Factor = factor;
      Header = header;
      _renderLimits = renderLimits;
      _numberFmt = numberFmt;
      CenterColorRangeOnZero = centerColorRangeOnZero ?? IniConfig["center_color_range_on_zero"].Like(true);
      // Number of colour intervals, defaulting to 20.
      _nIntervals = IniConfig["legend_num_colors"].Like(20);
    }

    public void
    AddRange(IEnumerable<double> values)
    {
      // With percentage limits and no values, the range stays anchored at zero.
      double max = 0.0;
      double min = 0.0;

      if (values == null)
      {
        return;
      }

      // first compute the results limits
      if (_renderLimits.AsPercentage)
      {
        // If we do not enforce our render limits we compute the min/max of the results locally
        if (values.Any())
        {
          min = values.AsParallel().Min();
          max = values.AsParallel().Max();
        }

        min = Math.Min(min, _minRes);
        max = Math.Max(max, _maxRes);

        // The extremes accumulate over successive calls, so the range only widens.
        _minRes = min; // store the preceding results in field _minRes
        _maxRes = max;

        // Then compute the percentage of the min/max stress
        double minMaxRange = max - min;
        // governing is the percentage value
        max = (min + minMaxRange * _renderLimits.UpperLimit / 100.0);
        min = (min + minMaxRange * _renderLimits.LowerLimit / 100.0);
      }
      else
      {
        // Absolute limits are given in display units, so they are divided back by Factor into
        // result units.
        max = _renderLimits.UpperLimit / Factor;
        min = _renderLimits.LowerLimit / Factor;
      }

      // add a small correction to the upper and lower stress-range bounds
      max += 1e-13 * Math.Abs(max);
      min -= 1e-13 * Math.Abs(min);

      ColoredNumberRange
          = new ColorRange(min, max, CenterColorRangeOnZero,
              ColorRange.Colors(_model, ColorSchemeName), 100);

      var limits = ColoredNumberRange.IntervalLimits(_nIntervals);
      Colors = ColoredNumberRange.IntervalColors(_nIntervals);

      // The first tag is the header, then one tag per interval limit, scaled back by Factor, and
      // finally an empty tag.
      Tags = new List<string>(Colors.Count) { Header };

      foreach (double limit in limits)
      {
        Tags.Add(string.Empty + string.Format(_numberFmt, limit * Factor));
      }
      Tags.Add(string.Empty);
    }
  }
}
