/*
 * Holds the display settings that both shell-section renderers read: which results to draw, how
 * far to scale them, their colours, the text style and whether to draw smoothly. The two derived
 * classes fill these for displacement and force results. They key every dictionary by the same set
 * of results and read colours from the INI configuration.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Quadaria.Utilities;
using Point = System.Drawing.Point;

namespace Quadaria.Results.ShellSection
{
  public abstract partial class ShellSectionRendererInfo
  {
    public bool DisplayMesh {get; set;}
    public bool DisplayText { get; set; }
    public bool DisplaySmooth { get; set; }
    public bool DisplayAxes { get; set; }
    public double ScaleAxes { get; set; }
    public Color TextColor { get; set; }
    public string TextFormat { get; set; }
    public int TextHeight { get; set; }

    /// <summary>
    /// Renderers loop over these keys and look up ScaleResults, ColorPos and ColorNeg with them, so
    /// each of those must hold every key.
    /// </summary>
    public Dictionary<ShellSecResult, bool> DisplayResults { get; set; }
    public Dictionary<ShellSecResult, double> ScaleResults { get; set; }
    /// <summary>
    /// When DisplaySmooth is on, Element averages per-segment values at shared points and Vertex
    /// uses per-point values.
    /// </summary>
    public ShellSectionBaseObject BaseMeshObject { get; set; }
    public string LcName { get; set; }
    /// <summary>
    /// Colour for values above zero; ColorNeg is used for zero and below.
    /// </summary>
    public Dictionary<ShellSecResult, Color> ColorPos { get; set; }
    public Dictionary<ShellSecResult, Color> ColorNeg { get; set; }
  }

  public class ShellSectionRendererInfoDisplacement : ShellSectionRendererInfo
  {
    /// <summary>
    /// Vertex-based and smooth, with every displacement component hidden until switched on.
    /// </summary>
    public ShellSectionRendererInfoDisplacement()
      : base(ShellSectionBaseObject.Vertex)
    {
      DisplayResults = new Dictionary<ShellSecResult, bool>
      {
        {ShellSecResult.X, false },
        {ShellSecResult.Y, false },
        {ShellSecResult.Z, false },
        {ShellSecResult.DispLen, false }
      };

      ScaleResults = new Dictionary<ShellSecResult, double>
      {
        {ShellSecResult.X, DisplScale },
        {ShellSecResult.Y, DisplScale },
        {ShellSecResult.Z, DisplScale },
        {ShellSecResult.DispLen, DisplScale }
      };
      var ini = IniConfigData.IniConfig;
      // Keys are built from the enum name, for example shellsec_pos_X, with light blue and light
      // salmon passed as the defaults.
      ColorPos = DisplayResults.Keys.ToDictionary(k => k,
        k => ini.Color($"shellsec_pos_{k}", Color.LightBlue));
      ColorNeg = DisplayResults.Keys.ToDictionary(k => k,
        k => ini.Color($"shellsec_neg_{k}", Color.LightSalmon));
      DisplaySmooth = true;
    }

    /// <summary>
    /// One scale shared by all displacement components.
    /// </summary>
    public static double DisplScale { get; } = 1;
  }

  public class ShellSectionRendererInfoForce : ShellSectionRendererInfo
  {
    /// <summary>
    /// Element-based, with only M_nn shown by default.
    /// </summary>
    public ShellSectionRendererInfoForce()
      : base(ShellSectionBaseObject.Element)
    {
      DisplayResults = new Dictionary<ShellSecResult, bool>
      {
        {ShellSecResult.N_tt, false },
        {ShellSecResult.N_nn, false },
        {ShellSecResult.N_tn, false },
        {ShellSecResult.M_tt, false },
        {ShellSecResult.M_nn, true },
        {ShellSecResult.M_tn, false },
        {ShellSecResult.V_t, false },
        {ShellSecResult.V_n, false },
      };

      // Moment results take MomentScale and the rest take ForceScale; both are 1, so an offset
      // equals the value times the metre conversion.
      ScaleResults = new Dictionary<ShellSecResult, double>
      {
        {ShellSecResult.N_tt, ForceScale },
        {ShellSecResult.N_nn, ForceScale },
        {ShellSecResult.N_tn, ForceScale },
        {ShellSecResult.M_tt, MomentScale },
        {ShellSecResult.M_nn, MomentScale },
        {ShellSecResult.M_tn, MomentScale },
        {ShellSecResult.V_t, ForceScale },
        {ShellSecResult.V_n, ForceScale }
      };
      
      var ini = IniConfigData.IniConfig;
      ColorPos = DisplayResults.Keys.ToDictionary(k => k,
        k => ini.Color($"shellsec_pos_{k}", Color.LightBlue));
      ColorNeg = DisplayResults.Keys.ToDictionary(k => k,
        k => ini.Color($"shellsec_neg_{k}", Color.LightSalmon));
    }

    public static double ForceScale { get;  } = 1;
    public static double MomentScale { get; } = 1;
  }
}
