using System.Collections.Generic;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// A list of entries of which the one at Value is selected.
    /// </summary>
    public class MenuDropDown : MenuControl
    {
        public class Entry
        {
            public int index;
            public string name;
            public string content;
            public bool obsolete;
        }

        public MenuDropDown(int index, string id, string name) : base(index, id)
        {
            Name = name;
        }

        public List<Entry> Items { get; set; } = new List<Entry>();

        public int Value { get; set; }

        public int VisibleItemCount { get; set; } = 4;

        public void AddItem(string name, string content, bool obsolete = false)
        {
            Items.Add(new Entry { index = Items.Count, name = name, content = content, obsolete = obsolete });
        }

        /// <summary>
        /// Removes every entry and selects index 0.
        /// </summary>
        public void Clear()
        {
            Items.Clear();
            Value = 0;
        }
    }
}
