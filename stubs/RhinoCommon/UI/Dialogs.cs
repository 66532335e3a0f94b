// Stand-in of the CAD program's RhinoCommon: user-interface helpers and application settings (no windows are shown).
namespace Rhino.UI
{
  public static class Dialogs
  {
    public static void ShowMessage(string message, string title) => System.Console.WriteLine(title + ": " + message);
  }
}

namespace Rhino.ApplicationSettings
{
  public static class AppearanceSettings
  {
    /// <summary>The language the program runs in (1033: English).</summary>
    public static int LanguageIdentifier { get; set; } = 1033;
  }
}
