namespace Quadaria.Exporters.Ifc
{
    /// <summary>
    /// Settings controlling Quadaria model assembly and cross-section catalogue matching.
    /// </summary>
    internal sealed class IfcImportSettings
    {
        /// <summary>
        /// Limit distance passed to the model assembly.
        /// </summary>
        public double LimitDist { get; set; } = 100.0;

        /// <summary>
        /// Optional cross-section table path; IFC profile names are matched against the table's section names.
        /// </summary>
        public string CrossSectionTablePath { get; set; }
    }
}
