/*
 * Picks materials from the connected list, or from a default table when nothing is connected, by
 * list index, by case-insensitive exact name, or by a regular expression written after a leading
 * '&'. The result is then narrowed by three drop-downs, each rebuilt on every solve from the
 * traits found in the materials still selected. Each surviving material is cloned, its element ids
 * are replaced by the given id, and it gets the input colour if one was given. Changing any
 * drop-down expires the solution, so the filtering reruns at once. The drop-down fields are
 * created in Setup and read in SolveInstance, so Setup must have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using Quadaria.Utilities;
using Quadaria.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Materials {
  public class Component_MaterialSelect : GH_ExtendableComponent {

    /// <summary>
    /// Created in Setup; preselectMaterial clears and refills the item list and reads the chosen
    /// index on every solve.
    /// </summary>
    private MenuDropDown _countryDrop;
    private MenuDropDown _familyDrop;
    private MenuDropDown _nameDrop;

    public Component_MaterialSelect()
      : base(Properties.Resources._MaterialSelection_Quadaria3D_, Properties.Resources._MatSelect,
      Properties.Resources._LetsYouSelectAMaterialsByNameOrRegularExpressionFromAListOfMaterials, CategoryName.name(), SubCategoryName.material()) {
      Hidden = true;
    }
    public override Guid ComponentGuid => new Guid("7B1AF747-ACC1-4BC5-A466-902D8CAF2EB4");

    public override GH_Exposure Exposure => GH_Exposure.secondary;

    protected override System.Drawing.Bitmap Icon => Properties.Resources.MaterialSelection;

    /// <summary>
    /// Used as the element id when the element input is not connected.
    /// </summary>
    private static readonly string DefaultID = string.Empty;

    protected override void RegisterInputParams
      (GH_Component.GH_InputParamManager pManager) {
      pManager.AddParameter(new Param_FemMaterial(), Properties.Resources._Materials,
        Properties.Resources._Mat, Properties.Resources._InputListOfMaterialsToSelectFrom, GH_ParamAccess.list);
      // All four inputs are optional; SolveInstance falls back to the default table, an empty name
      // (select all), the default id and no colour change.
      Params.Input[0].Optional = true;
      pManager.AddGenericParameter(Properties.Resources._NameOrListIndexOfMaterial,
        Properties.Resources._Name_or_Ind, Properties.Resources._NameOfMaterialToSelect_EGS235Steel_OrIndexOfCrossSectionInListMaterialNamesAreConvertedToLowerCaseEv, GH_ParamAccess.item);
      Params.Input[1].Optional = true;
      pManager.AddGenericParameter(Properties.Resources._Element_or_Identifier,
        Properties.Resources._Elem_or_Id, Properties.Resources._IdentifierOfElementOrElementWithIdentifierToAttachAMaterialTo, GH_ParamAccess.item);
      Params.Input[2].Optional = true;
      pManager.AddColourParameter(Properties.Resources._Color,
        Properties.Resources._Color, Properties.Resources._ColorOfTheMaterial, GH_ParamAccess.item);
      Params.Input[3].Optional = true;
    }

    protected override void RegisterOutputParams
      (GH_Component.GH_OutputParamManager pManager) {
      pManager.RegisterParam(new Param_FemMaterial(), Properties.Resources._Material,
        Properties.Resources._Mat, Properties.Resources._MaterialProperties);
    }

    /// <summary>
    /// Builds one menu with one panel holding label and drop-down pairs in the order country,
    /// family, name; the drop-downs start empty and are filled during solving.
    /// </summary>
    protected override void Setup(GH_ExtendableComponentAttributes attr) {
      MenuPanel panel_select =
        new MenuPanel(0, "panel_select") {
          Name = "Controls the range of selected materials.",
          Header = "Controls the range of selected materials."
        };

      GH_ExtendableMenu menu_select = new GH_ExtendableMenu(0, "menu_select") {
        Name = "Select",
        Header = "Widgets to control the range of selected materials."
      };

      MenuStaticText countryText = new MenuStaticText() { Text = "Country", Header = "Select the country." };
      _countryDrop = new MenuDropDown(1, "dropdown_country", "country") { VisibleItemCount = 5 };
      _countryDrop.ValueChanged += _typeDrop__valueChanged;
      _countryDrop.Header = "Set here the country of materials.\n";

      MenuStaticText familyText = new MenuStaticText() { Text = "Family", Header = "Select the family of materials." };
      _familyDrop = new MenuDropDown(2, "dropdown_family", "family") { VisibleItemCount = 5 };
      _familyDrop.ValueChanged += _typeDrop__valueChanged;
      _familyDrop.Header = "Set here the family of materials.\n";

      MenuStaticText nameText = new MenuStaticText() { Text = "Name", Header = "Select the name of the material." };
      _nameDrop = new MenuDropDown(4, "dropdown_grades", "grades") { VisibleItemCount = 5 };
      _nameDrop.ValueChanged += _gradeDrop__valueChanged;
      _nameDrop.Header = "Set here the grade of material.\n";

      panel_select.AddControl(countryText);
      panel_select.AddControl(_countryDrop);
      panel_select.AddControl(familyText);
      panel_select.AddControl(_familyDrop);
      panel_select.AddControl(nameText);
      panel_select.AddControl(_nameDrop);

      menu_select.AddControl(panel_select);
      attr.AddMenu(menu_select);
    }

    /// <summary>
    /// Flow: read materials, select by index or name, filter by the drop-downs, then stamp id and
    /// colour onto clones and output the list.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess da) {
      // input of materials
      List<FemMaterial> mats;
      {
        List<GH_FemMaterial> gh_mats = new List<GH_FemMaterial>();
        // GetDataList returns false when the input has no data, and the default material table is
        // used instead.
        if (!da.GetDataList(0, gh_mats)) {
          mats = FromGH.Values(Default_Material_Table_220.Instance.gh_materials);
        }
        else {
          mats = FromGH.Values(gh_mats);
        }
      }
      // input of element ids
      IGH_Goo id = null;
      bool id_given = da.GetData(2, ref id);

      //input of color
      GH_Colour col = new GH_Colour();
      Color? cl = null;
      if (da.GetData(3, ref col)) {
        cl = col.Value;
      }

      // selected materials
      List<FemMaterial> selected = new List<FemMaterial>();

      // selection by name or by index
      IGH_Goo nameGoo = new GH_String(string.Empty);
      // Left as an empty string when unconnected, which selects every material below.
      da.GetData(1, ref nameGoo);

      string nameOrRegEx = string.Empty;
      int ind = 0;
      // Integer conversion is tried before string conversion, so input accepted as an index never
      // reaches name matching.
      if (GHUtils.convert(nameGoo, ref ind)) {
        selected.Add(mats[ind]);
      }
      else if (GHUtils.convert(nameGoo, ref nameOrRegEx)) {
        // Comments are removed and the text trimmed before matching, so a name followed only by a
        // comment still matches exactly.
        nameOrRegEx = StringUtil.LineTrim(StringUtil.RemoveComments(nameOrRegEx));
        if (string.IsNullOrEmpty(nameOrRegEx)) {
          foreach (FemMaterial m in mats)
            selected.Add((FemMaterial)m.Clone());
        }
        else if (!nameOrRegEx.StartsWith("&")) {
          foreach (FemMaterial m in mats) {
            if (m.name.ToLower() == nameOrRegEx.ToLower()) {
              selected.Add((FemMaterial)m.Clone());
            }
          }
        }
        else {
          Regex regex;
          // Strips the '&': "&S2.*" gives "S2.*". IsMatch is not anchored, so a pattern can match
          // anywhere in the name.
          string reg_ex = nameOrRegEx.Substring(1, (nameOrRegEx.Length - 1));
          try {
            regex = new Regex(reg_ex);
          }
          catch (Exception e) {
            // Rethrows with the pattern text so the component's error message shows which
            // expression failed.
            throw new Exception("Error in regular expression '"
              + reg_ex + "':\n" + e.Message + "\n");
          }
          foreach (FemMaterial m in mats) {
            if (regex.IsMatch(m.name)) {
              selected.Add((FemMaterial)m.Clone());
            }
          }
        }
        // An empty result throws here only for name and regex selection; index selection adds
        // exactly one material.
        if (selected.Count == 0) {
          throw new Exception("Could not find material that matches '"
            + nameOrRegEx + "'");
        }
      }
      else {
        throw new Exception("Wrong type in input-plug 'Name|Ind'");
      }

      // Boil down selection
      selected = preselectMaterial(selected, 2, _countryDrop);
      selected = preselectMaterial(selected, 0, _familyDrop);
      selected = preselectMaterial(selected, 1, _nameDrop);

      // set beam id
      string id_string = null;
      if (id_given) {
        id.TryConvertToElementId(out id_string);
      }
      else {
        id_string = DefaultID;
      }
      // Every output material is a fresh clone whose element ids hold only id_string; the colour
      // is overwritten only when a colour was supplied.
      if (selected.Count == 1) {
        selected[0] = (FemMaterial)selected[0].Clone();
        selected[0].clearBeamIDs();
        selected[0].AddBeamId(id_string);
        if (cl != null) {
          selected[0].color = cl;
        }
      }
      else {
        List<string> ids = new List<string>() { id_string };
        Utils.blowUp(ids, selected.Count);

        for (int i = 0; i < selected.Count; ++i) {
          selected[i] = (FemMaterial)selected[i].Clone();
          selected[i].clearBeamIDs();
          selected[i].AddBeamId(id_string);
          if (cl != null) {
            selected[i].color = cl;
          }
        }
      }

      //set output
      da.SetDataList(0, ToGH.Values(selected));
    }

    /// <summary>
    /// Expiring with recompute reruns SolveInstance, which rebuilds all three drop-downs from the
    /// new selection.
    /// </summary>
    private void _typeDrop__valueChanged(object sender, EventArgs e) {
      ExpireSolution(true);
    }

    private void _gradeDrop__valueChanged(object sender, EventArgs e) {
      ExpireSolution(true);
    }

    private void _familyDrop__valueChanged(object sender, EventArgs e) {
      ExpireSolution(true);
    }

    /// <summary>
    /// Keeps the previous index only if it still fits: with index 3 and two traits there are three
    /// items ("---all---" plus two), 3 is not less than 3, so it is not restored. With no traits
    /// the list stays empty.
    /// </summary>
    private void updateDropDownMenu(MenuDropDown ddList, List<string> mats) {
      int i = ddList.Value;
      ddList.Clear();
      if (mats.Count > 0) {
        ddList.AddItem("---all---", "---all---");
        for (int j = 0; j < mats.Count; j++) {
          ddList.AddItem(mats[j], mats[j]);
        }
        if (ddList.Items.Count > i) {
          ddList.Value = i;
        }
      }
    }

    /// <summary>
    /// Gathers the distinct trait values in first-seen order, using the dictionary only as a
    /// seen-set. Index 0 ("---all---") returns the input list unchanged; otherwise index k selects
    /// traits[k-1], so with traits ["A","B"] and index 2 only materials whose trait is "B" are
    /// kept.
    /// </summary>
    private List<FemMaterial> preselectMaterial(List<FemMaterial> mats, int traitInd, MenuDropDown ddList) {
      Dictionary<string, bool> dict = new Dictionary<string, bool>();
      List<string> traits = new List<string>();
      foreach (FemMaterial m in mats) {
        string t = m.trait(traitInd);
        if (!dict.TryGetValue(t, out bool _)) {
          // t is an element of mats that is not yet in dict
          dict[t] = true;
          traits.Add(t);
        }
      }

      updateDropDownMenu(ddList, traits);
      // select drop down entry
      if (ddList.Value != 0) {
        List<FemMaterial> materialSelection = new List<FemMaterial>(mats.Count);
        string selected_grade = traits[ddList.Value - 1];
        foreach (FemMaterial m in mats) {
          if (selected_grade == (m.trait(traitInd))) {
            materialSelection.Add(m);
          }
        }
        return materialSelection;
      }
      return mats;
    }
  }
}
