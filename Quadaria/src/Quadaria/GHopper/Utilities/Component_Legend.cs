/*
 * Draws a colour-and-tag legend in Rhino viewports through a LegendConduit that this component
 * owns and configures. A solution loads the lists and display settings into the conduit and
 * switches it on only for valid input on a visible, unlocked component. Document events, object
 * events and warnings switch it off or on again. Position, justification and the header option are
 * chosen from the context menu and saved with the document, so Read and Write must use the same
 * keys.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

namespace Quadaria.GHopper.Utilities
{
  public class Component_Legend : GH_Component
  {
    ToolStripMenuItem positionMenu;
    ToolStripMenuItem justificationMenu;
    /// <summary>
    /// Created in the constructor so that Read can configure it before the component is placed. It
    /// is set to null while the component is out of a document.
    /// </summary>
    LegendConduit legend;

    public override Guid ComponentGuid => new Guid("4743A096-B0D1-4D0F-8B47-054ECFEB35ED");
    public override GH_Exposure Exposure => GH_Exposure.primary;
    public override bool IsPreviewCapable => true;
    protected override System.Drawing.Bitmap Icon => Properties.Resources.Legend;

    public Component_Legend()
      : base("Legend (Quadaria3D)", "Legend",
      "Display a legend in the viewport.",
      CategoryName.name(), 
      SubCategoryName.utilities())
    {
      this.legend = new LegendConduit();

    }
    public override void DocumentContextChanged(GH_Document document, GH_DocumentContext context)
    {
      // Loaded and Unloaded restore the visibility rule; every other context switches drawing off.
      if (context == GH_DocumentContext.Unloaded || context == GH_DocumentContext.Loaded)
      {
        legend.Enabled = !this.Hidden && !this.Locked;
      }
      else
      {
        legend.Enabled = false;
      }
      base.DocumentContextChanged(document, context);
    }

    public override void AddedToDocument(GH_Document document)
    {
      // Rebuilds the conduit when the component returns after RemovedFromDocument dropped it.
      if (legend == null)
        legend = new LegendConduit();
      legend.Enabled = true;
      ObjectChanged += OnObjectChanged;
    }

    public override void RemovedFromDocument(GH_Document document)
    {
      // Drawing is switched off before the reference is dropped, so the conduit stops drawing.
      legend.Enabled = false;
      // The conduit is dropped here until the instance is added to a document again.
      legend = null;
      ObjectChanged -= OnObjectChanged;
      base.RemovedFromDocument(document);
    }

    public override bool Read(GH_IO.Serialization.GH_IReader reader)
    {
      if (!base.Read(reader))
        return false;

      // A key that is absent leaves the conduit's current setting in place.
      int position = 0;
      if (reader.TryGetInt32("Legend_Position", ref position))
      {
        legend.ScreenPosition = (LegendConduit.Position)position;
      }

      int justification = 0;
      if (reader.TryGetInt32("Legend_Justification", ref justification))
      {
        legend.ScreenJustification = (LegendConduit.Justification)justification;
      }

      bool header = false;
      if (reader.TryGetBoolean("Legend_HasHeader", ref header))
      {
        legend.HasHeader = header;
      }

      return true;
    }

    public override bool Write(GH_IO.Serialization.GH_IWriter writer)
    {
      // Enums are stored as their integer values, so reordering Position or Justification members
      // would change how saved files are read.
      writer.SetInt32("Legend_Position", (int)legend.ScreenPosition);
      writer.SetInt32("Legend_Justification", (int)legend.ScreenJustification);
      writer.SetBoolean("Legend_HasHeader", legend.HasHeader);
      return base.Write(writer);
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);

      positionMenu = Menu_AppendItem(menu, "Position");

      // The menu is rebuilt each time it opens, and its check marks mirror the conduit's current
      // settings.
      foreach (LegendConduit.Position position in Enum.GetValues(typeof(LegendConduit.Position)).Cast<LegendConduit.Position>())
      {
        var menuitem = new ToolStripMenuItem()
        {
          DisplayStyle = ToolStripItemDisplayStyle.Text,
          Text = position.ToString(),
          Checked = legend.ScreenPosition == position
        };
        menuitem.MouseDown += Menu_PositionChanged;
        positionMenu.DropDownItems.Add(menuitem);
      }

      justificationMenu = Menu_AppendItem(menu, "Justification");

      foreach (LegendConduit.Justification justification in Enum.GetValues(typeof(LegendConduit.Justification)).Cast<LegendConduit.Justification>())
      {
        var menuitem = new ToolStripMenuItem()
        {
          DisplayStyle = ToolStripItemDisplayStyle.Text,
          Text = justification.ToString().Replace("_", "/"),
          Checked = legend.ScreenJustification == justification
        };
        menuitem.MouseDown += Menu_AlignmentChanged;
        justificationMenu.DropDownItems.Add(menuitem);
      }

      Menu_AppendSeparator(menu);

      Menu_AppendItem(menu, "Show header separately", Menu_WithHeader, true, legend.HasHeader);
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddColourParameter("Colors", "C", "Legend colors", GH_ParamAccess.list);
      pManager.AddTextParameter("Tags", "T", "Legend tags", GH_ParamAccess.list);
      pManager.AddNumberParameter("Scale", "S", "Viewport dependent factor for scaling the legend display.", GH_ParamAccess.item, 0.8);
      pManager[2].Optional = true;
      pManager.AddIntegerParameter("Textsize", "TS", "Viewport dependent factor for scaling the legend display.", GH_ParamAccess.item, 30);
      pManager[3].Optional = true;
      pManager.AddTextParameter("Viewport", "VP", "Viewport legend will be drawn in.", GH_ParamAccess.list);
      pManager[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    { }

    protected override void BeforeSolveInstance()
    {
      base.BeforeSolveInstance();
      // Any warning or error present at this point hides the legend until a solution enables it
      // again.
      if (RuntimeMessageLevel >= GH_RuntimeMessageLevel.Warning)
      {
        legend.Enabled = false;
      }
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Only the first iteration is used, so with several branches of input a single legend shows
      // the first data.
      if (DA.Iteration > 0)
        return;

      int i = 0;

      List<System.Drawing.Color?> colors = new List<System.Drawing.Color?>();
      DA.GetDataList(i++, colors);
      List<string> tags = new List<string>();
      DA.GetDataList(i++, tags);
      // Scale and text size start from the conduit's current values, which remain if the read
      // fails.
      double scale = legend.Scale;
      DA.GetData(i++, ref scale);
      int textsize = legend.TextSize;
      DA.GetData(i++, ref textsize);

      List<string> viewports = new List<string>();
      // Viewport names are passed on when given; otherwise the conduit's viewport list is cleared.
      if (DA.GetDataList(i++, viewports))
      {
        legend.SetViewports(viewports);
      }
      else
      {
        legend.ClearViewports();
      }

      // A scale of 0, an empty tag list or a single null colour leaves the legend switched off,
      // though the settings below are still stored in the conduit.
      legend.Enabled = ValidateInputs(colors, tags, scale, textsize) && !Hidden && !Locked;
      legend.Scale = scale;
      legend.TextSize = textsize;
      // A null colour among several falls back to an empty colour.
      legend.SetContent(tags, colors.Select(c => c.GetValueOrDefault()));
    }

    void Menu_AlignmentChanged(object sender, MouseEventArgs e)
    {
      // The sender's text is the displayed menu label, so this parse works only because slashes
      // are mapped back to the underscores of the member names.
      var item = Enum.Parse(typeof(LegendConduit.Justification), sender.ToString().Replace("/", "_"));
      legend.ScreenJustification = (LegendConduit.Justification)item;
    }

    void Menu_PositionChanged(object sender, MouseEventArgs e)
    {
      var item = Enum.Parse(typeof(LegendConduit.Position), sender.ToString());
      legend.ScreenPosition = (LegendConduit.Position)item;
    }

    void Menu_WithHeader(object sender, EventArgs e)
    {
      var item = sender as ToolStripMenuItem;
      // The check mark is toggled by hand, and its new state becomes the header setting.
      item.Checked = !item.Checked;
      legend.HasHeader = item.Checked;
    }

    private void OnObjectChanged(IGH_DocumentObject sender, GH_ObjectChangedEventArgs e)
    {
      switch (e.Type)
      {
        case GH_ObjectEventType.Enabled:
        case GH_ObjectEventType.Preview:
          // Enabling, disabling or toggling preview re-evaluates visibility: a hidden or locked
          // component hides the legend, otherwise it is shown again.
          if (Hidden || Locked)
          {
            legend.Enabled = false;
            return;
          }
          legend.Enabled = true;
          break;
        default:
          break;
      }
    }

    private bool ValidateInputs(List<System.Drawing.Color?> colors, List<string> tags, double scale, double textsize)
    {
      if (!CheckList(colors)) return false;
      if (!CheckList(tags)) return false;
      // Scale must be positive, while a text size of 0 passes.
      if (scale <= 0) return false;
      if (textsize < 0) return false;
      return true;
    }

    bool CheckList<T>(List<T> list)
    {
      if (list == null || list.Count == 0) return false;
      // A list holding one null item counts as empty; a longer list passes even if some of its
      // items are null.
      if (list.Count == 1 && list[0] == null) return false;
      return true;
    }
  }
}
