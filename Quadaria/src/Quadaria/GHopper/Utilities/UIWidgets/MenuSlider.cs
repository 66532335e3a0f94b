/*
 * Holds a menu number clamped to MinValue..MaxValue and rounded to Decimals places on each
 * assignment; the constructor sets bounds and decimals before the default value so it is clamped
 * too.
 */
using System;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// A number between MinValue and MaxValue, rounded to the given count of decimals.
    /// </summary>
    public class MenuSlider : MenuControl
    {
        double value;

        public MenuSlider(int index, string id, double minValue, double maxValue, double DefaultValue, int decimals = 2)
            : base(index, id)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            Decimals = decimals;
            Value = DefaultValue;
        }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public int Decimals { get; set; }

        public string NumberFormat { get; set; } = "{0}";

        public double Value
        {
            get { return value; }
            // Example, range 0..10, 2 decimals: 12.345 gives 10 and 3.14159 gives 3.14; changing
            // bounds later does not re-clamp the stored value.
            set { this.value = Math.Round(Math.Max(MinValue, Math.Min(MaxValue, value)), Decimals); }
        }
    }
}
