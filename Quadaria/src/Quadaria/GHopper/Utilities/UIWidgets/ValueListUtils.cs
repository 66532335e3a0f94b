using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    public static class ValueListUtils
    {
        /// <summary>
        /// The initial width of a GH_ValueList endpoint (without expanded items).
        /// </summary>
        private static float initialWidth = 0;

        /// <summary>
        /// X-offset of the value list. It should be sufficient to cover the scroll bar width.
        /// </summary>
        private static float xOffset = 30;

        /// <summary>
        /// Provided the values in the ValueList source endpoint are identical to <paramref name="names"/>,
        /// the Value List endpoint will be updated with working values and display names provided through <paramref name="names"/>.
        /// </summary>
        /// <param name="component"> The component, on which the input with index <paramref name="input_ind"/> is installed. </param>
        /// <param name="input_ind"> Index of the surace to truss component input, which gets a custom ValueList. </param>
        /// <param name="names"> Item names and user strings. </param>
        public static void updateValueLists(GH_Component component, int input_ind, List<string> names, List<int> values = null, GH_ValueListMode list_mode = GH_ValueListMode.DropDown)
        {
            // A null or empty name list leaves every attached list untouched instead of clearing
            // it.
            if (names == null || names.Count == 0)
                return;

            foreach (var source in component.Params.Input[input_ind].Sources)
            {
                if (!(source is GH_ValueList widget_source))
                    continue;

                float scale = WidgetServer.getScalingFactor();
                // This is the pivot X that ExpandValueList gives a new list. initialWidth is
                // static and holds the width from the last expansion, or 0 before any.
                float x = component.Attributes.DocObject.Attributes.Bounds.Left - initialWidth - xOffset / scale;
                // Exact float match, so only lists still at their created position are re-aligned;
                // lists the user moved stay put.
                if (widget_source.Attributes.Pivot.X == x)
                {
                    // Right-aligns the list to its current width, e.g. left 500, width 120, offset
                    // 30 at scale 1 gives 350.
                    float halign_x = component.Attributes.DocObject.Attributes.Bounds.Left
                        - widget_source.Attributes.Bounds.Width - xOffset / scale;
                    widget_source.Attributes.Pivot = new PointF(halign_x, widget_source.Attributes.Pivot.Y);
                }

                // Unchanged names skip the rebuild and the solution expiry, though alignment above
                // still runs.
                if (names.SequenceEqual(widget_source.ListItems.Select(item => item.Name)))
                    continue;

                var selected_items = widget_source.SelectedItems.Select(item => item.Name);

                widget_source.ListItems.Clear();
                int i = 0;
                // Without matching values, each item's expression is its index, e.g. names [a, b,
                // c] give "0", "1", "2".
                if (values == null || values.Count != names.Count)
                    foreach (var s in names)
                        widget_source.ListItems.Add(new GH_ValueListItem(s, (i++).ToString()));
                else
                    foreach (var s in names)
                        widget_source.ListItems.Add(new GH_ValueListItem(s, values[i++].ToString()));

                // Selection is restored by name, and names no longer offered drop out.
                foreach (var s in selected_items)
                {
                    int ind = names.IndexOf(s);
                    if (ind != -1)
                        widget_source.ToggleItem(ind);
                }

                widget_source.ListMode = list_mode;
                // Expiring the list makes the connected input recompute with the new items.
                widget_source.ExpireSolution(true);
            }
        }

        /// <summary>
        /// Creates a ValueList target endpoint, puts it near left of the specified SurfaceToTruss widget input
        /// and explodes it with items from <paramref name="names"/>.
        /// </summary>
        /// <param name="component"> The component, on which the input with index <paramref name="inputInd"/> is installed. </param>
        /// <param name="inputInd"> Widget input to explode. </param>
        /// <param name="names"> Item names and user strings. </param>
        public static void ExpandValueList(GH_Component component, int inputInd, GH_ValueListMode listMode, List<string> names = null)
        {
            var valueList = new GH_ValueList();
            valueList.CreateAttributes();
            valueList.ListMode = listMode;
            valueList.ListItems.Clear();

            if (names != null)
            {
                int i = 0;
                foreach (var s in names)
                {
                    valueList.ListItems.Add(new GH_ValueListItem(s, i.ToString()));
                    i++;
                }
            }

            float scale = WidgetServer.getScalingFactor();

            // compute position

            int nInd = component.Params.Input[inputInd].SourceCount;
            valueList.Attributes.Pivot = new PointF(-42, -42);
            // The width is recorded before final placement so updateValueLists can recognise lists
            // still at this spot.
            initialWidth = valueList.Attributes.Bounds.Width;
            float x = component.Attributes.DocObject.Attributes.Bounds.Left - initialWidth - xOffset / scale;
            // Each existing source pushes the new list 30 units lower, e.g. two sources at scale 1
            // add 60.
            float y = (float)component.Params.Input[inputInd].Attributes.Bounds.Y + nInd * 30 / scale;
            valueList.Attributes.Pivot = new PointF(x, y);

            var doc = component.OnPingDocument();
            // Without a document, the list is neither added nor connected.
            if (doc == null) return;
            doc.AddObject(valueList, false, int.MaxValue);

            // connect
            component.Params.Input[inputInd].AddSource(valueList);
        }
    }
}
