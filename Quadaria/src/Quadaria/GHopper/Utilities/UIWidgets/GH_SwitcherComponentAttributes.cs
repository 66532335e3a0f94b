using System.Linq;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// Attributes of a switcher component: a drop-down of its evaluation units above the menus.
    /// Choosing another entry switches the component to that unit.
    /// </summary>
    public class GH_SwitcherComponentAttributes : GH_ExtendableComponentAttributes
    {
        public GH_SwitcherComponentAttributes(GH_SwitcherComponent owner) : base(owner)
        {
            var units = owner.EvalUnits.ToList();
            UnitDrop = new MenuDropDown(0, "dropdown_units", owner.UnitMenuName);
            foreach (var unit in units)
                UnitDrop.AddItem(unit.Name, unit.DisplayName);
            UnitDrop.Value = System.Math.Max(0, units.IndexOf(owner.ActiveUnit));
            UnitDrop.ValueChanged += (sender, e) => owner.SwitchUnit(UnitDrop.Items[UnitDrop.Value].name);
        }

        public MenuDropDown UnitDrop { get; set; }
    }
}
