using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// Radio buttons of which at least MinActive and at most MaxActive are active.
    /// </summary>
    public class MenuRadioButtonGroup : MenuControl
    {
        public enum LayoutDirection
        {
            Horizontal,
            Vertical
        }

        public MenuRadioButtonGroup(int index, string id) : base(index, id) { }

        public List<MenuRadioButton> Buttons { get; } = new List<MenuRadioButton>();

        public int MaxActive { get; set; } = 1;

        public int MinActive { get; set; } = 1;

        public LayoutDirection Direction { get; set; } = LayoutDirection.Horizontal;

        public void AddButton(MenuRadioButton button)
        {
            Buttons.Add(button);
        }

        public List<bool> GetPattern()
        {
            return Buttons.Select(b => b.Active).ToList();
        }

        /// <summary>
        /// Sets the buttons' states; a pattern shorter than the group leaves the rest as they are.
        /// </summary>
        public void SetPattern(IList<bool> pattern)
        {
            for (int i = 0; i < pattern.Count && i < Buttons.Count; i++)
                Buttons[i].Active = pattern[i];
        }

        public List<MenuRadioButton> GetActive()
        {
            return Buttons.Where(b => b.Active).ToList();
        }

        public List<int> GetActiveInt()
        {
            return Enumerable.Range(0, Buttons.Count).Where(i => Buttons[i].Active).ToList();
        }

        /// <summary>
        /// Activates button i; when that makes more than MaxActive active, the others are
        /// deactivated, the earliest first.
        /// </summary>
        public void SetActive(int i)
        {
            Buttons[i].Active = true;
            for (int j = 0; j < Buttons.Count && GetActive().Count > MaxActive; j++)
                if (j != i)
                    Buttons[j].Active = false;
        }
    }
}
