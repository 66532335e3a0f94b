/*
 * Shows a structural model in Grasshopper: it takes the model, a load-case string, colours, a
 * visibility selection and a deformation direction, and outputs the model, its deformed meshes and
 * axis curves, a deformed model and the largest displayed displacement. Menu widgets built in
 * Setup write into one shared preferences object and expire the solution. On each solve the
 * worker's GetData rebuilds the load-case drop-downs from the incoming model, then calls
 * OnComponentLoaded to copy every widget state into the preferences again. DoWork applies those
 * preferences to the object returned by model.Clone() and collects the deformed geometry. SetData
 * writes that geometry to the outputs and to the bounding box that ClippingBox adds to the
 * viewport clipping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.GHopper.Models
{
    /// <summary>
    /// An async, extendable Grasshopper component. The work runs in the nested ModelViewWorker, and
    /// the outer class owns the widgets, the preferences and the preview bounding box.
    /// </summary>
    public class Component_ModelView_9_OBSOLETE : GH_AsyncExtendableComponent, IObsoleteComponent
    {
        /// <summary>
        /// Built in the constructor with this component as owner. DoWork takes its PlotColors()
        /// when no Colors input is connected, and Read/Write persist its gradientIndex.
        /// </summary>
        private readonly ColorGradientMenu _colorGradientMenu;
        /// <summary>
        /// The single preferences instance for this component. The UI event handlers and
        /// OnComponentLoaded write it, and the worker reads it through Preferences, for example in
        /// SetPreviewOptions and in SetData's DisplayElements check.
        /// </summary>
        private readonly Component_ModelViewPreferences _preferences = new Component_ModelViewPreferences();
        /// <summary>
        /// Each check box mirrors one boolean in _preferences. Its handler writes the new state at
        /// once, and OnComponentLoaded copies the state again on every solve.
        /// </summary>
        private MenuCheckBox _displayDisplacementsCheckBox;
        private MenuCheckBox _displayReactionsCheckBox;
        private MenuCheckBox _displayLoadsCheckBox;
        private MenuCheckBox _displaySupportsCheckBox;
        private MenuCheckBox _displayLocalAxesCheckBox;
        private MenuCheckBox _displayJointsCheckBox;
        private MenuCheckBox _displayNodeIndicesCheckBox;
        private MenuCheckBox _displayElementsIndicesCheckBox;
        private MenuCheckBox _displayElementsIdsCheckBox;
        private MenuCheckBox _displayCrossSectionNamesCheckBox;
        private MenuCheckBox _displayMaterialsNamesCheckBox;
        private MenuCheckBox _displayEccentricitiesCheckBox;
        private MenuCheckBox _displayLoadsValuesCheckBox;
        private MenuCheckBox _displayNIIValuesCheckBox;
        private MenuCheckBox _displayElementsCheckBox;

        /// <summary>
        /// Scale sliders. Each handler writes the slider value into the matching _preferences
        /// scaling factor and expires the solution.
        /// </summary>
        private MenuSlider _maxEvaluationPointsDistanceSlider;
        private MenuSlider _scalingFactorDisplacementsSlider;
        private MenuSlider _scalingFactorReactionsSlider;
        private MenuSlider _scalingFactorLoadSlider;
        private MenuSlider _scalingFactorSupportsSlider;
        private MenuSlider _scalingFactorAxesSlider;
        private MenuSlider _scalingFactorJointsSlider;
        private MenuSlider _scalingFactorAnnotationTextHeight;

        /// <summary>
        /// Result range limits. They are stored in _preferences.ResultsRange, whose AsPercentage
        /// flag comes from _resultThresholdsButtonGroup.
        /// </summary>
        private MenuSlider _resultsRangeUpperLimitSlider;
        private MenuSlider _resultsRangeLowerLimitSlider;
        /// <summary>
        /// The two buttons of _resultThresholdsButtonGroup. Button 0 is "% of range", so pattern
        /// index 0 is read as AsPercentage.
        /// </summary>
        private MenuRadioButton _resThrashAbsolute;
        private MenuRadioButton _resThrashPercent;
        private MenuRadioButtonGroup _resultThresholdsButtonGroup;
        /// <summary>
        /// Chooses what the structure is coloured by. OnComponentLoaded maps the active button to a
        /// StructureColorType, or to ColorNone when no button is active.
        /// </summary>
        private MenuRadioButtonGroup _crossSectionsColorsButtonGroup;
        /// <summary>
        /// Item 0 is "Default" and the load-case combinations follow it.
        /// UpdateResultSelectionDropDownMenus fills it from the model on each solve.
        /// </summary>
        private MenuDropDown _loadCaseCombinationDropDown;
        /// <summary>
        /// Lists the load cases of the selected combination. It is empty while "Default" is chosen
        /// or while the model has no load cases.
        /// </summary>
        private MenuDropDown _loadCaseDropDown;
        /// <summary>
        /// Min/max selection. Pattern index 0 becomes DisplayLoadCaseCombinationMin and index 1
        /// becomes DisplayLoadCaseCombinationMax.
        /// </summary>
        private MenuRadioButtonGroup _resultSelectionMinMaxButtonGroup;
        private MenuRadioButton _resultSelectionMin;
        private MenuRadioButton _resultSelectionMax;

        /// <summary>
        /// Starts as BoundingBox.Empty, so ClippingBox equals the base box until SetData assigns
        /// the box of the displayed geometry.
        /// </summary>
        private BoundingBox _boundingBox = BoundingBox.Empty;

        /// <summary>
        /// ComponentGuid returns this field rather than a constant, so SetNewGuid can change the
        /// identity the component reports.
        /// </summary>
        private Guid _guid = new Guid("2D9FBEC7-8BE1-47F0-8D14-B8145E490AFA");

        /// <summary>
        ///     Initializes a new instance of the ModelView class.
        /// </summary>
        public Component_ModelView_9_OBSOLETE() : base(
            "  " + Resources._ModelView_Quadaria3D_ + " (9)", Resources._ModelView + " (9)",
            Resources._LetsYouInspectTheCurrentStateOfTheModelNPlugItIntoTheDataPipelineInFrontOfBeamViewOrShellViewToContr,
            CategoryName.name(), SubCategoryName.results())
        {
            // The gradient menu must exist before Read, AppendAdditionalComponentMenuItems or the
            // worker touch it, so it is created here in the constructor.
            _colorGradientMenu = new ColorGradientMenu(this);
            // The worker prototype that does the async work. Duplicate produces fresh workers
            // bound to the same parent.
            BaseWorker = new ModelViewWorker(this);
        }

        #region Properties

        /// <summary>
        /// Read by the worker for the display settings gathered from the widgets.
        /// </summary>
        public Component_ModelViewPreferences Preferences => _preferences;

        /// <summary>
        /// Assigned by the worker's SetData when elements are displayed and the component is not
        /// hidden. ClippingBox reads it.
        /// </summary>
        public BoundingBox BoundingBox
        {
            get => _boundingBox;
            set => _boundingBox = value;
        }

        public ColorGradientMenu ColorGradientMenu => _colorGradientMenu;

        /// <summary>
        /// Unions the base preview box with _boundingBox, so the viewport clipping planes also
        /// enclose the deformed meshes and curves, which can lie outside the undeformed model.
        /// </summary>
        public override BoundingBox ClippingBox
        {
            get
            {
                var preview = base.ClippingBox;
                preview.Union(_boundingBox);
                return preview;
            }
        }

        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
        {
        }

        /// <summary>
        /// Replaces _guid with the ComponentGuid of a newly constructed Component_ModelView. If
        /// that object is not an IGH_DocumentObject, the as-cast yields null and the GUID becomes
        /// Guid.Empty.
        /// </summary>
        public void SetNewGuid()
        {
            _guid = (new Component_ModelView() as IGH_DocumentObject)?.ComponentGuid ?? Guid.Empty;
        }

        public override Guid ComponentGuid => _guid;

        /// <summary>
        /// Combining hidden and obscure keeps this component out of the toolbar tabs while saved
        /// documents can still load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden | GH_Exposure.obscure;

        protected override Bitmap Icon => Resources.ModelViewer;

        #endregion

        #region Serialization

        /// <summary>
        /// Older files may lack "GradientIndex". The ItemExists check leaves the gradient index at
        /// its constructed value in that case instead of failing to read it.
        /// </summary>
        public override bool Read(GH_IReader reader)
        {
            if (reader.ItemExists("GradientIndex"))
                _colorGradientMenu.gradientIndex = reader.GetInt32("GradientIndex");
            return base.Read(reader);
        }

        /// <summary>
        /// The base state is written first. Its success flag is kept and returned after the
        /// gradient index is appended, so the gradient write does not change the reported result.
        /// </summary>
        public override bool Write(GH_IWriter writer)
        {
            bool preview = base.Write(writer);
            writer.SetInt32("GradientIndex", _colorGradientMenu.gradientIndex);
            return preview;
        }

        #endregion

        #region Registration

        /// <summary>
        /// The input indices registered here (0 model, 1 load-case string, 2 colours, 3 view
        /// selection, 4 deformation direction) are the indices GetData reads. Reordering the inputs
        /// means changing both places.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(),
                Resources._Model, Resources._Model, Resources._ModelToBeViewed, GH_ParamAccess.item);

            pManager.AddTextParameter(Resources._LoadCase, Resources._LCase, Resources._SelectLoadCaseToBeDisplayedInEachPointOfTheStructureByProvidingAStringOfTheFollowingFormLoadCaseComb
              , GH_ParamAccess.item);
            // Only the model input is required. Inputs 1 to 4 are made optional, so GetData must
            // cope with each being absent.
            Params.Input[1].Optional = true;

            pManager.AddColourParameter(Resources._Colors, Resources._Colors, Resources._ThisListOfColorsIsUsedForRenderingColoredMeshesNTheFirstColorIsUsedForValuesBelowTheCurrentlyVisible,
                GH_ParamAccess.list);
            Params.Input[2].Optional = true;

            pManager.AddGenericParameter(Resources._ViewSelection,
                Resources._View,
                Resources._ListOfIdentifiersOfElementsWhichShallBeDisplayedAnd_or_OrBrepsWhichDefineVisibilityViaTheElementNode,
                GH_ParamAccess.list);
            Params.Input[3].Optional = true;

            pManager.AddGenericParameter(
                Resources._DeformationDirection,
                Resources._DefDir,
                Resources._InputAVectorForSpecifyingTheDirectionOfTheDisplacementComponentToBeDisplayedAlternativelySupplyAPlan,
                GH_ParamAccess.item);
            Params.Input[4].Optional = true;
        }

        /// <summary>
        /// Output indices 0 to 4 here match the DA.SetData calls in the worker's SetData.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Used only to show the current centimetre unit label in the description of the
            // maximum-deformation output.
            var uc = UnitsConversionFactory.Conv();

            pManager.RegisterParam(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelWhichWasViewed);
            pManager.Register_MeshParam( Resources._DeformedMesh, Resources._DefMesh, Resources._MeshOfDeformedStructure);

            pManager.Register_CurveParam(
                Resources._DeformedAxes, Resources._DefAxes,
                Resources._AxesOfDeformedStructure_IfEnabled_minus_SeeElementsCheck_minus_Box_);

            pManager.RegisterParam(new Param_Model(), Resources._DeformedModel, Resources._DefModel,
                Resources._DeformedModelWithNodalDisplacementsAsDisplayedInOrderToSaveComputationalResourcesTheOutputIsCreatedO);

            pManager.Register_DoubleParam(Resources._MaximumDeformation, Resources._DefMax,
                string.Format(Resources._MaximumDisplacement0OfTheDisplayedModelPartsTheSettingOfTheDefDir_minus_InputIsTakenIntoAccount, uc.cm().unitB));
        }

        /// <summary>
        /// After the base items, adds the colour-gradient submenu, whose selection feeds the plot
        /// colours when no Colors input is given.
        /// </summary>
        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            _colorGradientMenu.AppendColorGradientMenu(menu);
        }

        #endregion

        #region Setup

        /// <summary>
        /// Builds the five extendable menus (display/scale, render settings, annotations, structure
        /// colour, result selection) and wires each widget's ValueChanged to its handler. The
        /// initial check and slider states come from the current _preferences.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // Appended to slider tooltips. The variable is reassigned later with result-selection
            // help before the result-selection widgets use it.
            var help = "\n" + Resources._NDouble_minus_ClickOnTheKnobToSetTheValueRange;

            #region Display Scale

            MenuPanel displayScaleMenuPanel =
                new MenuPanel(0, "panel_display_scale")
                {
                    Name = Resources._ScalesTheDisplayOfStructureSymbolsOrResults,
                    Header = Resources._ScaleHereTheDisplayOfStructureSymbolsOrResults
                };
            GH_ExtendableMenu displayScaleMenu =
                new GH_ExtendableMenu(0, "menu_display_scale")
                {
                    Name = "Display",
                    Header = "Widgets to control the display of model properties."
                };
            displayScaleMenu.AddControl(displayScaleMenuPanel);
            attr.AddMenu(displayScaleMenu);

            #endregion Display Scale

            #region RenderSettings

            MenuPanel renderSettingsMenuPanel =
                new MenuPanel(0, "panel_rendersettings")
                {
                    Name = "Sets properties of results renderings.",
                    Header = "Set here the properties for rendering results."
                };
            GH_ExtendableMenu renderSettingsMenu =
                new GH_ExtendableMenu(1, "menu_rendersettings")
                {
                    Name = "Render Settings",
                    Header = "Widgets to control the rendering of results."
                };
            renderSettingsMenu.AddControl(renderSettingsMenuPanel);
            attr.AddMenu(renderSettingsMenu);

            #endregion RenderSettings

            #region Annotations

            MenuPanel structureAnnotationsMenuPanel =
                new MenuPanel(0, "panel_structureAnnotations")
                {
                    Name = "Enables/Disables structure annotations.",
                    Header = "Set here the display of structure annotations."
                };
            GH_ExtendableMenu structureAnnotationsMenu =
                new GH_ExtendableMenu(2, "menu_structureAnnotations")
                {
                    Name = "Annotations",
                    Header = "Set here the display of structure annotations."
                };
            structureAnnotationsMenu.AddControl(structureAnnotationsMenuPanel);
            attr.AddMenu(structureAnnotationsMenu);

            #endregion Annotations

            #region Structure Colors

            MenuPanel structureColorMenuPanel =
                new MenuPanel(0, "panel_structurecolor")
                {
                    Name = "Enables/Disables cross section colors.",
                    Header = "Set here the display of cross section colors."
                };
            GH_ExtendableMenu structureColorMenu =
                new GH_ExtendableMenu(4, "menu_structurecolor")
                {
                    Name = "Cross Section Color",
                    Header = "Set here the display of cross section colors."
                };
            structureColorMenu.AddControl(structureColorMenuPanel);
            attr.AddMenu(structureColorMenu);

            #endregion

            #region Display Scale

            _displayDisplacementsCheckBox =
                new MenuCheckBox(2, "check_deform", "Deformation");
            _displayDisplacementsCheckBox.ValueChanged += DispCheckBoxValueChanged;
            _displayDisplacementsCheckBox.Name = "Deformation";
            _displayDisplacementsCheckBox.Active = _preferences.DisplayDisplacements;
            _displayDisplacementsCheckBox.Header = "Activates/deactivates the display of deformed state";

            // Unlike the other scale sliders, this one has a fixed range of 0 to 100, starting at
            // 50, and does not use the preferences for its initial value.
            _scalingFactorDisplacementsSlider =
                new MenuSlider(3, "slider_deformscale", 0.0, 100.0, 50.0, 2);
            _scalingFactorDisplacementsSlider.ValueChanged += _dispSlider__valueChanged;
            _scalingFactorDisplacementsSlider.Header = "Scales the deformation. '1' corresponds to the real displacements."
                + help;

            // Tooltip text shared by the reactions check box and slider. It includes the current
            // force unit label from the units converter.
            var reactionsHelp = "Green arrows stand for forces in the direction of the arrow. Purple arrows for moments about the arrow axis. A factor of '1' scales 1"
                + UnitsConversionFactory.Conv().kN().unitB + "to a size of 1/10 of the characteristic model size.";

            _displayReactionsCheckBox =
                new MenuCheckBox(5, "check_react", "Reactions");
            _displayReactionsCheckBox.ValueChanged += DisplayReactionsCheckBoxValueChanged;
            _displayReactionsCheckBox.Active = _preferences.DisplayReactions;
            _displayReactionsCheckBox.Header = "Activates/deactivates the display of reaction forces and moments at supports. " 
                + reactionsHelp;

            // The range is 0 to five times the preference value, and the slider starts at that
            // value. For example, a reactions factor of 2.0 gives a slider from 0 to 10 that
            // starts at 2.0.
            _scalingFactorReactionsSlider =
                new MenuSlider(6, "slider_reactscale", 0.0, _preferences.ScalingFactorReactions * 5.0, 
                    _preferences.ScalingFactorReactions, 2);
            _scalingFactorReactionsSlider.ValueChanged += ScalingFactorReactionsSliderValueChanged;
            _scalingFactorReactionsSlider.Header = "Scales the symbols for reaction forces/moments at supports.\n" 
                + reactionsHelp + help;

            _displayLoadsCheckBox = new MenuCheckBox(8, "check_loads", "Loads");
            _displayLoadsCheckBox.ValueChanged += DisplayLoadsCheckBoxValueChanged;
            _displayLoadsCheckBox.Active = _preferences.DisplayLoads;
            _displayLoadsCheckBox.Header = "Activates/deactivates the display of loads";

            // The same pattern as the reactions slider: the maximum is five times
            // ScalingFactorLoads, and the start is ScalingFactorLoads.
            _scalingFactorLoadSlider = new MenuSlider(9, "slider_loads", 0.0, _preferences.ScalingFactorLoads * 5.0, 
                _preferences.ScalingFactorLoads, 2);
            _scalingFactorLoadSlider.ValueChanged += ScalingFactorLoadSliderValueChanged;
            _scalingFactorLoadSlider.Header = "Scales load symbols." + help;

            var supportsHelp =
                "Purple circles stand for fixed rotations, green arrows for fixed translations";

            _displaySupportsCheckBox =
                new MenuCheckBox(11, "check_supports", "Supports");
            _displaySupportsCheckBox.ValueChanged += DisplaySupportsCheckBoxValueChanged;
            _displaySupportsCheckBox.Active = _preferences.DisplaySupports;
            _displaySupportsCheckBox.Header = "Activates/deactivates the display of support conditions.\n"
                + supportsHelp;

            _scalingFactorSupportsSlider =
                new MenuSlider(12, "slider_supports", 0.0, _preferences.ScalingFactorSupports * 5.0,
                    _preferences.ScalingFactorSupports, 2);
            _scalingFactorSupportsSlider.ValueChanged += ScalingFactorSupportsSliderValueChanged;
            _scalingFactorSupportsSlider.Header =
                "Scales support condition symbols." + help;

            var localAxesHelp =
                "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.";
            _displayLocalAxesCheckBox =
                new MenuCheckBox(14, "check_localaxes", "Local axes");
            _displayLocalAxesCheckBox.ValueChanged += DisplayLocalAxesCheckBoxValueChanged;
            _displayLocalAxesCheckBox.Active = _preferences.DisplayLocalAxes;
            _displayLocalAxesCheckBox.Header =
                "Activates/deactivates the display of local element coordinate systems.\n"
                + localAxesHelp;

            _scalingFactorAxesSlider =
                new MenuSlider(15, "slider_localaxes", 0.0, _preferences.ScalingFactorLocalAxes * 5.0,
                    _preferences.ScalingFactorLocalAxes, 2);
            _scalingFactorAxesSlider.ValueChanged += ScalingFactorAxesSliderValueChanged;
            _scalingFactorAxesSlider.Header =
                "Scales the local element coordinate system symbols.\n"
                + localAxesHelp
                + help;

            var jointsHelp =
                "Pink circles stand for released rotations, light yellow arrows for released translations";

            _displayJointsCheckBox =
                new MenuCheckBox(17, "check_joints", "Joints");
            _displayJointsCheckBox.ValueChanged += DisplayJointsCheckBoxValueChanged;
            _displayJointsCheckBox.Active = _preferences.DisplayJoints;
            _displayJointsCheckBox.Header = "Activates/deactivates the display of joint symbols.\n"
                + jointsHelp;

            _scalingFactorJointsSlider =
                new MenuSlider(18, "slider_joints", 0.0, _preferences.ScalingFactorJoints * 5.0,
                    _preferences.ScalingFactorJoints, 2);
            _scalingFactorJointsSlider.ValueChanged += ScalingFactorJointsSliderValueChanged;
            _scalingFactorJointsSlider.Header = "Scales the joint symbols.\n"
                + jointsHelp + help;

            // Each check box is added right before its matching scale slider, so every on/off
            // switch sits next to the factor it governs.
            displayScaleMenuPanel.AddControl(_displayDisplacementsCheckBox);
            displayScaleMenuPanel.AddControl(_scalingFactorDisplacementsSlider);
            displayScaleMenuPanel.AddControl(_displayReactionsCheckBox);
            displayScaleMenuPanel.AddControl(_scalingFactorReactionsSlider);
            displayScaleMenuPanel.AddControl(_displayLoadsCheckBox);
            displayScaleMenuPanel.AddControl(_scalingFactorLoadSlider);
            displayScaleMenuPanel.AddControl(_displaySupportsCheckBox);
            displayScaleMenuPanel.AddControl(_scalingFactorSupportsSlider);
            displayScaleMenuPanel.AddControl(_displayLocalAxesCheckBox);
            displayScaleMenuPanel.AddControl(_scalingFactorAxesSlider);
            displayScaleMenuPanel.AddControl(_displayJointsCheckBox);
            displayScaleMenuPanel.AddControl(_scalingFactorJointsSlider);

            #endregion Display Scale

            #region RenderSettings

            // The unit objects are used only to put the current length, force and mass unit labels
            // into texts and tooltips.
            var uc = UnitsConversionFactory.Conv();
            var ucm = uc.m();
            var uckN = uc.kN();
            var ukg = uc.kg();

            var segmentHelp =
                "Reduce this value to make the deformed shape of beams appear smoother. '0' means no segmentation.";
            MenuStaticText lengthSlider =
                new MenuStaticText {Text = "Length/Segment " + ucm.unitB,
                    Header = "Controls the length " + ucm.unitB + " of segments of deformed beams.\n" + segmentHelp};
            // The segment length runs from 0.05 to 5.0, starting at 1.0. Its value becomes
            // _preferences.MaxEvaluationPointsDistance.
            _maxEvaluationPointsDistanceSlider =
                new MenuSlider(2, "slider_segmentscale", 0.05, 5.0, 1.0, 2);
            _maxEvaluationPointsDistanceSlider.ValueChanged +=
                MaxEvaluationPointsDistanceSliderValueChanged;
            _maxEvaluationPointsDistanceSlider.Header =
                "Scales the length " + ucm.unitB + " of segments of deformed beams.\n"
                + segmentHelp + help;

            MenuStaticText resUpperLimitSlider = new MenuStaticText {Text = "Upper Result Threshold", Header = "Controls the upper numerical range of displayed results.\n"};
            // The upper limit starts at 100 and the lower limit below starts at 0. With the
            // default percentage mode, that shows the full result range.
            _resultsRangeUpperLimitSlider =
                new MenuSlider(4, "slider_resupper", 0.0, 100.0, 100, 2);
            _resultsRangeUpperLimitSlider.ValueChanged +=
                ResultsRangeUpperLimitSliderValueChanged;
            _resultsRangeUpperLimitSlider.Header = "Scales the numerical range of displayed results.\n"
                + help;

            MenuStaticText resLowerLimitSlider = new MenuStaticText {Text = "Lower Result Threshold", Header = "Controls the lower numerical range of displayed results.\n"};
            _resultsRangeLowerLimitSlider =
                new MenuSlider(6, "slider_reslower", 0.0, 100.0, 0.0, 2);
            _resultsRangeLowerLimitSlider.ValueChanged +=
                ResultsRangeLowerLimitSliderValueChanged;
            _resultsRangeLowerLimitSlider.Header = "Scales the numerical range of displayed results.\n"
                + help;

            MenuStaticText resultThresholdsButtonGroupText =
                new MenuStaticText {Text = "Result Thresholds as", Header = "Controls whether result thresholds shall be absolute values or percentages of value range.\n" + segmentHelp};
            // MinActive and MaxActive are both 1, so exactly one of "% of range" or "absolute
            // value" is always selected. SetActive(0) below makes percentage the initial mode.
            _resultThresholdsButtonGroup =
                new MenuRadioButtonGroup(10, "radiogrp_thrash")
                {
                    Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
                };
            _resultThresholdsButtonGroup.ValueChanged +=
                ResultThresholdsButtonGroupValueChanged;
            _resultThresholdsButtonGroup.MaxActive = 1;
            _resultThresholdsButtonGroup.MinActive = 1;
            _resThrashPercent =
                new MenuRadioButton(0, "radio_thrashperc", "% of range",
                    MenuRadioButton.Alignment.Horizontal)
                {
                    Header = "Sets interpretation of results thresholds"
                };
            _resThrashAbsolute =
                new MenuRadioButton(1, "radio_thrashabs", "absolute value",
                    MenuRadioButton.Alignment.Horizontal)
                {
                    Header = "Sets interpretation of results thresholds"
                };
            _resultThresholdsButtonGroup.AddButton(_resThrashPercent);
            _resultThresholdsButtonGroup.AddButton(_resThrashAbsolute);
            // Activates the percent button (index 0). OnComponentLoaded then reads pattern[0] as
            // true, which sets ResultsRange.AsPercentage.
            _resultThresholdsButtonGroup.SetActive(0);

            renderSettingsMenuPanel.AddControl(lengthSlider);
            renderSettingsMenuPanel.AddControl(_maxEvaluationPointsDistanceSlider);
            renderSettingsMenuPanel.AddControl(resUpperLimitSlider);
            renderSettingsMenuPanel.AddControl(_resultsRangeUpperLimitSlider);
            renderSettingsMenuPanel.AddControl(resLowerLimitSlider);
            renderSettingsMenuPanel.AddControl(_resultsRangeLowerLimitSlider);
            renderSettingsMenuPanel.AddControl(resultThresholdsButtonGroupText);
            renderSettingsMenuPanel.AddControl(_resultThresholdsButtonGroup);

            #endregion RenderSettings

            #region Annotations

            var nodeIndicesHelp = "Nodes are numbered consecutively starting from '0'.";
            MenuStaticText annotationHeightSlider =
                new MenuStaticText
                {
                    Text = "Text Height Factor",
                    Header = "Sets the scaling factor for the annotation texts.\n"
                };
            // The text height factor runs from 0 to 2, starting at 1. It is stored as
            // ScalingFactorLoadsAnnotationTextHeight.
            _scalingFactorAnnotationTextHeight =
                new MenuSlider(19, "slider_factor_annotation_text_height", 0.0, 2.0, 1.0, 2);
            _scalingFactorAnnotationTextHeight.ValueChanged +=
                ScalingFactorAnnotationTextHeightValueChanged;
            _scalingFactorAnnotationTextHeight.Header = "Scales the annotation text height.\n" + help;

            _displayNodeIndicesCheckBox =
                new MenuCheckBox(2, "check_nodeInd", "Node indices");
            _displayNodeIndicesCheckBox.ValueChanged +=
                DisplayNodeIndicesCheckBoxValueChanged;
            _displayNodeIndicesCheckBox.Active = _preferences.DisplayNodeTags;
            _displayNodeIndicesCheckBox.Header = "Enables/disables the display of node indices.\n"
                + nodeIndicesHelp;

            var elementIndicesHelp = "Elements are numbered consecutively starting from '0'. Meshes count as one element.";
            _displayElementsIndicesCheckBox =
                new MenuCheckBox(4, "check_elemInd", "Element indices");
            _displayElementsIndicesCheckBox.ValueChanged +=
                DisplayElementsIndicesCheckBoxValueChanged;
            _displayElementsIndicesCheckBox.Active = _preferences.DisplayElementsTags;
            _displayElementsIndicesCheckBox.Header = "Enables/disables the display of element indices.\n"
                + elementIndicesHelp;

            var elementIdsHelp =
                "Elements can be given non-unique names on creation. These can be used for reference single elements and element sets.\n" +
                "Regular expressions as references (they start with '&' and correspond to Perl syntax) can be used to construct sets.";
            _displayElementsIdsCheckBox =
                new MenuCheckBox(6, "check_elemid", "Element ids");
            _displayElementsIdsCheckBox.ValueChanged +=
                DisplayElementsIdsCheckBoxValueChanged;
            _displayElementsIdsCheckBox.Active = _preferences.DisplayElementsIDs;
            _displayElementsIdsCheckBox.Header = "Enables/disables the display of element ids.\n"
                + elementIdsHelp;

            // Despite sitting in the annotations panel, this box drives
            // _preferences.DisplayElements. SetData outputs the deformed meshes and curves, and
            // DoWork welds shell meshes, only when it is on.
            _displayElementsCheckBox =
                new MenuCheckBox(16, "check_elems", "Element axes");
            _displayElementsCheckBox.ValueChanged +=
                DisplayElementsCheckBoxValueChanged;
            _displayElementsCheckBox.Active = _preferences.DisplayElements;
            _displayElementsCheckBox.Header =
                "Enables/disables the output/display of deformed element axes at the" +
                " 'def.Curves' output-plug.";

            _displayCrossSectionNamesCheckBox =
                new MenuCheckBox(8, "check_cs_type", "CroSec names");
            _displayCrossSectionNamesCheckBox.ValueChanged +=
                DisplayCrossSectionNamesCheckBoxValueChanged;
            _displayCrossSectionNamesCheckBox.Active =
                _preferences.DisplayCrossSectionsNames;
            _displayCrossSectionNamesCheckBox.Header =
                "Enables/disables the display of cross section names.";

            _displayMaterialsNamesCheckBox =
                new MenuCheckBox(10, "check_mat_type", "Material names");
            _displayMaterialsNamesCheckBox.ValueChanged +=
                DisplayMaterialsNamesCheckBoxValueChanged;
            _displayMaterialsNamesCheckBox.Active = _preferences.DisplayMaterialsNames;
            _displayMaterialsNamesCheckBox.Header = "Enables/disables the display of material names.";

            _displayEccentricitiesCheckBox =
                new MenuCheckBox(12, "check_eccent", "Eccentricities");
            _displayEccentricitiesCheckBox.ValueChanged +=
                DisplayEccentricitiesCheckBoxValueChanged;
            _displayEccentricitiesCheckBox.Active = _preferences.DisplayEccentricities;
            _displayEccentricitiesCheckBox.Header =
                "Enables/disables the display of eccentricity symbols.";

            _displayLoadsValuesCheckBox =
                new MenuCheckBox(14, "check_load", "Load values");
            _displayLoadsValuesCheckBox.ValueChanged +=
                DisplayLoadsValuesCheckBoxValueChanged;
            _displayLoadsValuesCheckBox.Active = _preferences.DisplayLoadsValues;
            _displayLoadsValuesCheckBox.Header =
                "Enables/disables the numerical display of load magnitudes " + uckN.unitB +
                " and point masses " + ukg.unitB + ".";

            _displayNIIValuesCheckBox =
                new MenuCheckBox(18, "check_nii", "NII");
            _displayNIIValuesCheckBox.ValueChanged +=
                DisplayNIIValuesCheckBoxValueChanged;
            _displayNIIValuesCheckBox.Active = _preferences.DisplayNIIValues;
            _displayNIIValuesCheckBox.Header =
                "Enables/disables the numerical display of NII " + uckN.unitB +
                " which is the normal force used to calculate ThII effects.";

            structureAnnotationsMenuPanel.AddControl(annotationHeightSlider);
            structureAnnotationsMenuPanel.AddControl(_scalingFactorAnnotationTextHeight);
            structureAnnotationsMenuPanel.AddControl(_displayNodeIndicesCheckBox);
            structureAnnotationsMenuPanel.AddControl(_displayElementsIndicesCheckBox);
            structureAnnotationsMenuPanel.AddControl(_displayElementsIdsCheckBox);
            structureAnnotationsMenuPanel.AddControl(_displayCrossSectionNamesCheckBox);
            structureAnnotationsMenuPanel.AddControl(_displayMaterialsNamesCheckBox);
            structureAnnotationsMenuPanel.AddControl(_displayEccentricitiesCheckBox);
            structureAnnotationsMenuPanel.AddControl(_displayLoadsValuesCheckBox);
            structureAnnotationsMenuPanel.AddControl(_displayElementsCheckBox);
            structureAnnotationsMenuPanel.AddControl(_displayNIIValuesCheckBox);

            #endregion Annotations

            #region Structure Colors

            // MinActive 0 with MaxActive 1 allows either one colouring mode or none. No button is
            // activated here, so the initial type resolves to ColorNone in OnComponentLoaded.
            _crossSectionsColorsButtonGroup =
                new MenuRadioButtonGroup(2, "radiogrp_color")
                {
                    Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
                };
            _crossSectionsColorsButtonGroup.ValueChanged +=
                CrossSectionsColorsButtonGroupValueChanged;
            _crossSectionsColorsButtonGroup.MaxActive = 1;
            _crossSectionsColorsButtonGroup.MinActive = 0;
            var elemColor =
                new MenuRadioButton(0, "radio_elem_color", "Elements",
                    MenuRadioButton.Alignment.Horizontal)
                {
                    Name = "Elements"
                };
            var csColor =
                new MenuRadioButton(1, "radio_croseccolor", "Cross sections",
                    MenuRadioButton.Alignment.Horizontal)
                {
                    Name = "Cross sections"
                };
            var materialColor =
                new MenuRadioButton(2, "radio_materialcolor", "Materials",
                    MenuRadioButton.Alignment.Horizontal)
                {
                    Name = "Materials"
                };
            _crossSectionsColorsButtonGroup.AddButton(elemColor);
            _crossSectionsColorsButtonGroup.AddButton(csColor);
            _crossSectionsColorsButtonGroup.AddButton(materialColor);

            structureColorMenuPanel.AddControl(_crossSectionsColorsButtonGroup);

            #endregion

            #region Result Selection (Loads)

            // From here on, help holds result-selection guidance instead of the slider
            // double-click hint.
            help =
                "'Default' means the result selection is not affected. 'empty' means there are no model-case-combinations defined.\n" +
                "Use 'Min Values' and 'Max Values' to retrieve minimum or maximum values or both. " +
                "Deselecting 'Min Values' and 'Max Values' lets you select specific load-cases from a load-case-combination.";

            MenuPanel resultSelectionMenuPanel =
                new MenuPanel(0, "panel_load")
                    {
                        Header = "Set here the results for display.\n" + help
                    };
            GH_ExtendableMenu resultSelectionMenu =
                new GH_ExtendableMenu(3, "menu_load")
                    {
Name = "Result Selection",
                        Header = "Set here the results for display.\n" + help
                    };
            resultSelectionMenu.AddControl(resultSelectionMenuPanel);
            attr.AddMenu(resultSelectionMenu);


            // MaxActive 2 lets Min and Max be active together, and MinActive 0 lets both be off.
            // Both are activated below as the initial state.
            _resultSelectionMinMaxButtonGroup =
                new MenuRadioButtonGroup(3, "radiogrp_resultSelectionMinMax")
                {
                    Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
                };
            _resultSelectionMinMaxButtonGroup.ValueChanged +=
                ResultSelectionMinMaxButtonGroupValueChanged;
            _resultSelectionMinMaxButtonGroup.MaxActive = 2;
            _resultSelectionMinMaxButtonGroup.MinActive = 0;

            _resultSelectionMin =
                new MenuRadioButton(0, "radio_results_min", "Min Values",
                    MenuRadioButton.Alignment.Horizontal)
                {
                    Name = "Min Values",
                    Header = "Retrieve minimum result values.",
                    Enabled = true
                };

            _resultSelectionMax =
                new MenuRadioButton(1, "radio_results_max", "Max Values",
                    MenuRadioButton.Alignment.Horizontal)
                {
                    Name = "Max Values",
                    Header = "Retrieve maximum result values.",
                    Enabled = true
                };

            _resultSelectionMinMaxButtonGroup.AddButton(_resultSelectionMin);
            _resultSelectionMinMaxButtonGroup.AddButton(_resultSelectionMax);
            _resultSelectionMinMaxButtonGroup.SetActive(0);
            _resultSelectionMinMaxButtonGroup.SetActive(1);

            resultSelectionMenuPanel.AddControl(_resultSelectionMinMaxButtonGroup);

            MenuStaticText loadCaseCombinationMenu =
                new MenuStaticText
                {
                    Text = "Load Case Combination",
                    Name = "Select the load case combination to be displayed.",
                    Header = "Select the load case combination to be displayed."
                };
            resultSelectionMenuPanel.AddControl(loadCaseCombinationMenu);

            // No items are added here. UpdateResultSelectionDropDownMenus clears and refills this
            // list from the model on each solve.
            _loadCaseCombinationDropDown =
                new MenuDropDown(19, "dropdown_load_case_combination", "Load Case Combination")
                    {VisibleItemCount = 10};
            // Changing the combination resets the load-case drop-down. See
            // LoadCaseCombinationDropDownDownValueChanged.
            _loadCaseCombinationDropDown.ValueChanged += LoadCaseCombinationDropDownDownValueChanged;
            _loadCaseCombinationDropDown.Header = "Set here the load case combination for display.\n" + help;
            resultSelectionMenuPanel.AddControl(_loadCaseCombinationDropDown);

            MenuStaticText loadCaseMenu =
                new MenuStaticText
                {
                    Text = "Load Case",
                    Name = "Select the load case to be displayed. " +
                           "Is disabled when 'Min', 'Max' or both options are enabled on the load case combination.",
                    Header =  "Select the load case to be displayed. " +
                           "Is disabled when 'Min', 'Max' or both options are enabled on the load case combination."
                };
            resultSelectionMenuPanel.AddControl(loadCaseMenu);

            _loadCaseDropDown =
                new MenuDropDown(20, "dropdown_load_case", "Load Case") {VisibleItemCount = 10};
            _loadCaseDropDown.ValueChanged += LoadCaseDropDownDownValueChanged;
            _loadCaseDropDown.Header = "Set here the load case for display.\n" + help;
            resultSelectionMenuPanel.AddControl(_loadCaseDropDown);

            #endregion Result Selection (Loads)
        }

        #endregion Setup

        /// <summary>
        /// Copies every widget's current state into _preferences. Besides Grasshopper's own load
        /// callback, GetData calls it on each solve after the drop-downs are rebuilt, so the
        /// preferences always reflect the freshly indexed lists.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            var uc = UnitsConversionFactory.Conv();
            var ucm = uc.m();

            // The base load handling runs before the widget values are read.
            base.OnComponentLoaded();
            _preferences.DisplayNodeTags = _displayNodeIndicesCheckBox.Active;
            _preferences.DisplayElementsTags = _displayElementsIndicesCheckBox.Active;
            _preferences.DisplayElementsIDs = _displayElementsIdsCheckBox.Active;
            _preferences.DisplayCrossSectionsNames = _displayCrossSectionNamesCheckBox.Active;
            _preferences.DisplayMaterialsNames = _displayMaterialsNamesCheckBox.Active;
            _preferences.DisplayEccentricities = _displayEccentricitiesCheckBox.Active;
            _preferences.DisplayLoadsValues = _displayLoadsValuesCheckBox.Active;
            _preferences.DisplayNIIValues = _displayNIIValuesCheckBox.Active;
            _preferences.DisplayElements = _displayElementsCheckBox.Active;

            _preferences.ScalingFactorDisplacements =
                _scalingFactorDisplacementsSlider.Value;
            _preferences.DisplayDisplacements = _displayDisplacementsCheckBox.Active;
            _preferences.DisplayReactions = _displayReactionsCheckBox.Active;
            _preferences.DisplayLocalAxes = _displayLocalAxesCheckBox.Active;
            _preferences.DisplayJoints = _displayJointsCheckBox.Active;

            _preferences.MaxEvaluationPointsDistance =
                _maxEvaluationPointsDistanceSlider.Value;
            _preferences.ScalingFactorLoads = _scalingFactorLoadSlider.Value;
            _preferences.ScalingFactorReactions = _scalingFactorReactionsSlider.Value;
            _preferences.DisplayLoads = _displayLoadsCheckBox.Active;
            _preferences.ScalingFactorSupports = _scalingFactorSupportsSlider.Value;
            _preferences.DisplaySupports = _displaySupportsCheckBox.Active;
            // Button 0 of the thresholds group is "% of range", so its active flag is the
            // AsPercentage setting.
            _preferences.ResultsRange.AsPercentage =
                _resultThresholdsButtonGroup.GetPattern()[0];
            _preferences.ResultsRange.UpperLimit = _resultsRangeUpperLimitSlider.Value;
            _preferences.ResultsRange.LowerLimit = _resultsRangeLowerLimitSlider.Value;
            _preferences.ScalingFactorLocalAxes = _scalingFactorAxesSlider.Value;
            _preferences.ScalingFactorJoints = _scalingFactorJointsSlider.Value;
            _preferences.ScalingFactorLoadsAnnotationTextHeight = _scalingFactorAnnotationTextHeight.Value;

            // The first active button wins, in the order elements, cross sections, materials. With
            // no button active, which the group allows, colouring is ColorNone.
            if (_crossSectionsColorsButtonGroup.GetPattern()[0])
                _preferences.StructureColorType = StructureColorType.ColorElements;
            else if (_crossSectionsColorsButtonGroup.GetPattern()[1])
                _preferences.StructureColorType = StructureColorType.ColorCrossSection;
            else if (_crossSectionsColorsButtonGroup.GetPattern()[2])
                _preferences.StructureColorType = StructureColorType.ColorMaterials;
            else
                _preferences.StructureColorType = StructureColorType.ColorNone;

            // Item 0 is "Default", so subtracting 1 maps it to -1 and each combination to its
            // zero-based index. For example, drop-down value 2 gives combination index 1.
            _preferences.DisplayLoadCaseCombinationInd = _loadCaseCombinationDropDown.Value - 1;

            // The load-case list starts with an "all" entry unless the combination has exactly one
            // load case. For example, with items all, LC1, LC2, LC3, value 0 gives -1 and value 2
            // gives 1. A single-item list maps value 0 to 0. An empty list also uses an offset of
            // 1.
            int loadCaseDropDownStart = 0;
            if (_loadCaseDropDown.Items.Count != 1)
                loadCaseDropDownStart = 1;
            _preferences.DisplayLoadCaseInd = _loadCaseDropDown.Value - loadCaseDropDownStart;

            // Pattern indices follow the order the buttons were added: Min first, then Max.
            _preferences.DisplayLoadCaseCombinationMin = _resultSelectionMinMaxButtonGroup.GetPattern()[0];
            _preferences.DisplayLoadCaseCombinationMax = _resultSelectionMinMaxButtonGroup.GetPattern()[1];
        }

        /// <summary>
        /// Every handler ends here. ExpireSolution(true) marks the component expired and requests a
        /// new solution, which reruns GetData, DoWork and SetData with the updated preferences.
        /// </summary>
        protected void SetModelProps()
        {
            ExpireSolution(true);
        }

        #region UI Events

        /// <summary>
        /// This handler and the colour group handler store nothing themselves. Their new states
        /// reach _preferences when GetData calls OnComponentLoaded during the resulting solve.
        /// </summary>
        private void ResultSelectionMinMaxButtonGroupValueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        private void CrossSectionsColorsButtonGroupValueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        /// <summary>
        /// This handler is the pattern the slider and check-box handlers below follow: read the
        /// sender's value, store it in the matching preference, then expire the solution.
        /// </summary>
        private void MaxEvaluationPointsDistanceSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.MaxEvaluationPointsDistance =
                ((MenuSlider)sender).Value;
            SetModelProps();
        }

        private void LoadCasesDropDownValueChanged(object sender, EventArgs e)
        {
            SetModelProps();
        }

        private void DisplayNodeIndicesCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayNodeTags = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void DisplayElementsIndicesCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayElementsTags = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void DisplayElementsIdsCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayElementsIDs = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void DisplayCrossSectionNamesCheckBoxValueChanged(
            object sender, EventArgs e)
        {
            _preferences.DisplayCrossSectionsNames = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void DisplayMaterialsNamesCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayMaterialsNames = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void DisplayEccentricitiesCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayEccentricities = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void DisplayLoadsValuesCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayLoadsValues = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void DisplayNIIValuesCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayNIIValues = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void DisplayElementsCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayElements = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void _dispSlider__valueChanged(object sender, EventArgs e)
        {
            _preferences.ScalingFactorDisplacements =
                ((MenuSlider)sender).Value;
            SetModelProps();
        }

        private void DispCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayDisplacements = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void ScalingFactorLoadSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.ScalingFactorLoads = ((MenuSlider)sender).Value;
            SetModelProps();
        }

        private void DisplayLoadsCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayLoads = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void ScalingFactorReactionsSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.ScalingFactorReactions = ((MenuSlider)sender).Value;
            SetModelProps();
        }

        private void DisplayReactionsCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayReactions = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void ScalingFactorSupportsSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.ScalingFactorSupports = ((MenuSlider)sender).Value;
            SetModelProps();
        }

        private void ScalingFactorAnnotationTextHeightValueChanged(object sender, EventArgs e)
        {
            _preferences.ScalingFactorLoadsAnnotationTextHeight = ((MenuSlider)sender).Value;
            SetModelProps();
        }

        private void DisplaySupportsCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplaySupports = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void ScalingFactorAxesSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.ScalingFactorLocalAxes = ((MenuSlider)sender).Value;
            SetModelProps();
        }

        private void DisplayLocalAxesCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayLocalAxes = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void ScalingFactorJointsSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.ScalingFactorJoints = ((MenuSlider)sender).Value;
            SetModelProps();
        }

        private void DisplayJointsCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayJoints = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void ResultsRangeUpperLimitSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.ResultsRange.UpperLimit = ((MenuSlider)sender).Value;
            SetModelProps();
        }

        private void ResultsRangeLowerLimitSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.ResultsRange.LowerLimit = ((MenuSlider)sender).Value;
            SetModelProps();
        }

        /// <summary>
        /// Resets the load-case selection to item 0 before recomputing. In the next solve,
        /// UpdateResultSelectionDropDownMenus keeps that 0 as the old value, and OnComponentLoaded
        /// derives DisplayLoadCaseInd from it.
        /// </summary>
        private void LoadCaseCombinationDropDownDownValueChanged(object sender, EventArgs e)
        {
            // set the load case drop down to default
            _loadCaseDropDown.Value = 0;
            _preferences.DisplayLoadCaseInd = -1;
            SetModelProps();
        }

        /// <summary>
        /// The selected index is not stored here. OnComponentLoaded converts the drop-down value to
        /// DisplayLoadCaseInd during the solve this triggers.
        /// </summary>
        private void LoadCaseDropDownDownValueChanged(object sender, EventArgs e)
        {
            SetModelProps();
        }

        /// <summary>
        /// Switches between percentage and absolute thresholds. The sliders are then set from
        /// ResultsRange's limits, so they display whatever values ResultsRange holds after
        /// AsPercentage changes.
        /// </summary>
        private void ResultThresholdsButtonGroupValueChanged(object sender, EventArgs e)
        {
            var buttonPattern = ((MenuRadioButtonGroup)sender).GetPattern();
            _preferences.ResultsRange.AsPercentage = buttonPattern[0];

            _resultsRangeUpperLimitSlider.Value = _preferences.ResultsRange.UpperLimit;
            _resultsRangeLowerLimitSlider.Value = _preferences.ResultsRange.LowerLimit;

            SetModelProps();
        }

        #endregion UI Events

        /// <summary>
        /// Rebuilds both drop-downs from the model while keeping the previous selections where they
        /// still fit. The old values are saved before Clear, because clearing loses them.
        /// </summary>
        private void UpdateResultSelectionDropDownMenus(Model model)
        {
            var oldLCind = _loadCaseCombinationDropDown.Value;
            var oldLoadCaseInd = _loadCaseDropDown.Value;

            // clear the drop down menu with the LCs in case of new model input
            _loadCaseCombinationDropDown.Clear();
            _loadCaseDropDown.Clear();

            // skip this if no load cases are defined
            if (model.lcActivation.NumberOfLoadCases == 0)
                return;

            // Item 0 is always "Default" and combinations follow with keys 1..n. This is the
            // layout that the -1 offset in OnComponentLoaded and the Value - 1 lookup below rely
            // on.
            _loadCaseCombinationDropDown.AddItem("0", "Default", false);

            int count = 1;
            foreach (var lc in model.lcActivation.LoadCaseCombinations)
            {
                _loadCaseCombinationDropDown.AddItem(
                    count.ToString(), lc.Name, false);
                count += 1;
            }
            // set to old value if not higher than the new list length
            _loadCaseCombinationDropDown.Value = Math.Min(oldLCind, _loadCaseCombinationDropDown.Items.Count - 1);

            // skip this if no LC combination was selected
            if (_loadCaseCombinationDropDown.Value == 0)
                return;

            // The drop-down value minus 1 skips the "Default" item to get the combination's list
            // index.
            var curLC = model.lcActivation.LoadCaseCombinations[_loadCaseCombinationDropDown.Value - 1];

            // A single load case gets no "all" entry, so its item starts at key 0. Otherwise "all"
            // takes key 0 and the load cases start at 1. This matches loadCaseDropDownStart in
            // OnComponentLoaded.
            if (curLC.LoadCases.Count() == 1)
            {
                count = 0;
            }
            else
            {
                _loadCaseDropDown.AddItem("0", "all", false);
                count = 1;
            }

            foreach (var lc in curLC.LoadCases)
            {
                _loadCaseDropDown.AddItem(
                    count.ToString(), lc.Name, false);
                count += 1;
            }
            // set to old value if not higher than the new list length
            _loadCaseDropDown.Value = Math.Min(oldLoadCaseInd, _loadCaseDropDown.Items.Count - 1);
        }
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
        /// <summary>
        /// Does the per-solve work. GetData reads the inputs on the component's thread, DoWork
        /// builds the displayed and deformed geometry, and SetData publishes the results, returning
        /// early if Error is set.
        /// </summary>
        private class ModelViewWorker : WorkerInstance
        {
            /// <summary>
            /// Filled by GetDataList for inputs 2 and 3. The boolean flags record whether each
            /// input supplied anything.
            /// </summary>
            readonly List<Color> inGHPlotColors = new List<Color>();
            readonly List<IGH_Goo> inGHVisibilityDeformations = new List<IGH_Goo>();

            /// <summary>
            /// Handed to ModelResult.CollectDeformedGeometry as the receivers of deformed axis
            /// polylines and meshes. DoWork may replace meshes with one welded mesh.
            /// </summary>
            List<PolyLine3> curves = new List<PolyLine3>();
            List<IMesh> meshes = new List<IMesh>();
            Model model;

            /// <summary>
            /// The optional load-case string from input 1, passed to SetDisplayLoadCase. It is null
            /// when not supplied.
            /// </summary>
            string inGHResultSelection;
            IGH_Goo inGhDispDir;

            bool areColorsAssigned;
            bool isVisibilityDeformationAssigned;

            /// <summary>
            /// The largest displayed displacement returned by CollectDeformedGeometry. SetData
            /// converts it to the centimetre unit.
            /// </summary>
            double outGHMaxResDisp = 0.0;
            /// <summary>
            /// Both are produced by CollectDeformedGeometry. updatedModel goes to output 0 with
            /// preview enabled, and deformedModel goes to output 3.
            /// </summary>
            Model deformedModel;
            Model updatedModel;

            Component_ModelView_9_OBSOLETE TheParent => (Component_ModelView_9_OBSOLETE) Parent;

            public ModelViewWorker(Component_ModelView_9_OBSOLETE parent) : base(parent)
            {
            }

            /// <summary>
            /// Returns a new worker for the same parent. None of this instance's inputs or results
            /// are carried over.
            /// </summary>
            public override WorkerInstance Duplicate()
            {
                return new ModelViewWorker(TheParent);
            }

            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                GH_Model ghModel = null;
                // The model is the only required input. Without it, a warning is issued and no
                // other input is read.
                if (!DA.GetData(0, ref ghModel))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "There is no model to analyze.");
                    return;
                }
                model = ghModel.Value;
                // The drop-downs must be rebuilt from the new model before OnComponentLoaded runs,
                // because OnComponentLoaded turns their values into load-case indices.
                TheParent.UpdateResultSelectionDropDownMenus(model);
                TheParent.OnComponentLoaded();

                // Reset first so the string is null when the optional input provides nothing,
                // since GetData then leaves the reference unchanged.
                inGHResultSelection = null;
                DA.GetData(1, ref inGHResultSelection);
                // GetDataList returns false when no item was collected. DoWork uses that flag to
                // fall back to the gradient menu's colours.
                areColorsAssigned = DA.GetDataList(2, inGHPlotColors);
                isVisibilityDeformationAssigned = DA.GetDataList(3, inGHVisibilityDeformations);
                DA.GetData(4, ref inGhDispDir);
            }

            /// <summary>
            /// Works on the object returned by model.Clone(). Each early exit on error calls Done
            /// after posting a warning, and the cancellation checks return before the next costly
            /// step.
            /// </summary>
            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                if (Error)
                {
                    Done(this);
                    return;
                }
                // Reports 0 progress under this worker's Id before the model is prepared.
                ReportProgress(Id, 0.0);
    
                model = model.Clone();
                model.fe2model();

                // The FE model is built only when fe2model left febmodel null.
                if (model.febmodel == null)
                    model.buildFEModel(true);

                if (CancellationToken.IsCancellationRequested)
                    return;
                // Applies the widget-derived preferences to the model's display settings before
                // the load case and visibility are resolved.
                TheParent.Preferences.SetPreviewOptions(model);

                // Picks the displayed load case from the optional string in input 1.
                model.dp.SetDisplayLoadCase(model, inGHResultSelection);

                var basic = model.dp.basic;

                #region Deformation direction

                Plane3 plane = new Plane3();
                Vector3 vector = new Vector3();

                // A plane is tried first, then a vector. For example, a plane input projects
                // displacements onto that plane and a vector input onto that vector. Anything
                // else, including no input, gets the plain Vector3Projector.
                if (GHUtils.convert(inGhDispDir, ref plane))
                {
                    basic.dispProjector = new Vector3ProjectorOnPlane3(plane);
                }
                else if (GHUtils.convert(inGhDispDir, ref vector))
                {
                    basic.dispProjector = new Vector3ProjectorOnVector3(vector); 
                }
                else
                {
                    basic.dispProjector = new Vector3Projector();
                }

                #endregion Deformation direction

                #region Preview Colors

                // A fresh list each run. Explicit Colors input wins, the gradient menu is used
                // next if it is set, and otherwise the list stays empty.
                basic.plotColors = new List<Color>();

                if (areColorsAssigned)
                {
                    foreach (System.Drawing.Color col in inGHPlotColors)
                        basic.plotColors.Add(col);
                }
                else if (TheParent.ColorGradientMenu.isSet)
                {
                    basic.plotColors = TheParent.ColorGradientMenu.PlotColors();
                }

                #endregion Preview Colors

                // Cleared so element ids from a previous selection do not stay visible when the
                // View input is now empty.
                basic.visible_elem_ids.Clear();

                #region Element Visibility

                if (isVisibilityDeformationAssigned)
                {
                    try
                    {
                        // createSelection turns the View items (element identifiers and/or Breps)
                        // into geometry selections and the ids of visible elements.
                        var (vis_elem_sels, visible_elem_ids) =
                            GHUtils.createSelection(model, inGHVisibilityDeformations);
                        model.dp.basic.GeometrySelections = vis_elem_sels;
                        basic.visible_elem_ids.AddRange(visible_elem_ids);
                    }
                    catch (ArgumentException e)
                    {
                        // Bad View items raise ArgumentException. They end the run with a warning
                        // naming the "Visible" input instead of failing the component.
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Input plug 'Visible': " + e.Message);
                        Done(this);
                        return;
                    }
                }

                #endregion Element Visibility

                try
                {
                    // Resolves visibility from the settings above. A ModelException here is
                    // reported as a warning and ends the run.
                    model.dp.setVisibility(model);
                }
                catch (ModelException e)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, e.Message);
                    Done(this);
                    return;
                }

                if (CancellationToken.IsCancellationRequested)
                    return;

                // Fills curves and meshes, sets the deformed and updated models, and returns the
                // maximum displacement shown.
                outGHMaxResDisp = ModelResult.CollectDeformedGeometry(model, curves, meshes,
                    out deformedModel, out updatedModel);

                if (CancellationToken.IsCancellationRequested)
                    return;

                // Shell meshes are merged only when elements are displayed, there is at least one
                // mesh, and the "weld_shell_meshes_for_output" setting, read through Like<bool>
                // with a default argument of true, allows it.
                if (TheParent.Preferences.DisplayElements && meshes.Any() &&
                    IniConfigData.IniConfig["weld_shell_meshes_for_output"].Like<bool>(true))
                {
                    {
                        Color color = IniConfigData.IniConfig["shell_cross_section_color"].Like<Color>(Color.LightBlue);
                        // All meshes are combined into one Mesh3 in the configured shell colour
                        // (LightBlue as Like's default argument), and that single mesh replaces
                        // the list.
                        Mesh3 m = new Mesh3(meshes, color);
                        meshes = new List<IMesh>() { m };
                    }
                }

                Done(this);
            }

            /// <summary>
            /// Output indices match RegisterOutputParams. Outputs 1 and 2 are set only when
            /// elements are displayed.
            /// </summary>
            public override void SetData(IGH_DataAccess DA)
            {
                if (Error)
                    return;

                // The updated model is wrapped with preview enabled, so output 0 draws in the
                // viewport. The same wrapper feeds the bounding-box calculation below.
                var ghModel = new GH_Model(updatedModel) { previewEnabled = true };
                var uc = UnitsConversionFactory.Conv();

                DA.SetData(0, ghModel);

                if (TheParent.Preferences.DisplayElements)
                {
                    var ghMeshes = ToGH.Values(meshes);
                    var ghCurves = ToGH.Values(curves);

                    // The bounding box is updated only for a visible component, so a hidden
                    // component keeps its previous box for ClippingBox.
                    if (!TheParent.Hidden)
                        TheParent.BoundingBox = GHUtils.GetBoundingBox(ghModel, ghMeshes, ghCurves);

                    DA.SetDataList(1, ghMeshes);
                    DA.SetDataList(2, ghCurves);
                }

                DA.SetData(3, new GH_Model(deformedModel));
                // outGHMaxResDisp is converted with the converter's centimetre unit, matching the
                // unit label in the output's description.
                DA.SetData(4, uc.cm().toUnit(outGHMaxResDisp));
            }
        }
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
    }
}
