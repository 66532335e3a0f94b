/*
 * A menu text entry built with index -1 and an empty id.
 */
namespace Quadaria.GHopper.Utilities.UIWidgets
{
    public class MenuStaticText : MenuControl
    {
        public MenuStaticText() : base(-1, string.Empty) { }

        public string Text { get; set; }
    }
}
