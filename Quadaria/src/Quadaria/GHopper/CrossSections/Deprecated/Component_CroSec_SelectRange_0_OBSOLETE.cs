/*
 * Narrows a list of cross sections to those matching the country, shape and family chosen in three
 * drop-down menus and lying within optional maximum height and width limits. The list comes from
 * the input or, if none is connected, from the default table. Setup builds the menu once.
 * SolveInstance then applies the three trait filters in turn through preselectCrosecs, which also
 * rebuilds each drop-down from the traits still present, so later menus only offer values left by
 * earlier choices. Changing any drop-down expires the solution, which runs the filters again.
 * Height and width limits are given in centimetres and converted to base units before comparison.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;

using Quadaria.CrossSections;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    /// <summary>
    /// This class provides an implementation of the "Select range cross sections" component.
    /// </summary>
    public class Component_CroSec_SelectRange_0_OBSOLETE : GH_ExtendableComponent
    {
        /// <summary>
        /// Created in Setup and read on every solve. The selected Value is 0 for "---all---";
        /// otherwise it is one more than the position of the chosen trait in the list
        /// preselectCrosecs builds.
        /// </summary>
        private MenuDropDown _countryDrop;
        private MenuDropDown _shapeDrop;
        private MenuDropDown _familyDrop;

        /// <summary>
        /// Static defaults shared by all instances. -1 is the input default and, because it is not
        /// above 0, it turns the limit off.
        /// </summary>
        private static double default_max_h = -1;
        private static double default_max_b = -1;

        /// <summary>
        /// Initializes a new instance of the component class.
        /// </summary>
        public Component_CroSec_SelectRange_0_OBSOLETE()
            : base("Cross Section Range Selector (Quadaria3D)",
                    "CroSecRSelect",
                    "Lets you select cross sections by country, shape, family or maximum depth or width.",
                    CategoryName.name(), SubCategoryName.crosec())
        {
            this.Hidden = true;
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{39FAC0C4-0E5E-4765-8F10-08EE0B5F9DDF}"); }
        }

        #region removal_candidate
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }
        #endregion

        /// <summary>
        /// Read icons from resource.
        /// </summary>
        protected override Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.CrossSectionRange;
            }
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void
        RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // uc.unitB is appended to the parameter names and descriptions. The same centimetre
            // conversion turns the inputs into base units in SolveInstance.
            UnitConversion uc = UnitsConversionFactory.Conv().cm();

            pManager.AddNumberParameter("Maximum height" + uc.unitB, "maxH",
                "maximum height " + uc.unitB +
                " of cross sections in selected cross section range." +
                " If < 0 no limit is assumed.",
                GH_ParamAccess.item, Component_CroSec_SelectRange_0_OBSOLETE.default_max_h);
            Params.Input[0].Optional = true;

            pManager.AddNumberParameter("Maximum width" + uc.unitB, "maxW",
                "maximum width " + uc.unitB +
                " of cross sections in selected cross section range." +
                " If < 0 no limit is assumed.",
                GH_ParamAccess.item, Component_CroSec_SelectRange_0_OBSOLETE.default_max_b);
            Params.Input[1].Optional = true;

            // When this list is left unconnected, SolveInstance falls back to the default cross
            // section table.
            pManager.AddParameter(new Param_CrossSection(), "Cross sections", "CroSec",
                "Input cross sections for the selection." +
                " If nothing is given the default cross section table is used.",
                GH_ParamAccess.list);
            Params.Input[2].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void
        RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec",
                "Cross section");
        }

        #region widgets

        /// <summary>
        /// Add menu below the context menu.
        /// 
        /// To properly save and read widget values the desired widget must have a unique ID
        /// and the widget must be added to the attributes in the order of their ID.
        /// AddControlToLayout = false is necessary for non-panel widgets.
        /// </summary>
        protected override void
        Setup(GH_ExtendableComponentAttributes attr)
        {
            // panel to hold widgets
            MenuPanel wpanel = new MenuPanel(
              0,
              "panel_select")
            {
                Name = "Controls the range of selected cross sections.",
                Header = "Controls the range of selected cross sections."
            };

            // menu
            GH_ExtendableMenu menu = new GH_ExtendableMenu(
                0,
                "menu_select")
            {
                Name = "Select",
                Header = "Widgets to control the range of selected cross sections."
            };


            MenuStaticText st1 = new MenuStaticText
            {
                Text = "Country",
                Header = "Select the country of origin of the envisaged beams."
            };
            // The IDs 2, 4 and 6 increase in the order the drop-downs are added to the panel, as
            // saving and reading widget values requires.
            _countryDrop = new MenuDropDown(2, "dropdown_country", "countries")
            {
                VisibleItemCount = 5
            };
            // Each ValueChanged handler only expires the solution; the filtering itself happens in
            // SolveInstance.
            _countryDrop.ValueChanged += _countryDrop__valueChanged;
            _countryDrop.Header = "Set here the country of origin.\n";

            MenuStaticText st2 = new MenuStaticText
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

            MenuStaticText st3 = new MenuStaticText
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


            wpanel.AddControl(st1);
            wpanel.AddControl(_countryDrop);
            wpanel.AddControl(st2);
            wpanel.AddControl(_shapeDrop);
            wpanel.AddControl(st3);
            wpanel.AddControl(_familyDrop);

            menu.AddControl(wpanel);

            // add menu to attributes
            attr.AddMenu(menu);
        }
        #endregion

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitConversion uc = UnitsConversionFactory.Conv().cm();
            // retrieve and parse inputs
            List<GH_CrossSection> _gh_selcs = new List<GH_CrossSection>();
            // GetDataList returns false when no cross sections arrive. The default table is then
            // read, and if that throws, the solve ends with no output set.
            if (!DA.GetDataList(2, _gh_selcs))
            {
                try
                {
                    _gh_selcs = GHUtils.readDefaultCrosecTable();
                }
                catch (Exception)
                {
                    return;
                }
            }

            // Order matters: each call filters the result of the one before and rebuilds its
            // drop-down from that result. For example, picking a country leaves the shape menu
            // offering only shapes found in that country.
            _gh_selcs = preselectCrosecs(
                _gh_selcs, CroSec.Trait.Country, _countryDrop);
            _gh_selcs = preselectCrosecs(
                _gh_selcs, CroSec.Trait.Shape, _shapeDrop);
            _gh_selcs = preselectCrosecs(
                _gh_selcs, CroSec.Trait.Family, _familyDrop);

            double max_h = Component_CroSec_SelectRange_0_OBSOLETE.default_max_h;
            DA.GetData(0, ref max_h);
            // Only a limit above 0 filters, so 0 also means no limit. For example, maxH 30 keeps
            // sections whose getHeight() is at most uc.toBase(30).
            if (max_h > 0)
            {
                max_h = uc.toBase(max_h);
                List<GH_CrossSection> l = new List<GH_CrossSection>(_gh_selcs.Count);
                foreach (GH_CrossSection gh_cs in _gh_selcs)
                {
                    if (gh_cs.Value.getHeight() <= max_h)
                    {
                        l.Add(gh_cs);
                    }
                }

                _gh_selcs = l;
            }

            double max_b = Component_CroSec_SelectRange_0_OBSOLETE.default_max_b;
            DA.GetData(1, ref max_b);
            if (max_b > 0)
            {
                max_b = uc.toBase(max_b);
                List<GH_CrossSection> l = new List<GH_CrossSection>(_gh_selcs.Count);
                foreach (GH_CrossSection gh_cs in _gh_selcs)
                {
                    // Sections that are not CroSec_Beam are dropped whenever a width limit is
                    // active, since maxWidth is read only from beams.
                    var cs = gh_cs.Value as CroSec_Beam;
                    if (cs != null && cs.maxWidth() <= max_b)
                    {
                        l.Add(gh_cs);
                    }
                }

                _gh_selcs = l;
            }
            // set results
            DA.SetDataList(0, _gh_selcs);
            return;
        }

        #region preselection
        private void _countryDrop__valueChanged(object sender, EventArgs e)
        {
            // ExpireSolution(true) asks for a new solve, so the new selection takes effect at
            // once.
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

        private void updateDropDownMenu(
            MenuDropDown _DDList, List<string> _lcs)
        {
            // The selected index is kept across the rebuild and restored only if the new list
            // still has more items than that index. For example, with index 3 and two trait
            // values, Items.Count is 3, so the old index is not restored.
            int previousIndex = _DDList.Value;
            _DDList.Clear();
            // An empty trait list leaves the drop-down with no items at all, not even "---all---".
            if (_lcs.Count > 0)
            {
                // "---all---" takes index 0, so trait value i sits at index i + 1;
                // preselectCrosecs undoes this offset.
                _DDList.AddItem("---all---", "---all---");
                for (int i = 0; i < _lcs.Count; i++)
                {
                    _DDList.AddItem(_lcs[i], _lcs[i]);
                }

                if (_DDList.Items.Count > previousIndex)
                {
                    _DDList.Value = previousIndex;
                }
            }
        }

        private List<GH_CrossSection> preselectCrosecs(
          List<GH_CrossSection> gh_crosecs,
          CroSec.Trait trait_ind,
          MenuDropDown _DDList)
        {
            // The dictionary skips repeated trait values while selvals keeps them in first-seen
            // order. For example, traits A, B, A give selvals [A, B] and menu items [---all---, A,
            // B].
            var trait_lkup = new Dictionary<string, bool>();
            bool dummi;
            var selvals = new List<string>();
            foreach (GH_CrossSection cs in gh_crosecs)
            {
                string val = cs.Value.GetTrait(trait_ind);
                if (!trait_lkup.TryGetValue(val, out dummi))
                {
                    trait_lkup[val] = true;
                    selvals.Add(val);
                }
            }

            updateDropDownMenu(_DDList, selvals);

            // A Value of 0 means "---all---" and returns the input list unchanged. Otherwise Value
            // - 1 indexes selvals, so Value 2 in the example above selects B.
            if (_DDList.Value != 0)
            {
                var l = new List<GH_CrossSection>(gh_crosecs.Count);
                string ddval = selvals[_DDList.Value - 1];
                foreach (GH_CrossSection cs in gh_crosecs)
                {
                    // Matching is exact string equality on the trait value.
                    if (ddval == cs.Value.GetTrait(trait_ind))
                    {
                        l.Add(cs);
                    }
                }

                return l;
            }
            return gh_crosecs;
        }
        #endregion
    }
}
