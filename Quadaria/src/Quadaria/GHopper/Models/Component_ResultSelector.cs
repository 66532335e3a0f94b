/*
 * A Grasshopper component that takes a model and outputs a copy whose display is set to a chosen
 * result selection, and also outputs that selection as a string. Setup builds five menus: one with
 * min/max buttons and combination and load case drop-downs, and one radio group each for beam,
 * shell, displacement and support leading properties. Each solve clones the input model, refills
 * the drop-downs from its load case combinations, copies every control state into _preferences
 * through OnComponentLoaded, and asks _preferences for the selection string. Control handlers keep
 * displacement choices exclusive of beam and shell choices, then expire the solution so a new
 * solve reads the changed controls.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Drawing;
using System.Linq;

namespace Quadaria.GHopper.Models
{
    public class Component_ResultSelector : GH_ExtendableComponent
    {
        /// <summary>
        /// Buttons 0 and 1 hold min and max, and both may be active at once.
        /// </summary>
        private MenuRadioButtonGroup minMaxGrp_;
        private MenuRadioButtonGroup beamResultsGrp_;
        private MenuRadioButtonGroup shellResultsGrp_;
        private MenuRadioButtonGroup displacementResultsGrp_;
        private MenuRadioButtonGroup supportResultsGrp_;
        private MenuDropDown _loadCaseCombinationDropDown;
        private MenuDropDown _loadCaseDropDown;
        /// <summary>
        /// Refreshed from the controls on every solve; it also supplies the option and help lists
        /// from which the radio buttons are built.
        /// </summary>
        private readonly Component_ResultSelectorPreferences _preferences =
            new Component_ResultSelectorPreferences();

        public Component_ResultSelector()
            : base(" " + Resources._Load_minus_CaseSelector_Quadaria3D_,
                Resources._ResultSelect,
                Resources._SelectsResultsForDisplayOrRetrievalBasedOnUserDefinedSelectionCriteriaTheGoverningLoadCaseMayVaryFor,
                CategoryName.name(), SubCategoryName.results())
        {
            // Hidden switches this component's viewport preview off by default.
            Hidden = true;
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies the component in saved definitions by this fixed GUID, so
            // changing it stops existing definitions from finding the component.
            get { return new Guid("77164C2B-0A73-4F85-9250-0753D23B04EB"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override Bitmap Icon
        {
            get { return Resources.LoadCaseSelector; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), Resources._Model, Resources._Model,
                Resources._ModelFromWhichToSelectLoadCases, GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Output 0 is the model with its display set to the selection; output 1 is the same
            // selection as a string.
            pManager.RegisterParam(new Param_Model(), Resources._Model, Resources._Model,
                Resources._ModelWithCalculatedDisplacements);
            pManager.Register_StringParam(Resources._LoadCaseSelection, Resources._LCase,
                Resources._SelectedLoadCaseToBeRetrievedInEachPointOfTheStructureTheStringHasTheFollowingFormatLoadCaseCombinat);
        }

        /// <summary>
        /// Copies the state of every control into _preferences and enables or disables the
        /// leading-property groups. SolveInstance calls it after refilling the drop-downs, so the
        /// indices read here refer to the rebuilt item lists.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            _preferences.BeamResultsGroup = beamResultsGrp_.GetPattern();
            _preferences.ShellResultsGroup = shellResultsGrp_.GetPattern();
            _preferences.DisplacementResultsGroup = displacementResultsGrp_.GetPattern();
            _preferences.SupportResultsGroup = supportResultsGrp_.GetPattern();
            _preferences.DisplayLoadCaseCombinationInd = _loadCaseCombinationDropDown.Value;

            int offset = 0;
            // With exactly one load case the drop-down has no 'all' entry and its index maps
            // directly; for any other item count, item 0 is 'all'. Example: items all, A, B, C
            // with value 2 give load case index 1 (B), and value 0 gives -1 for 'all'.
            if (_loadCaseDropDown.Items.Count != 1)
            {
                offset = 1;
            }

            _preferences.DisplayLoadCaseInd = _loadCaseDropDown.Value - offset; // 1 because of the 0

            // Pattern positions follow the button order in SetupLoadCaseCombinationSelection:
            // position 0 is min, position 1 is max.
            _preferences.DisplayLoadCaseCombinationMin = minMaxGrp_.GetPattern()[0];
            _preferences.DisplayLoadCaseCombinationMax = minMaxGrp_.GetPattern()[1];

            // When _preferences reports a load case as selected, the leading-property groups are
            // disabled; otherwise they are enabled again, and this is re-evaluated on every solve.
            if (_preferences.DisplayLoadCaseSelected)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark,
                    "Selecting a load case overrides all other selection options.");

                minMaxGrp_.Enabled = false;
                beamResultsGrp_.Enabled = false;
                shellResultsGrp_.Enabled = false;
                displacementResultsGrp_.Enabled = false;
                supportResultsGrp_.Enabled = false;
            }
            else
            {
                minMaxGrp_.Enabled = true;
                beamResultsGrp_.Enabled = true;
                shellResultsGrp_.Enabled = true;
                displacementResultsGrp_.Enabled = true;
                supportResultsGrp_.Enabled = true;
            }
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            GH_Model ghModel = null;
            Model model = null;
            if (da.GetData(0, ref ghModel)) // input assembly
            {
                model = ghModel.Value;
            }

            // Without a model, no output is set and the drop-downs keep their previous items.
            if (model == null)
            {
                return;
            }

            // All later changes go to the object returned by Clone rather than to the input model
            // reference.
            model = model.Clone();

            // The drop-downs must be refilled before OnComponentLoaded reads their values, because
            // their items depend on this model's combinations.
            UpdateResultSelectionDropDownMenus(model);

            OnComponentLoaded();
            // The UI handlers clear conflicting buttons when clicked; this warning covers a state
            // where displacement and beam or shell choices are still active together at solve
            // time.
            if (_preferences.DisplacementResultsSelected)
            {
                if (_preferences.ShellResultsSelected || _preferences.BeamResultsSelected)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                        "The displacement leading result selection overrides beam and shell leading result selections.");
                }
            }

            // The string is computed once and used both for the display and for output 1, so the
            // two always agree.
            string resultSelection = _preferences.ResultSelection(model);

            // The display load case is set on a clone of dp rather than on the dp object the
            // cloned model came with.
            model.dp = (ModelDisplay)model.dp.Clone();
            model.dp.SetDisplayLoadCase(model, resultSelection);
            GH_Model ghModelOut = new GH_Model(model);
            da.SetData(0, ghModelOut); // output assembly
            da.SetData(1, new GH_String(resultSelection)); // output string
        }

        /// <summary>
        /// Builds the beam menu: a panel with a label and a radio group allowing zero or one active
        /// button. The group takes index as its id and each button takes the next value; index is a
        /// local copy, so these increments do not reach Setup. Zip pairs each option with its help
        /// text and stops at the shorter list, so an option without help text gets no button.
        /// </summary>
        private void SetupBeam(GH_ExtendableComponentAttributes attr, int index)
        {
            // Inner layout
            var menu = new GH_ExtendableMenu(index, "menu_beam_results")
            {
                Name = "For Beams",
                Header = "Select leading response properties for beams."
            };
            attr.AddMenu(menu);

            var panel = new MenuPanel(0, "panel_beam_results")
            {
                Name = "Select leading response properties for beams.",
                Header = "Select leading response properties for beams."
            };

            menu.AddControl(panel);

            MenuStaticText staticText = new MenuStaticText
            {
                Text = "Leading Property:",
                Header = "Set the leading response property for retrieving beam results.",
            };
            panel.AddControl(staticText);

            beamResultsGrp_ = new MenuRadioButtonGroup(index++, "radiogrp_beam_results")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
                MaxActive = 1,
                MinActive = 0
            };
            beamResultsGrp_.ValueChanged += beamValueChanged;

            panel.AddControl(beamResultsGrp_);

            foreach (var opt in _preferences.BeamOptions
                .Zip(_preferences.BeamOptionsHelp, (n, w) => new { Option = n, Help = w }))
            {
                MenuRadioButton rb = new MenuRadioButton(index++, opt.Option, opt.Option, MenuRadioButton.Alignment.Horizontal)
                {
                    Header = opt.Help,
                    Name = opt.Help
                };

                beamResultsGrp_.AddButton(rb);
            }
        }

        /// <summary>
        /// Same layout as SetupBeam, for shell options; its handler clears displacement choices.
        /// </summary>
        private void SetupShell(GH_ExtendableComponentAttributes attr, int index)
        {
            // Inner layout
            var menu = new GH_ExtendableMenu(index, "menu_shell_results")
            {
                Name = "For Shells",
                Header = "Select leading results for shells."
            };
            attr.AddMenu(menu);

            var panel = new MenuPanel(0, "panel_shell_results")
            {
                Name = "Select leading shell results.",
                Header = "Select leading shell results."
            };

            menu.AddControl(panel);

            MenuStaticText staticText = new MenuStaticText
            {
                Text = "Leading Property:",
                Header = "Set the leading response property for retrieving shell results.",
            };

            panel.AddControl(staticText);

            shellResultsGrp_ = new MenuRadioButtonGroup(index++, "radiogrp_shell_results")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
                MaxActive = 1,
                MinActive = 0
            };
            shellResultsGrp_.ValueChanged += shellValueChanged;

            panel.AddControl(shellResultsGrp_);

            foreach (var opt in _preferences.ShellOptions
                .Zip(_preferences.ShellOptionsHelp, (n, w) => new { Option = n, Help = w }))
            {
                MenuRadioButton rb = new MenuRadioButton(index++, opt.Option, opt.Option, MenuRadioButton.Alignment.Horizontal)
                {
                    Header = opt.Help,
                    Name = opt.Help
                };

                shellResultsGrp_.AddButton(rb);
            }
        }

        /// <summary>
        /// Same layout as SetupBeam, for displacement options; its handler clears both beam and
        /// shell choices.
        /// </summary>
        private void SetupDisplacements(GH_ExtendableComponentAttributes attr, int index)
        {
            // Inner layout
            var menu = new GH_ExtendableMenu(index, "menu_displacement_results")
            {
                Name = "For Displacements",
                Header = "Select leading results for displacements."
            };
            attr.AddMenu(menu);

            var panel = new MenuPanel(0, "panel_displacement_results")
            {
                Name = "Select leading displacement results.",
                Header = "Select leading displacement results."
            };

            menu.AddControl(panel);

            MenuStaticText staticText = new MenuStaticText
            {
                Text = "Leading Property:",
                Header =
                    "Set the leading response property for retrieving displacement results.",
            };

            panel.AddControl(staticText);

            displacementResultsGrp_ =
                new MenuRadioButtonGroup(index++, "radiogrp_displacement_results")
                {
                    Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
                    MaxActive = 1,
                    MinActive = 0
                };

            displacementResultsGrp_.ValueChanged += displacementValueChanged;
            
            panel.AddControl(displacementResultsGrp_);

            foreach (var opt in _preferences.DisplacementOptions
                .Zip(_preferences.DisplacementOptionsHelp, (n, w) => new { Option = n, Help = w }))
            {
                MenuRadioButton rb = new MenuRadioButton(index++, opt.Option, opt.Option, MenuRadioButton.Alignment.Horizontal)
                {
                    Header = opt.Help,
                    Name = opt.Help
                };

                displacementResultsGrp_.AddButton(rb);
            }
        }
        
        /// <summary>
        /// Same layout as SetupBeam, for support options; changes only trigger a new solve, with no
        /// exclusivity against the other groups.
        /// </summary>
        private void SetupSupport(GH_ExtendableComponentAttributes attr, int index)
        {
            // Inner layout
            var menu = new GH_ExtendableMenu(index, "menu_support_results")
            {
                Name = "For Supports",
                Header = "Select leading results for supports."
            };
            attr.AddMenu(menu);

            var panel = new MenuPanel(0, "panel_support_results")
            {
                Name = "Select leading support results.",
                Header = "Select leading support results."
            };

            menu.AddControl(panel);

            MenuStaticText staticText = new MenuStaticText
            {
                Text = "Leading Property:",
                Header = "Set the leading response property for retrieving support reactions.",
            };
            panel.AddControl(staticText);

            supportResultsGrp_ = new MenuRadioButtonGroup(index++, "radiogrp_beam_results")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
                MaxActive = 1,
                MinActive = 0
            };
            supportResultsGrp_.ValueChanged += _valueChanged;

            panel.AddControl(supportResultsGrp_);

            foreach (var opt in _preferences.SupportOptions
                .Zip(_preferences.SupportOptionsHelp, (n, w) => new { Option = n, Help = w }))
            {
                MenuRadioButton rb = new MenuRadioButton(index++, opt.Option, opt.Option, MenuRadioButton.Alignment.Horizontal)
                {
                    Header = opt.Help,
                    Name = opt.Help
                };

                supportResultsGrp_.AddButton(rb);
            }
        }

        /// <summary>
        /// Builds the expanded result selection menu: min/max buttons, then the combination
        /// drop-down, then the load case drop-down. Both drop-downs start empty and are filled by
        /// UpdateResultSelectionDropDownMenus on each solve.
        /// </summary>
        private void SetupLoadCaseCombinationSelection(
            GH_ExtendableComponentAttributes attr, int index)
        {
            string combinationsIsEmptyHelp = "'empty' means there are no load-case-combinations defined.";

            MenuPanel panel = new MenuPanel(index++, "panel_load_case_combination")
            {
                Header = "Set here the load case combination for display.\n"
                         + combinationsIsEmptyHelp
            };
            var menu = new GH_ExtendableMenu(3, "menu_load")
            {
                Name = "Result Selection",
                Header = "Specify here the results to be displayed.\n"
                         + combinationsIsEmptyHelp,
                Expanded = true
            };
            menu.AddControl(panel);
            attr.AddMenu(menu);

            // MaxActive 2 lets min and max be on together, and MinActive 0 allows neither to be
            // on.
            minMaxGrp_ = new MenuRadioButtonGroup(index++, "radiogrp_min_max")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
                MaxActive = 2,
                MinActive = 0
            };
            minMaxGrp_.ValueChanged += _valueChanged;
            panel.AddControl(minMaxGrp_);

            MenuRadioButton rb = new MenuRadioButton(0, "min", "Min Values",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Min Values",
                Header = "Retrieve minimum result values.",
                Enabled = true
            };
            minMaxGrp_.AddButton(rb);

            rb = new MenuRadioButton(1, "max", "Max Values",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Max Values",
                Header = "Retrieve maximum result values.",
                Enabled = true
            };
            minMaxGrp_.AddButton(rb);

            // Both buttons start active, so a new component retrieves both min and max values.
            minMaxGrp_.SetActive(0);
            minMaxGrp_.SetActive(1);

            MenuStaticText staticText = new MenuStaticText
            {
                Text = "Load Case Combination",
                Name = "Select the load case combination to be displayed.",
                Header = "Select the load case combination to be displayed.",
            };
            panel.AddControl(staticText);

            _loadCaseCombinationDropDown = new MenuDropDown(index++, "dropdown_loads", "loads")
            {
                VisibleItemCount = 10,
            };
            // A combination change has its own handler that resets the load case choice, because
            // load case indices belong to the previously chosen combination.
            _loadCaseCombinationDropDown.ValueChanged += _loadCaseCombinationDropDownValueChanged;
            _loadCaseCombinationDropDown.Header = "Set here the load case combination for display.\n"
                                + combinationsIsEmptyHelp;
            panel.AddControl(_loadCaseCombinationDropDown);

            staticText = new MenuStaticText
            {
                Text = "Load Case",
                Name = "Select the load case to be displayed. Is disabled when 'Min', 'Max' or both options are enabled on the load case combination.",
                Header = "Select the load case to be displayed. Is disabled when 'Min', 'Max' or both options are enabled on the load case combination.",
            };
            panel.AddControl(staticText);

            _loadCaseDropDown = new MenuDropDown(index++, "dropdown_load_case", "Load Case")
            {
                VisibleItemCount = 10,
            };
            // A load case change only triggers a new solve; the index is read back in
            // OnComponentLoaded.
            _loadCaseDropDown.ValueChanged += _valueChanged;
            _loadCaseDropDown.Header = "Set here the load case for display.\n"
                                + combinationsIsEmptyHelp;
            panel.AddControl(_loadCaseDropDown);
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // Menus are created in this order: result selection, beams, shells, displacements,
            // supports, and each helper gets the next index starting at 0.
            int index = 0;

            SetupLoadCaseCombinationSelection(attr, index++);
            SetupBeam(attr, index++);
            SetupShell(attr, index++);
            SetupDisplacements(attr, index++);
            SetupSupport(attr, index++);
        }

        /// <summary>
        /// If a beam property is now active while a displacement property is too, the displacement
        /// buttons are cleared, so the latest beam choice wins. Example: with a displacement
        /// selected, clicking a beam button switches the displacement off before the recompute.
        /// </summary>
        private void beamValueChanged(object sender, EventArgs e)
        {
            bool b = beamResultsGrp_.GetPattern().Contains(true);
            bool a = displacementResultsGrp_.GetPattern().Contains(true);

            if (b & a)
            {
                // Also deselect the displacement results
                foreach (MenuRadioButton btn in displacementResultsGrp_.GetActive())
                {
                    btn.Active = false;
                }
            }

            ExpireSolution(true);
        }

        /// <summary>
        /// Mirror of beamValueChanged for the shell group: an active shell choice clears any active
        /// displacement buttons.
        /// </summary>
        private void shellValueChanged(object sender, EventArgs e)
        {
            bool b = shellResultsGrp_.GetPattern().Contains(true);
            bool a = displacementResultsGrp_.GetPattern().Contains(true);

            if (b & a)
            {
                // Also deselect the displacement results
                foreach (MenuRadioButton btn in displacementResultsGrp_.GetActive())
                {
                    btn.Active = false;
                }
            }

            ExpireSolution(true);
        }

        /// <summary>
        /// Clears any active shell and beam buttons once a displacement property is active, so the
        /// displacement choice wins; with no displacement active, nothing is cleared.
        /// </summary>
        private void displacementValueChanged(object sender, EventArgs e)
        {
            bool b = shellResultsGrp_.GetPattern().Contains(true);
            bool a = beamResultsGrp_.GetPattern().Contains(true);
            bool c = displacementResultsGrp_.GetPattern().Contains(true);

            if (b & c)
            {
                // Also deselect the shell results
                foreach (MenuRadioButton btn in shellResultsGrp_.GetActive())
                {
                    btn.Active = false;
                }
            }

            if (a & c)
            {
                // Also deselect the beam results
                foreach (MenuRadioButton btn in beamResultsGrp_.GetActive())
                {
                    btn.Active = false;
                }
            }

            ExpireSolution(true);
        }

        /// <summary>
        /// Shared handler for controls that need no extra bookkeeping; ExpireSolution(true)
        /// schedules a new solve that reads the controls again.
        /// </summary>
        private void _valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        private void _loadCaseCombinationDropDownValueChanged(object sender, EventArgs e)
        {
            // Item 0 is 'all' when the new combination has several load cases, or its only load
            // case otherwise; -1 matches the value OnComponentLoaded computes for 'all'.
            _loadCaseDropDown.Value = 0;
            _preferences.DisplayLoadCaseInd = -1;
            ExpireSolution(true);
        }

        /// <summary>
        /// Rebuilds both drop-downs from the model, keeping the previous selections where they
        /// still exist; with no load cases, both are left empty.
        /// </summary>
        private void UpdateResultSelectionDropDownMenus(Model model)
        {
            // The indices are saved before Clear so they can be restored once the items are
            // rebuilt.
            int loadCaseCombinationDropDownIndex = _loadCaseCombinationDropDown.Value;
            int loadCaseDropDownIndex = _loadCaseDropDown.Value;
            _loadCaseCombinationDropDown.Clear();
            _loadCaseDropDown.Clear();

            if (model.lcActivation.NumberOfLoadCases == 0)
            {
                return;
            }

            // Item keys are the list positions as strings, so a drop-down value is also an index
            // into LoadCaseCombinations.
            int lccCounter = 0;
            foreach (LoadCaseCombination lcc in model.lcActivation.LoadCaseCombinations)
            {
                _loadCaseCombinationDropDown.AddItem(lccCounter.ToString(), lcc.Name, false);
                lccCounter++;
            }

            // Clamps the old selection to the new list. Example: index 4 with only two
            // combinations gives 1, the last one.
            _loadCaseCombinationDropDown.Value = Math.Min(loadCaseCombinationDropDownIndex,
                _loadCaseCombinationDropDown.Items.Count - 1);
            LoadCaseCombination lccSelected =
                model.lcActivation.LoadCaseCombinations[
                    _loadCaseCombinationDropDown.Value];

            // With a single load case no 'all' item is added and keys start at 0; otherwise 'all'
            // takes key 0 and the load cases take 1 to n, the layout OnComponentLoaded relies on
            // for its offset.
            if (lccSelected.LoadCases.Count() == 1)
            {
                lccCounter = 0;
            }
            else
            {
                _loadCaseDropDown.AddItem("0", "all", false);
                lccCounter = 1;
            }

            foreach (LoadCase lc in lccSelected.LoadCases)
            {
                _loadCaseDropDown.AddItem(lccCounter.ToString(), lc.Name, false);
                lccCounter++;
            }

            // Clamped in the same way, so when the load case list becomes shorter than the old
            // index, its last item is selected.
            _loadCaseDropDown.Value = Math.Min(loadCaseDropDownIndex,
                _loadCaseDropDown.Items.Count - 1);
        }
    }
}
