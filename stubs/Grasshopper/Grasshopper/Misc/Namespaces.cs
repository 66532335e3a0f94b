// Stand-in of the visual-scripting host: small types of namespaces the plug-ins import (palettes, ribbon, hints...).
using System;
using System.Windows.Forms;

namespace Grasshopper.GUI.Canvas
{
  public enum GH_Palette { Normal, Hidden, Locked, Warning, Error, Black, White, Grey, Pink, Blue, Brown, Transparent }

  public class GH_PaletteStyle
  {
    public GH_PaletteStyle(System.Drawing.Color fill, System.Drawing.Color edge, System.Drawing.Color text) { Fill = fill; Edge = edge; Text = text; }
    public System.Drawing.Color Fill { get; set; }
    public System.Drawing.Color Edge { get; set; }
    public System.Drawing.Color Text { get; set; }
  }
}

namespace Grasshopper.GUI
{
  public class GH_MenuShortcutEventArgs : EventArgs
  {
    public GH_MenuShortcutEventArgs(ToolStrip menu) { Menu = menu; }
    public ToolStrip Menu { get; }
    public void AppendItem(ToolStripItem item) => Menu?.Items.Add(item);
  }
}

namespace Grasshopper.GUI.Ribbon
{
  /// <summary>The host's component toolbar; repopulating it does nothing here.</summary>
  public class GH_Ribbon
  {
    public void PopulateRibbon() { }
  }
}

namespace Grasshopper.GUI.Base
{
  /// <summary>Base of the host's custom controls.</summary>
  public abstract class GH_BaseControl : Control { }
}

namespace Grasshopper.Kernel.Parameters.Hints
{
  /// <summary>A hint for the type a script input converts to.</summary>
  public interface IGH_TypeHint
  {
    Guid HintID { get; }
    string TypeName { get; }
    bool Cast(object data, out object target);
  }
}

namespace Grasshopper.Kernel.Structs
{
  /// <summary>A point on the canvas a wire connects to.</summary>
  public struct GH_WireGrip
  {
    public System.Drawing.PointF Location;
  }
}

namespace Grasshopper.Kernel.Expressions
{
  /// <summary>Evaluates a text expression (numbers only).</summary>
  public class GH_ExpressionParser
  {
    public object Evaluate(string expression) => double.Parse(expression, System.Globalization.CultureInfo.InvariantCulture);
  }
}

namespace Grasshopper.Kernel.Exceptions
{
  public class GH_SolutionException : Exception
  {
    public GH_SolutionException(string message) : base(message) { }
  }
}

namespace Grasshopper.Kernel.Widgets
{
  /// <summary>A widget drawn on the canvas.</summary>
  public interface IGH_Widget
  {
    string Name { get; }
    bool Visible { get; set; }
  }
}

namespace Grasshopper.Kernel.Types.Transforms
{
  /// <summary>One step of a transformation a transform goo is built from.</summary>
  public interface ITransform
  {
    Rhino.Geometry.Transform ToMatrix();
  }
}

namespace Grasshopper.Documentation
{
  /// <summary>Help text of a component.</summary>
  public class GH_ComponentDocumentation
  {
    public string Summary { get; set; }
  }
}

namespace Grasshopper.Files
{
  /// <summary>A file on disk the host tracks.</summary>
  public class GH_File
  {
    public GH_File(string path) { FilePath = path; }
    public string FilePath { get; }
  }
}
