using System.Collections.Generic;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// Holds controls in the order they are added.
    /// </summary>
    public class MenuPanel : MenuControl
    {
        public MenuPanel(int index, string id) : base(index, id) { }

        public List<MenuControl> Controls { get; } = new List<MenuControl>();

        public void AddControl(MenuControl control)
        {
            Controls.Add(control);
        }
    }
}
