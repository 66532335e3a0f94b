/*
 * Two Grasshopper components that narrow a list of cross sections by country, shape and family,
 * chosen in dropdowns, and by a maximum height and width. Each solve takes the input list, or the
 * default cross section table when the list is empty, and runs it through three trait filters in a
 * chain. Each trait filter also refills its dropdown from the traits still present. Height and
 * width limits are applied after that. The second component also replaces each result with its
 * Clone, attaches element identifiers and an optional material, and wraps the results for output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.CrossSections;
using Quadaria.GHopper.Materials;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    /// <summary>
    /// Filters GH_CrossSection wrappers directly and outputs the filtered wrappers themselves,
    /// without cloning them or changing them.
    /// </summary>
    public class Component_CroSec_SelectRange_1_OBSOLETE : GH_ExtendableComponent
    {
        /// <summary>
        /// Dropdown fields are assigned in Setup and read in every SolveInstance, where
        /// preselectCrosecs refills their items. Index 0 of each is the "---all---" entry.
        /// </summary>
        private MenuDropDown _countryDrop;
        private MenuDropDown _shapeDrop;
        private MenuDropDown _familyDrop;

        public Component_CroSec_SelectRange_1_OBSOLETE()
          : base("Cross Section Range Selector (Quadaria3D)", "CroSecRSelect",
              "Lets you select cross sections by country, shape, family or maximum depth or width.",
              CategoryName.name(), SubCategoryName.crosec())
        {
            // Hidden is Grasshopper's preview flag, so the component starts with its preview
            // switched off.
            Hidden = true;
        }

        // The Guid needs to be individual - it distinguishes plugin components.
        public override Guid ComponentGuid => new Guid("{134795D0-7AAB-4723-B0EF-E9B924F71DCB}");

        /// <summary>
        /// Exposure hidden keeps the component off the toolbar, while its ComponentGuid still
        /// identifies it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resources.CrossSectionRange;

        /// <summary>
        /// These values serve as the parameter defaults and as the starting values in
        /// SolveInstance. Any value that is not greater than zero disables the matching filter, so
        /// 0 also means no limit.
        /// </summary>
        private static double default_max_h = -1;
        private static double default_max_b = -1;

        // register inputs
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // uc.unitB only labels the inputs. SolveInstance later converts the entered numbers
            // with uc.toBase.
            UnitConversion uc = UnitsConversionFactory.Conv().cm();
            // 0
            pManager.AddNumberParameter(
              "Maximum height" + uc.unitB, "maxH",
              "maximum height " + uc.unitB +
              " of cross sections in selected cross section range." +
              " If < 0 no limit is assumed.", GH_ParamAccess.item, default_max_h);
            // Input order here is maxH = 0, maxW = 1 and CroSec = 2. The indices used in
            // SolveInstance must match this order.
            Params.Input[0].Optional = true;
            // 1
            pManager.AddNumberParameter(
              "Maximum width" + uc.unitB, "maxW",
              "maximum width " + uc.unitB +
              " of cross sections in selected cross section range." +
              " If < 0 no limit is assumed.", GH_ParamAccess.item, default_max_b);
            Params.Input[1].Optional = true;
            // 2
            pManager.AddParameter(
              new Param_CrossSection(), "Cross sections", "CroSec",
              "Input cross sections for the selection." +
              " If nothing is given the default cross section table is used.",
              GH_ParamAccess.list);
            // Leaving this input empty makes SolveInstance fall back to the default cross section
            // table.
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec",
              "Cross section");
        }

        /// <summary>
        /// Builds one menu holding a panel with a label and a dropdown for each trait. The
        /// dropdowns start without items; the first solve fills them. Each ValueChanged event is
        /// wired to a handler that expires the solution, so a new pick is applied at once.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            MenuPanel _topComponentsPanel = new MenuPanel(0, "panel_select")
            {
                Name = "Controls the range of selected cross sections.",
                Header = "Controls the range of selected cross sections."
            };
            GH_ExtendableMenu _componentsMenu = new GH_ExtendableMenu(0, "menu_select")
            {
                Name = "Select",
                Header = "Widgets to control the range of selected cross sections."
            };

            MenuStaticText _countryText = new MenuStaticText
            {
                Text = "Country",
                Header = "Select the country of origin of the envisaged beams."
            };
            _countryDrop = new MenuDropDown(2, "dropdown_countries", "countries")
            { VisibleItemCount = 5 };
            _countryDrop.ValueChanged += _countryDrop__valueChanged;
            _countryDrop.Header = "Set here the country of origin.\n";

            MenuStaticText _shapeText = new MenuStaticText
            {
                Text = "Shape",
                Header = "Select the shape of the cross section."
            };
            _shapeDrop = new MenuDropDown(4, "dropdown_shapes", "shapes")
            { VisibleItemCount = 5 };
            _shapeDrop.ValueChanged += _shapeDrop__valueChanged;
            _shapeDrop.Header = "Set here the shape of the cross section.\n";

            MenuStaticText _familyText = new MenuStaticText
            {
                Text = "Family",
                Header = "Select the family of the cross section."
            };
            _familyDrop = new MenuDropDown(6, "dropdown_families", "families")
            { VisibleItemCount = 5 };
            _familyDrop.ValueChanged += _familyDrop__valueChanged;
            _familyDrop.Header = "Set here the family of the cross section.\n";

            // Controls are added in display order, with each label placed directly above its
            // dropdown.
            _topComponentsPanel.AddControl(_countryText);
            _topComponentsPanel.AddControl(_countryDrop);
            _topComponentsPanel.AddControl(_shapeText);
            _topComponentsPanel.AddControl(_shapeDrop);
            _topComponentsPanel.AddControl(_familyText);
            _topComponentsPanel.AddControl(_familyDrop);

            _componentsMenu.AddControl(_topComponentsPanel);

            attr.AddMenu(_componentsMenu);
        }

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
        }

        // solution
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // uc is fetched again here so that the limits are converted with the same conversion
            // the input labels were built from.
            UnitConversion uc = UnitsConversionFactory.Conv().cm();
            List<GH_CrossSection> gh_croSecs = new List<GH_CrossSection>();
            // 2
            if (!DA.GetDataList(2, gh_croSecs))
            {
                // Reached only when input 2 holds no data. If reading the default table throws,
                // the solve ends without setting any output.
                try
                {
                    gh_croSecs = GHUtils.readDefaultCrosecTable();
                }
                catch (Exception) { return; }
            }

            // preselect
            gh_croSecs = preselectCrosecs(gh_croSecs, CroSec.Trait.Country, _countryDrop);
            // The filters are chained. The shape dropdown therefore lists only shapes found in the
            // selected country, and the family dropdown only families left after both earlier
            // picks. Changing the order changes what each dropdown offers.
            gh_croSecs = preselectCrosecs(gh_croSecs, CroSec.Trait.Shape, _shapeDrop);
            gh_croSecs = preselectCrosecs(gh_croSecs, CroSec.Trait.Family, _familyDrop);

            // filter by height
            // 0
            double default_max_h = Component_CroSec_SelectRange_1_OBSOLETE.default_max_h;
            // The local shadows the static field of the same name, which is why the static is read
            // through the class name. GetData leaves the default in place when the input is empty,
            // so the filter is skipped.
            DA.GetData(0, ref default_max_h);
            if (default_max_h > 0)
            {
                // convert default_max_h to what the model expects
                default_max_h = uc.toBase(default_max_h);
                List<GH_CrossSection> pruned_gh_croSecs =
                  new List<GH_CrossSection>(gh_croSecs.Count);
                foreach (GH_CrossSection cs in gh_croSecs)
                {
                    // Height is compared in base units after conversion. A cross section whose
                    // height exactly equals the limit is kept, because the test is <=.
                    if (cs.Value.getHeight() <= default_max_h)
                        pruned_gh_croSecs.Add(cs);
                }
                gh_croSecs = pruned_gh_croSecs;
            }

            // filter by width
            // 1
            double default_max_b = Component_CroSec_SelectRange_1_OBSOLETE.default_max_b;
            DA.GetData(1, ref default_max_b);
            if (default_max_b > 0)
            {
                // convert default_max_b to what the model expects
                default_max_b = uc.toBase(default_max_b);
                List<GH_CrossSection> pruned_gh_croSecs
                  = new List<GH_CrossSection>(gh_croSecs.Count);
                foreach (GH_CrossSection cs in gh_croSecs)
                {
                    // Only CroSec_Beam has maxWidth. While a width limit is active, any cross
                    // section that is not a beam is dropped, whereas the height filter keeps every
                    // type.
                    CroSec_Beam cb = cs.Value as CroSec_Beam;
                    if (cb != null && cb.maxWidth() <= default_max_b)
                        pruned_gh_croSecs.Add(cs);
                }
                gh_croSecs = pruned_gh_croSecs;
            }

            // Outputs the surviving wrappers in their input order.
            DA.SetDataList(0, gh_croSecs);
        }

        /// <summary>
        /// ExpireSolution(true) forces a new solve, so preselectCrosecs reads the newly chosen
        /// dropdown Value.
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

        /// <summary>
        /// Rebuilds the dropdown with "---all---" at index 0 and trait i at index i + 1. The
        /// previous selection is restored by position, not by text. For example, a previous Value
        /// of 3 with two new traits gives Items.Count 3, which is not greater than 3, so Value is
        /// not restored. With an empty list the dropdown is left cleared and has no items at all.
        /// </summary>
        private void updateDropDownMenu(
            MenuDropDown _DDList, List<string> _lcs)
        {
            // store currently selected item
            int currSelIndx = _DDList.Value;
            // reset _DDList
            _DDList.Clear();
            if (_lcs.Count > 0)
            {
                _DDList.AddItem("---all---", "---all---", false);
                for (int i = 0; i < _lcs.Count; ++i)
                {
                    _DDList.AddItem(_lcs[i], _lcs[i], false);
                }
                if (_DDList.Items.Count > currSelIndx)
                    _DDList.Value = currSelIndx;
            }
        }

        /// <summary>
        /// Collects the distinct trait values in first-seen order, using the dictionary as a set.
        /// It then refreshes the dropdown from them. With Value 0 ("---all---") it returns the
        /// input list itself. Otherwise it keeps only the entries whose trait string equals the
        /// selected one. For example, traits ["A", "B"] with Value 2 select "B".
        /// </summary>
        private List<GH_CrossSection> preselectCrosecs(
            List<GH_CrossSection> gh_crosecs,
            CroSec.Trait trait_ind,
            MenuDropDown _DDList)
        {
            Dictionary<string, bool> unique_dict = new Dictionary<string, bool>();
            bool b;
            List<string> traits = new List<string>();

            foreach (GH_CrossSection gh_crosec in gh_crosecs)
            {
                string t = gh_crosec.Value.GetTrait(trait_ind);
                if (!unique_dict.TryGetValue(t, out b))
                {
                    unique_dict[t] = true;
                    traits.Add(t);
                }
            }
            updateDropDownMenu(_DDList, traits);

            if (_DDList.Value != 0)
            {
                List<GH_CrossSection> res =
                  new List<GH_CrossSection>(gh_crosecs.Count);

                // Subtracting 1 skips the "---all---" entry. Dropdown index k maps to traits[k -
                // 1].
                string selectedTrait = traits[_DDList.Value - 1];
                foreach (GH_CrossSection gh_crosec in gh_crosecs)
                {
                    if (selectedTrait == gh_crosec.Value.GetTrait(trait_ind))
                    {
                        res.Add(gh_crosec);
                    }
                }
                return res;
            }
            else
                return gh_crosecs;
        }
    }

    /// <summary>
    /// Works like the first range selector but on unwrapped CroSec objects. It uses a different
    /// input order and adds two optional steps after the filters: attaching element identifiers and
    /// setting a material.
    /// </summary>
    public class Component_CroSec_SelectRange_2_OBSOLETE : GH_ExtendableComponent
    {
        [SuppressMessage("CodeQuality", "IDE0052:Remove unread private members", Justification = "It's written out in the GUI but truly obsolete.")]
        private MenuDropDown _countryDrop;

        [SuppressMessage("CodeQuality", "IDE0052:Remove unread private members", Justification = "It's written out in the GUI but truly obsolete.")]
        private MenuDropDown _shapeDrop;

        [SuppressMessage("CodeQuality", "IDE0052:Remove unread private members", Justification = "It's written out in the GUI but truly obsolete.")]
        private MenuDropDown _familyDrop;

        public Component_CroSec_SelectRange_2_OBSOLETE()
          : base(
                "Cross Section Range Selector (Quadaria3D)",
                "CroSecRSelect",
                "Lets you select cross sections by country, shape, family or maximum depth or width.",
                CategoryName.name(),
                SubCategoryName.crosec())
        {
            // Hidden switches the component's preview off by default, as in the first selector.
            Hidden = true;
        }

        // The Guid needs to be individual - it distinguishes plugin components.
        public override Guid ComponentGuid => new Guid("{825D4898-E221-4BC6-8E3B-256E60D3938D}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resources.CrossSectionRange;

        /// <summary>
        /// Non-positive values disable the height and width filters, as in the first selector.
        /// </summary>
        private static readonly double DefaultMaxH = -1;
        private static readonly double DefaultMaxB = -1;
        /// <summary>
        /// DefaultID becomes the only identifier when input 3 yields none that convert.
        /// </summary>
        private static readonly string DefaultID = string.Empty;

        // register inputs
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input order here is CroSec = 0, maxH = 1, maxW = 2, identifiers = 3 and material =
            // 4. This differs from the first selector, and every index in SolveInstance depends on
            // it.
            UnitConversion uc = UnitsConversionFactory.Conv().cm();
            // 0
            pManager.AddParameter(
                new Param_CrossSection(), "Cross sections", "CroSec",
                "Input cross sections for the selection." +
                " If nothing is given the default cross section table is used.",
                GH_ParamAccess.list);
            Params.Input[0].Optional = true;
            // 1
            pManager.AddNumberParameter(
                "Maximum height" + uc.unitB, "maxH",
                "maximum height " + uc.unitB +
                " of cross sections in selected cross section range." +
                " If < 0 no limit is assumed.", GH_ParamAccess.item, DefaultMaxH);
            Params.Input[1].Optional = true;
            // 2
            pManager.AddNumberParameter(
                "Maximum width" + uc.unitB, "maxW",
                "maximum width " + uc.unitB +
                " of cross sections in selected cross section range." +
                " If < 0 no limit is assumed.", GH_ParamAccess.item, DefaultMaxB);
            Params.Input[2].Optional = true;
            // 3
            pManager.AddGenericParameter(
                "Elements|Identifiers", "Elems|Ids",
                "Identifiers of beams or beams with identifiers to attach a cross" +
                " section to. In case there are more cross sections than element" +
                " identifiers the last element identifier will be copied according" +
                " to the longest list principle. In case there are more element" +
                " identifiers than cross sections, the remaining element" +
                " identifiers get attached to the the last cross section.",
                GH_ParamAccess.list);
            // Optional: without identifiers, SolveInstance attaches DefaultID.
            Params.Input[3].Optional = true;
            // 4
            pManager.AddParameter(
                new Param_FemMaterial(), "Material", "Material",
                "Material to be used for the cross section. If nothing is" +
                " given the material will not be affected.",
                GH_ParamAccess.item);
            // Optional: without a material, setMaterial is never called.
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec",
                "Cross section");
        }

        /// <summary>
        /// Builds the same menu layout as the first selector. Every dropdown change expires the
        /// solution.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            MenuPanel _topComponentsPanel = new MenuPanel(0, "panel_select")
            {
                Name = "Controls the range of selected cross sections.",
                Header = "Controls the range of selected cross sections."
            };
            GH_ExtendableMenu _componentsMenu = new GH_ExtendableMenu(0, "menu_select")
            {
                Name = "Select",
                Header = "Widgets to control the range of selected cross sections."
            };

            MenuStaticText _countryText = new MenuStaticText
            {
                Text = "Country",
                Header = "Select the country of origin of the envisaged beams."
            };
            _countryDrop = new MenuDropDown(2, "dropdown_country", "countries")
            { VisibleItemCount = 5 };
            _countryDrop.ValueChanged += _countryDrop__valueChanged;
            _countryDrop.Header = "Set here the country of origin.\n";

            MenuStaticText _shapeText = new MenuStaticText
            {
                Text = "Shape",
                Header = "Select the shape of the cross section."
            };
            _shapeDrop = new MenuDropDown(4, "dropdown_shape", "shapes")
            { VisibleItemCount = 5 };
            _shapeDrop.ValueChanged += _shapeDrop__valueChanged;
            _shapeDrop.Header = "Set here the shape of the cross section.\n";

            MenuStaticText _familyText = new MenuStaticText
            {
                Text = "Family",
                Header = "Select the family of the cross section."
            };
            _familyDrop = new MenuDropDown(6, "dropdown_family", "families")
            { VisibleItemCount = 5 };
            _familyDrop.ValueChanged += _familyDrop__valueChanged;
            _familyDrop.Header = "Set here the family of the cross section.\n";

            _topComponentsPanel.AddControl(_countryText);
            _topComponentsPanel.AddControl(_countryDrop);
            _topComponentsPanel.AddControl(_shapeText);
            _topComponentsPanel.AddControl(_shapeDrop);
            _topComponentsPanel.AddControl(_familyText);
            _topComponentsPanel.AddControl(_familyDrop);

            _componentsMenu.AddControl(_topComponentsPanel);

            attr.AddMenu(_componentsMenu);
        }

        // solution
        protected override void SolveInstance(IGH_DataAccess da)
        {
            // Flow: read or default the list, unwrap it, apply the trait and size filters, replace
            // each result with its Clone, attach identifiers, optionally set the material, then
            // wrap and output.
            UnitConversion uc = UnitsConversionFactory.Conv().cm();
            List<GH_CrossSection> ghCrosecs = new List<GH_CrossSection>();

            // 0
            if (!da.GetDataList(0, ghCrosecs))
            {
                try
                {
                    // Used only when input 0 holds no data. An exception here ends the solve with
                    // no output.
                    ghCrosecs = GHUtils.readDefaultCrosecTable();
                }
                catch (Exception)
                {
                    return;
                }
            }

            // FromGH.Values unwraps the GH_CrossSection list so the filters work on CroSec
            // objects. The results are wrapped again just before output.
            List<CroSec> crosecs = FromGH.Values(ghCrosecs);

            // preselection of cross sections by country, shape, and family
            crosecs = PreselectCrosecs(crosecs, CroSec.Trait.Country, _countryDrop);
            // Chained as in the first selector: each dropdown lists only the trait values that
            // survive the earlier filters.
            crosecs = PreselectCrosecs(crosecs, CroSec.Trait.Shape, _shapeDrop);
            crosecs = PreselectCrosecs(crosecs, CroSec.Trait.Family, _familyDrop);

            // filter by height
            // 1
            double defaultMaxH = DefaultMaxH;
            // GetData keeps DefaultMaxH when input 1 is empty. Only a positive value switches the
            // height filter on.
            da.GetData(1, ref defaultMaxH);

            if (defaultMaxH > 0)
            {
                // convert default_max_h to what the model expects
                defaultMaxH = uc.toBase(defaultMaxH);
                List<CroSec> prunedCrosecs = new List<CroSec>(crosecs.Count);
                foreach (CroSec crosec in crosecs)
                {
                    // Compared in base units, and a height equal to the limit passes.
                    if (crosec.getHeight() <= defaultMaxH)
                    {
                        prunedCrosecs.Add(crosec);
                    }
                }
                crosecs = prunedCrosecs;
            }

            // filter by width
            // 2
            double defaultMaxB = DefaultMaxB;
            da.GetData(2, ref defaultMaxB);

            if (defaultMaxB > 0)
            {
                // convert default_max_b to what the model expects
                defaultMaxB = uc.toBase(defaultMaxB);
                List<CroSec> prunedCrosecs
                    = new List<CroSec>(crosecs.Count);
                foreach (CroSec crosec in crosecs)
                {
                    // Non-beam cross sections are removed whenever a positive width limit is
                    // given.
                    CroSec_Beam cb = crosec as CroSec_Beam;
                    if (cb != null && cb.maxWidth() <= defaultMaxB)
                    {
                        prunedCrosecs.Add(crosec);
                    }
                }
                crosecs = prunedCrosecs;
            }

            for (int i = 0; i < crosecs.Count; ++ i)
            {
                // Each entry is replaced by what Clone returns. The later identifier and material
                // calls then act on these returned objects.
                crosecs[i] = crosecs[i].Clone();
            }

            // 3: element IDs
            List<IGH_Goo> idsGoo = new List<IGH_Goo>();
            // hasList is false when input 3 is empty, which leaves elemIDs empty.
            var hasList = da.GetDataList(3, idsGoo);

            List<string> elemIDs = new List<string>();
            if (hasList)
            {
                // SelectWhere keeps only the items for which TryConvertElementIDOld succeeds.
                // Items that fail to convert are dropped without any message.
                elemIDs = idsGoo.SelectWhere<IGH_Goo, string>(i => (IGHGooExtensions.TryConvertElementIDOld(i, out string id), id)).ToList();
            }

            // Ensures that addElemIDsToCroSecs always receives at least one identifier.
            if (! elemIDs.Any())
            {
                elemIDs.Add(DefaultID);
            }

            // Pairs the identifier list with the filtered and cloned cross sections.
            Utils.addElemIDsToCroSecs(crosecs, elemIDs);

            // 4: FEM Material
            GH_FemMaterial femMaterial = new GH_FemMaterial();
            // The new GH_FemMaterial is only a target for GetData. Its Value is used only when
            // input 4 actually supplies a material, and then it is set on every remaining cross
            // section.
            if (da.GetData(4, ref femMaterial))
            {
                foreach (CroSec crosec in crosecs)
                {
                    crosec.setMaterial(femMaterial.Value);
                }
            }

            // output
            List<GH_CrossSection> ghCreOutput = new List<GH_CrossSection>();
            // Each CroSec is wrapped in a new GH_CrossSection for the output parameter.
            foreach (CroSec crosec in crosecs)
            {
                ghCreOutput.Add(new GH_CrossSection(crosec));
            }
            da.SetDataList(0, ghCreOutput);
        }

        /// <summary>
        /// Forces a new solve so that the changed dropdown Value is applied.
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

        /// <summary>
        /// Same rebuild as in the first selector: "---all---" sits at index 0, and the previous
        /// index is restored only if it is still within range.
        /// </summary>
        private void UpdateDropDownMenu(
            MenuDropDown ddList, List<string> lcs)
        {
            // store currently selected item
            int currSelIndx = ddList.Value;
            // reset ddList
            ddList.Clear();
            if (lcs.Count > 0)
            {
                ddList.AddItem("---all---", "---all---", false);
                for (int i = 0; i < lcs.Count; ++i)
                {
                    ddList.AddItem(lcs[i], lcs[i], false);
                }
                if (ddList.Items.Count > currSelIndx)
                    ddList.Value = currSelIndx;
            }
        }

        /// <summary>
        /// Collects distinct trait strings in first-seen order and refreshes the dropdown. With
        /// Value 0 it returns the given list unchanged. Otherwise it keeps the cross sections whose
        /// trait string equals the one at index Value - 1.
        /// </summary>
        private List<CroSec> PreselectCrosecs(
            List<CroSec> crosecs,
            CroSec.Trait traitInd,
            MenuDropDown ddList)
        {
            Dictionary<string, bool> uniqueTraits = new Dictionary<string, bool>();
            
            List<string> traits = new List<string>();

            foreach (CroSec crosec in crosecs)
            {
                string t = crosec.GetTrait(traitInd);
                // The discard ignores the stored bool, because only the presence of the key
                // matters.
                if (! uniqueTraits.TryGetValue(t, out _))
                {
                    uniqueTraits[t] = true;
                    traits.Add(t);
                }
            }
            UpdateDropDownMenu(ddList, traits);

            if (ddList.Value != 0)
            {
                List<CroSec> res =
                  new List<CroSec>(crosecs.Count);

                // The offset of 1 accounts for "---all---" at dropdown index 0. For example, Value
                // 1 picks the first trait collected above.
                string selectedTrait = traits[ddList.Value - 1];

                foreach (CroSec crosec in crosecs)
                {
                    if (selectedTrait == crosec.GetTrait(traitInd))
                    {
                        res.Add(crosec);
                    }
                }
                return res;
            }
            else
                return crosecs;
        }
    }
}
