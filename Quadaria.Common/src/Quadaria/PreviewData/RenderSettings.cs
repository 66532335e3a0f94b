/*
 * Takes a snapshot of annotation styling from IniConfig, with one configuration key per setting.
 * The constructor assigns every field once, and the fields hold ints, strings, bools and Color
 * structs, so later configuration changes do not reach an instance that already exists. Each
 * annotation kind (node, element ID, cross-section, material, NII and cross-section force) gets a
 * text height, an offset and a color, and some also get a number format.
 */
using System.Drawing;

using static Quadaria.Utilities.IniConfigData;

namespace Quadaria.PreviewData
{
  /// <summary>
  /// This class packs various setting parameters for rendering node annotations like ID, displacements and 
  /// reaction forces. A point is set by specifying an offset and a height for the scale of the text and a color. 
  /// </summary>
  public sealed class RenderSettings
  {
    /// <summary>
    /// Read from its own annotation_offset key, separate from the per-kind text offset fields
    /// below.
    /// </summary>
    public int Annotation_offset;

    public string Reaction_number_fmt;
    public string Load_number_fmt;

    public int Node_text_height;
    public int Node_text_offset;
    public Color Node_text_color;

    public int ElemID_text_height;
    public int ElemID_text_offset;
    public Color ElemID_text_color;

    public int Crosec_text_height;
    public int Crosec_text_offset;
    public Color Crosec_text_color;

    public int Material_text_height;
    public int Material_text_offset;
    public Color Material_txt_color;

    public int NII_text_height;
    public int NII_text_offset;
    public Color NII_text_color;
    /// <summary>
    /// Unlike the other format fields, its default is a composite format string with two
    /// placeholders: {0:f} for the value and {1} for a second argument.
    /// </summary>
    public string NII_text_number_fmt;

    public int Crosec_force_text_height;
    public int Crosec_force_text_offset;
    public Color Crosec_force_text_color;
    public string Crosec_force_number_fmt;

    public bool Coordinate_system_with_lines;

    /// <summary>
    /// Unlike the text colors, all five joint colors are read with an explicit Color argument
    /// passed alongside the key.
    /// </summary>
    public Color Truss_joint_color  ;
    public Color Spring_joint_color  ;
    public Color Beam_translation_joint_color  ;
    public Color Beam_rotation_joint_color  ;
    public Color Line_joint_color ;

    /// <summary>
    /// The cross-section, material and NII text offsets are read with -20 as the argument, while
    /// the node, element ID and cross-section force offsets use 20.
    /// </summary>
    public RenderSettings()
    {
      // Distance between a node and a node annotations in pixel.
      Annotation_offset = IniConfig["annotation_offset"].Like(20);

      // the format for the 3 displacements and 6 reactions, f = float at least 1 digit
      Reaction_number_fmt = IniConfig["reaction_number_fmt"].AsFormat("f");
      Load_number_fmt = IniConfig["load_number_fmt"].AsFormat("f");

      Node_text_height = IniConfig["node_text_height"].Like(20);
      Node_text_offset = IniConfig["node_text_offset"].Like(20);
      Node_text_color = IniConfig.Color("node_text");

      ElemID_text_height = IniConfig["elemID_text_height"].Like(20);
      ElemID_text_offset = IniConfig["elemID_text_offset"].Like(20);
      ElemID_text_color = IniConfig.Color("elemID_text");

      Crosec_text_height = IniConfig["crosec_text_height"].Like(20);
      Crosec_text_offset = IniConfig["crosec_text_offset"].Like(-20);
      Crosec_text_color = IniConfig.Color("crosec_text");

      Material_text_height = IniConfig["material_text_height"].Like(20);
      Material_text_offset = IniConfig["material_text_offset"].Like(-20);
      Material_txt_color = IniConfig.Color("material_text");

      NII_text_height = IniConfig["NII_text_height"].Like(20);
      NII_text_offset = IniConfig["NII_text_offset"].Like(-20);
      NII_text_color = IniConfig.Color("NII_text");
      NII_text_number_fmt = IniConfig["NII_number_fmt"].AsFormat("NII={0:f} {1}");

      Crosec_force_text_height = IniConfig["crosec_force_text_height"].Like(20);
      Crosec_force_text_offset = IniConfig["crosec_force_text_offset"].Like(20);
      Crosec_force_text_color = IniConfig.Color("crosec_force_text");
      Crosec_force_number_fmt = IniConfig["crosec_force_number_fmt"].AsFormat("f");

      Coordinate_system_with_lines = IniConfig["Coordinate_System_With_Lines"].Like(true);

      Truss_joint_color = IniConfig.Color("truss_joint",Color.DarkOrange);
      Spring_joint_color = IniConfig.Color("spring_joint", Color.DarkGreen);
      Beam_translation_joint_color = IniConfig.Color("beam_translation_joint", Color.HotPink);
      Beam_rotation_joint_color = IniConfig.Color("beam_rotation_joint", Color.LightGoldenrodYellow);
      Line_joint_color = IniConfig.Color("line_joint", Color.DarkOrchid);
      // Keeps the configured red, green and blue values but forces alpha to 120 of 255, about 47 %
      // opacity, so any alpha from the configuration is discarded. For example, a configured (255,
      // 153, 50, 204) becomes (120, 153, 50, 204).
      Line_joint_color = Color.FromArgb(120, Line_joint_color.R, Line_joint_color.G, Line_joint_color.B);
    }
  }
}
