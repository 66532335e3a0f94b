/*
 * Takes an analyzed model, clones it and attaches a result-selection string to the clone's display
 * object, then outputs the clone and the string. The string is built from the component's own
 * menus: the load case combination picked in a dropdown, then either a load case index from the
 * second input or the min/max flags followed by the active leading-property buttons, all joined by
 * '/'. Setup builds the menus and assigns the radio groups and the dropdown, and SolveInstance
 * reads them, so Setup has to run before any solve. Each solve refills the dropdown from the
 * model's combination names and keeps the chosen combination in lccSelected for the 'Expand
 * ValueLists' menu action. Change handlers re-run the solution, and the beam, shell and
 * displacement handlers switch off conflicting selections first.
 */
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Supports;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Quadaria.GHopper.Models.Deprecated {
    /// <summary>
    /// This component selects the relevant results for a given 
    /// combination of load cases.
    /// </summary>
    public class Component_LoadCaseSelector_0_OBSOLETE : GH_ExtendableComponent {
        /// <summary>
        /// Sentinel meaning 'no load case index given'; it is also the default of the LCInd input.
        /// </summary>
        private static readonly int DefaultLCInd = -1;
        //Connection is only known after solve instance
        LoadCaseCombination lccSelected;
        /// <summary>
        /// The radio groups and the dropdown are created in the Setup methods, not in the
        /// constructor.
        /// </summary>
        MenuRadioButtonGroup minMaxGrp_;
        MenuRadioButtonGroup beamResultsGrp_;
        MenuRadioButtonGroup shellResultsGrp_;
        MenuRadioButtonGroup displacementResultsGrp_;
        MenuRadioButtonGroup supportResultsGrp_;
        MenuDropDown _loadDrop;

        /// <summary>
        /// Tokens appended to the selection string for active beam buttons; their position matches
        /// beamOptionsHelp_ and the button order, which createSelection relies on when it zips them
        /// with the group pattern.
        /// </summary>
        List<string> beamOptions_ = new List<string> {
            "Nx", "Vy", "Vz", "Mt",
            "My", "Mz", "Util"
          };

        /// <summary>
        /// Help texts paired with beamOptions_ by position; Zip stops at the shorter list, so a
        /// missing entry drops its option's button.
        /// </summary>
        List<string> beamOptionsHelp_ = new List<string> {
            "Set min/max Nx as leading results",
            "Set min/max Vy as leading results",
            "Set min/max Vzx as leading results",
            "Set min/max Mt as leading results",
            "Set min/max My as leading results",
            "Set min/max Mz as leading results",
            "Set min/max Utilization - normal stress based " +
            "utilization in axial direction - as leading results"
          };

        /// <summary>
        /// Shell tokens, paired by position with shellOptionsHelp_ and with the shell group's
        /// button pattern.
        /// </summary>
        List<string> shellOptions_ = new List<string> {
            "Sig1", "Sig2", "Util", "M1",
            "M2", "VRes"
          };

        List<string> shellOptionsHelp_ = new List<string> {
            "Set min/max first principal stresses on " +
            "upper or lower boundary of layer 0 leading results",
            "Set min/max second principal stresses on " +
            "upper or lower boundary of layer 0 leading results",
            "Set min/max signed utilization on " +
            "upper or lower boundary of layer 0 leading results",
            "Set min/max first principal moments as leading results",
            "Set min/max second principal moments as leading results",
            "Set min/max resultant transverse shear forces as " +
            "leading results"
          };

        /// <summary>
        /// Displacement tokens, paired by position with displacementOptionsHelp_ and with the
        /// displacement group's pattern.
        /// </summary>
        List<string> displacementOptions_ = new List<string> {
            "|Trans|", "TransX", "TransY", "TransZ",
            "|Rot|", "RotX", "RotY", "RotZ"
          };

        List<string> displacementOptionsHelp_ = new List<string> {
            "Set min/max magnitude of the translation vector" +
            " as leading result",
            "Set min/max translation in global X-direction as " +
            "leading result",
            "Set min/max translation in global Y-direction as " +
            "leading result",
            "Set min/max translation in global Z-direction as " +
            "leading result",
            "Set min/max magnitude of the rotation vector as " +
            "leading result",
            "Set min/max rotation about the global X-axis as " +
            "leading result",
            "Set min/max rotation about the global Y-axis as " +
            "leading result",
            "Set min/max rotation about the global Z-axis as " +
            "leading result"
          };

        /// <summary>
        /// Support tokens, paired by position with supportOptionsHelp_ and with the support group's
        /// pattern.
        /// </summary>
        List<string> supportOptions_ = new List<string> {
            "S-Fx", "S-Fy", "S-Fz", "|S-F|",
            "S-Mx", "S-My", "S-Mz", "|S-M|"
          };

        List<string> supportOptionsHelp_ = new List<string> {
            "Set min/max support force S-Fx as leading result " +
            "for supports",
            "Set min/max support force S-Fy as leading result " +
            "for supports",
            "Set min/max support force S-Fz as leading result " +
            "for supports",
            "Set min/max resultant support force S-F as " +
            "leading result for supports",
            "Set min/max support moment S-Mx as leading result " +
            "for supports",
            "Set min/max support moment S-My as leading result" +
            " for supports",
            "Set min/max support moment S-Mz as leading result" +
            " for supports",
            "Set min/max resultant support moment S-M as " +
            "leading result for supports"
          };

        /// <summary>
        /// Public constructor.
        /// </summary>
        public Component_LoadCaseSelector_0_OBSOLETE()
          : base(" Load-Case Selector (Quadaria3D)",
                "ResultSelect",
                "Selects results for display or retrieval based on " +
                "user defined selection criteria. The governing load " +
                "case may vary for different locations.",
                Utilities.CategoryName.name(),
                Utilities.SubCategoryName.results())
                {
          // Switches off the component's viewport preview by default.
          Hidden = true;
        }

        /// <summary>
        /// Implements GH_Component method.
        /// </summary>
        public override Guid ComponentGuid {
            get {
                // Saved definitions find this component by this GUID.
                return new Guid("6FAADD34-FD2D-41A5-9CAC-E1D6088FB26B");
            }
        }

        /// <summary>
        /// Overrides <see cref="GH_Component.Exposure"/> property.
        /// </summary>
        public override GH_Exposure Exposure {
            get {
                // Hidden exposure keeps it off the ribbon while existing documents can still load
                // it.
                return GH_Exposure.hidden;
            }
        }

        /// <summary>
        /// Overrides base method.
        /// </summary>
        protected override System.Drawing.Bitmap Icon {
            get {
                return Properties.Resources.LoadCaseSelector;
            }
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(
          GH_Component.GH_InputParamManager pManager) {
            pManager.AddParameter(
              new Param_Model(),
              "Analyzed model",
              "Model",
              "Model with calculated displacements",
              GH_ParamAccess.item);
            // Optional, with default -1, so an unconnected plug reads as 'no index' in
            // SolveInstance.
            pManager.AddIntegerParameter(
              "Load case index",
              "LCInd",
              "Index of load case within the current load case " +
              "combination to be displayed. Overrides other " +
              "selections if >= 0.",
              GH_ParamAccess.item,
              DefaultLCInd);
            Params.Input[1].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(
          GH_Component.GH_OutputParamManager pManager) {
            pManager.RegisterParam(
              new Param_Model(),
              "Model",
              "Model",
              "Model with calculated displacements");
            // Example value with combination 'ULS', min and max active and beam 'My' selected:
            // 'ULS/min/max/My'.
            pManager.Register_StringParam(
              "Load Case Selection",
              "LCase",
              "Selected load case to be retrieved in each point of the " +
              "structure. The string has the following format: " +
              "'LoadCaseCombinationName/SelectionCriterion1/" +
              "SelectionCriterion2/...'.");
        }

        protected override void AppendAdditionalComponentMenuItems(
          ToolStripDropDown menu) {
            base.AppendAdditionalComponentMenuItems(menu);
            // Adds a context-menu entry that runs ExpandValueLists on the LCInd input.
            Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
        }

		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
		protected override void SolveInstance(
		  IGH_DataAccess da) {
			bool minMaxSelected = minMaxGrp_.GetPattern().Contains(true);
            bool beamSelected = beamResultsGrp_.GetPattern().Contains(true);
			bool shellSelected = shellResultsGrp_.GetPattern().Contains(true);
			bool dispSelected = displacementResultsGrp_.GetPattern().Contains(true);
            bool supportSelected = supportResultsGrp_.GetPattern().
              Contains(true);

			// Only a warning is raised here; the displacement, beam and shell handlers are what
			// clear the conflicting buttons.
			if (dispSelected && (shellSelected || beamSelected))
			  AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
				"The displacement leading result selection overrides " +
				"beam and shell leading result selections.");

			GH_Model mdlIn = null;
			Quadaria.Models.Model mdlOut = null;
			// GetData returns false when the input holds no model, which leaves mdlOut null so the
			// solve ends with no outputs set.
			if (da.GetData(0, ref mdlIn))
			  mdlOut = mdlIn.Value;

			if (mdlOut == null) return;

			// for parallel processing with multiple instances of this
			// component we need to clone the model to avoid inconsistencies
			mdlOut = mdlOut.Clone();

			int loadCaseIndex = DefaultLCInd;
			// Any value other than -1 greys out all selection groups, and the selection string
			// then holds only the combination name and the index.
			if (da.GetData(1, ref loadCaseIndex) &&
			    loadCaseIndex != DefaultLCInd) {
				AddRuntimeMessage(GH_RuntimeMessageLevel.Remark,
				  "Supplying a load case index at 'LCInd'-input-plug " +
				  "overrides all other selection options.");
                minMaxGrp_.Enabled = false;
				beamResultsGrp_.Enabled = false;
				shellResultsGrp_.Enabled = false;
				displacementResultsGrp_.Enabled = false;
                supportResultsGrp_.Enabled = false;
              } else {
                minMaxGrp_.Enabled = true;
				beamResultsGrp_.Enabled = true;
				shellResultsGrp_.Enabled = true;
				displacementResultsGrp_.Enabled = true;
                supportResultsGrp_.Enabled = true;
              }

			// Create dropdown containing load case combinations.
			var combinations = mdlOut.lcActivation.LoadCaseCombinationNames;
			// The dropdown has to be refilled before createSelection reads its current item, so
			// that the stored index is already clamped to the new item count.
			UpdateLoadCaseDropDownMenu(combinations);
			string param = createSelection(loadCaseIndex);
			// The dropdown position is used as an index into LoadCaseCombinations, which assumes
			// that collection keeps the same order as LoadCaseCombinationNames.
			lccSelected = _loadDrop.Items.Count > 0
			  ? mdlOut.lcActivation.LoadCaseCombinations[_loadDrop.Value]
			  : null;

			// attach a result-selector to the model
			mdlOut.dp = (ModelDisplay)mdlOut.dp.Clone();
			mdlOut.dp.SetDisplayLoadCase(mdlOut, param);

			GH_Model mdlGhOut = new GH_Model(mdlOut);
			da.SetData(0, mdlGhOut);
			// Output 1 gets the same string handed to SetDisplayLoadCase, which is empty when the
			// model has no combinations.
			da.SetData(1, new GH_String(param));
		}

		/// <summary>
		/// Builds the 'For Beams' menu: a panel holding a caption and a radio group with one button
		/// per beam option, each using its help text as name and tooltip. index is a local copy, so
		/// the increments only number the group and buttons inside this menu.
		/// </summary>
		protected void SetupBeam(GH_ExtendableComponentAttributes attr, int index) {
		  var menu = new GH_ExtendableMenu(index, "menu_beam_results") {
			Name = "For Beams",
			Header = "Select leading response properties for beams."
		  };
		  attr.AddMenu(menu);
		  var menupanel = new MenuPanel(0, "panel_beam_results") {
			Name = "Select leading response properties for beams.",
			Header = "Select leading response properties for beams."
		  };
		  menu.AddControl(menupanel);

		  var menutxt = new MenuStaticText {
			Text = "Leading Property:",
			Header = "Set the leading response property for retrieving " +
					 "beam results."
		  };
		  menupanel.AddControl(menutxt);
		  // MaxActive 1 with MinActive 0 means at most one leading beam property, and all of them
		  // may be cleared.
		  beamResultsGrp_ = new MenuRadioButtonGroup(index++,
			"radiogrp_beam_results") {
			Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
			MaxActive = 1,
			MinActive = 0
		  };
		  beamResultsGrp_.ValueChanged += beamValueChanged;
		  menupanel.AddControl(beamResultsGrp_);

		  // Zip pairs each option with its help text by position; the resulting button order is
		  // the pattern order read later in createSelection.
		  foreach (var item in
				   beamOptions_.Zip
				   (beamOptionsHelp_, (n, w) => new { Option = n, Help = w })) {
			MenuRadioButton button =
			  new MenuRadioButton(index++,
				 item.Option,
				 item.Option,
				 MenuRadioButton.Alignment.Horizontal) {
				  Header = item.Help,
				  Name = item.Help
			  };
			beamResultsGrp_.AddButton(button);
		  }
		}

		/// <summary>
		/// Same layout as SetupBeam for shell options, wired to shellValueChanged.
		/// </summary>
		protected void SetupShell(GH_ExtendableComponentAttributes attr, int index) {
		  var menu = new GH_ExtendableMenu(index, "menu_shell_results") {
			Name = "For Shells",
			Header = "Select leading results for shells."
		  };
		  attr.AddMenu(menu);

		  var menupanel = new MenuPanel(0, "panel_shell_results") {
			Name = "Select leading shell results.",
			Header = "Select leading shell results."
		  };
		  menu.AddControl(menupanel);

		  var menutxt = new MenuStaticText {
			Text = "Leading Property:",
			Header = "Set the leading response property for " +
					 "retrieving shell results."
		  };
		  menupanel.AddControl(menutxt);

		  // At most one shell property can be active, and none is allowed.
		  shellResultsGrp_ = new MenuRadioButtonGroup(index++, "radiogrp_shell_results") {
			Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
			MaxActive = 1,
			MinActive = 0
		  };
		  shellResultsGrp_.ValueChanged += shellValueChanged;
		  menupanel.AddControl(shellResultsGrp_);

		  foreach (var item in
				   shellOptions_.Zip
				   (shellOptionsHelp_, (n, w) => new { Option = n, Help = w })) {
			var button =
			  new MenuRadioButton(index++,
				item.Option,
				item.Option,
				MenuRadioButton.Alignment.Horizontal) {
				  Header = item.Help,
				  Name = item.Help
				};
			shellResultsGrp_.AddButton(button);
		  }
		}

		/// <summary>
		/// Same layout for displacement options, wired to displacementValueChanged, which clears
		/// the beam and shell groups.
		/// </summary>
		protected void SetupDisplacements(GH_ExtendableComponentAttributes attr,
		  int index) {
		  var menu = new GH_ExtendableMenu(index, "menu_displacement_results") {
			Name = "For Displacements",
			Header = "Select leading results for displacements."
		  };
		  attr.AddMenu(menu);

		  var menupanel = new MenuPanel(0, "panel_displacement_results") {
			Name = "Select leading displacement results.",
			Header = "Select leading displacement results."
		  };
		  menu.AddControl(menupanel);

		  var menutxt = new MenuStaticText {
			Text = "Leading Property:",
			Header = "Set the leading response property for " +
					 "retrieving displacement results."
		  };
		  menupanel.AddControl(menutxt);

		  // At most one displacement property can be active, and none is allowed.
		  displacementResultsGrp_ = new MenuRadioButtonGroup(index++,
			"radiogrp_displacement_results") {
			Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
			MaxActive = 1,
			MinActive = 0
		  };
		  displacementResultsGrp_.ValueChanged += displacementValueChanged;
		  menupanel.AddControl(displacementResultsGrp_);

		  foreach (var item in
				   displacementOptions_.Zip
				   (displacementOptionsHelp_,
					(n, w) => new { Option = n, Help = w })) {
			var button = new MenuRadioButton(
			  index++,
			  item.Option,
			  item.Option,
			  MenuRadioButton.Alignment.Horizontal) {
				Header = item.Help,
				Name = item.Help
			  };
			displacementResultsGrp_.AddButton(button);
		  }
		}

        /// <summary>
        /// Same layout for support options, but the handler only re-runs the solution, so support
        /// choices combine freely with the other groups.
        /// </summary>
        protected void SetupSupport(GH_ExtendableComponentAttributes attr,
		  int index) {
		  var menu = new GH_ExtendableMenu(index, "menu_support_results") {
			Name = "For Supports",
			Header = "Select leading results for supports."
		  };
		  attr.AddMenu(menu);

		  MenuPanel menupanel = new MenuPanel(
			0, "panel_support_results") {
			Name = "Select leading support results.",
			Header = "Select leading support results."
		  };
		  menu.AddControl(menupanel);

		  var menutxt = new MenuStaticText() {
			Text = "Leading Property:",
			Header = "Set the leading response property for " +
					 "retrieving support reactions."
		  };
		  menupanel.AddControl(menutxt);

		  supportResultsGrp_ = new MenuRadioButtonGroup(index++,
			"radiogrp_beam_results") {
			Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
			MaxActive = 1,
			MinActive = 0
		  };

		  // No exclusion logic applies here; any change re-runs the solution.
		  supportResultsGrp_.ValueChanged += _valueChanged;
		  menupanel.AddControl(supportResultsGrp_);

		  foreach (var item in 
				   supportOptions_.Zip
				   (supportOptionsHelp_, (n, w) => new { Option = n, Help = w })) {
			var button = new MenuRadioButton(index++,
			  item.Option,
			  item.Option,
			  MenuRadioButton.Alignment.Horizontal) {
				Header = item.Help,
				Name = item.Help
			  };
			supportResultsGrp_.AddButton(button);
		  }
		}

		/// <summary>
		/// Handles the selection of load case combinations.
		/// </summary>
		protected void SetupLoadCaseCombinationSelection(
		  GH_ExtendableComponentAttributes attr, int index) {
		  // Note added to the tooltips so an 'empty' dropdown is read as 'no combinations'.
		  string nts = "'empty' means there are no load-case-combinations " +
					   "defined.";
		  MenuPanel panel =
			new MenuPanel(index++, "panel_load_case_combination") {
                Header = "Set here the load case combination for " +
						 "display.\n" + nts
          };

          // This menu uses the fixed index 3 rather than the passed index and starts expanded, so
          // the combination dropdown shows right away.
          GH_ExtendableMenu menu = new GH_ExtendableMenu(3, "menu_load") {
            Name = "Load Case Combi",
            Header = "Set here the load case combination for display.\n" + nts,
            Expanded = true
          };
          menu.AddControl(panel);

          attr.AddMenu(menu);

          // Results to show - for load case combi in total.
          minMaxGrp_ = new MenuRadioButtonGroup(
              index++,
              "radiogrp_min_max") {
                  Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
                  MaxActive = 2,
                  MinActive = 0
              };
          minMaxGrp_.ValueChanged += _valueChanged;
          panel.AddControl(minMaxGrp_);

          // Button index 0 is min and index 1 is max, which is the pattern order createSelection
          // reads.
          MenuRadioButton minButton =
            new MenuRadioButton(0, "min", "Min Values",
              MenuRadioButton.Alignment.Horizontal) {
                Name = "Min Values",
                Header = "Retrieve minimum result values."
            };
          minMaxGrp_.AddButton(minButton);

          MenuRadioButton maxButton =
              new MenuRadioButton(1, "max", "Max Values",
                MenuRadioButton.Alignment.Horizontal) {
                  Name = "Max Values",
                  Header = "Retrieve maximum result values."
              };
          minMaxGrp_.AddButton(maxButton);

          // Both buttons start active, so a fresh component emits 'Name/min/max' when no other
          // property is chosen.
          minMaxGrp_.SetActive(0);
          minMaxGrp_.SetActive(1);

          // Items are filled at each solve by UpdateLoadCaseDropDownMenu; at most 10 entries show
          // at once.
          _loadDrop = new MenuDropDown(index++,
            "dropdown_loads",
            "loads") {
              VisibleItemCount = 10
          };

          _loadDrop.ValueChanged += _valueChanged;
          _loadDrop.Header = "Set here the load case combination for " +
                             "display.\n" + nts;
          panel.AddControl(_loadDrop);
        }

        /// <summary>
        /// Example: dropdown item 'ULS' with index 2 gives 'ULS/2'; with index -1, both min and max
        /// active and shell 'Sig1' selected it gives 'ULS/min/max/Sig1'. An empty dropdown always
        /// gives an empty string, even when an index is supplied.
        /// </summary>
        protected string createSelection(int loadCaseInd) {
            List<string> selector = new List<string>();

            // Name of load case combination.
            if (_loadDrop.Items.Count > 0)
              selector.Add(_loadDrop.Items[_loadDrop.Value].content);
            else
              return string.Empty;

            // is a load case index provided?
            if (loadCaseInd >= 0) {
                // The index path skips the min/max and property tokens.
                selector.Add(loadCaseInd.ToString());
                return string.Join("/", selector);
            }

            // Pattern positions follow the button order set in SetupLoadCaseCombinationSelection:
            // 0 is min, 1 is max.
            if (minMaxGrp_.GetPattern()[0])
                selector.Add("min");
            if (minMaxGrp_.GetPattern()[1])
                selector.Add("max");

            // Tokens are appended group by group in the order beam, shell, displacement, support,
            // each zipped by position with its group's on/off pattern.
            var enabledSelection =
              beamOptions_.Zip(beamResultsGrp_.GetPattern(),
                (n, w) => new { Option = n, Enabled = w }).Concat
              (shellOptions_.Zip(shellResultsGrp_.GetPattern(),
                (n, w) => new { Option = n, Enabled = w })).Concat
              (displacementOptions_.Zip(displacementResultsGrp_.GetPattern(),
                (n, w) => new { Option = n, Enabled = w })).Concat
              (supportOptions_.Zip(supportResultsGrp_.GetPattern(),
                (n, w) => new { Option = n, Enabled = w })).Where
              (i => i.Enabled);

            selector.AddRange((from item in enabledSelection select item.Option));

            // generate full string
            return string.Join("/", selector);
        }

        /// <summary>
        /// Initiate components UI.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr) {
            // The combination menu is created first; each later setup gets the next value of
            // compIndex as its menu index.
            int compIndex = 0;

            SetupLoadCaseCombinationSelection(attr, compIndex++);
            SetupBeam(attr, compIndex++);
            SetupShell(attr, compIndex++);
            SetupDisplacements(attr, compIndex++);
            SetupSupport(attr, compIndex++);
        }

        /// <summary>
        /// When a beam property is turned on while a displacement property is active, the
        /// displacement buttons are cleared, so the last choice wins.
        /// </summary>
        void beamValueChanged(object sender, EventArgs e) {
            bool beamChecked = beamResultsGrp_.GetPattern().Contains(true);
            bool displacementChecked = displacementResultsGrp_.GetPattern()
              .Contains(true);

            if (beamChecked && displacementChecked)
                foreach (MenuRadioButton item in displacementResultsGrp_
                    .GetActive())
                  item.Active = false;

            // Passing true makes Grasshopper schedule a new solution, so SolveInstance rebuilds
            // the selection string.
            ExpireSolution(true);
        }

        /// <summary>
        /// Same rule as for beams: an active shell choice clears any displacement choice.
        /// </summary>
        void shellValueChanged(object sender, EventArgs e) {
            bool shellChecked = shellResultsGrp_.GetPattern().Contains(true);
            bool displacementChecked = displacementResultsGrp_.GetPattern()
              .Contains(true);

            if (shellChecked && displacementChecked)
                foreach (MenuRadioButton item in displacementResultsGrp_
                    .GetActive())
                  item.Active = false;

            ExpireSolution(true);
        }

        /// <summary>
        /// The reverse direction: an active displacement choice clears any active shell and beam
        /// buttons.
        /// </summary>
        void displacementValueChanged(object sender, EventArgs e) {
            bool shellChecked = shellResultsGrp_.GetPattern().Contains(true);
            bool beamChecked = beamResultsGrp_.GetPattern().Contains(true);
            bool displacementChecked = displacementResultsGrp_.GetPattern()
              .Contains(true);

            if (shellChecked && displacementChecked)
                foreach (MenuRadioButton item in shellResultsGrp_.GetActive())
                  item.Active = false;

            if (beamChecked && displacementChecked)
                foreach (MenuRadioButton item in beamResultsGrp_.GetActive())
                  item.Active = false;

            ExpireSolution(true);
        }

        /// <summary>
        /// Handler for the min/max group, the support group and the dropdown; it only triggers a
        /// new solution.
        /// </summary>
        void _valueChanged(object sender, EventArgs e) {
            ExpireSolution(true);
        }


        /// <summary>
        /// Creates or updates dropdown menu from given load case combination
        /// names.
        /// </summary>
        /// <param name="lcs">
        /// Collection of strings with names of load case combinations.
        /// </param>
        void UpdateLoadCaseDropDownMenu(IEnumerable<string> lcs) {
          // Example: with item 3 selected and only two names left, Value becomes 1, the last item.
          // With no names the value becomes -1, which the callers guard against by checking
          // Items.Count first.
          int oldInd = _loadDrop.Value;
          _loadDrop.Clear();
          int count = 0;
          foreach (string lcName in lcs) {
            // The key is the running position and the content is the name; createSelection reads
            // the content.
            _loadDrop.AddItem(count.ToString(), lcName, false);
            count++;
          }
          // after update of dropdown menu the old index has a bigger value than
          // the top index of the dropdown menu.
          if (_loadDrop.Items.Count > oldInd)
            _loadDrop.Value = oldInd;
          else
            _loadDrop.Value = _loadDrop.Items.Count - 1;
        }

        /// <summary>
        /// Generate value lists for all load case ids in the selected load
        /// case combination.
        /// </summary>
        void ExpandValueLists(object sender, EventArgs e) {
            // lccSelected is set only by SolveInstance, so nothing happens before a solve with at
            // least one combination.
            if (lccSelected == null)
                return;
            // Builds a drop-down value list on input 1 (LCInd) with one entry per load case, e.g.
            // 3 cases give '0', '1', '2', then re-runs the solution.
            ValueListUtils.ExpandValueList(
              this,
              1,
              GH_ValueListMode.DropDown,
              (from i in Enumerable.Range(0, lccSelected.LoadCases.Count)
                  select i.ToString()).ToList());
            ExpireSolution(true);
        }
    }
}
