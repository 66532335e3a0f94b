/*
 * Extension helpers that render a bool as Yes or No and wrap a value in double quotes.
 */
namespace Quadaria.Exporters
{
  internal static class FormattingUtilities
  {
    public static string AsBoolean(this bool value) => value ? "Yes" : "No";

    public static string AsQuote(this object text) => string.Format("\"{0}\"", text);
  }
}
