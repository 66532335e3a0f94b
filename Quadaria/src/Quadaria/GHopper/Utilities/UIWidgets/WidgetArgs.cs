/*
 * Declares two widget drawing data holders: an abstract layout base exposing a palette style and
 * palette, and render arguments that pair a canvas with a channel.
 */
using Grasshopper.GUI.Canvas;
using Quadaria.GHopper.Utilities.UIWidgets.switcher;
using static Quadaria.GHopper.Utilities.UIWidgets.switcher.SwitcherWidget;
using Quadaria.Utilities;
using Grasshopper.Kernel.Special;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    public abstract class WidgetLayoutData
    {
        public GH_PaletteStyle Style { get; private set; }
        protected GH_Palette palette { get; private set; }
    }

    public class WidgetRenderArgs
    {
        /// <summary>
        /// Both values are set once here, and their setters are private, so a render argument
        /// object keeps the same canvas and channel afterward.
        /// </summary>
        public WidgetRenderArgs(GH_Canvas canvas, WidgetChannel channel)
        {
            Canvas = canvas;
            Channel = channel;
        }
        public GH_Canvas Canvas { get; private set; }
        public WidgetChannel Channel { get; private set; }
    }
}
