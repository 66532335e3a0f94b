namespace Quadaria.GHopper.Utilities.UIWidgets.switcher
{
    /// <summary>
    /// The canvas side of a switcher component's controls.
    /// </summary>
    public class SwitcherWidget
    {
        /// <summary>
        /// The pass in which a widget is rendered.
        /// </summary>
        public enum WidgetChannel
        {
            Object,
            Overlay
        }
    }
}
