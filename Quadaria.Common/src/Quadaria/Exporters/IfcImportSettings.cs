/*
 * Import options: a LimitDist defaulting to the IniConfig value, and a cross-section table path.
 */
using Quadaria.Utilities;

namespace Quadaria.Exporters
{
  public sealed class IfcImportSettings
  {
    public double LimitDist { get; set; } = Utilities.IniConfigData.IniConfig.LimitDist;

    public string CrossSectionTablePath { get; set; }
  }
}
