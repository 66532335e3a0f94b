// Stand-in of the visual-scripting host: the canvas and the editor window; they hold the document and draw nothing.
using System;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Kernel;

namespace Grasshopper.GUI.Canvas
{
  public class GH_Canvas
  {
    public delegate void CanvasCreatedEventHandler(GH_Canvas canvas);
    /// <summary>A new canvas becomes the active one and announces itself, as the host's editor does.</summary>
    public GH_Canvas()
    {
      Instances.ActiveCanvas = this;
      Instances.OnCanvasCreated(this);
    }
    public GH_Document Document { get; set; }
    public GH_Viewport Viewport { get; } = new GH_Viewport();
    public void Refresh() { }
    public void Invalidate() { }
  }

  public class GH_Viewport
  {
    public PointF MidPoint { get; set; }
  }
}

namespace Grasshopper.GUI
{
  public class GH_CanvasMouseEvent
  {
    public GH_CanvasMouseEvent(PointF canvasLocation, MouseButtons button) { CanvasLocation = canvasLocation; Button = button; }
    public PointF CanvasLocation { get; }
    public MouseButtons Button { get; }
  }

  /// <summary>The host's main window: only the menu the plug-in adds items to.</summary>
  public class GH_DocumentEditor
  {
    public delegate void AggregateShortcutMenuItemsEventHandler(object sender, GH_MenuShortcutEventArgs e);
    /// <summary>Raised when the editor gathers the items of its shortcut menus.</summary>
    public static event AggregateShortcutMenuItemsEventHandler AggregateShortcutMenuItems;
    public MenuStrip MainMenuStrip { get; } = new MenuStrip();
  }
}
