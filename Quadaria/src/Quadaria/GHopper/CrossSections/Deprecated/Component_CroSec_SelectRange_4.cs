/*
 * Filters a list of cross sections, taken from the input or from the default table, by country,
 * shape and family dropdowns and by optional maximum height and width. It then clones the cross
 * sections that remain and sets element identifiers, colour and material on them. SolveInstance
 * passes the list through PreselectCrosecs once per trait, in that order. Each pass rebuilds its
 * dropdown from the traits left by the earlier passes, so a later dropdown lists only values found
 * within the earlier selection. Any dropdown change expires the solution, and the solve that
 * follows uses the new selection. SolveInstance relies on the dropdown fields that Setup creates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    public class Component_CroSec_SelectRange_4 : GH_ExtendableComponent
    {
        /// <summary>
        /// Placeholder identifier added when no element identifier could be read, so
        /// setElemIDsAtCroSecs always receives at least one entry.
        /// </summary>
        private static readonly string DefaultID = string.Empty;

        /// <summary>
        /// SolveInstance filters only when a limit is greater than zero, so these negative
        /// defaults, and any other zero or negative input, leave the size filters off.
        /// </summary>
        private static double _defaultMaxH = -1;
        private static double _defaultMaxB = -1;

        /// <summary>
        /// Created in Setup; each solve reads their selected index and rebuilds their item lists.
        /// </summary>
        private MenuDropDown _countryDrop;
        private MenuDropDown _shapeDrop;
        private MenuDropDown _familyDrop;

        public Component_CroSec_SelectRange_4() : base(
            Properties.Resources._CrossSectionRangeSelector_CyveBex_,
            Properties.Resources._CroSecRSelect,
            Properties.Resources._LetsYouSelectCrossSectionsByCountryShapeFamilyOrMaximumDepthOrWidth,
            CategoryName.name(),
            SubCategoryName.crosec())
        {
            // Turns off the canvas preview for this component; the hidden exposure below also
            // keeps it off the toolbar.
            Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("{5EAADC3C-6869-4DB7-AC5B-63B69DE9833B}");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resources.CrossSectionRange;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Used here only to put the centimetre unit into labels; SolveInstance converts the
            // entered values separately.
            var convLength = UnitsConversionFactory.Conv().cm();

            pManager.AddParameter(new Param_CrossSection(),
                Properties.Resources._CrossSections,
                Properties.Resources._CroSec,
                Properties.Resources._InputCrossSectionsForTheSelectionIfNothingIsGivenTheDefaultCrossSectionTableIsUsed,
                GH_ParamAccess.list);
            // Input indices follow the order of the Add calls, and SolveInstance reads inputs 0 to
            // 5 by these same indices, so inserting a parameter shifts every later index.
            Params.Input[0].Optional = true;

            pManager.AddNumberParameter(
                string.Format(Properties.Resources._MaximumHeight0, convLength.unitB),
                Properties.Resources._MaxH,
                string.Format(Properties.Resources._MaximumHeight0OfCrossSectionsInSelectedCrossSectionRangeIf0NoLimitIsAssumed, convLength.unitB), 
                GH_ParamAccess.item, _defaultMaxH);
            Params.Input[1].Optional = true;

            pManager.AddNumberParameter(
                string.Format(Properties.Resources._MaximumWidth0, convLength.unitB),
                Properties.Resources._MaxWidth,
                string.Format(Properties.Resources._MaximumWidth0OfCrossSectionsInSelectedCrossSectionRangeIf0NoLimitIsAssumed, convLength.unitB),
                GH_ParamAccess.item, _defaultMaxB);
            Params.Input[2].Optional = true;

            pManager.AddGenericParameter(
                Properties.Resources._Elements_or_Identifiers, 
                Properties.Resources._Elems_or_Ids,
                Properties.Resources._IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACrossSectionToInCaseThereAreMoreCrossSectionsThanEl,
                GH_ParamAccess.list);
            Params.Input[3].Optional = true;

            pManager.AddColourParameter(Properties.Resources._Color,
                Properties.Resources._Color,
                Properties.Resources._ColorOfTheCrossSection,
                GH_ParamAccess.item);
            Params.Input[4].Optional = true;

            pManager.AddParameter(
                new Param_FemMaterial(),
                Properties.Resources._Material,
                Properties.Resources._Mat,
                Properties.Resources._MaterialUsedForTheCrossSectionIfNothingIsGivenTheMaterialWillNotBeAffected,
                GH_ParamAccess.item);
            Params.Input[5].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(),
                Properties.Resources._Cross_minus_Section,
                Properties.Resources._CroSec,
                Properties.Resources._RangeOfCross_minus_Sections);
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            var panSelect =
                new MenuPanel(0, "panel_select")
                {
                    Name = "Controls the range of selected cross sections.",
                    Header = "Controls the range of selected cross sections."
                };

            var mSelect =
                new GH_ExtendableMenu(0, "menu_select")
                {
                    Name = "Select",
                    Header = "Widgets to control the range of selected cross sections."
                };

            var sCountry = new MenuStaticText { Text = "Country", Header = "Select the country of origin of the envisaged beams." };
            // Only five entries are shown at once; longer trait lists scroll.
            _countryDrop = new MenuDropDown(2, "dropdown_country", "countries") { VisibleItemCount = 5 };
            _countryDrop.ValueChanged += _countryDrop__valueChanged;
            _countryDrop.Header = $"Set here the country of origin.\n";

            var sShape = new MenuStaticText { Text = "Shape", Header = "Select the shape of the cross section." };
            _shapeDrop = new MenuDropDown(4, "dropdown_shape", "shapes") { VisibleItemCount = 5 };
            _shapeDrop.ValueChanged += _shapeDrop__valueChanged;
            _shapeDrop.Header = $"Set here the shape of the cross section.\n";

            var sFamily = new MenuStaticText { Text = "Family", Header = "Select the family of the cross section." };
            _familyDrop = new MenuDropDown(6, "dropdown_family", "families") { VisibleItemCount = 5 };
            _familyDrop.ValueChanged += _familyDrop__valueChanged;
            _familyDrop.Header = $"Set here the family of the cross section.\n";

            panSelect.AddControl(sCountry);
            panSelect.AddControl(_countryDrop);
            panSelect.AddControl(sShape);
            panSelect.AddControl(_shapeDrop);
            panSelect.AddControl(sFamily);
            panSelect.AddControl(_familyDrop);

            mSelect.AddControl(panSelect);

            attr.AddMenu(mSelect);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            List<GH_CrossSection> crosecGHs = new List<GH_CrossSection>();
            // False when nothing is connected, which makes the solve fall back to the default
            // cross section table.
            bool crosecData = da.GetDataList(0, crosecGHs);
            double maxH = _defaultMaxH;
            da.GetData(1, ref maxH);
            double maxB = _defaultMaxB;
            da.GetData(2, ref maxB);
            List<IGH_Goo> elemInstances = new List<IGH_Goo>();
            bool elemIdData = da.GetDataList(3, elemInstances);
            GH_Colour colorGH = new GH_Colour();
            bool colorData = da.GetData(4, ref colorGH);
            GH_FemMaterial materialGH = new GH_FemMaterial();
            bool materialData = da.GetData(5, ref materialGH);

            List<string> eIDs = new List<string>();
            if (elemIdData)
            {
                // Each item is passed to TryConvertElementIDOld, and SelectWhere receives its
                // success flag paired with the converted identifier.
                eIDs = elemInstances.SelectWhere(i => (i.TryConvertElementIDOld(out string eID), eID)).ToList();
            }

            if (!eIDs.Any())
                eIDs.Add(DefaultID);

            // If reading the default table throws, the solve returns early and sets no output.
            try
            {
                if (!crosecData)
                {
                    crosecGHs = GHUtils.readDefaultCrosecTable_prior_to_250912();
                }
            }
            catch (Exception)
            {
                return;
            }

            List<CroSec> crosecs = FromGH.Values(crosecGHs);
            // Order matters: the shape dropdown is filled only from cross sections that match the
            // selected country, and the family dropdown only from those that also match the shape.
            crosecs = PreselectCrosecs(crosecs, CroSec.Trait.Country, _countryDrop);
            crosecs = PreselectCrosecs(crosecs, CroSec.Trait.Shape, _shapeDrop);
            crosecs = PreselectCrosecs(crosecs, CroSec.Trait.Family, _familyDrop);

            UnitConversion conv = UnitsConversionFactory.Conv().cm();

            // The limit is entered in centimetres and converted to the base length unit before it
            // is compared with getHeight; the height filter keeps cross sections of every type.
            if (maxH > 0.0)
            {
                maxH = conv.toBase(maxH);
                List<CroSec> capCrosecs = new List<CroSec>(crosecs.Count);
                capCrosecs.AddRange(crosecs.Where(cs => cs.getHeight() <= maxH));
                crosecs = capCrosecs;
            }

            // Only CroSec_Beam instances can pass the width test, so whenever a positive width
            // limit is set, every other cross section type is dropped from the result.
            if (maxB > 0.0)
            {
                maxB = conv.toBase(maxB);
                List<CroSec> capCrosecs = new List<CroSec>(crosecs.Count);
                foreach (CroSec crosec in crosecs)
                {
                    switch (crosec)
                    {
                        case CroSec_Beam specimen:
                            if (specimen.maxWidth() <= maxB) capCrosecs.Add(crosec);
                            break;
                    }
                }

                crosecs = capCrosecs;
            }

            // The cross sections are cloned before element IDs, colour and material are set, so
            // those changes do not reach the input objects or the default table entries. The
            // filters run earlier, on the uncloned objects.
            for (int c = 0; c < crosecs.Count; c++)
            {
                crosecs[c] = crosecs[c].Clone();
            }

            // Runs after cloning, so the identifiers go onto the copies only.
            Utils.setElemIDsAtCroSecs(crosecs, eIDs);


            // Colour is applied only when one is connected; otherwise each clone keeps its own
            // colour.
            if (colorData)
            {
                Color? color = colorGH.Value;
                foreach (CroSec crosec in crosecs)
                    crosec.color = color;
            }

            // Without a material input the clones keep the materials they had.
            if (materialData)
            {
                foreach (CroSec crosec in crosecs)
                    crosec.setMaterial(materialGH.Value);
            }

            // Each filtered clone is wrapped for output; an empty list is returned when every
            // cross section was filtered out.
            List<GH_CrossSection> resultGH = crosecs.Select(crosec => new GH_CrossSection(crosec)).ToList();
            da.SetDataList(0, resultGH);
        }

        private void _countryDrop__valueChanged(object sender, EventArgs e)
        {
            // Passing true also schedules a new solve, which reapplies all three trait filters
            // with the changed selection.
            ExpireSolution(true);
        }

        private void _shapeDrop__valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        private void _familyDrop__valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }


        /// <summary>
        /// Rebuilds the list so that item 0 is the "---all---" entry and item i+1 is lcs[i], then
        /// restores the previous index only while it still fits. Example: with selected index 3 and
        /// two traits, there are three items, 3 is not less than 3, and the old index is not
        /// restored. If lcs is empty, the list is left cleared with no entries.
        /// </summary>
        private void UpdateDropDownMenu(MenuDropDown ddList, List<string> lcs)
        {
            int selected = ddList.Value;
            ddList.Clear();

            if (lcs.Count > 0)
            {
                ddList.AddItem("---all---", "---all---", false);
                for (int lcsi = 0; lcsi < lcs.Count; lcsi++)
                    ddList.AddItem(lcs[lcsi], lcs[lcsi], false);

                if (ddList.Items.Count > selected) ddList.Value = selected;
            }
        }

        /// <summary>
        ///     This function groups cross sections by characteristics and
        ///     updates values in the dropdown menu.
        /// </summary>
        /// <param name="crosecs"></param>
        /// <param name="traitInd"></param>
        /// <param name="ddList"></param>
        private List<CroSec> PreselectCrosecs(List<CroSec> crosecs, CroSec.Trait traitInd, MenuDropDown ddList)
        {
            // The dictionary only records which traits have been seen, so lcs keeps each trait
            // once, in order of first appearance. Example: traits A, B, A, C give lcs A, B, C and
            // dropdown items ---all---, A, B, C.
            Dictionary<string, bool> lcsUnique = new Dictionary<string, bool>();
            List<string> lcs = new List<string>();
            foreach (CroSec crosec in crosecs)
            {
                string s = crosec.GetTrait(traitInd);
                if (!lcsUnique.TryGetValue(s, out bool dummy))
                {
                    lcsUnique[s] = true;
                    lcs.Add(s);
                }
            }

            // The dropdown is rebuilt on every solve, before the selection is read, so it always
            // reflects the cross sections that reach this stage.
            UpdateDropDownMenu(ddList, lcs);

            // Index 0 is the "---all---" entry, which returns the list unfiltered; any other index
            // is shifted down by one to find the trait, so index 2 selects lcs[1].
            if (ddList.Value != 0)
            {
                List<CroSec> selCrosecs = new List<CroSec>(crosecs.Count);
                string selLcs = lcs[ddList.Value - 1];
                // Compares by string equality against each cross section's trait, keeping every
                // match in its original order.
                foreach (CroSec crosec in crosecs)
                    if (selLcs == crosec.GetTrait(traitInd))
                        selCrosecs.Add(crosec);
                return selCrosecs;
            }

            return crosecs;
        }
    }
}
