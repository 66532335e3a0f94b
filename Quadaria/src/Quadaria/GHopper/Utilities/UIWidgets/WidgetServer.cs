namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// Shared settings of the canvas widgets.
    /// </summary>
    public static class WidgetServer
    {
        /// <summary>
        /// Size of the widgets relative to their design size; the canvas draws them unscaled.
        /// </summary>
        public static float getScalingFactor()
        {
            return 1f;
        }
    }
}
