namespace Quadaria.Exporters
{
    /// <summary>
    /// Single load direction and its values.
    /// </summary>
    public readonly struct LoadComponent
    {
        /// <summary>
        /// Property of global/local axis system.
        /// </summary>
        public readonly LoadDirection Direction;

        /// <summary>
        /// Relative distance of operation from the start of the beam element. 0..1range.
        /// </summary>
        public readonly double RelativeDistance;

        /// <summary>
        /// Load value in (force_unit / cross_section_area) or force_unit * length.
        /// </summary>
        public readonly double Value;

        public LoadComponent(LoadDirection direction, double relDistance, double value)
        {
            Direction = direction;
            RelativeDistance = relDistance;
            Value = value;
        }

        public override string ToString()
        {
            // Uses the current culture, so the decimal separator can be a comma and clash with the
            // ", " delimiter.
            return string.Format("{0}, {1}, {2}", Direction, RelativeDistance, Value);
        }
    }
}
