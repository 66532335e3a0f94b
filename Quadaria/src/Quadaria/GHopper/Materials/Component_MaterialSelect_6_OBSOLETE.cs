/*
 * Grasshopper component that picks materials from a connected list or, when none is connected,
 * from the default material table. It selects by list index, by exact case-insensitive name, or by
 * a regular expression prefixed with '&'. Two drop-downs then narrow the result, first by trait 0
 * through the family menu and then by trait 1 through the name menu. SolveInstance rebuilds both
 * menus from the current candidates on each run, and changing a menu expires the solution so the
 * filter is applied again. Each surviving material is cloned, its beam IDs are replaced by the
 * single identifier from the third input, its colour is optionally overridden, and it is output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;
using Grasshopper.GUI;
using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.Utilities;
using Quadaria.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using MenuDropDown = Quadaria.GHopper.Utilities.UIWidgets.MenuDropDown;

namespace Quadaria.GHopper.Materials
{
    /// <summary>
    /// Component to edit material table for beams.
    /// </summary>
    public class Component_MaterialSelect_6_OBSOLETE : GH_ExtendableComponent
    {
        #region fields
        /// <summary>
        /// Element identifier used when nothing is connected to the Elem|Id input; it becomes the
        /// single beam ID of each output material.
        /// </summary>
        private static readonly string DefaultID = String.Empty;

        #endregion

        #region ui widgets
        /// <summary>
        /// Filters on trait 0. When populated, item 0 is the '---all---' entry, so a selected index
        /// k maps to the (k-1)th distinct trait value.
        /// </summary>
        MenuDropDown _familyDrop;
        /// <summary>
        /// Filters on trait 1 and is rebuilt from the materials left after the family filter, so it
        /// only lists values found within the chosen family.
        /// </summary>
        MenuDropDown _nameDrop;
        #endregion

        #region constructors

        public Component_MaterialSelect_6_OBSOLETE()
            : base(
                "Material Selection (Quadaria3D)", "MatSelect",
                "Lets you select a materials by name or regular expression from a list of materials.",
                CategoryName.name(),
                SubCategoryName.material())
        {
            this.Hidden = true;
        }

        #endregion

        #region properties

        public override Guid ComponentGuid =>
            new Guid("{0D5C0B69-AD54-435B-A6CF-ED43D63A4699}");
        public override GH_Exposure Exposure => GH_Exposure.hidden; // Do not display anymore.

        protected override System.Drawing.Bitmap Icon => Properties.Resources.MaterialSelection;
        #endregion

        #region methods

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Optional: when nothing is connected, SolveInstance uses the default material table
            // instead.
            pManager.AddParameter(new Param_FemMaterial(), "Materials", "Mat",
                "Input list of materials to select from",
                GH_ParamAccess.list);
            Params.Input[0].Optional = true;

            // Accepts either an integer list index or a string. An empty string selects all, a
            // string starting with '&' is a regular expression, and anything else is matched as an
            // exact, case-insensitive name.
            pManager.AddGenericParameter(
                "Name or list index of material", "Name|Ind",
                "Name of material to select (e.g. 'S235 # Steel') or index of cross section in list. " +
                    "Material names are converted to lower case. Everything that comes after '#' is a comment",
                GH_ParamAccess.item);
            Params.Input[1].Optional = true;

            pManager.AddGenericParameter(
                "Element|Identifier", "Elem|Id",
                "Identifier of element or element with identifier to attach a material to.",
                GH_ParamAccess.item);
            Params.Input[2].Optional = true;

            // When set, overrides the colour of every output material.
            pManager.AddColourParameter("Color", "Color", "Colour of the material.", GH_ParamAccess.item);
            Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat",
                "Material properties");
        }

        /// <summary>
        /// Builds one menu with a single panel that holds the family and name drop-downs. Their
        /// change handlers re-run the solution so that a new selection takes effect.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            var panel = new MenuPanel(0, "panel_select")
            {
                Name = "Controls the range of selected materials.",
                Header = "Controls the range of selected materials."
            };

            var menu = new GH_ExtendableMenu(0, "menu_select")
            {
                Name = "Select",
                Header = "Widgets to control the range of selected materials."
            };

            MenuStaticText familyText = new MenuStaticText()
            {
                Text = "Family",
                Header = "Select the family of materials."
            };

            _familyDrop = new MenuDropDown(2, "dropdown_family", "family")
            {
                VisibleItemCount = 5
            };
            _familyDrop.ValueChanged += _typeDrop__valueChanged;
            _familyDrop.Header = @"Set here the family of materials.
";

            MenuStaticText gradeText = new MenuStaticText()
            {
                Text = "Name",
                Header = "Select the name of the material."
            };

            _nameDrop = new MenuDropDown(4, "dropdown_grades", "grades")
            {
                VisibleItemCount = 5
            };
            _nameDrop.ValueChanged += _gradeDrop__valueChanged;
            _nameDrop.Header = @"Set here the grade of material.
";

            panel.AddControl(familyText);
            panel.AddControl(_familyDrop);
            panel.AddControl(gradeText);
            panel.AddControl(_nameDrop);

            menu.AddControl(panel);

            attr.AddMenu(menu);
        }

        /// <summary>
        /// Works in four stages: pick candidates by index, name or regex; narrow them with the two
        /// drop-downs; stamp each with the element ID and the optional colour; output them.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess da)
        {
            // input
            List<GH_FemMaterial> iMats = new List<GH_FemMaterial>();
            // GetDataList returns false when no materials are connected, so the default table is
            // used instead; materials are cloned further down before they are modified.
            var mats = FromGH.Values(
                da.GetDataList(0, iMats) ?
                iMats : Default_Material_Table.Instance.gh_materials
            );

            IGH_Goo gh_userDefID = new GH_String(String.Empty);
            // Records whether Elem|Id was connected, which decides between converting that value
            // and using DefaultID.
            bool defaultIDProvided = da.GetData(2, ref gh_userDefID);

            GH_Colour colour = new GH_Colour();
            Color? newColor = null;
            if (da.GetData(3, ref colour))
                newColor = colour.Value;

            // calculate
            List<FemMaterial> selectedMats = new List<FemMaterial>();
            // Starts as an empty string, so if the input stays unset and the string branch is
            // taken, all materials are selected.
            IGH_Goo input = new GH_String(String.Empty);
            da.GetData(1, ref input);
            int ind = 0;
            string inputStr = string.Empty;
            // An integer is used directly as a list index and picks exactly one material; a string
            // goes on to name or regex matching.
            if (GHUtils.convert(input, ref ind))
                selectedMats.Add(mats[ind]);
            else if (GHUtils.convert(input, ref inputStr))
            {
                // Comment removal and trimming happen before any matching, so the empty check and
                // the '&' test below see the cleaned string.
                inputStr = Quadaria.Utilities.StringUtil.LineTrim(Quadaria.Utilities.StringUtil.RemoveComments(inputStr, false), false, false);
                if (inputStr == string.Empty)
                    foreach (FemMaterial mat in mats)
                        selectedMats.Add(mat.Clone() as FemMaterial);
                else if (!inputStr.StartsWith("&"))
                {
                    // Both sides are lower-cased, so 'S235' and 's235' select the same material;
                    // all materials with that name are selected.
                    foreach (FemMaterial mat in mats)
                        if (mat.name.ToLower() == inputStr.ToLower())
                            selectedMats.Add(mat.Clone() as FemMaterial);
                }
                else
                {
                    Regex regex;
                    // Drops the leading '&'; for example '&^S2' yields the pattern '^S2'.
                    string rest = inputStr.Substring(1, inputStr.Length - 1);
                    try
                    {
                        // IsMatch finds the pattern anywhere in the name and is case-sensitive by
                        // default, so '&S2' matches 'S235' but not 's235'.
                        regex = new Regex(rest);
                    }
                    catch (Exception e)
                    {
                        // Rethrown with the pattern text so the component's error message names
                        // the expression that failed.
                        throw new Exception("Error in regular expression '" + rest + "':\n" + e.Message + "\n");
                    }
                    foreach (FemMaterial mat in mats)
                        if (regex.IsMatch(mat.name))
                            selectedMats.Add(mat.Clone() as FemMaterial);
                }
                // An empty selection is an error only in the string branch; the index branch
                // always adds one material.
                if (selectedMats.Count == 0)
                    throw new Exception("Could not find material that matches '" + inputStr + "'");
            }
            else
                throw new Exception("Wrong type in input-plug 'Name|Ind'");

            // The family filter runs first so that the name drop-down built next shows only trait
            // values present in the family-filtered list.
            selectedMats = PreselectMaterial(selectedMats, 0, _familyDrop);
            selectedMats = PreselectMaterial(selectedMats, 1, _nameDrop);

            string userDefID = null;
            if (defaultIDProvided)
            {
                // try to convert and fix this input
                IGHGooExtensions.TryConvertElementIDOld(gh_userDefID, out userDefID);
            }
            else
            {
                userDefID = DefaultID;
            }

            // Both branches clone each selected material, replace its beam IDs with the one
            // identifier and apply the colour if one is given. Cloning keeps the input or
            // default-table materials unchanged.
            if (selectedMats.Count == 1)
            {
                selectedMats[0] = selectedMats[0].Clone() as FemMaterial;
                selectedMats[0].clearBeamIDs();
                selectedMats[0].AddBeamId(userDefID);
                if (newColor.HasValue)
                    selectedMats[0].color = newColor;
            }
            else
            {
                Utils.blowUp(new List<string> { userDefID }, selectedMats.Count);
                for (int i = 0; i < selectedMats.Count; i++)
                {
                    selectedMats[i] = selectedMats[i].Clone() as FemMaterial;
                    selectedMats[i].clearBeamIDs();
                    selectedMats[i].AddBeamId(userDefID);

                    if (newColor.HasValue)
                        selectedMats[i].color = newColor;
                }
            }

            // output
            da.SetDataList(0, ToGH.Values(selectedMats));
        }
        #endregion

        #region helper methods

        /// <summary>
        /// A change in either drop-down re-runs SolveInstance with the new selection.
        /// </summary>
        private void _typeDrop__valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        private void _gradeDrop__valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        /// <summary>
        /// Rebuilds the items as '---all---' followed by the given values and restores the previous
        /// index if it still exists. The index is kept by position, so after the list changes it
        /// may point to a different value; with an empty list the drop-down is left empty.
        /// </summary>
        private void UpdateDropDownMenu(MenuDropDown ddList, List<String> mats)
        {
            var selInd = ddList.Value;
            ddList.Clear();
            if (mats.Count > 0)
            {
                ddList.AddItem(Default_Menu_Message, Default_Menu_Message);
                for (int i = 0; i < mats.Count; i++)
                    ddList.AddItem(mats[i], mats[i]);
                if (ddList.Items.Count > selInd)
                    ddList.Value = selInd;
            }
        }

        /// <summary>
        /// Collects the distinct values of trait traitInd in first-seen order, refreshes ddList
        /// with them and, unless index 0 ('---all---') is selected, keeps only materials with the
        /// chosen value. Example: traits Steel, Concrete, Steel give items ---all---, Steel,
        /// Concrete, and Value 2 selects traits[1], Concrete.
        /// </summary>
        private List<FemMaterial> PreselectMaterial(List<FemMaterial> mats, int traitInd, MenuDropDown ddList)
        {
            // The dictionary only filters out duplicates; the list keeps the order in which the
            // drop-down shows the values.
            var uniqueTraits = new Dictionary<string, bool>();
            var traits = new List<string>();
            foreach (FemMaterial mat in mats)
            {
                var trait = mat.trait(traitInd);
                if (!uniqueTraits.TryGetValue(trait, out bool val))
                {
                    uniqueTraits[trait] = true;
                    traits.Add(trait);
                }
            }
            UpdateDropDownMenu(ddList, traits);
            if (ddList.Value != 0)
            {
                var result = new List<FemMaterial>(mats.Count);
                var selectedTrait = traits[ddList.Value - 1];

                foreach (FemMaterial mat in mats)
                    if (selectedTrait == mat.trait(traitInd))
                        result.Add(mat);

                return result;
            }
            else
                return mats;
        }

        /// <summary>
        /// Label of the entry at index 0 that switches off a drop-down's filter.
        /// </summary>
        private const string Default_Menu_Message = "---all---";
        #endregion
    }
}
