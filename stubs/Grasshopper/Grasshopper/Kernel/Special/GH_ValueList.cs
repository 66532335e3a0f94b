// Stand-in of the visual-scripting host: the value list, a parameter whose output is its selected items.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel.Special
{
  public enum GH_ValueListMode { CheckList, DropDown, Sequence, Cycle, HasItems, FOLLOW_INDEX }

  public class GH_ValueListItem
  {
    public GH_ValueListItem(string name, string expression) { Name = name; Expression = expression; }
    public string Name { get; set; }
    public string Expression { get; set; }
    public bool Selected { get; set; }
    /// <summary>The expression's value: text in quotes, a boolean, an integer or a number.</summary>
    public IGH_Goo Value
    {
      get
      {
        // Only literal values are recognised here: quoted text, booleans, integers and
        // invariant-culture numbers; anything else comes back as its trimmed text. Grasshopper
        // evaluates the expression with its expression parser, so a formula such as 1+2 gives a
        // number there but the text "1+2" here.
        var e = (Expression ?? string.Empty).Trim();
        if (e.Length >= 2 && e[0] == '"' && e[e.Length - 1] == '"') return new GH_String(e.Substring(1, e.Length - 2));
        if (bool.TryParse(e, out bool b)) return new GH_Boolean(b);
        if (int.TryParse(e, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return new GH_Integer(i);
        if (double.TryParse(e, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return new GH_Number(d);
        return new GH_String(e);
      }
    }
  }

  public class GH_ValueList : GH_PersistentParam<IGH_Goo>
  {
    public GH_ValueList() : base(new GH_InstanceDescription("Value List", "List", "Provides a list of preset values to choose from", "Params", "Input")) { }
    public override Guid ComponentGuid => new Guid("9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8b01");
    public List<GH_ValueListItem> ListItems { get; } = new List<GH_ValueListItem>();
    public GH_ValueListMode ListMode { get; set; } = GH_ValueListMode.DropDown;
    public List<GH_ValueListItem> SelectedItems => ListItems.Where(i => i.Selected).ToList();
    public GH_ValueListItem FirstSelectedItem => ListItems.FirstOrDefault(i => i.Selected) ?? ListItems.FirstOrDefault();
    public void ToggleItem(int index) { if (index >= 0 && index < ListItems.Count) ListItems[index].Selected = !ListItems[index].Selected; }

    protected override void CollectLocalData()
    {
      var path = new Data.GH_Path(0);
      if (ListMode == GH_ValueListMode.CheckList) foreach (var i in SelectedItems) m_data.Append(i.Value, path);
      else if (FirstSelectedItem != null) m_data.Append(FirstSelectedItem.Value, path);
    }
  }
}
