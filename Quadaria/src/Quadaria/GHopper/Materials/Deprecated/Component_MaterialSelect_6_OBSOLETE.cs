/*
 * Picks materials out of a connected list, or out of the default material table when nothing is
 * connected, and tags them with an element identifier and an optional colour. SolveInstance
 * selects by list index, by case-insensitive name, or by a regular expression after a leading '&'.
 * It then narrows the result with the family dropdown and next with the name dropdown. Setup
 * builds those dropdowns, and their change handlers expire the solution so SolveInstance runs
 * again. Each run also refills the dropdown items from the current selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Utilities;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;
using System.Text.RegularExpressions;

namespace Quadaria.GHopper.Materials.Deprecated
{
  public class Component_MaterialSelect_6_OBSOLETE : GH_ExtendableComponent
   {
        /// <summary>
        /// Created in Setup and read in every SolveInstance. The family filter uses trait 0 of each
        /// material and the name filter uses trait 1.
        /// </summary>
        private MenuDropDown _familyDrop;
        private MenuDropDown _nameDrop;

        /// <summary>
        /// Element identifier given to the selected materials when input 2 has no data.
        /// </summary>
        private static readonly string DefaultID = string.Empty;

        public Component_MaterialSelect_6_OBSOLETE()
            : base("Material Selection (Quadaria3D)", "MatSelect", 
                   "Lets you select a materials by name or regular expression from a list of materials.",
                   CategoryName.name(), SubCategoryName.material())
        {
            Hidden = true;
        }
        public override Guid ComponentGuid
        {
            get { return new System.Guid("{0D5C0B69-AD54-435B-A6CF-ED43D63A4699}"); }
        }

        // hide this component in the context menu by evaluating to GH_Exposure hidden
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon
        {
            get { return Resources.MaterialSelection; }
        }

        protected override void RegisterInputParams(
                               GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_FemMaterial(), "Materials", "Mat", 
                                  "Input list of materials to select from", 
                                  GH_ParamAccess.list);
            Params.Input[0].Optional = true;
            pManager.AddGenericParameter("Name or list index of material", "Name|Ind",
                                         "Name of material to select (e.g. 'S235 # Steel') or index of cross section in list. "
                                       + "Material names are converted to lower case. Everything that comes after '#' is a comment",
                                         GH_ParamAccess.item);
            Params.Input[1].Optional = true;
            pManager.AddGenericParameter("Element|Identifier", "Elem|Id",
                                         "Identifier of element or element with identifier to attach a material to.",
                                         GH_ParamAccess.item);
            Params.Input[2].Optional = true;
            pManager.AddColourParameter("Color", "Color", "Colour of the material.",
                                        GH_ParamAccess.item);
            Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat", 
                                   "Material properties");
        }

        /// <summary>
        /// Builds one expandable menu whose panel holds labelled family and name dropdowns.
        /// Changing either dropdown triggers a new solve through the handlers below.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            MenuPanel selPan = new MenuPanel(0, "panel_select")
                               {
                                 Name = "Controls the range of selected materials.",
                                 Header = "Controls the range of selected materials."
                               };

            GH_ExtendableMenu selectMenu 
                 = new GH_ExtendableMenu(0, "menu_select")
                   {
                     Name = "Select",
                     Header = "Widgets to control the range of selected materials."
                   };

            MenuStaticText familyText = new MenuStaticText { Text = "Family", Header = "Select the family of materials." };
            _familyDrop = new MenuDropDown(2, "dropdown_family", "family") { VisibleItemCount = 5 };
            _familyDrop.ValueChanged += new ValueChangeEventHandler(_typeDrop__valueChanged);
            _familyDrop.Header = "Set here the family of materials.\n";
            MenuStaticText gradeText = new MenuStaticText { Text = "Name", Header = "Select the name of the material." };
            _nameDrop = new MenuDropDown(4, "dropdown_grades", "grades") { VisibleItemCount = 5 };
            _nameDrop.ValueChanged += new ValueChangeEventHandler(_gradeDrop__valueChanged);
            _nameDrop.Header = "Set here the grade of material.\n";

            selPan.AddControl(familyText);
            selPan.AddControl(_familyDrop);
            selPan.AddControl(gradeText);
            selPan.AddControl(_nameDrop);

            selectMenu.AddControl(selPan);

            attr.AddMenu(selectMenu);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            List<GH_FemMaterial> materials = new List<GH_FemMaterial>();
            // GetDataList fails when input 0 has no data, and then the default table's materials
            // are used instead.
            var mats = FromGH.Values(!da.GetDataList(0, materials) 
                ? Default_Material_Table.Instance.gh_materials 
                : materials);

            IGH_Goo elIdEmpty = new GH_String(string.Empty);
            // photoSet records whether an element identifier arrived. elIdEmpty is read again only
            // in that case, near the end.
            bool photoSet = da.GetData(2, ref elIdEmpty);

            GH_Colour geomFlow_color = new GH_Colour();
            Color? photo_color = null;
            // photo_color stays null without a colour input, which later leaves each material's
            // own color untouched.
            if (da.GetData(3, ref geomFlow_color))
                photo_color = geomFlow_color.Value;


            List<FemMaterial> selMats = new List<FemMaterial>();
            
            IGH_Goo nameOrInd = new GH_String(string.Empty);
            da.GetData(1, ref nameOrInd);

            string matName = string.Empty;
            int ind = 0;

            // Integer conversion is tried before text, so a value that converts to both is used as
            // an index. The index must lie within mats, or the List indexer throws
            // ArgumentOutOfRangeException.
            if (nameOrInd.convert(ref ind))
                selMats.Add(mats[ind]);
            else if (nameOrInd.convert(ref matName))
            {
                // Comment removal and trimming happen before the empty check, so the empty,
                // exact-name and pattern branches all see the cleaned text.
                matName = StringUtil.LineTrim(StringUtil.RemoveComments(matName));
                if (matName == string.Empty)
                {
                    foreach (FemMaterial mat in mats)
                        selMats.Add((FemMaterial)mat.Clone());
                }
                else if (!matName.StartsWith("&"))
                {
                    // Both sides are lowered before comparing, so an input of 'S235' matches a
                    // material named 's235'.
                    foreach (FemMaterial mat in mats)
                        if (mat.name.ToLower() == matName.ToLower())
                            selMats.Add((FemMaterial)mat.Clone());
                }
                else // it's a regular expression
                {
                    Regex regex;
                    string regExpr = matName.Substring(1, matName.Length - 1); // without ampersand

                    // A malformed pattern makes the Regex constructor throw. It is rethrown with
                    // the pattern text attached, which ends this solve. Matching uses default
                    // options, so it is case-sensitive and unanchored: '&S2' keeps any name
                    // containing 'S2'.
                    try
                    {
                        regex = new Regex(regExpr);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error in regular expression '" + regExpr + "':\n" + ex.Message + "\n");
                    }

                    foreach (FemMaterial mat in mats)
                        if (regex.IsMatch(mat.name))
                            selMats.Add((FemMaterial)mat.Clone());
                }
                // Only the text path checks for an empty selection. A name or pattern that finds
                // nothing ends the solve with an error.
                if (selMats.Count == 0)
                    throw new Exception("Could not find material that matches '" + matName + "'");
            }
            else
                throw new Exception("Wrong type in input-plug 'Name|Ind'");
            
            // Family filtering runs first, so the name dropdown is refilled only from materials
            // left in the chosen family.
            selMats = PreselectMaterial(selMats, 0, _familyDrop);
            selMats = PreselectMaterial(selMats, 1, _nameDrop);

            string elementID_geomFlow;
            if (photoSet)
                elIdEmpty.TryConvertElementIDOld(out elementID_geomFlow);
            else
                elementID_geomFlow = DefaultID;

            // Each selected material is cloned again before its beam IDs are cleared and replaced
            // with the single identifier. The beam ID and colour changes therefore go to the
            // object returned by Clone.
            if (selMats.Count == 1)
            {
                selMats[0] = (FemMaterial)selMats[0].Clone();
                selMats[0].clearBeamIDs();
                selMats[0].AddBeamId(elementID_geomFlow);
                if (photo_color != null)
                    selMats[0].color = photo_color;
            }
            else
            {
                Utils.blowUp(new List<string> { elementID_geomFlow }, selMats.Count);
                for (int i = 0; i < selMats.Count; ++i)
                {
                    selMats[i] = (FemMaterial)selMats[i].Clone();
                    selMats[i].clearBeamIDs();
                    selMats[i].AddBeamId(elementID_geomFlow);
                    if (photo_color != null)
                        selMats[i].color = photo_color;
                }
            }

            da.SetDataList(0, ToGH.Values(selMats));
        }

        /// <summary>
        /// A change in either dropdown expires the solution, so SolveInstance reruns with the new
        /// filter.
        /// </summary>
        private void _typeDrop__valueChanged(Object sender, EventArgs e) { ExpireSolution(true); }
        private void _gradeDrop__valueChanged(Object sender, EventArgs e) { ExpireSolution(true); }

        
        /// <summary>
        /// Refills the dropdown with '---all---' followed by the given strings. It restores the
        /// previous index when that index is still below the new item count. With no strings, the
        /// dropdown is left without items.
        /// </summary>
        private void UpdateDropDownMenu(MenuDropDown ddList, List<string> mats)
        {
            int v = ddList.Value;
            ddList.Clear();
            if (mats.Count > 0)
            {
                ddList.AddItem("---all---", "---all---", false);
                for (int i = 0; i < mats.Count; ++i)
                    ddList.AddItem(mats[i], mats[i], false);
                if (ddList.Items.Count > v)
                    ddList.Value = v;
            }
        }

        /// <summary>
        /// Collects the distinct traits at traitInd in first-seen order, refills ddList with them,
        /// and then filters by the chosen entry. Entry 0 is '---all---' and returns mats unchanged,
        /// while entry k keeps materials whose trait equals strs[k - 1]. Example: traits S235,
        /// S355, S235 give the items ---all---, S235, S355, and a value of 2 keeps only the S355
        /// materials.
        /// </summary>
        private List<FemMaterial> PreselectMaterial(List<FemMaterial> mats, int traitInd, MenuDropDown ddList)
        {
            Dictionary<string, bool> map = new Dictionary<string, bool>();
            List<string> strs = new List<string> { };
            foreach (FemMaterial mat in mats)
            {
                string trait = mat.trait(traitInd);
                bool b;
                // The dictionary serves as a seen-set, so each trait appears once in the dropdown.
                if (!map.TryGetValue(trait, out b))
                {
                    map[trait] = true;
                    strs.Add(trait);
                }
            }

            UpdateDropDownMenu(ddList, strs);


            if (ddList.Value != 0)
            {
                var toRet = new List<FemMaterial>(mats.Count);
                string selTrait = strs[ddList.Value - 1];
                foreach (FemMaterial mat in mats)
                    if (selTrait == mat.trait(traitInd))
                        toRet.Add(mat);
                return toRet;
            }
            else
                return mats;
        }
    }
}
