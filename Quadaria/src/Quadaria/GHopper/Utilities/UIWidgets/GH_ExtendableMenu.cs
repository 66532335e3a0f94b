using System.Collections.Generic;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// A menu of a component that expands or collapses; it holds controls and shows the plugs
    /// registered with it. The plugs stay parameters of the component either way.
    /// </summary>
    public class GH_ExtendableMenu : MenuControl
    {
        public GH_ExtendableMenu(int index, string id) : base(index, id) { }

        public List<MenuControl> Controls { get; } = new List<MenuControl>();

        public List<ExtendedPlug> Inputs { get; } = new List<ExtendedPlug>();

        public List<ExtendedPlug> Outputs { get; } = new List<ExtendedPlug>();

        public bool Expanded { get; set; }

        public void AddControl(MenuControl control)
        {
            Controls.Add(control);
        }

        public void RegisterInputPlug(ExtendedPlug plug)
        {
            plug.IsMenu = true;
            Inputs.Add(plug);
        }

        public void RegisterOutputPlug(ExtendedPlug plug)
        {
            plug.IsMenu = true;
            Outputs.Add(plug);
        }

        public void RegisterOutputPlug(IEnumerable<ExtendedPlug> plugs)
        {
            foreach (var plug in plugs)
                RegisterOutputPlug(plug);
        }

        public void Expand()
        {
            Expanded = true;
        }

        public void Collapse()
        {
            Expanded = false;
        }
    }
}
