/*
 * Filters a cross-section list, or the default table when none is wired, through four drop-down
 * menus (country, shape, family, name) and optional maximum height and width. It then outputs
 * clones carrying element ids, colour and material. Setup builds the menus and hooks each one's
 * change event to a recompute. In SolveInstance the list passes through PreselectCrosecs once per
 * trait in a fixed order. Each call rebuilds that trait's drop-down from the sections still left
 * and then filters by its selection, so later menus list only traits present after earlier
 * choices. The size limits come after the menus, and cloning comes last, before ids, colour and
 * material are set.
 */
namespace Quadaria.GHopper.CrossSections
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Types;
    using Quadaria.CrossSections;
    using Quadaria.GHopper.Materials;
    using Quadaria.GHopper.Utilities;
    using Quadaria.GHopper.Utilities.UIWidgets;
    using Quadaria.Utilities;
    using Properties;

    /// <summary>
    /// Selects a range of beam cross-sections from a given list.
    /// </summary>
    public class Component_CroSec_SelectRange : GH_ExtendableComponent
    {
        /// <summary>
        /// Used as the single id when the Elems/Ids input yields none.
        /// </summary>
        private static readonly string DefaultID = String.Empty;

        /// <summary>
        /// Negative defaults mean no limit, because SolveInstance applies only positive height and
        /// width values.
        /// </summary>
        private static double _defaultMaxH = -1.0, _defaultMaxB = -1.0;

        /// <summary>
        /// The four drop-downs are assigned in Setup and passed to PreselectCrosecs on every solve,
        /// which both refills and reads them.
        /// </summary>
        private MenuDropDown _countryDrop;

        private MenuDropDown _shapeDrop;

        private MenuDropDown _familyDrop;

        private MenuDropDown _nameDrop;

        public Component_CroSec_SelectRange() :
            base(Resources._CrossSectionRangeSelector_Quadaria3D_, Resources._CroSecRSelect,
                Resources._LetsYouSelectCrossSectionsByCountryShapeFamilyOrMaximumDepthOrWidth,
                GHopper.Utilities.CategoryName.name(),
                GHopper.Utilities.SubCategoryName.crosec())
        {
            Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("BA9F8BE3-C8EF-4A97-B60F-A12D036AAF3A");

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override Bitmap Icon => Resources.CrossSectionRange;

        /// <summary>
        /// Limits are entered in the unit of the centimetre conversion (conv.unitB labels them) and
        /// converted to base units in SolveInstance. Inputs 0 to 5 are read there by position, so
        /// the order here must stay.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            UnitConversion conv = UnitsConversionFactory.Conv().cm();

            pManager.AddParameter(new Param_CrossSection(), Resources._CrossSections,
                Resources._CroSec,
                Resources._InputCrossSectionsForTheSelectionIfNothingIsGivenTheDefaultCrossSectionTableIsUsed,
                GH_ParamAccess.list);
            Params.Input[0].Optional = true;

            // The default of -1 leaves the limit off; a value of 0 is off as well, because only
            // values above 0 are applied.
            pManager.AddNumberParameter(string.Format(Resources._MaximumHeight0, conv.unitB),
                Resources._MaxH,
                string.Format(Resources._MaximumHeight0OfCrossSectionsInSelectedCrossSectionRangeIf0NoLimitIsAssumed, conv.unitB),
                GH_ParamAccess.item, _defaultMaxH);
            Params.Input[1].Optional = true;

            pManager.AddNumberParameter(string.Format(Resources._MaximumWidth0, conv.unitB),
                    Resources._MaxWidth,
                    string.Format(Resources._MaximumWidth0OfCrossSectionsInSelectedCrossSectionRangeIf0NoLimitIsAssumed, conv.unitB),
                    GH_ParamAccess.item, _defaultMaxB);
            Params.Input[2].Optional = true;

            pManager.AddGenericParameter(Resources._Elements_or_Identifiers,
            Resources._Elems_or_Ids,
            Resources._IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACrossSectionToInCaseThereAreMoreCrossSectionsThanEl,
            GH_ParamAccess.list);
            Params.Input[3].Optional = true;

            pManager.AddColourParameter(Resources._Color,
                Resources._Color,
                Resources._ColorOfTheCrossSection,
                GH_ParamAccess.item);
            Params.Input[4].Optional = true;

            pManager.AddParameter(new Param_FemMaterial(), Resources._Material,
              Resources._Mat,
              Resources._MaterialUsedForTheCrossSectionIfNothingIsGivenTheMaterialWillNotBeAffected,
              GH_ParamAccess.item);
            Params.Input[5].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), Resources._Cross_minus_Section,
                Resources._CroSec,
                Resources._RangeOfCross_minus_Sections);
        }

        /// <summary>
        /// Builds only the widget tree; the drop-down items are filled by UpdateDropDownMenu during
        /// each solve.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // widgets' container

            var panel = new MenuPanel(0, "panel_select")
            {
                Name = "Controls the range of selected cross-sections.",
                Header = "Controls the range of selected cross-sections."
            };

            // widget menu

            var menu = new GH_ExtendableMenu(0, "menu_select")
            {
                Name = "Select",
                Header = "Widgets to control the range of selected cross-sections."
            };

            // add controls to the panel

            var countryLabel = new MenuStaticText
            {
                Text = "Country",
                Header = "Select the country of origin of the envisaged beams."
            };
            _countryDrop = new MenuDropDown(2, "dropdown_country", "countries")
            {
                VisibleItemCount = 5
            };
            // Each change handler only expires the solution, so choosing an entry re-runs the
            // filtering and rebuilds all four menus.
            _countryDrop.ValueChanged += _countryDrop__valueChanged;
            _countryDrop.Header = "Set here the country of origin.\n";

            var shapeLabel = new MenuStaticText
            {
                Text = "Shape",
                Header = "Select the shape of the cross section."
            };
            _shapeDrop = new MenuDropDown(4, "dropdown_shape", "shapes")
            {
                VisibleItemCount = 5
            };
            _shapeDrop.ValueChanged += _shapeDrop__valueChanged;
            _shapeDrop.Header = "Set here the shape of the cross section.\n";

            var familyLabel = new MenuStaticText
            {
                Text = "Family",
                Header = "Select the family of the cross section."
            };
            _familyDrop = new MenuDropDown(6, "dropdown_family", "families")
            {
                VisibleItemCount = 5
            };
            _familyDrop.ValueChanged += _familyDrop__valueChanged;
            _familyDrop.Header = "Set here the family of the cross section.\n";

            var nameLabel = new MenuStaticText
            {
                Text = "Name",
                Header = "Select the name of the cross section."
            };
            _nameDrop = new MenuDropDown(7, "dropdown_name", "names")
            {
                VisibleItemCount = 5
            };
            _nameDrop.ValueChanged += _nameDrop__valueChanged;
            _nameDrop.Header = "Set here the name of the cross section.\n";

            // fill panel with controls

            panel.AddControl(countryLabel);
            // Each drop-down follows its label, and the menus appear in the same order that
            // SolveInstance filters by them.
            panel.AddControl(_countryDrop);
            panel.AddControl(shapeLabel);
            panel.AddControl(_shapeDrop);
            panel.AddControl(familyLabel);
            panel.AddControl(_familyDrop);
            panel.AddControl(nameLabel);
            panel.AddControl(_nameDrop);

            // fill widget menu

            menu.AddControl(panel);

            attr.AddMenu(menu);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            var croSecs = new List<GH_CrossSection>();

            // False when nothing is wired, which switches to the default table below.
            bool hasCroSecs = da.GetDataList(0, croSecs);

            double maxH = _defaultMaxH;
            // An unwired input keeps -1, which means no height limit.
            da.GetData(1, ref maxH);

            double maxB = _defaultMaxB;
            da.GetData(2, ref maxB);

            var strIds = new List<IGH_Goo>();
            var hasIds = da.GetDataList(3, strIds);

            GH_Colour color = new GH_Colour();
            bool colorREd = da.GetData(4, ref color);

            GH_FemMaterial mat = new GH_FemMaterial();
            bool matREd = da.GetData(5, ref mat);

            var ids = new List<string>();
            if (hasIds)
            {
                // Each item is converted with TryConvertElementIDOld, and SelectWhere receives the
                // success flag together with the converted id.
                ids = strIds.SelectWhere<IGH_Goo, string>(i => ((IGHGooExtensions.TryConvertElementIDOld(i, out string res), res))).ToList();
            }

            if (!ids.Any())
            {
                ids.Add(DefaultID);
            }

            // If the user has not specified any cross sections, use the default table.
            if (!hasCroSecs)
            {
                try
                {
                    // If the read fails, the solve ends without output and without a runtime
                    // message.
                    croSecs = GHUtils.readDefaultCrosecTable();
                }
                catch (Exception)
                {
                    return;
                }
            }

            // Choose cross sections
            var selected = FromGH.Values(croSecs);
            // Order matters: each call narrows the list handed to the next one and builds its
            // drop-down from that narrowed list. For example, choosing a country restricts the
            // shape menu to shapes found in that country.
            selected = PreselectCrosecs(selected, CroSec.Trait.Country, _countryDrop);
            selected = PreselectCrosecs(selected, CroSec.Trait.Shape, _shapeDrop);
            selected = PreselectCrosecs(selected, CroSec.Trait.Family, _familyDrop);
            selected = PreselectCrosecs(selected, CroSec.Trait.Name, _nameDrop);

            // Restrict result to cross sections that fulfill height limit
            UnitConversion conv = UnitsConversionFactory.Conv().cm();
            // Example: maxH 30 is converted from centimetres to base units, and sections with
            // getHeight above that are dropped; 0 or a negative value skips this filter.
            if (maxH > 0)
            {
                maxH = conv.toBase(maxH);
                var limitedH = new List<CroSec>(selected.Count);
                limitedH.AddRange(selected.Where(cs => cs.getHeight() <= maxH));
                selected = limitedH;
            }

            // Restrict result to cross sections that fulfill width limit
            if (maxB > 0)
            {
                // Converted to base units in the same way as the height limit.
                maxB = conv.toBase(maxB);
                var limitedW = new List<CroSec>(selected.Count);
                foreach (CroSec crosec in selected)
                {
                    // Only CroSec_Beam sections are tested with maxWidth; sections of any other
                    // type are dropped whenever a width limit is active.
                    if (crosec is CroSec_Beam crosecB && crosecB.maxWidth() <= maxB)
                    {
                        limitedW.Add(crosec);
                    }
                }
                selected = limitedW;
            }

            // Make sure to produce an independent output for each cross section
            for (int i = 0; i < selected.Count; i++)
            {
                // Cloning happens after filtering, so element id, colour and material changes
                // never touch the shared table or the upstream inputs.
                selected[i] = selected[i].Clone();
            }

            // assign element ids to the cross sections
            selected.setElemIDsAtCroSecs(ids);

            // Modify color if inputted
            if (colorREd)
            {
                // One colour is applied to all selected sections.
                Color? col = color.Value;
                foreach (var crosec in selected)
                {
                    crosec.color = col;
                }
            }

            // Modify material if inputted
            if (matREd)
            {
                foreach (var crosec in selected)
                {
                    // Each clone gets the same material; without a wired material, each section
                    // keeps its table material.
                    crosec.setMaterial(mat.Value);
                }
            }

            // wrap in GH_Goo
            var ghSelected = selected.Select(crosec => new GH_CrossSection(crosec)).ToList();

            // The output is an empty list when every section has been filtered out.
            da.SetDataList(0, ghSelected);
        }

        /// <summary>
        /// All four drop-down handlers are identical: a recompute that rebuilds the menus and
        /// filters again.
        /// </summary>
        private void _countryDrop__valueChanged(object sender, EventArgs e)
        {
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

        private void _nameDrop__valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        /// <summary>
        /// Rebuilds ddList with '---all---' at position 0 followed by the given items, so item i
        /// sits at drop-down index i+1. The previous selection is restored by position, and only
        /// when it still fits, so after the list changes the same index can name a different trait.
        /// An empty items list leaves the drop-down cleared, with no '---all---' entry.
        /// </summary>
        private void UpdateDropDownMenu(MenuDropDown ddList, List<(string, bool)> items)
        {
            int tmpIndex = ddList.Value;
            ddList.Clear();
            if (items.Count > 0)
            {
                ddList.AddItem("---all---", "---all---", false);
                for (int i = 0; i < items.Count; ++i)
                {
                    ddList.AddItem(items[i].Item1, items[i].Item1, items[i].Item2);
                }

                if (ddList.Items.Count > tmpIndex)
                {
                    ddList.Value = tmpIndex;
                }
            }
        }

        /// <summary>
        /// Builds the drop-down for one trait from crosecs, then filters crosecs by the chosen
        /// entry. Index 0 ('---all---') returns the input list unchanged; any other index maps to
        /// ddMenu[index-1].
        /// </summary>
        private List<CroSec> PreselectCrosecs(List<CroSec> crosecs, CroSec.Trait traitInd, MenuDropDown ddList)
        {
            var uniqueTraits = new HashSet<(string, bool)>();
            // Collects distinct (trait value, obsolete flag) pairs in first-seen order;
            // uniqueTraits is also used below to ask whether a trait has a non-obsolete variant.
            var crosecNames = crosecs.Select(cs => (cs.GetTrait(traitInd), cs.Obsolete))
                .Where(item => uniqueTraits.Add(item)).ToList();

            int visibleItemsCount = 0;
            // Keeps pairs until the 301st non-obsolete one is reached. Obsolete pairs do not count
            // toward the 300, so they may appear between the kept ones.
            var visibleCrosecNames = crosecNames.TakeWhile(item =>
            {
                if (!item.Item2)
                {
                    visibleItemsCount++;
                }
                return visibleItemsCount <= 300;
            }).ToList();

            var ddMenu = new List<(string, bool)>();
            var nonObsoleteItems = new HashSet<string>();
            // The Where is evaluated lazily during the loop, so once a trait is added as
            // non-obsolete, its later pairs are skipped. Example: pairs ('IPE',true),
            // ('IPE',false), ('HEA',true) give the menu ('IPE',false), ('HEA',true).
            foreach (var item in visibleCrosecNames.Where(item => !nonObsoleteItems.Contains(item.Item1)))
            {
                if (uniqueTraits.Contains((item.Item1, false)))
                {
                    nonObsoleteItems.Add(item.Item1);
                    ddMenu.Add((item.Item1, false));
                }
                else
                {
                    ddMenu.Add(item);
                }
            }
            // A trailing '...' entry marks that the list was cut off after 300 non-obsolete
            // entries.
            if (visibleItemsCount > 300)
            {
                ddMenu.Add(("...", false));
            }

            UpdateDropDownMenu(ddList, ddMenu);

            // if only 'all' is selected, do nothing
            if (ddList.Value == 0)
            {
                return crosecs;
            }

            // Minus one, because position 0 of the drop-down is '---all---'.
            string sel = ddMenu[ddList.Value - 1].Item1;
            // Exact, case-sensitive string comparison on the trait value.
            var selectedCrosecs = crosecs.Where(cs => sel == cs.GetTrait(traitInd)).ToList();

            // Non-obsolete matches, collected into a set that uses CroSecTraitComparer for
            // equality.
            var visibleCrosecs = selectedCrosecs
                .Where(cs => !cs.Obsolete).ToHashSet(new CroSecTraitComparer());

            // Keeps every non-obsolete section, and an obsolete one only when no non-obsolete
            // section counts as equal to it under CroSecTraitComparer.
            return selectedCrosecs.Where(crosec => !crosec.Obsolete || !visibleCrosecs.Contains(crosec)).ToList();
        }
    }
}
