/*
 * Outputs materials chosen from a wired list, or from the default material table when none is
 * wired, and attaches beam identifiers to them. The Name|Ind input selects by list index, by
 * case-insensitive exact name, or by a regular expression after a leading '&'; when empty it
 * selects every material. Two drop-down menus then filter the result, first by family (trait 0)
 * and then by name (trait 1). Each solve rebuilds the drop-down entries from the materials still
 * left at that point, so the name list shows only names that survived the family filter.
 */
using System;
using System.Text.RegularExpressions;

using System.Drawing;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Utilities;
using Quadaria.Materials;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.Materials.GUI
{
    /// <summary>
    /// Select materials based on a regular expression
    /// </summary>
    public class Component_MaterialSelect : GH_ExtendableComponent
    {
        public Component_MaterialSelect() : base("Material Selection (quadaria)", "MatSelect", "Lets you select a materials by name or regular expression from a list of materials.", "Quadaria", "Material")
        {
            // Starts with the viewport preview hidden.
            Hidden = true;
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("Elements|Identifiers", "Elems|Ids", "Identifiers of beams of beams with identifiers to attach a material to.", GH_ParamAccess.list);
            Params.Input[0].Optional = true;
            pManager.AddGenericParameter("Name or list index of material", "Name|Ind", "Name of material to select (e.g. 'S235 # Steel') or index of cross section in list. Material names are converted to lower case. Everything that comes after '#' is a comment", GH_ParamAccess.item);
            Params.Input[1].Optional = true;
            pManager.AddParameter(new Param_FemMaterial(), "Materials", "Mat", "Input list of materials to select from", GH_ParamAccess.list);
            // All three inputs are optional. Without identifiers one empty identifier is used,
            // without a selector the empty string selects all materials, and without materials the
            // default table is read.
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat", "Material properties");
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            int textHeight = 13;
            int lenDrop = 15;

            int vert_spacing2 = 23;
            int panelGap = 3;
            int menuTextHorDist = 5;
            attr.MinWidth = 170;

            GH_MenuPanel panel = new GH_MenuPanel();
            panel.Pivot = new PointF(panelGap, textHeight + menuTextHorDist);
            // Panel height is 2*23 + 2*15 + 5 + 3 = 84 px, and the menu below adds 5 + 3 for 92
            // px.
            panel.Height = 2*vert_spacing2 + 2*lenDrop + menuTextHorDist + panelGap;
            panel.AdjustWidth = true;
            panel.Name = "Controls the range of selected materials.";
            panel.Header = "Controls the range of selected materials.";

            GH_ExtendableMenu menu = new GH_ExtendableMenu();
            menu.Name = "Select";
            menu.Height = panel.Height + menuTextHorDist + panelGap;
            menu.Header = "Widgets to control the range of selected materials.";
             
            // choose traits of selected materials
            MenuStaticText TypeText = new MenuStaticText();
            TypeText.Pivot = new PointF(2, menuTextHorDist);
            TypeText.Text = "Family";
            TypeText.Header = "Select the family of materials.";
            _familyDrop = new MenuDropDown("family");
            _familyDrop.VisibleItemCount = 5;
            // Each drop-down sits 15 px below its label, and the next label sits 23 px below the
            // drop-down. This gives labels at y = 5 and 43 and drop-downs at y = 20 and 58.
            _familyDrop.Pivot = new PointF(panelGap, TypeText.Pivot.Y + lenDrop);
            // Both drop-downs only expire the solution; the actual filtering happens in
            // preselectMaterial during the next solve.
            _familyDrop._valueChanged += new ValueChangeEventHandler(_typeDrop__valueChanged);
            _familyDrop.Header = "Set here the family of materials.\n";

            MenuStaticText GradeText = new MenuStaticText();
            GradeText.Pivot = new PointF(2, _familyDrop.Pivot.Y + vert_spacing2);
            GradeText.Text = "Name";
            GradeText.Header = "Select the name of the material.";
            _nameDrop = new MenuDropDown("grades");
            _nameDrop.VisibleItemCount = 5;
            _nameDrop.Pivot = new PointF(panelGap, GradeText.Pivot.Y + lenDrop);
            _nameDrop._valueChanged += new ValueChangeEventHandler(_gradeDrop__valueChanged);
            _nameDrop.Header = "Set here the grade of material.\n";

            // add widgets to panels
            panel.AddControl(TypeText);
            panel.AddControl(_familyDrop);
            panel.AddControl(GradeText);
            panel.AddControl(_nameDrop);

            menu.AddControl(panel);
            attr.AddMenu(menu);
        }

        private void _typeDrop__valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        private void _gradeDrop__valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        private void _familyDrop__valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
        }

        private void updateDropDownMenu(MenuDropDown _DDList, List<string> _mats)
        {
            // Rebuilds the menu as "---all---" at index 0 followed by the given entries, restoring
            // the old index only if it still fits. With two entries the menu has three items, so a
            // stored index 2 survives but 3 does not. An empty list leaves the menu cleared with
            // no items at all.
            int nIndex_selection = _DDList.Value;

            _DDList.clear();
            int num = _mats.Count;
            if (num > 0)
            {
                _DDList.addItem("---all---");
                for (int i = 0; i < _mats.Count; i++) { _DDList.addItem(_mats[i]); }
                if (_DDList.Items.Count > nIndex_selection) { _DDList.Value = nIndex_selection; }
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<string> ids = new List<string>();
            string errMsg = "";
            List<IGH_Goo> goo_ids = new List<IGH_Goo>();
            // GetDataList fails when nothing is wired, and a single empty identifier is used
            // instead, so the pairing loop below has at least one entry.
            if (DA.GetDataList(0, goo_ids))
                Utilities.Utils.readElementIDs(goo_ids, out ids, out errMsg);
            else
                ids.Add("");

	        // readElementIDs reports problems through errMsg, and any non-empty message aborts the
	        // solve as an exception.
	        if (errMsg!="")
            {
		        throw new Exception(errMsg);
	        }

            List<GH_FemMaterial> gh_mats = new List<GH_FemMaterial>();
            // With no list wired the default table is read; if that throws, the solve ends with no
            // output.
            if (!DA.GetDataList(2, gh_mats))
                try
                {
                    gh_mats = Utilities.Utils.readDefaultMaterialTable();
                }
                catch (Exception)
                {
                    return;
                }

            // mats to be sent to output
            List<FemMaterial> mats = new List<FemMaterial>();

            // An unwired selector keeps this empty string and so takes the select-all branch
            // below.
            IGH_Goo raw_goo_mat = new GH_String("");
            DA.GetData(1, ref raw_goo_mat);

            // by material identifier
            string str = "";
            int mat_id = 0;
            // An integer is tried first and used directly as a position in the material list; that
            // entry is added without Clone, unlike in the string branches.
            if (Utilities.Utils.convert(raw_goo_mat, ref mat_id))
            {
                mats.Add(gh_mats[mat_id].Value);
            }
            else if (Utilities.Utils.convert(raw_goo_mat, ref str))
            {
                str = Utilities.Utils.removeComment(str);
                // After removeComment, an empty selector selects every material.
                if (str == "")
                {
                    foreach (GH_FemMaterial gh_mat in gh_mats)
                        mats.Add((FemMaterial)gh_mat.Value.Clone());
                }
                else if (!str.StartsWith("&"))
                {
                    // Names are compared after lower-casing both sides, so 's235' and 'S235' both
                    // find a material named 'S235'.
                    foreach (GH_FemMaterial gh_mat in gh_mats)
                        if (gh_mat.Value.name.ToLower() == str.ToLower())
                            mats.Add((FemMaterial)gh_mat.Value.Clone());
                }
                else
                {
                    // The leading '&' is dropped, so '&^S2' becomes '^S2'. Regex.IsMatch is
                    // case-sensitive by default, so this finds names starting with 'S2' but not
                    // 's2'.
                    string pattern = str.Substring(1, str.Length - 1);
                    Regex re;
                    try
                    {
                        re = new Regex(pattern);
                    }
                    catch (Exception e)
                    {
                        // A malformed pattern becomes an exception carrying the Regex error text.
                        errMsg = "Error in regular expression '" + pattern + "':\n" + e.Message + "\n";
                        throw new Exception(errMsg);
                    }
                    foreach (GH_FemMaterial gh_mat in gh_mats)
                        if (re.IsMatch(gh_mat.Value.name))
                            mats.Add((FemMaterial)gh_mat.Value.Clone());

                }
                // Any string selector that leaves no materials aborts the solve before the
                // drop-down filters run.
                if (mats.Count == 0)
                {
                    throw new Exception("Could not find material that matches '" + str + "'");
                }
            }
            else
            {
                // Input that converts neither to an integer nor to a string is rejected.
                throw new Exception("Wrong type in input-plug 'Name|Ind'");
            }

            /// preselecting from a given list of materials
            mats = preselectMaterial(mats, 0, _familyDrop);
            mats = preselectMaterial(mats, 1, _nameDrop);

            // construct output
            if (mats.Count == 1)
            {
                // With a single material, it is cloned, cloneBeamIDs is called on it, and then
                // every identifier is added to it.
                mats[0] = (FemMaterial)mats[0].Clone();
                mats[0].cloneBeamIDs();
                foreach (string id in ids)
                    mats[0].AddBeamId(id);
            }
            else
            {
                // With several materials, ids goes through blowUp with the material count before
                // it is indexed. Identifier i is then added to the clone of material i.
                Utilities.Utils<string>.blowUp(ids, mats.Count);
                for (int i = 0; i < mats.Count; i++)
                {
                    mats[i] = (FemMaterial)mats[i].Clone();
                    mats[i].cloneBeamIDs();
                    mats[i].AddBeamId(ids[i]);
                }
            }

            DA.SetDataList(0, ToGH.Values(mats));
        }


        /// <summary>
        /// removes materials from list which are not of trait 'trait_ind'.
        /// </summary>
        private List<FemMaterial> preselectMaterial(List<FemMaterial> mats, int trait_ind, MenuDropDown _DDList)
        {
            /// derive all possible trait values
            Dictionary<string, bool> all_traits = new Dictionary<string, bool>();
            bool found; string trait;
            List<String> trait_list = new List<string>();
            // Collects distinct trait values in order of first appearance; the dictionary only
            // guards against duplicates. Families Steel, Steel, Wood give [Steel, Wood] and the
            // menu ---all---, Steel, Wood.
            foreach (FemMaterial mat in mats)
            {
                trait = mat.trait(trait_ind);
                if (!all_traits.TryGetValue(trait, out found))
                {
                    all_traits[trait] = true;
                    trait_list.Add(trait);
                }
            }
            // The drop-down is refreshed on every call, so its entries always follow the current
            // material list.
            updateDropDownMenu(_DDList, trait_list);

            /// select all materials that fit the trait value
            if (_DDList.Value != 0)
            {
                List<FemMaterial> mats_out = new List<FemMaterial>(mats.Count);
                // Value 0 is "---all---" and returns the list unchanged. Any other index is
                // shifted down by one into trait_list, so Value 2 selects Wood in the example
                // above.
                string selected = trait_list[_DDList.Value - 1];
                foreach (FemMaterial mat in mats)
                    if (selected == mat.trait(trait_ind)) mats_out.Add(mat);

                return mats_out;
            }

            return mats;
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.MaterialSelection;
            }
        }

        public override Guid ComponentGuid
        {
            // Saved documents locate this component type by this Guid.
            get { return new Guid("{F44A3275-3C70-43DE-AD89-591BF9DAA9F6}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }
        /// <summary>
        /// Created in Setup and read through preselectMaterial on every solve; their selected
        /// indices drive the family and name filters.
        /// </summary>
        private MenuDropDown _familyDrop;
        private MenuDropDown _nameDrop;
    }

}
