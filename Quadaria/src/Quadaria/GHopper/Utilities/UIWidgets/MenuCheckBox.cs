/*
 * A checkbox whose Active flag GH_ExtendableComponent writes with the component and reads back.
 */
namespace Quadaria.GHopper.Utilities.UIWidgets
{
    public class MenuCheckBox : MenuControl
    {
        public MenuCheckBox(int index, string id, string text) : base(index, id)
        {
            Text = text;
        }

        public string Text { get; set; }

        public bool Active { get; set; }
    }
}
