/*
 * Draws a colour legend in the foreground of Rhino viewports. SetContent supplies the tags and
 * colours, and SetViewports can limit which viewports show it. On each foreground pass,
 * DrawForeground filters by viewport name and calls Draw. Draw gets a start corner and a total
 * length from GetPosition, splits the length into equal slots, and steps through them with
 * GetNextBox, drawing each box with its tick and label or the header text. The box width, tick
 * length, text offset and default text size all scale with Scale, and every property setter
 * triggers a redraw of the active document's views.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Point = System.Drawing.Point;
using System.Linq;

using Rhino;
using Rhino.Display;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities
{
    /// <summary>
    /// Draws a colour legend as a row or column of boxes along one viewport edge. When HasHeader is
    /// set, the first tag is a header and gets no box.
    /// </summary>
    internal class LegendConduit : DisplayConduit
    {
        #region Constants

        /// <summary>
        /// Also the base for the box width and tick length, and the value TextSize treats as "not
        /// set explicitly".
        /// </summary>
        public const int DefaultTextSize = 30;
        /// <summary>
        /// Fraction of the viewport edge the legend spans; it also scales the box width, tick
        /// length and text offset.
        /// </summary>
        public const double DefaultScale = 0.8;
        /// <summary>
        /// Pixel gap kept between the legend and the viewport edges, used both across the edge and
        /// for end justification.
        /// </summary>
        private const int padding = 20;

        #endregion Constants

        #region Enums

        /// <summary>
        /// Placement along the chosen edge: Left_Top means left on a horizontal legend and top on a
        /// vertical one.
        /// </summary>
        public enum Justification
        {
            Left_Top,
            Center,
            Right_Bottom
        }

        /// <summary>
        /// Viewport edge the legend sits on; Top and Bottom lay boxes out horizontally, Left and
        /// Right vertically.
        /// </summary>
        public enum Position
        {
            Top,
            Bottom,
            Left,
            Right
        }

        #endregion Enums

        #region Fields

        private bool header;
        private List<Color> colors = new List<Color>();
        private double scale = DefaultScale;

        /// <summary>
        /// Null means no filter; otherwise names are matched exactly against each viewport's name.
        /// </summary>
        private HashSet<string> targetViewports;

        /// <summary>
        /// Tags and colours share indices, so with a header the first colour pairs with the header
        /// slot and is never drawn.
        /// </summary>
        private List<string> tags = new List<string>();

        private Justification justification = Justification.Right_Bottom;

        private Position screenPosition = Position.Left;

        private int textSize = DefaultTextSize;
        private Color textColor = Color.Black;
        private int lineThickness = 2;

        #endregion Fields

        #region Properties

        public int Count => tags.Count;

        public bool HasHeader
        {
            get => header;
            set
            {
                header = value;
                // With no active document or views the value still changes, but nothing is
                // redrawn.
                RhinoDoc.ActiveDoc?.Views?.Redraw();
            }
        }

        public Justification ScreenJustification
        {
            get => justification;
            set
            {
                justification = value;
                RhinoDoc.ActiveDoc?.Views?.Redraw();
            }
        }

        public Position ScreenPosition
        {
            get => screenPosition;
            set
            {
                screenPosition = value;
                RhinoDoc.ActiveDoc?.Views?.Redraw();
            }
        }

        public double Scale
        {
            get => scale;
            set
            {
                scale = value;
                RhinoDoc.ActiveDoc?.Views?.Redraw();
            }
        }

        public int TextSize
        {
            get
            {
                // A size equal to the default follows Scale, for example 30 * 0.8 = 24. Any other
                // explicit size is used unscaled.
                return textSize != DefaultTextSize ? textSize : (int)(DefaultTextSize * Scale);
            }
            set
            {
                textSize = value;
                RhinoDoc.ActiveDoc?.Views?.Redraw();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Also resets the viewport filter to all viewports, but nothing is drawn until new content
        /// arrives because Count becomes zero; no redraw is requested.
        /// </summary>
        public void Clear()
        {
            colors.Clear();
            tags.Clear();
            ClearViewports();
        }

        public void ClearViewports()
        {
            targetViewports = null;
        }

        public void Draw(DrawEventArgs e)
        {
            // Returning early on an empty legend also avoids dividing by zero when the step is
            // computed.
            if (Count == 0) return;

            // The legend length is split evenly among all tags, header included. For example, a
            // 1000 px side at scale 0.8 gives 800 px, and 800 / 5 tags gives 160 px per box.
            var step = GetPosition(e, out var x, out var y) / Count;

            var container = Rectangle.Empty;

            for (int i = 0; i < tags.Count; i++)
            {
                if (i == 0 && HasHeader)
                {
                    // The header takes a full slot, so the boxes after it start one step further
                    // along.
                    container = GetNextBox(step, ref x, ref y);
                    DrawHeader(container, tags[i], e);
                    continue;
                }

                container = GetNextBox(step, ref x, ref y);

                // Tags without a matching colour are filled white, so the tag and colour lists may
                // differ in length.
                e.Display.Draw2dRectangle(container, textColor, lineThickness, i >= colors.Count ? Color.White : colors[i]);
                DrawAnnotation(container, tags[i], e);
            }
        }

        /// <summary>
        /// Both sequences are copied into new lists, so later changes to the caller's collections
        /// do not alter the legend.
        /// </summary>
        public void SetContent(IEnumerable<string> tags, IEnumerable<Color> colors)
        {
            this.tags = tags.ToList();
            this.colors = colors.ToList();
            RhinoDoc.ActiveDoc?.Views?.Redraw();
        }

        public void SetViewports(IEnumerable<string> viewportNames)
        {
            // Duplicate names collapse into one entry, and no redraw is requested, so the filter
            // takes effect on the next draw.
            targetViewports = viewportNames.ToHashSet();
        }

        /// <summary>
        /// A null viewport set means the legend is drawn in every viewport.
        /// </summary>
        protected override void DrawForeground(DrawEventArgs e)
        {
            if (targetViewports == null)
            {
                Draw(e);
                return;
            }

            if (targetViewports.Contains(e.Viewport.Name))
            {
                Draw(e);
            }
        }

        private void DrawAnnotation(Rectangle box, string text, DrawEventArgs e)
        {
            Point from = Point.Empty;
            Point to = Point.Empty;
            Point2d textLocation = Point2d.Unset;

            var textOffset = GetTextOffset();

            switch (ScreenPosition)
            {
                case Position.Top:
                    // Each tick starts at the box edge that faces the viewport interior, and the
                    // label is placed beyond its end.
                    from = new Point(box.Left, box.Bottom);
                    to = new Point(box.Left, box.Bottom + GetTickOffset());
                    textLocation = new Point2d(to.X, to.Y + textOffset);
                    break;

                case Position.Bottom:
                    // The tick points up from the box, and the label is raised by its measured
                    // height as well as the offset so it sits above the tick.
                    from = new Point(box.Left, box.Top);
                    to = new Point(box.Left, box.Top - GetTickOffset());
                    textLocation = new Point2d(to.X, to.Y - textOffset - Math.Abs(MeasureText(text, e).Height));
                    break;

                case Position.Left:
                    // Ticks sit on a box boundary rather than its centre, so each label marks
                    // where its box begins.
                    from = new Point(box.Right, box.Top);
                    to = new Point(box.Right + GetTickOffset(), box.Top);
                    textLocation = new Point2d(to.X + textOffset, to.Y);
                    break;

                case Position.Right:
                    // The label is moved left by its measured width so it ends just before the
                    // tick.
                    from = new Point(box.Left, box.Top);
                    to = new Point(box.Left - GetTickOffset(), box.Top);
                    textLocation = new Point2d(to.X - textOffset - Math.Abs(MeasureText(text, e).Width), to.Y);
                    break;
            }

            //draw the ticks
            e.Display.Draw2dLine(from, to, textColor, lineThickness);

            //draw the text
            e.Display.Draw2dText(text, textColor, textLocation, false, TextSize);
        }

        private void DrawHeader(Rectangle box, string text, DrawEventArgs e)
        {
            // The box's top-left corner is used as is for the Left position.
            var location = new Point2d(box.Location.X, box.Location.Y);
            if (ScreenPosition == Position.Right)
            {
                location = new Point2d(box.Right - Math.Abs(MeasureText(text, e).Width), box.Y);
            }
            else if (ScreenPosition == Position.Top)
            {
                // Pushed below the box past the tick, a label height and twice the text offset, so
                // it clears the labels of the other boxes.
                location = new Point2d(box.Left, box.Bottom + Math.Abs(MeasureText(text, e).Height) + GetTickOffset() + GetTextOffset() * 2);
            }
            else if (ScreenPosition == Position.Bottom)
            {
                location = new Point2d(box.Left, box.Top - (Math.Abs(MeasureText(text, e).Height) * 2) - GetTickOffset() - GetTextOffset());
            }

            e.Display.Draw2dText(text, textColor, location, false, TextSize);
        }

        private Rectangle GetNextBox(int step, ref int x, ref int y)
        {
            var r = Rectangle.Empty;
            if (ScreenPosition == Position.Bottom || ScreenPosition == Position.Top)
            {
                // For example, a 160 px step at scale 0.8 gives a box 160 px long and 24 px deep.
                r = new Rectangle(x, y, step, GetScaledWidth());
                x += step;
            }
            else
            {
                r = new Rectangle(x, y, GetScaledWidth(), step);
                y += step;
            }

            return r;
        }

        private int GetPosition(DrawEventArgs e, out int x, out int y)
        {
            var direction = padding;
            var pos = padding;
            var w = 0;
            var h = 0;

            switch (ScreenPosition)
            {
                case Position.Top:
                case Position.Bottom:
                    w = e.Viewport.Bounds.Width;
                    h = e.Viewport.Bounds.Height;
                    break;

                case Position.Left:
                case Position.Right:
                    // For side positions the axes are swapped, so w is always the length along the
                    // legend and h the extent across it.
                    w = e.Viewport.Bounds.Height;
                    h = e.Viewport.Bounds.Width;
                    break;
            }

            // For example, a 1000 px edge at scale 0.8 gives a length of 800 px.
            var len = w * Scale;

            switch (ScreenJustification)
            {
                case Justification.Left_Top:
                    direction = padding;
                    break;

                case Justification.Center:
                    // Centres the span: 1000 * 0.5 - 800 * 0.5 = 100.
                    direction = (int)(w * 0.5 - (len * 0.5));
                    break;

                case Justification.Right_Bottom:
                    // Ends the span one padding before the far edge: 1000 - 20 - 800 = 180.
                    direction = w - padding - (int)len;
                    break;
            }

            switch (ScreenPosition)
            {
                case Position.Top:
                    x = direction; y = pos;
                    break;

                case Position.Bottom:
                    // Keeps one padding plus the box depth from the bottom edge: h - 20 - 24 at
                    // scale 0.8.
                    x = direction; y = h - pos - GetScaledWidth();
                    break;

                case Position.Left:
                    x = pos; y = direction;
                    break;

                case Position.Right:
                    // The right side subtracts padding twice, leaving extra room for the box
                    // width.
                    x = h - pos - padding; y = direction;
                    break;

                default:
                    throw new Exception("Could not resolve screen position for legend.");
            }

            // The length is truncated, and Draw's integer division may leave a few pixels unused:
            // 800 / 3 tags gives 266 px each and 2 px spare.
            return (int)len;
        }

        private int GetScaledWidth()
        {
            // Depends only on Scale, not on an explicit TextSize, so larger text does not widen
            // the boxes.
            return (int)(DefaultTextSize * Scale);
        }

        private int GetTextOffset()
        {
            // For example, 10 * 0.8 = 8 px between tick end and label.
            return (int)(10 * Scale);
        }

        private int GetTickOffset()
        {
            // Same formula as the box width, so at scale 0.8 the tick is 24 px long.
            return (int)(DefaultTextSize * Scale);
        }

        private Rectangle MeasureText(string text, DrawEventArgs e)
        {
            var bounds = e.Display.Viewport.Bounds;
            // Only the size of the measured rectangle is used, so its anchor point does not
            // matter.
            return e.Display.Measure2dText(text, new Point2d(bounds.X * 0.5, bounds.Y * 0.5), false, 0, TextSize, "Arial");
        }

        #endregion Methods
    }
}
