/*
 * Shows a colour-and-tag legend in the Rhino viewport through a LegendConduit that the component
 * holds while it is in a document. SolveInstance checks the colour, tag and scale inputs. When
 * they pass, it hands them to the conduit, and otherwise it clears and disables it. The conduit's
 * Enabled flag follows the component's Hidden and Locked state from document context changes,
 * ObjectChanged events and each solution. Position, justification and header settings live on the
 * conduit and change through the context menu. Write stores them with the document and Read
 * restores them under the same keys.
 */
using Grasshopper;
using Grasshopper.GUI.Base;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Rhino;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using static Rhino.RhinoMath;

namespace Quadaria.GHopper.Utilities.Deprecated
{
    public class Component_Legend_0_OBSOLETE : GH_Component
    {
        private ToolStripMenuItem positionMenu;
        private ToolStripMenuItem justificationMenu;
        /// <summary>
        /// Created in the constructor so Read can restore settings before the component is placed;
        /// RemovedFromDocument drops it and AddedToDocument creates a new one if needed.
        /// </summary>
        private LegendConduit legend;

        #region Constructors
        public override Guid ComponentGuid
        {
            get { return new Guid("AE95A164-5A4C-415D-BE09-39D82E7733B3"); }
        }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        public override bool IsPreviewCapable { get { return true; } }
        protected override Bitmap Icon { get { return Properties.Resources.Legend; } }

        public Component_Legend_0_OBSOLETE()
          : base("Legend (Quadaria3d)", "Legend", "Display a legend in the viewport.", CategoryName.name(), SubCategoryName.utilities())
        {
            legend = new LegendConduit();
        }
        public override void DocumentContextChanged(GH_Document document, GH_DocumentContext context)
        {
            // The legend shows only in an opened or loaded document, and then only when the
            // component is neither hidden nor locked; any other context turns the conduit off.
            if (context == GH_DocumentContext.Open || context == GH_DocumentContext.Loaded)
            {
                legend.Enabled = !Hidden && !Locked;
            }
            else
            {
                legend.Enabled = false;
            }
            base.DocumentContextChanged(document, context);
        }
        public override void AddedToDocument(GH_Document document)
        {
            if (legend == null)
                legend = new LegendConduit();
            // Turns the conduit on whatever the inputs are; the next SolveInstance works out
            // Enabled again from validation and Hidden/Locked.
            legend.Enabled = true;
            ObjectChanged += OnObjectChanged;
        }
        public override void RemovedFromDocument(GH_Document document)
        {
            // After this the field is null until the instance is added to a document again.
            legend.Enabled = false;
            legend = null;
            ObjectChanged -= OnObjectChanged;
            base.RemovedFromDocument(document);
        }
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            if (!base.Read(reader))
                return false;

            // Each key is optional, so a missing key leaves the conduit's current value in place.
            // The enums are stored as ints, so this cast relies on the same numbering Write used.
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
            writer.SetInt32("Legend_Position", (int)legend.ScreenPosition);
            writer.SetInt32("Legend_Justification", (int)legend.ScreenJustification);
            writer.SetBoolean("Legend_HasHeader", legend.HasHeader);
            return base.Write(writer);
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);

            // Position Menu
            positionMenu = Menu_AppendItem(menu, "Position");
            // One item per enum member, labelled with its name, and the item for the current
            // setting is ticked; Menu_PositionChanged parses that label back, so the text must
            // equal the member name.
            foreach (LegendConduit.Position position in Enum.GetValues(typeof(LegendConduit.Position)).Cast<LegendConduit.Position>())
            {
                ToolStripMenuItem item = new ToolStripMenuItem()
                {
                    DisplayStyle = ToolStripItemDisplayStyle.Text,
                    Text = position.ToString(),
                    Checked = legend.ScreenPosition == position
                };
                item.MouseDown += Menu_PositionChanged; ;
                positionMenu.DropDownItems.Add(item);
            }
            // Justification Menu
            justificationMenu = Menu_AppendItem(menu, "Justification");
            // Underscores in member names are shown as slashes and Menu_AlignmentChanged swaps
            // them back before parsing, so a member A_B shows as "A/B" and parses back to A_B.
            foreach (LegendConduit.Justification justification in Enum.GetValues(typeof(LegendConduit.Justification)).Cast<LegendConduit.Justification>())
            {
                ToolStripMenuItem item = new ToolStripMenuItem()
                {
                    DisplayStyle = ToolStripItemDisplayStyle.Text,
                    Text = justification.ToString().Replace("_", "/"),
                    Checked = legend.ScreenJustification == justification
                };
                item.MouseDown += Menu_AlignmentChanged; ;
                justificationMenu.DropDownItems.Add(item);
            }

            Menu_AppendSeparator(menu);
            // Menu_WithHeader flips the tick itself and then copies it to the conduit.
            Menu_AppendItem(menu, "Show header separately", Menu_WithHeader, true, legend.HasHeader);

        }

        #region registration
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddColourParameter("Colors", "C", "Legend colors", GH_ParamAccess.list);
            pManager.AddTextParameter("Tags", "T", "Legend tags", GH_ParamAccess.list);
            pManager.AddNumberParameter("Scale", "S", "Viewport dependent factor for scaling the legend display.", GH_ParamAccess.item, 0.8);
            // Index 2 is Scale, which falls back to 0.8 when left unconnected.
            pManager[2].Optional = true;

            pManager.AddTextParameter("Viewport", "VP", "Viewport legend will be drawn in.", GH_ParamAccess.list);
            // Index 3 is Viewport; when it gives no data, SolveInstance clears the conduit's
            // viewport list.
            pManager[3].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
        }
        #endregion

        #region execution
        protected override void SolveInstance(IGH_DataAccess DA)
        {

            // Only the first iteration is used, so each solution draws one legend even when the
            // inputs would cause several iterations.
            if (DA.Iteration > 0)
                return;

            int index = 0;
            List<Color?> colors = new List<Color?>();
            DA.GetDataList(index++, colors);
            List<string> tags = new List<string>();
            DA.GetDataList(index++, tags);
            // Starts from the conduit's current scale, and a connected or default Scale value
            // replaces it.
            double scale = legend.Scale;
            DA.GetData(index++, ref scale);
            // Text size has no input, so the conduit's own value goes through validation and is
            // written back unchanged.
            int textsize = legend.TextSize;

            List<string> viewports = new List<string>();
            if (DA.GetDataList(index++, viewports))
            {
                legend.SetViewports(viewports);
            }
            else
            {
                legend.ClearViewports();
            }

            // A failed check or a hidden or locked component turns the legend off and clears its
            // content, so old tags are not left on screen.
            legend.Enabled = ValidateInputs(colors, tags, scale, textsize) && !Hidden && !Locked;
            if (!legend.Enabled)
            {
                legend.Clear();
                return;
            }

            legend.Scale = scale;
            legend.TextSize = textsize;
            // CheckList has rejected empty lists and a single null entry. A null colour among
            // several falls back to an empty colour.
            legend.SetContent(tags, colors.Select(c => c.GetValueOrDefault()));
        }
        private void Menu_AlignmentChanged(object sender, MouseEventArgs e)
        {
            // ToolStripMenuItem.ToString returns the item's Text, so "A/B" becomes "A_B" before
            // Enum.Parse; the ticks are rebuilt from the conduit the next time the menu opens.
            LegendConduit.Justification so = (LegendConduit.Justification)Enum.Parse(typeof(LegendConduit.Justification), sender.ToString().Replace("/", "_"));
            legend.ScreenJustification = so;
        }

        private void Menu_PositionChanged(object sender, MouseEventArgs e)
        {
            LegendConduit.Position po = (LegendConduit.Position)Enum.Parse(typeof(LegendConduit.Position), sender.ToString());
            legend.ScreenPosition = po;
        }

        private void Menu_WithHeader(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            item.Checked = !item.Checked;
            bool withHeader = item.Checked;
            legend.HasHeader = withHeader;
        }

        /// <summary>
        /// Only Enabled and Preview change types are handled, and other types leave the conduit
        /// alone. This handler turns the legend on for any visible, unlocked component without
        /// checking the inputs again.
        /// </summary>
        private void OnObjectChanged(IGH_DocumentObject sender, GH_ObjectChangedEventArgs e)
        {
            switch (e.Type)
            {
                case GH_ObjectEventType.Enabled:
                case GH_ObjectEventType.Preview:
                    if (Hidden || Locked)
                    {
                        legend.Enabled = false;
                    }
                    else
                    {
                        legend.Enabled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// For example, scale 0 fails and text size 0 passes, and tags ["a"] with colours [null]
        /// fail because a single null entry is rejected.
        /// </summary>
        private bool ValidateInputs(List<Color?> colors, List<string> tags, double scale, double textsize)
        {
            if (!CheckList(colors))
                return false;

            if (!CheckList(tags))
                return false;

            if (scale <= 0.0)
                return false;

            if (textsize < 0.0)
                return false;

            return true;
        }

        /// <summary>
        /// Rejects null, empty, and a list whose only entry is null; a list such as [null, x]
        /// passes.
        /// </summary>
        private bool CheckList<T>(List<T> list)
        {
            if (list == null || list.Count == 0)
                return false;

            if (list.Count == 1 && list[0] == null)
                return false;

            return true;
        }
        #endregion
        #endregion
    }
}
