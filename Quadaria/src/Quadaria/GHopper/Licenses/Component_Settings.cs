/*
 * Hidden Grasshopper component that lets ini-style settings be injected into the shared IniConfig
 * at solve time, plus a dropdown for the geometry input length unit. Setup builds the dropdown and
 * preselects the unit stored in the config. Changing the dropdown expires the solution, and
 * SolveInstance then writes the choice back to the config. SolveInstance clears cached singletons
 * before and after changing the config, outputs the full resulting config as text and passes the
 * generic input through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Licenses
{
    public class Component_Settings : GH_ExtendableComponent
    {
        /// <summary>
        /// Assigned in Setup and read in SolveInstance, which relies on Setup having run first.
        /// </summary>
        private MenuDropDown _unitInputLength;

        public Component_Settings()
            : base(Properties.Resources._Settings_Quadaria3D_, Properties.Resources._Settings,
                  Properties.Resources._LetsYouCustomizeTheProgramAppearanceAndGeneralPropertiesLikeInTheQuadariaIni_minus_FileRecomputeTheSo,
                  GHopper.Utilities.CategoryName.name(),
                  GHopper.Utilities.SubCategoryName.license())
        {
            Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("{BC2CAB6F-9838-4823-B483-5D6B4F9A19E7}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resources.Settings;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(
                Properties.Resources._NewSettings, Properties.Resources._NewSettings,
                Properties.Resources._Text_or_ValuePairsForCustomizingTheProgramPropertiesSeeTheQuadariaIni_minus_FileForFurtherInformation,
                GH_ParamAccess.list, string.Empty);
            pManager.AddGenericParameter(
                Properties.Resources._GenericInput, Properties.Resources._GenericIn,
                Properties.Resources._GenericInputThatWillComeOutUnchangedAtGenericOutputUseThisToMakeSureThatTheComponentGetsExecutedAtTh,
                GH_ParamAccess.list);
            // Only the pass-through input is optional. The settings input has an empty-string
            // default, so it always supplies data.
            pManager[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_StringParam(
                Properties.Resources._AllSettings, Properties.Resources._AllSettings,
                Properties.Resources._InformationRegardingTheProgramSettingsCanBeUsedAsAQuadariaIni_minus_File);
            pManager.Register_GenericParam(
                Properties.Resources._GenericOutput, Properties.Resources._GenericOut,
                Properties.Resources._GenericOutputSuppliedAtGenericInputInput_minus_PlugUseThisToMakeSureThatTheComponentGetsExecutedAtTh);
        }
        /// <summary>
        /// Builds the extension menu: one panel inside one menu, holding a caption and the unit
        /// dropdown.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            var tmpPanelCountry = new MenuPanel(0, "panel_select")
            {
                Name = "Controls the physical unit to be used for importing geometry like curves and meshes.",
                Header = "Controls the physical unit to be used for importing geometry like curves and meshes.",
            };
            var tmpMenuSelect = new GH_ExtendableMenu(0, "menu_select")
            {
                Name = "Select",
                Header = "Widgets to control the physical units to be used for input and output."
            };
            var tmpCtrlCountryName = new MenuStaticText()
            {
                Text = "Geometry Input Unit",
                Header = "Select the length unit for geometric input."
            };
            // Items receive indices 0 to 5 in the order added below, and SolveInstance maps the
            // selected index back to the item's content string.
            _unitInputLength = new MenuDropDown(2, "dropdown_unit_length", "unit_length")
            {
                VisibleItemCount = 5
            };
            _unitInputLength.AddItem("m", "m", false); // meter
            _unitInputLength.AddItem("cm", "cm", false); // centimeters
            _unitInputLength.AddItem("mm", "mm", false); // millimeters
            _unitInputLength.AddItem("µ", "µ", false); // micrometers
            _unitInputLength.AddItem("ft", "ft", false); // feet
            _unitInputLength.AddItem("in", "in", false); // inches

            // Defaults to "m" when UnitLength is not set. The trimmed value must match an item's
            // content exactly and case-sensitively. Example: "cm " trims to "cm" and selects index
            // 1, while "CM" matches nothing and the dropdown keeps its initial value.
            var unitLengthSetting = IniConfigData.IniConfig["UnitLength"].Like("m");
            foreach (MenuDropDown.Entry entry in _unitInputLength.Items)
                if (unitLengthSetting.Trim() == entry.content)
                    _unitInputLength.Value = entry.index;
            // Subscribed after the initial Value is set, so the preselection does not trigger a
            // re-solve.
            _unitInputLength.ValueChanged += UnitInputLength__valueChanged;
            _unitInputLength.Header = "Set here the country of origin.\n";

            tmpPanelCountry.AddControl(tmpCtrlCountryName);
            tmpPanelCountry.AddControl(_unitInputLength);
            tmpMenuSelect.AddControl(tmpPanelCountry);
            attr.AddMenu(tmpMenuSelect);
        }
        /// <summary>
        /// Applies the settings input to the shared config, then syncs the dropdown unit into it,
        /// and outputs the config text plus the pass-through data.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // just to be on the safe side try to clear all singletons, because the component
            // "Settings" is the setup-component and should have an immediate effect
            GHopper.Utilities.GHUtils.ClearAllSingletons();

            // parse the new settings and change the ini-config
            var configHolder = IniConfigData.IniConfig;
            var newSettings = new List<GH_String>();
            DA.GetDataList(0, newSettings);
            // The input lines are joined back into one ini text, so each list item acts as one
            // line of an ini file.
            var contents = string.Join("\n", newSettings.Select(i => i.ToString()));
            // A parse failure is rethrown as an ArgumentException, which Grasshopper shows as this
            // component's error. The config is then left unchanged.
            var settingsEntries = ExceptUtil.TryToGet(
                () => SimpleIniFile.Parse(contents),
                ex => throw new ArgumentException("No valid settings data: " + ex.Message, ex));
            // The parsed entries go in front of the existing ones under the "#settings" tag.
            configHolder.PrependEntries(settingsEntries, "#settings");

            // check the generic input part-- in case the input is connected, the component
            // cannot be regarded as orphan and thus should not be removed by the solver.
            var generics = new List<IGH_Goo>();
            DA.GetDataList(1, generics);   // Pseudo-input not needed, just make sure the component gets executed

            // Uses the dropdown's selected index, so it works only after Setup has filled the
            // items.
            string unitLength = _unitInputLength.Items[_unitInputLength.Value].content;
            // Written only when it differs, so repeated solves with the same unit leave the stored
            // value untouched.
            if (unitLength != configHolder["UnitLength"].Value)
                configHolder.SetValue("UnitLength", unitLength, true);

            // Cleared again so that cached objects built from the old config are discarded now
            // that UnitLength may have changed.
            GHopper.Utilities.GHUtils.ClearAllSingletons();

            // The whole config is output as text, including entries prepended from the input.
            DA.SetData(0, new GH_String(configHolder.ToString()));
            DA.SetDataList(1, generics);
        }
        /// <summary>
        /// Any dropdown change re-runs SolveInstance, which copies the new unit into the config.
        /// </summary>
        private void UnitInputLength__valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }
    }
}
