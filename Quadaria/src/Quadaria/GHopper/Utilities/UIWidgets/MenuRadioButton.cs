/*
 * A radio button whose Active flag MenuRadioButtonGroup.SetActive sets, turning off earlier
 * buttons past MaxActive; GH_ExtendableComponent writes and reads that flag, inside a group or
 * alone.
 */
namespace Quadaria.GHopper.Utilities.UIWidgets
{
    public class MenuRadioButton : MenuControl
    {
        public enum Alignment
        {
            Horizontal,
            Vertical
        }

        public MenuRadioButton(int index, string id, string text, Alignment alignment = Alignment.Horizontal)
            : base(index, id)
        {
            Text = text;
            TextAlignment = alignment;
        }

        public string Text { get; set; }

        public Alignment TextAlignment { get; set; }

        public string Desciption { get; set; }

        public bool Active { get; set; }
    }
}
