/*
 * A Grasshopper component that takes a model, prepares it for display and outputs it with its
 * reactions at supports, plus legend colors and tags. SolveInstance works on a clone of the input
 * model: it builds the FE model when needed, sets the plot colors, applies the display preferences
 * and collects the reactions. One shared preferences object links the parts. Setup builds the
 * extendable-menu widgets and seeds several of them from the preference defaults, and each
 * widget's ValueChanged handler writes one preference and expires the solution. OnComponentLoaded
 * copies all widget values back into the preferences, and SetScalingOption keeps the scaling
 * widgets' enabled states in step with the active scaling mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Models
{
    using RuntimeMessageLevel = Grasshopper.Kernel.GH_RuntimeMessageLevel;

    /// <summary>
    /// Extendable component whose menu widgets hold the render settings; those settings reach the
    /// model only through _preferences in SolveInstance.
    /// </summary>
    public class ComponentReactionView : GH_ExtendableComponent
    {
        #region members

        /// <summary>
        /// Built in the constructor with this component as owner. When its gradient is set, its
        /// colors become the model's plot colors, but colors from input 1 are assigned later and
        /// take precedence.
        /// </summary>
        private readonly ColorGradientMenu _colorGradientMenu;

        // reaction group

        private MenuRadioButtonGroup _reactionSelectionGroup;

        // general rendering options
        private MenuCheckBox _displayCompressionCheckBox;
        /// <summary>
        /// Drives DisplayNegativeValues, while _displayCompressionCheckBox drives
        /// DisplayPositiveValues.
        /// </summary>
        private MenuCheckBox _displayTensionCheckBox;
        /// <summary>
        /// Its value is stored as the Threshold preference.
        /// </summary>
        private MenuSlider _thresholdSlider;
        /// <summary>
        /// Its value is truncated to an int before being stored as Thickness.
        /// </summary>
        private MenuSlider _thicknessSlider;

        /// <summary>
        /// Button 0 is "Scale" and button 1 is "Map to Size Range"; MinActive and MaxActive are
        /// both 1, so exactly one mode is active at a time.
        /// </summary>
        private MenuRadioButtonGroup _scalingOptionsButtonGroup;
        // scaling widgets
        // if this option is activated reaction forces can be scaled directly
        private MenuStaticText _scalingKnText;
        /// <summary>
        /// This label and the two kN sliders are enabled only while the "Scale" option is active.
        /// </summary>
        private MenuStaticText _scalingKNmText;
        /// <summary>
        /// Supplies ForceValuesScalingFactorKN.
        /// </summary>
        private MenuSlider _scaleSliderKn;
        /// <summary>
        /// Supplies ForceValuesScalingFactorKNM.
        /// </summary>
        private MenuSlider _scaleSliderKNm;

        // if this option is activated reaction forces are mapped onto the given range of lengths
        private MenuStaticText _lowerSizeBoundText;
        /// <summary>
        /// This label and the two size-bound sliders are enabled only while "Map to Size Range" is
        /// active.
        /// </summary>
        private MenuStaticText _upperSizeBoundText;
        /// <summary>
        /// The lower and upper sliders can overlap, so both handlers sort the two values before
        /// building SizeRange.
        /// </summary>
        private MenuSlider _lowerSizeBoundSlider;
        /// <summary>
        /// Read by the lower-bound handler as well as by its own handler.
        /// </summary>
        private MenuSlider _upperSizeBoundSlider;
        // annotations
        private MenuCheckBox _displayAnnotationsCheckBox;
        /// <summary>
        /// Label shown above the annotation scale slider.
        /// </summary>
        private MenuStaticText _annotationScaleText;
        /// <summary>
        /// Supplies the AnnotationScale preference.
        /// </summary>
        private MenuSlider _annotationScaleSlider;

        #endregion members

        /// <summary>
        /// The single preferences instance that Setup reads defaults from, the handlers write to
        /// and SolveInstance passes to the model.
        /// </summary>
        private readonly Component_ReactionViewPreferences _preferences = new Component_ReactionViewPreferences();

        /// <summary>
        /// Grasshopper uses this GUID to recognize the component in saved documents, so changing it
        /// stops existing definitions from loading this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("37F53C9C-B150-446F-9C79-4D9127D561D5");
        protected override Bitmap Icon => Properties.Resources.ReactionViewIcon;

        /// <summary>
        /// The component name is a resource string with a space in front of it; the category and
        /// subcategory come from the project's naming helpers.
        /// </summary>
        public ComponentReactionView()
            : base(
                " " + Quadaria.Properties.Resources.ReactionViewQuadaria3D,
                Quadaria.Properties.Resources.ReactionView,
                Quadaria.Properties.Resources.ThisComponentHelpsToRenderReactionForceAndMomentComponentsItDisplaysScaledTheReactionSymbolsCanExcludeValuesOutsideGivenRanges,
                GHopper.Utilities.CategoryName.name(),
                GHopper.Utilities.SubCategoryName.results()
            )
        {
            this._colorGradientMenu = new ColorGradientMenu(this);
        }

        #region IGH_COMPONENT overrides

        public override void AddedToDocument(Grasshopper.Kernel.GH_Document document)
        {
            base.AddedToDocument(document);
            // Aligns AsPercentage and the enabled states of the scaling widgets with whichever
            // scaling option is active. This needs the widgets created in Setup to exist.
            SetScalingOption(this._scalingOptionsButtonGroup);
        }

        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);

            this._colorGradientMenu.AppendColorGradientMenu(menu);
        }

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            // Index into the scaling pattern; entry 0 is the "Scale" button.
            int gradInd = 0;
            this._preferences.AnnotationScale = this._annotationScaleSlider.Value;
            this._preferences.AsPercentage = this._scalingOptionsButtonGroup.GetPattern()[gradInd];
            this._preferences.ForceValuesScalingFactorKN = this._scaleSliderKn.Value;
            this._preferences.ForceValuesScalingFactorKNM = this._scaleSliderKNm.Value;
            // Active button indices are cast directly to ReactionForcesDisplay, so buttons 0 to 5
            // (Fx, Fy, Fz, Mx, My, Mz) must line up with the enum values.
            this._preferences.ResultsToDisplay = this._reactionSelectionGroup.GetActiveInt().ConvertAll(i => (ReactionForcesDisplay)i);
            this._preferences.DisplayAnnotations = this._displayAnnotationsCheckBox.Active;
            this._preferences.DisplayPositiveValues = this._displayCompressionCheckBox.Active;
            this._preferences.DisplayNegativeValues = this._displayTensionCheckBox.Active;
            // Built from the raw slider values without the reordering the slider handlers do, so a
            // lower value above the upper value gives a decreasing interval here.
            this._preferences.SizeRange = new Rhino.Geometry.Interval(this._lowerSizeBoundSlider.Value, this._upperSizeBoundSlider.Value);
            // The cast truncates; for example, 3.7 becomes 3.
            this._preferences.Thickness = (int)this._thicknessSlider.Value;
            this._preferences.Threshold = this._thresholdSlider.Value;

            // Runs last, so AsPercentage ends up as the negation of pattern entry 0 (false while
            // "Scale" is active), and the scaling widgets are enabled or disabled to match.
            SetScalingOption(this._scalingOptionsButtonGroup);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input 0 takes a single model; SolveInstance returns early when it yields nothing.
            pManager.AddParameter(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model, Properties.Resources._ModelToBeViewed, Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddColourParameter(Properties.Resources._Colors, Properties.Resources._Colors, Properties.Resources._ThisListOfColorsIsUsedForRenderingColoredMeshesNTheFirstColorIsUsedForValuesBelowTheCurrentlyVisible, Grasshopper.Kernel.GH_ParamAccess.list);
            // Marking the colors input optional lets the component solve without it; GetDataList
            // then leaves the gradient-menu or model colors in place.
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Output order matters: SolveInstance writes the model to 0, legend colors to 1 and
            // legend tags to 2.
            pManager.RegisterParam(new Param_Model(), Quadaria.Properties.Resources._Model, Quadaria.Properties.Resources._Model, Quadaria.Properties.Resources._ModelFromWhichReactionForcesWereRetrieved);
            pManager.Register_ColourParam(Quadaria.Properties.Resources._LegendColors, Quadaria.Properties.Resources._LegendC, Quadaria.Properties.Resources._ColorsOfLegend);
            pManager.Register_StringParam(Quadaria.Properties.Resources._LegendTags, Quadaria.Properties.Resources._LegendT, Quadaria.Properties.Resources._TagsOfLegend);
        }

        protected override void Setup(GH_ExtendableComponentAttributes attributes)
        {
            // Appended to every slider header to tell users about the double-click range editor.
            string doubleClickNote = "\nDouble-click on the knob to set the value range.";
            #region CONSISTENT UNITS

            // These conversions are used only for the unit names (unitB) in the scaling labels.
            UnitsConversionFactory cc = UnitsConversionFactory.Conv();
            UnitConversion forceInKN = cc.ReactionForce();
            UnitConversion momentsInKNM = cc.ReactionMoment();
            UnitConversion innerModelUnit = cc.m();

            #endregion CONSISTENT UNITS
            #region RESULTS

            // menu
            var selectionPanel = new MenuPanel(0, "selection_panel");
            // Menu 0 holds the reaction selection and starts expanded.
            var selectionMenu = new GH_ExtendableMenu(0, "selection_menu") { Name = "Reactions", Header = "Set reactions to be rendered at supports." };
            selectionMenu.Expand();
            selectionMenu.AddControl(selectionPanel);
            attributes.AddMenu(selectionMenu);
            // widgets
            this._reactionSelectionGroup = new MenuRadioButtonGroup(1, "selection_group")
            {
                MinActive = 1,
                MaxActive = 6,
                Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal
            };
            this._reactionSelectionGroup.ValueChanged += ReactionSelectionGroup_ValueChanged;

            // Each button's first argument is its index, which the handler casts to
            // ReactionForcesDisplay.
            MenuRadioButton forceXRadio = new MenuRadioButton(0, "radioX", "Fx", MenuRadioButton.Alignment.Vertical)
            {
                Name = "Reaction forces in X-direction."
            };
            MenuRadioButton forceYRadio = new MenuRadioButton(1, "radioY", "Fy", MenuRadioButton.Alignment.Vertical)
            {
                Name = "Reaction forces in Y-direction."
            };
            MenuRadioButton forceZRadio = new MenuRadioButton(2, "radioZ", "Fz", MenuRadioButton.Alignment.Vertical)
            {
                Name = "Reaction forces in Z-direction."
            };
            MenuRadioButton momentXRadio = new MenuRadioButton(3, "radioXX", "Mx", MenuRadioButton.Alignment.Vertical)
            {
                Name = "Reaction moments in X-direction."
            };
            MenuRadioButton momentYRadio = new MenuRadioButton(4, "radioYY", "My", MenuRadioButton.Alignment.Vertical)
            {
                Name = "Reaction moments in Y-direction."
            };
            MenuRadioButton momentZRadio = new MenuRadioButton(5, "radioZZ", "Mz", MenuRadioButton.Alignment.Vertical)
            {
                Name = "Reaction moments in Z-direction."
            };

            this._reactionSelectionGroup.AddButton(forceXRadio);
            this._reactionSelectionGroup.AddButton(forceYRadio);
            this._reactionSelectionGroup.AddButton(forceZRadio);
            this._reactionSelectionGroup.AddButton(momentXRadio);
            this._reactionSelectionGroup.AddButton(momentYRadio);
            this._reactionSelectionGroup.AddButton(momentZRadio);

            // Activates the buttons listed in the default ResultsToDisplay, so the widget starts
            // in the same state as the preferences.
            foreach (ReactionForcesDisplay res in this._preferences.ResultsToDisplay)
            {
                this._reactionSelectionGroup.SetActive((int)res);
            }
            selectionPanel.AddControl(this._reactionSelectionGroup);

            #endregion RESULTS
            #region RENDER SETTINGS

            // menu
            var renderSettingsPanel = new MenuPanel(0, "renderSettings_panel");
            // Menu 1 starts collapsed.
            var renderSettingsMenu = new GH_ExtendableMenu(1, "renderSettings_menu") { Name = "Render Settings", Header = "Widgets to control the rendering of results.", };
            renderSettingsMenu.Collapse();
            renderSettingsMenu.AddControl(renderSettingsPanel);
            attributes.AddMenu(renderSettingsMenu);
            // widgets
            this._displayCompressionCheckBox = new MenuCheckBox(0, "check_compression", Quadaria.Properties.Resources.ShowPositiveValues);
            this._displayCompressionCheckBox.ValueChanged += ShowCompressionCheckBox_ValueChanged;
            // The initial check state comes from the preferences, so widget and preference agree
            // before any user input.
            this._displayCompressionCheckBox.Active = this._preferences.DisplayPositiveValues;
            this._displayCompressionCheckBox.Header = Quadaria.Properties.Resources.EnablesOrDisablesTheDisplayOfCompressiveReactions;
            renderSettingsPanel.AddControl(this._displayCompressionCheckBox);

            this._displayTensionCheckBox = new MenuCheckBox(1, "check_tension", Quadaria.Properties.Resources.ShowNegativeValues);
            this._displayTensionCheckBox.ValueChanged += ShowTensionCheckBox_ValueChanged;
            this._displayTensionCheckBox.Active = this._preferences.DisplayNegativeValues;
            this._displayTensionCheckBox.Header = Quadaria.Properties.Resources.EnablesOrDisablesTheDisplayOfTensileReactions;
            renderSettingsPanel.AddControl(this._displayTensionCheckBox);

            MenuStaticText sliderThresholdText = new MenuStaticText
            {
                Text = Quadaria.Properties.Resources.IgnoreValuesSmallerThan,
                Header = Quadaria.Properties.Resources.AbsoluteValuesSmallerThanTheThresholdWillBeIgnored
            };
            // Range 0 to 100 with a default of 0, so by default no values fall below the
            // threshold.
            _thresholdSlider = new MenuSlider(0, "slider_threshold", 0, 100, 0, 0);
            _thresholdSlider.ValueChanged += Threshold_SliderChanged;
            _thresholdSlider.Header = Quadaria.Properties.Resources.AbsoluteValuesSmallerThanTheThresholdWillBeIgnored + "\n" + doubleClickNote;
            renderSettingsPanel.AddControl(sliderThresholdText);
            renderSettingsPanel.AddControl(_thresholdSlider);

            var thicknessSliderText = new MenuStaticText
            {
                Text = Quadaria.Properties.Resources.VectorThickness,
                Header = Quadaria.Properties.Resources.SetsTheThicknessOfRenderedReactionVectors
            };
            // Range 1 to 10 with a default of 3.
            this._thicknessSlider = new MenuSlider(1, "slider_thickness", 1, 10, 3, 0);
            this._thicknessSlider.ValueChanged += Thickness_SliderChanged;
            this._thicknessSlider.Header = Quadaria.Properties.Resources.SetsTheThicknessOfRenderedReactionVectors + "\n" + doubleClickNote;
            renderSettingsPanel.AddControl(thicknessSliderText);
            renderSettingsPanel.AddControl(this._thicknessSlider);

            #endregion RENDER SETTINGS
            #region DISPAY SCALES

            MenuPanel scalingPanel = new MenuPanel(0, "displayScales_panel");
            // Menu 2 groups the scaling mode and both sets of scaling widgets, and starts
            // expanded.
            var scaleOptionsMenu = new GH_ExtendableMenu(2, "displayScales_menu") { Name = "Display Scales", Header = "Widgets to control the display of model properties." };
            scaleOptionsMenu.Expand();
            scaleOptionsMenu.AddControl(scalingPanel);
            attributes.AddMenu(scaleOptionsMenu);

            this._scalingOptionsButtonGroup = new MenuRadioButtonGroup(10, "scalingOptions_group")
            {
                MinActive = 1,
                MaxActive = 1,
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
            };
            this._scalingOptionsButtonGroup.ValueChanged += ScalingOptionGroup_ValueChanged;

            MenuRadioButton scaleOption = new MenuRadioButton(0, "radio_scale", "Scale", MenuRadioButton.Alignment.Horizontal)
            {
                Header = Quadaria.Properties.Resources.SizesTheReactionForceAndMomentSymbolsByScalingThemAccordingToTheScalingFactorsGivenBelow
            };
            MenuRadioButton distributeScalingOption = new MenuRadioButton(1, "radio_range", "Map to Size Range", MenuRadioButton.Alignment.Horizontal)
            {
                Header = Quadaria.Properties.Resources.SizesTheReactionForceAndMomentSymbolsByMappingTheReactionValuesToARangeOfDrawingUnits
            };

            this._scalingOptionsButtonGroup.AddButton(scaleOption);
            this._scalingOptionsButtonGroup.AddButton(distributeScalingOption);
            // Makes "Scale" the default mode, which SetScalingOption turns into AsPercentage
            // false.
            this._scalingOptionsButtonGroup.SetActive(0);
            scalingPanel.AddControl(this._scalingOptionsButtonGroup);

            this._scalingKnText = new MenuStaticText
            {
                Text = "Scale " + forceInKN.unitB + " to " + innerModelUnit.unitB,
                Header = "Sets the scaling factor for forces."
            };
            // Range 0.25 to 1 with a default of 0.5; the moment slider below uses the same range.
            this._scaleSliderKn = new MenuSlider(2, "slider_scaleForces", 0.25, 1, 0.5, 2);
            this._scaleSliderKn.ValueChanged += Scaling_kN_SliderChanged;
            this._scaleSliderKn.Header = "Sets the scaling factor for forces.\n" + doubleClickNote;
            scalingPanel.AddControl(this._scalingKnText);
            scalingPanel.AddControl(this._scaleSliderKn);

            this._scalingKNmText = new MenuStaticText
            {
                Text = "Scale " + momentsInKNM.unitB + " to " + innerModelUnit.unitB,
                Header = "Sets the scaling factor for moments."
            };
            this._scaleSliderKNm = new MenuSlider(3, "slider_scaleMoments", 0.25, 1, 0.5, 2);
            this._scaleSliderKNm.ValueChanged += Scaling_kNm_SliderChanged;
            this._scaleSliderKNm.Header = "Sets the scaling factor for moments.\n" + doubleClickNote;
            scalingPanel.AddControl(this._scalingKNmText);
            scalingPanel.AddControl(this._scaleSliderKNm);

            this._lowerSizeBoundText = new MenuStaticText
            {
                Text = Quadaria.Properties.Resources.LowerLimitSizeRange,
                Header = Quadaria.Properties.Resources.SetsTheMinimumSizeOfReactionForceAndMomentVectorSymbols
            };
            // The range runs from half to twice the default minimum size and starts at that
            // default; for example, a default minimum of 1 gives a slider from 0.5 to 2.
            this._lowerSizeBoundSlider = new MenuSlider(
                    4,
                    "slider_minSize",
                    Component_ReactionViewPreferences.DefaultSizeRange.Min / 2,
                    Component_ReactionViewPreferences.DefaultSizeRange.Min * 2,
                    Component_ReactionViewPreferences.DefaultSizeRange.Min,
                    2
            );
            this._lowerSizeBoundSlider.ValueChanged += LowerBoundSize_SliderChanged;
            this._lowerSizeBoundSlider.Header = Quadaria.Properties.Resources.SetsTheMinimumSizeOfReactionForceAndMomentVectorSymbols + "\n" + doubleClickNote;
            scalingPanel.AddControl(this._lowerSizeBoundText);
            scalingPanel.AddControl(this._lowerSizeBoundSlider);

            this._upperSizeBoundText = new MenuStaticText
            {
                Text = Quadaria.Properties.Resources.UpperLimitSizeRange,
                Header = Quadaria.Properties.Resources.SetsTheMaximumSizeOfReactionForceAndMomentVectorSymbols
            };
            // Spans half to twice the default maximum size, so its range can overlap the lower
            // slider's range.
            this._upperSizeBoundSlider = new MenuSlider(
                    5,
                    "slider_maxSize",
                    Component_ReactionViewPreferences.DefaultSizeRange.Max / 2,
                    Component_ReactionViewPreferences.DefaultSizeRange.Max * 2,
                    Component_ReactionViewPreferences.DefaultSizeRange.Max,
                    2
            );
            this._upperSizeBoundSlider.ValueChanged += UpperBoundSize_SliderChanged;
            this._upperSizeBoundSlider.Header = Quadaria.Properties.Resources.SetsTheMaximumSizeOfReactionForceAndMomentVectorSymbols + "\n" + doubleClickNote;
            scalingPanel.AddControl(this._upperSizeBoundText);
            scalingPanel.AddControl(this._upperSizeBoundSlider);

            #endregion DISPAY SCALES
            #region ANNOTATIONS

            // menu
            var annotationPanel = new MenuPanel(0, "annotation_panel");
            // Menu 3 starts collapsed.
            var annotationMenu = new GH_ExtendableMenu(3, "annotation_menu") { Name = "Annotations", Header = "Widgets to control the display of annotations." };
            annotationMenu.Collapse();
            annotationMenu.AddControl(annotationPanel);
            attributes.AddMenu(annotationMenu);
            // checkbox
            this._displayAnnotationsCheckBox = new MenuCheckBox(0, "check_annotations", Quadaria.Properties.Resources.DisplayAnnotations);
            this._displayAnnotationsCheckBox.ValueChanged += DisplayAnnotationsCheckBox_ValueChanged;
            // Initial state taken from the DisplayAnnotations preference.
            this._displayAnnotationsCheckBox.Active = this._preferences.DisplayAnnotations;
            this._displayAnnotationsCheckBox.Header = Quadaria.Properties.Resources.EnableOrDisableTheDisplayOfAnnotations;
            annotationPanel.AddControl(this._displayAnnotationsCheckBox);
            // slider
            this._annotationScaleText = new MenuStaticText { Text = Quadaria.Properties.Resources.AnnotationScale, Header = Quadaria.Properties.Resources.AnnotationScale };

            // Range 0.5 to 2 with a default of 1.
            this._annotationScaleSlider = new MenuSlider(6, "slider_annoScale", 0.5, 2, 1, 2);
            this._annotationScaleSlider.ValueChanged += AnnotationScale_SliderChanged;
            this._annotationScaleSlider.Header = Quadaria.Properties.Resources.SetsTheScaleForAnnotations + "\n" + doubleClickNote;

            annotationPanel.AddControl(this._annotationScaleText);
            annotationPanel.AddControl(this._annotationScaleSlider);

            #endregion ANNOTATIONS
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess da)
        {
            GH_Model inputModel = null;
            // Without a model, or with an empty wrapper, the component returns and sets no
            // outputs.
            if (!da.GetData(0, ref inputModel) || inputModel?.Value == null)
            {
                return;
            }

            // All later changes are made to the object that Clone returns.
            Model model = inputModel.Value.Clone();

            // build inner model from given functional model
            model.fe2model();
            // Only builds the FE model when fe2model has left febmodel null.
            if (model.febmodel == null)
            {
                // build if its not already built
                model.buildFEModel(true);
            }
            // check for colors
            if (this._colorGradientMenu.isSet)
            {
                model.dp.basic.plotColors = this._colorGradientMenu.PlotColors();
            }
            List<Color> renderingColors = new List<Color>();
            // Colors from input 1 are assigned after the gradient colors, so they win when both
            // are present.
            if (da.GetDataList(1, renderingColors))
            {
                model.dp.basic.plotColors = renderingColors;
            }

            // The preferences are applied to the model before the reactions are collected.
            this._preferences.SetPreviewOptions(model);
            // compute list of all found reaction force results
            ModelResult.CollectReactionsAtSupports(
                    model,
                    out IList<IList<Quadaria.Geometry.Vector3>> reactions,
                    out IList<IList<Quadaria.Geometry.Vector3>> reactionPointLocations,
                    out IEnumerable<Color> colors,
                    out IEnumerable<string> annotations,
                    out IEnumerable<Quadaria.Supports.Support> supports);

            // The preview flag is turned on so the output model is drawn in the viewport.
            GH_Model outputModel = new GH_Model(model) { previewEnabled = true };
            da.SetData(0, outputModel);
            // Only the colors and annotations returned by CollectReactionsAtSupports are output;
            // the reaction vectors, locations and supports are not used here.
            da.SetDataList(1, colors.Select(i => new Grasshopper.Kernel.Types.GH_Colour(i)));
            da.SetDataList(2, annotations.Select(i => new Grasshopper.Kernel.Types.GH_String(i)));
        }

        #endregion IGH_COMPONENT overrides

        #region UI event handling

        /// <summary>
        /// Stores the selected reaction components and recomputes.
        /// </summary>
        private void ReactionSelectionGroup_ValueChanged(object sender, EventArgs e)
        {
            var activeInd = ((MenuRadioButtonGroup)sender).GetActiveInt();
            // Adds an error message when the number of active buttons is not exactly one, but the
            // selection is still stored below.
            if (activeInd.Count != 1)
            {
                this.AddRuntimeMessage(RuntimeMessageLevel.Error, "Setting result selection failed.");
            }

            this._preferences.ResultsToDisplay = activeInd.ConvertAll(i => (ReactionForcesDisplay)i);

            // Expiring with recompute makes Grasshopper run SolveInstance again with the updated
            // preferences; every handler below ends this way.
            ExpireSolution(recompute: true);
        }

        private void ShowCompressionCheckBox_ValueChanged(object sender, EventArgs e)
        {
            // Writes DisplayPositiveValues, the preference labelled "show positive values".
            this._preferences.DisplayPositiveValues = ((MenuCheckBox)sender).Active;

            ExpireSolution(recompute: true);
        }

        private void ShowTensionCheckBox_ValueChanged(object sender, EventArgs e)
        {
            // Writes DisplayNegativeValues.
            this._preferences.DisplayNegativeValues = ((MenuCheckBox)sender).Active;

            ExpireSolution(recompute: true);
        }

        private void Threshold_SliderChanged(object sender, EventArgs e)
        {
            // The slider value is stored unchanged as the threshold.
            this._preferences.Threshold = ((MenuSlider)sender).Value;

            ExpireSolution(recompute: true);
        }

        private void Thickness_SliderChanged(object sender, EventArgs e)
        {
            // The value is truncated to an int, matching OnComponentLoaded.
            this._preferences.Thickness = (int)((MenuSlider)sender).Value;

            ExpireSolution(recompute: true);
        }

        private void ScalingOptionGroup_ValueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup optionsGroup = (MenuRadioButtonGroup)sender;

            // Updates AsPercentage and the widget states before the recompute, so the new solution
            // uses the new mode.
            SetScalingOption(optionsGroup);
            ExpireSolution(recompute: true);
        }

        /// <summary>
        /// Pattern entry 0 is true while "Scale" is active. In that mode the kN and kNm widgets are
        /// enabled, the size-range widgets are disabled and AsPercentage is false; "Map to Size
        /// Range" reverses all three.
        /// </summary>
        private void SetScalingOption(MenuRadioButtonGroup optionsGroup)
        {
            var pattern = optionsGroup.GetPattern();

            // AsPercentage is true exactly when the "Map to Size Range" mode is active.
            this._preferences.AsPercentage = !pattern[0];

            this._scalingKnText.Enabled = pattern[0];
            this._scalingKNmText.Enabled = pattern[0];
            this._scaleSliderKn.Enabled = pattern[0];
            this._scaleSliderKNm.Enabled = pattern[0];

            this._lowerSizeBoundText.Enabled = !pattern[0];
            this._upperSizeBoundText.Enabled = !pattern[0];
            this._upperSizeBoundSlider.Enabled = !pattern[0];
            this._lowerSizeBoundSlider.Enabled = !pattern[0];
        }

        private void Scaling_kN_SliderChanged(object sender, EventArgs e)
        {
            // Stored as the force scaling factor, which applies in "Scale" mode.
            this._preferences.ForceValuesScalingFactorKN = ((MenuSlider)sender).Value;

            ExpireSolution(recompute: true);
        }

        private void Scaling_kNm_SliderChanged(object sender, EventArgs e)
        {
            // Stored as the moment scaling factor.
            this._preferences.ForceValuesScalingFactorKNM = ((MenuSlider)sender).Value;

            ExpireSolution(recompute: true);
        }

        /// <summary>
        /// Builds SizeRange from this slider and the upper slider, putting the smaller value first.
        /// For example, lower 3 and upper 2 give Interval(2, 3); equal values give a zero-length
        /// interval.
        /// </summary>
        private void LowerBoundSize_SliderChanged(object sender, EventArgs e)
        {
            double upperBound = this._upperSizeBoundSlider.Value;
            double lowerBound = ((MenuSlider)sender).Value;
            // Equal values take the else branch, which yields the same interval either way.
            if (upperBound > lowerBound)
            {
                this._preferences.SizeRange = new Rhino.Geometry.Interval(lowerBound, upperBound);
            }
            else
            {
                this._preferences.SizeRange = new Rhino.Geometry.Interval(upperBound, lowerBound);
            }

            ExpireSolution(recompute: true);
        }

        /// <summary>
        /// Mirrors the lower-bound handler: for example, upper 1 and lower 1.5 give Interval(1,
        /// 1.5).
        /// </summary>
        private void UpperBoundSize_SliderChanged(object sender, EventArgs e)
        {
            double lowerBound = this._lowerSizeBoundSlider.Value;
            double upperBound = ((MenuSlider)sender).Value;
            if (lowerBound < upperBound)
            {
                this._preferences.SizeRange = new Rhino.Geometry.Interval(lowerBound, upperBound);
            }
            else
            {
                this._preferences.SizeRange = new Rhino.Geometry.Interval(upperBound, lowerBound);
            }

            ExpireSolution(recompute: true);
        }

        private void DisplayAnnotationsCheckBox_ValueChanged(object sender, EventArgs e)
        {
            // Writes DisplayAnnotations from the check state.
            this._preferences.DisplayAnnotations = ((MenuCheckBox)sender).Active;

            ExpireSolution(recompute: true);
        }

        private void AnnotationScale_SliderChanged(object sender, EventArgs e)
        {
            // Stored unchanged as AnnotationScale, within the slider's 0.5 to 2 range.
            this._preferences.AnnotationScale = ((MenuSlider)sender).Value;

            ExpireSolution(recompute: true);
        }

        #endregion UI event handling
    }
}
