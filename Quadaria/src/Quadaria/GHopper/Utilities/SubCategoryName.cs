/*
 * Returns the fixed subcategory labels under which the plugin's components are grouped.
 */
namespace Quadaria.GHopper.Utilities
{
  /// <summary>
  /// Leading spaces and number prefixes sort these names under an ordinal comparison: two spaces,
  /// then one space, then the digits 0 to 9, then "x1".
  /// </summary>
  internal class SubCategoryName
  {
    public static string license() => "  Settings";
    public static string parameter() => " Params";
    public static string model() => "0.Model";
    public static string support() => "1.Support";
    public static string load() => "2.Load";
    public static string crosec() => "3.Cross Section";
    public static string joint() => "4.Joint";
    public static string material() => "5.Material";
    public static string algorithms() => "6.Algorithms";
    public static string results() => "7.Results";
    public static string export() => "8.Export";
    public static string utilities() => "9.Utilities";
    public static string uiparametric() => "x1.ParamUI";
  }
}
