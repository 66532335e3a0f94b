namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// Base of the controls that menus and panels hold. Index and Id are the values the caller
    /// passed to the constructor; a value set in code raises no ValueChanged, which reports a
    /// change made by the user.
    /// </summary>
    public abstract class MenuControl
    {
        protected MenuControl(int index, string id)
        {
            Index = index;
            Id = id;
        }

        public int Index { get; }

        public string Id { get; }

        public string Name { get; set; }

        public string Header { get; set; }

        public bool Enabled { get; set; } = true;

        public bool ShowToolTip { get; set; } = true;

        public event ValueChangeEventHandler ValueChanged;

        /// <summary>
        /// Tells the handlers that the user changed the value.
        /// </summary>
        public void OnValueChanged()
        {
            ValueChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
