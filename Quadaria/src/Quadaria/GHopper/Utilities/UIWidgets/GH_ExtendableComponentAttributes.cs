using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// Attributes of an extendable component: the menus it shows below its parameters.
    /// </summary>
    public class GH_ExtendableComponentAttributes : GH_ComponentAttributes
    {
        public GH_ExtendableComponentAttributes(IGH_Component owner) : base(owner) { }

        public List<GH_ExtendableMenu> Menus { get; } = new List<GH_ExtendableMenu>();

        public float MinWidth { get; set; }

        public void AddMenu(GH_ExtendableMenu menu)
        {
            Menus.Add(menu);
        }
    }
}
