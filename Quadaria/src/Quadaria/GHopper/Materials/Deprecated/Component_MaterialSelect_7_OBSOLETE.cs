/*
 * Selects materials by index, name or '&'-prefixed regular expression from a connected list,
 * falling back to Default_Material_Table_220 when nothing is connected. The selection is then
 * narrowed by two dropdowns, family and name, that are rebuilt from the selection on every solve.
 * Each surviving material is cloned, given the supplied element identifier as its only beam ID,
 * and optionally recoloured. Setup wires the dropdowns to handlers that expire the solution, so
 * changing a dropdown reruns SolveInstance with the new filter.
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
    public class Component_MaterialSelect_7_OBSOLETE : GH_ExtendableComponent
    {
        /// <summary>
        /// Built in Setup and consulted in every solve. preselectMaterial fills and reads them,
        /// using trait 0 for the family dropdown and trait 1 for the name dropdown.
        /// </summary>
        private MenuDropDown _familyDrop;
        private MenuDropDown _nameDrop;

        /// <summary>
        /// Beam identifier used when no element or identifier arrives on input 2.
        /// </summary>
        private static readonly string DefaultID = string.Empty;

        public Component_MaterialSelect_7_OBSOLETE()
            : base(Resources._MaterialSelection_Quadaria3D_, Resources._MatSelect, 
                   Resources._LetsYouSelectAMaterialsByNameOrRegularExpressionFromAListOfMaterials,
                   CategoryName.name(), SubCategoryName.material())
        {
            Hidden = true;
        }
        public override Guid ComponentGuid
        {
            get { return new System.Guid("E6CD1F96-72F2-4DD0-8EF0-2BE9329F66B8"); }
        }

        // hide this component from the context menu by evaluating to GH_Exposure hidden
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon
        {
            get { return Resources.MaterialSelection; }
        }

        protected override void RegisterInputParams(
                               GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_FemMaterial(), Resources._Materials, Resources._Mat, 
                                  Resources._InputListOfMaterialsToSelectFrom, 
                                  GH_ParamAccess.list);
            Params.Input[0].Optional = true;
            pManager.AddGenericParameter(Resources._NameOrListIndexOfMaterial, Resources._Name_or_Ind,
                                         Resources._NameOfMaterialToSelect_EGS235Steel_OrIndexOfCrossSectionInListMaterialNamesAreConvertedToLowerCaseEv,
                                         GH_ParamAccess.item);
            Params.Input[1].Optional = true;
            pManager.AddGenericParameter(Resources._Element_or_Identifier, Resources._Elem_or_Id,
                                         Resources._IdentifierOfElementOrElementWithIdentifierToAttachAMaterialTo,
                                         GH_ParamAccess.item);
            Params.Input[2].Optional = true;
            pManager.AddColourParameter(Resources._Color, Resources._Color, Resources._ColorOfTheMaterial,
                                        GH_ParamAccess.item);
            Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_FemMaterial(), Resources._Material, Resources._Mat, 
                                   Resources._MaterialProperties);
        }

        /// <summary>
        /// Places a static label and a dropdown for family and for name in one panel inside an
        /// expandable menu. Each dropdown's ValueChanged handler expires the solution.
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
            List<FemMaterial> mats;
            List<GH_FemMaterial> materials = new List<GH_FemMaterial>();
            // With no data on input 0, the materials come from the default table instead of the
            // input.
            if (!da.GetDataList(0, materials))
                mats = FromGH.Values(Default_Material_Table_220.Instance.gh_materials);
            else
                mats = FromGH.Values(materials);

            // elIdEmpty stays null when input 2 has no data, and it is dereferenced only when
            // photoSet is true.
            IGH_Goo elIdEmpty = null;
            bool photoSet = da.GetData(2, ref elIdEmpty);

            GH_Colour geomFlow_color = new GH_Colour();
            Color? photo_color = null;
            // The colour is applied later only when this input delivered one. Otherwise
            // photo_color remains null and the materials keep their colour.
            if (da.GetData(3, ref geomFlow_color))
                photo_color = geomFlow_color.Value;


            List<FemMaterial> selMats = new List<FemMaterial>();

            IGH_Goo nameOrInd = new GH_String(string.Empty);
            da.GetData(1, ref nameOrInd);

            string matName = string.Empty;
            int ind = 0;

            // The integer reading wins over the string reading. An index outside mats makes the
            // List indexer throw ArgumentOutOfRangeException.
            if (GHUtils.convert(nameOrInd, ref ind))
                selMats.Add(mats[ind]);
            else if (GHUtils.convert(nameOrInd, ref matName))
            {
                // The name is cleaned of comments and trimmed first. A null or empty result
                // selects a clone of every material.
                matName = StringUtil.LineTrim(StringUtil.RemoveComments(matName));
                if (String.IsNullOrEmpty(matName))
                {
                    foreach (FemMaterial mat in mats)
                        selMats.Add((FemMaterial)mat.Clone());
                }
                else if (!matName.StartsWith("&"))
                {
                    // The comparison lowercases both the material name and the input, so matching
                    // by name ignores case.
                    foreach (FemMaterial mat in mats)
                        if (mat.name.ToLower() == matName.ToLower())
                            selMats.Add((FemMaterial)mat.Clone());
                }
                else // it's a regular expression
                {
                    Regex regex;
                    string regExpr = matName.Substring(1, matName.Length - 1); // without ampersand

                    // The Regex constructor throws on an invalid pattern, and the rethrow adds the
                    // pattern to the message and ends the solve. Matching is case-sensitive and
                    // not anchored: '&^S3' keeps names beginning with 'S3'.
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
                // Any name or pattern that selects nothing raises an error. The index path never
                // reaches this check.
                if (selMats.Count == 0)
                    throw new Exception("Could not find material that matches '" + matName + "'");
            }
            else
                throw new Exception("Wrong type in input-plug 'Name|Ind'");

            // The order matters: the name dropdown lists only the names that remain after the
            // family filter.
            selMats = preselectMaterial(selMats, 0, _familyDrop);
            selMats = preselectMaterial(selMats, 1, _nameDrop);

            string elementID_geomFlow;
            // Without an element input the materials get DefaultID. Otherwise the identifier is
            // taken from the input goo.
            if (photoSet)
                elIdEmpty.TryConvertToElementId(out elementID_geomFlow);
            else
                elementID_geomFlow = DefaultID;

            // Every selected material is cloned before clearBeamIDs and AddBeamId, so the material
            // ends with exactly one beam ID. The colour override goes to that same clone.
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
        /// Dropdown handlers: a new selection expires the solution so the filters are reapplied.
        /// </summary>
        private void _typeDrop__valueChanged(Object sender, EventArgs e) { ExpireSolution(true); }
        private void _gradeDrop__valueChanged(Object sender, EventArgs e) { ExpireSolution(true); }
        private void _familyDrop__valueChanged(Object sender, EventArgs e) { ExpireSolution(true); }

        /// <summary>
        /// Clears the dropdown and, when strings exist, adds '---all---' at index 0 followed by
        /// each string. The prior index is kept if the new list still has that many items.
        /// </summary>
        private void updateDropDownMenu(MenuDropDown ddList, List<string> mats)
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
        /// Builds the distinct trait list for traitInd in encounter order and pushes it into
        /// ddList. Value 0 ('---all---') returns mats as given, and value k keeps materials whose
        /// trait equals strs[k - 1]. Example: traits Steel, Timber, Steel produce ---all---, Steel,
        /// Timber, so a value of 1 keeps only the Steel materials.
        /// </summary>
        private List<FemMaterial> preselectMaterial(List<FemMaterial> mats, int traitInd, MenuDropDown ddList)
        {
            Dictionary<string, bool> map   = new Dictionary<string, bool>();
            List<string>             strs  = new List<string> { };
            foreach (FemMaterial mat in mats)
            {
                string trait = mat.trait(traitInd);
                bool b;
                // The dictionary is only a membership test that keeps each trait once in strs,
                // preserving first-seen order.
                if (!map.TryGetValue(trait, out b))
                {
                    map[trait] = true;
                    strs.Add(trait);
                }
            }

            updateDropDownMenu(ddList, strs);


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
