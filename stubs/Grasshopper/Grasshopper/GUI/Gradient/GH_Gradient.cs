// Stand-in of the visual-scripting host: colour gradients (linear interpolation between colour stops) and their menu item.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Grasshopper.GUI.Gradient
{
  public class GH_Gradient
  {
    readonly List<(double t, Color c)> grips = new List<(double, Color)>();
    public GH_Gradient() { }
    public GH_Gradient(IEnumerable<double> parameters, IEnumerable<Color> colours)
    {
      grips.AddRange(parameters.Zip(colours, (t, c) => (t, c)).OrderBy(g => g.t));
    }
    /// <summary>The colour at t, mixed linearly between the two stops around it.</summary>
    public Color ColourAt(double t)
    {
      if (grips.Count == 0) return Color.Black;
      if (t <= grips[0].t) return grips[0].c;
      if (t >= grips[grips.Count - 1].t) return grips[grips.Count - 1].c;
      int i = grips.FindIndex(g => g.t >= t);
      var (t0, c0) = grips[i - 1]; var (t1, c1) = grips[i];
      double f = t1 == t0 ? 0 : (t - t0) / (t1 - t0);
      int Mix(int a, int b) => (int)Math.Round(a + (b - a) * f);
      return Color.FromArgb(Mix(c0.A, c1.A), Mix(c0.R, c1.R), Mix(c0.G, c1.G), Mix(c0.B, c1.B));
    }
  }

  public static class GH_GradientControl
  {
    public static List<GH_Gradient> GradientPresets => new List<GH_Gradient>
    {
      new GH_Gradient(new[] { 0.0, 0.5, 1.0 }, new[] { Color.Blue, Color.White, Color.Red }),
      new GH_Gradient(new[] { 0.0, 0.25, 0.5, 0.75, 1.0 }, new[] { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red }),
      new GH_Gradient(new[] { 0.0, 1.0 }, new[] { Color.Black, Color.White }),
    };
  }

  public class GH_GradientMenuItem : ToolStripMenuItem
  {
    public GH_Gradient Gradient { get; set; }
    public int Index { get; set; }
  }
}
