/*
 * Shows a structural model in Grasshopper with its deformation, loads, supports, annotations and
 * selected results, and passes the model on with deformed geometry and the largest displacement.
 * Menu widgets built in Setup write their values into one shared preferences object and expire the
 * solution. For each solution a fresh ModelViewWorker reads the inputs, rebuilds the load case
 * drop-downs from the model and copies every widget state into the preferences. It then clones the
 * model, applies the preferences and the input selections, collects the deformed geometry off the
 * UI thread and writes the five outputs. The bounding box it sets widens ClippingBox, and Read and
 * Write save and restore the chosen colour gradient.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Quadaria.GHopper.Utilities;
using System.Threading;
using Quadaria.Loads.Combination;
using Rhino.Geometry;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;


namespace Quadaria.GHopper.Models
{
    /// <summary>
    /// Holds every menu widget as a field, because the value-changed handlers, OnComponentLoaded
    /// and UpdateResultSelectionDropDownMenus read or change these widgets after Setup has created
    /// them.
    /// </summary>
    public class Component_ModelView : GH_AsyncExtendableComponent
    {
        /// <summary>
        /// Created once in the constructor. Write saves its gradientIndex and Read restores it.
        /// DoWork uses its colours when no colours arrive on the Colors input and the menu reports
        /// isSet.
        /// </summary>
        readonly ColorGradientMenu _colorGradientMenu;
        /// <summary>
        /// The checkbox fields are assigned only in Setup. OnComponentLoaded dereferences each of
        /// them, so it relies on Setup having run first; before that the fields are null.
        /// </summary>
        MenuCheckBox _displayDisplacementsCheckBox;
        MenuCheckBox _displayReactionsCheckBox;
        MenuCheckBox _displayLoadsCheckBox;
        MenuCheckBox _displaySupportsCheckBox;
        MenuCheckBox _displayLocalAxesCheckBox;
        MenuCheckBox _displayJointsCheckBox;
        MenuCheckBox _displayNodeIndicesCheckBox;
        MenuCheckBox _displayElementsIndicesCheckBox;
        MenuCheckBox _displayElementsIdsCheckBox;
        MenuCheckBox _displayCrossSectionNamesCheckBox;
        MenuCheckBox _displayMaterialsNamesCheckBox;
        MenuCheckBox _displayEccentricitiesCheckBox;
        MenuCheckBox _displayLoadsValuesCheckBox;
        MenuCheckBox _displayNIIValuesCheckBox;
        MenuCheckBox _displayElementsCheckBox;

        /// <summary>
        /// The slider fields are also created in Setup. Their own handlers copy their Value into
        /// the preferences, and OnComponentLoaded copies most of them again before each solution.
        /// </summary>
        MenuSlider _maxEvaluationPointsDistanceSlider;
        MenuSlider _scalingFactorDisplacementsSlider;
        MenuSlider _scalingFactorReactionsSlider;
        MenuSlider _scalingFactorLoadSlider;
        MenuSlider _scalingOffsetLoadSlider;
        MenuSlider _scalingFactorSupportsSlider;
        MenuSlider _scalingFactorAxesSlider;
        MenuSlider _scalingFactorJointsSlider;
        MenuSlider _scalingFactorAnnotationTextHeight;
        MenuSlider _scalingFactorAnnotationTextOffset;
        MenuSlider _resultsRangeUpperLimitSlider;
        MenuSlider _resultsRangeLowerLimitSlider;

        /// <summary>
        /// These two threshold buttons are used only inside Setup. Later code reads their state
        /// through the group pattern, where percent is element 0 and absolute is element 1.
        /// </summary>
        MenuRadioButton _resThrashAbsolute;
        MenuRadioButton _resThrashPercent;

        /// <summary>
        /// The two groups follow different rules: the threshold group keeps exactly one button on,
        /// while the colour group allows none or one.
        /// </summary>
        MenuRadioButtonGroup _resultThresholdsButtonGroup;
        MenuRadioButtonGroup _crossSectionsColorsButtonGroup;

        /// <summary>
        /// One instance for the whole life of the component. UI handlers write to it, and the
        /// worker reads it through Preferences in DoWork and SetData, so it carries the menu
        /// settings into each solution.
        /// </summary>
        readonly Component_ModelViewPreferences _preferences = new Component_ModelViewPreferences();

        /// <summary>
        /// Filled from the model on each solution. Position 0 is "Default", and position p holds
        /// combination p - 1.
        /// </summary>
        MenuDropDown _loadCaseCombinationDropDown;

        /// <summary>
        /// Lists the load cases of the chosen combination, led by an "all" entry when that
        /// combination has more than one case. It stays empty while "Default" is chosen or when the
        /// model has no load cases.
        /// </summary>
        MenuDropDown _loadCaseDropDown;

        /// <summary>
        /// Group of the Min and Max buttons. Because MinActive is 0 and MaxActive is 2, any of the
        /// four on/off combinations is allowed.
        /// </summary>
        MenuRadioButtonGroup _resultSelectionMinMaxButtonGroup;

        /// <summary>
        /// Pattern element 0 of its group, stored as DisplayLoadCaseCombinationMin.
        /// </summary>
        MenuRadioButton _resultSelectionMin;

        /// <summary>
        /// Pattern element 1 of its group, stored as DisplayLoadCaseCombinationMax.
        /// </summary>
        MenuRadioButton _resultSelectionMax;

        /// <summary>
        /// Box of the last deformed output geometry. It starts empty and is replaced only in
        /// SetData, when "Element axes" is on and the component is not hidden.
        /// </summary>
        BoundingBox _boundingBox = BoundingBox.Empty;

        /// <summary>
        /// Passes the name, nickname, description, category and subcategory to the base class. The
        /// name and description strings come from the resources.
        /// </summary>
        public Component_ModelView() : base("  " + Properties.Resources._ModelView_Quadaria3D_,
            Properties.Resources._ModelView,
            Properties.Resources._LetsYouInspectTheCurrentStateOfTheModelNPlugItIntoTheDataPipelineInFrontOfBeamViewOrShellViewToContr,
            CategoryName.name(),
            SubCategoryName.results())
        {
            // The gradient menu receives this component. BaseWorker holds the worker template,
            // which is bound to this same component.
            _colorGradientMenu = new ColorGradientMenu(this);
            BaseWorker = new ModelViewWorker(this);
        }

        /// <summary>
        /// Exposes the shared preferences so the nested worker can apply them in DoWork and can
        /// test DisplayElements in DoWork and in SetData.
        /// </summary>
        public Component_ModelViewPreferences Preferences
        {
            get { return _preferences; }
        }

        /// <summary>
        /// The worker's SetData writes this value, and ClippingBox reads it.
        /// </summary>
        public BoundingBox BoundingBox
        {
            set { _boundingBox = value; }
            get { return _boundingBox; }
        }

        /// <summary>
        /// DoWork reads this for the gradient fallback colours.
        /// </summary>
        public ColorGradientMenu ColorGradientMenu
        {
            get { return _colorGradientMenu; }
        }

        public override BoundingBox ClippingBox
        {
            get
            {
                // Grows the clipping box to include the last displayed deformed geometry, so
                // deformed parts outside the input geometry are not clipped in the viewport.
                BoundingBox result = base.ClippingBox;
                result.Union(_boundingBox);
                return result;
            }
        }

        /// <summary>
        /// Grasshopper identifies this component type in saved definitions by this value, so it has
        /// to stay the same for those definitions to find the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("9D80A84E-FD16-4443-BACB-36997A977226");

        /// <summary>
        /// Places the component in the primary section of its subcategory.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary;
        protected override Bitmap Icon => Properties.Resources.ModelViewer;

        /// <summary>
        /// Deserialize this instance from a Grasshopper.Kernel.Data.GH_IReader
        /// </summary> 
        public override bool Read(GH_IReader reader)
        {
            // When the key is absent, the gradient index keeps the value that ColorGradientMenu
            // set when it was built.
            if (reader.ItemExists("GradientIndex"))
                _colorGradientMenu.gradientIndex =
                    reader.GetInt32("GradientIndex");
            // Only the base read decides the return value; reading the gradient index has no
            // effect on it.
            return base.Read(reader);
        }

        /// <summary>
        /// Serialize this instance to a Grasshopper.Kernel.Data.GH_IWriter
        /// </summary> 
        public override bool Write(GH_IWriter writer)
        {
            // The base data is written first, and its result is returned even though the gradient
            // index is written after it.
            bool ret = base.Write(writer);

            // The key must match the one Read checks for, or the gradient choice is lost when the
            // file is reloaded.
            writer.SetInt32("GradientIndex", _colorGradientMenu.gradientIndex);
            return ret;
        }

        /// <summary>
        /// The worker reads the inputs by index 0 to 4 in this order. Adding or reordering
        /// parameters here needs the same change in GetData.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Index 0 is the only required input. Without it, GetData reports an error and the run
            // produces no outputs.
            pManager.AddParameter(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model,
                Properties.Resources._ModelToBeViewed, GH_ParamAccess.item);

            // Index 1 is a text that DoWork passes unchanged to SetDisplayLoadCase. It is null
            // when the input is not connected.
            pManager.AddTextParameter(Properties.Resources._LoadCase, Properties.Resources._LCase,
                Properties.Resources
                    ._SelectLoadCaseToBeDisplayedInEachPointOfTheStructureByProvidingAStringOfTheFollowingFormLoadCaseComb,
                GH_ParamAccess.item);
            // Only the model input is required. The other inputs are optional and fall back to
            // defaults in DoWork.
            Params.Input[1].Optional = true;

            // Index 2 is a list of colours that are copied into the plot colours. When it is
            // absent, the gradient menu colours are used if a gradient is set.
            pManager.AddColourParameter(Properties.Resources._Colors, Properties.Resources._Colors,
                Properties.Resources
                    ._ThisListOfColorsIsUsedForRenderingColoredMeshesNTheFirstColorIsUsedForValuesBelowTheCurrentlyVisible,
                GH_ParamAccess.list);
            Params.Input[2].Optional = true;

            // Index 3 is generic so that ids and breps can be mixed in one list.
            // GHUtils.createSelection turns the items into geometry selections and visible element
            // ids.
            pManager.AddGenericParameter(Properties.Resources._ViewSelection,
                Properties.Resources._View,
                Properties.Resources
                    ._ListOfIdentifiersOfElementsWhichShallBeDisplayedAnd_or_OrBrepsWhichDefineVisibilityViaTheElementNode,
                GH_ParamAccess.list);
            Params.Input[3].Optional = true;

            // Index 4 is generic so that either a plane or a vector can be supplied. DoWork tries
            // the plane conversion before the vector conversion.
            pManager.AddGenericParameter(Properties.Resources._DeformationDirection,
                Properties.Resources._DefDir,
                Properties.Resources
                    ._InputAVectorForSpecifyingTheDirectionOfTheDisplacementComponentToBeDisplayedAlternativelySupplyAPlan,
                GH_ParamAccess.item);
            Params.Input[4].Optional = true;
        }

        /// <summary>
        /// SetData writes the outputs by index 0 to 4 in this order: model, deformed mesh, deformed
        /// axes, deformed model and maximum deformation.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Used only for the unit name placed in the description of the last output.
            UnitsConversionFactory unitsConversionFactory =
                UnitsConversionFactory.Conv();
            pManager.RegisterParam(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model,
                Properties.Resources._ModelWhichWasViewed);
            pManager.Register_MeshParam(Properties.Resources._DeformedMesh, Properties.Resources._DefMesh,
                Properties.Resources._MeshOfDeformedStructure);
            pManager.Register_CurveParam(Properties.Resources._DeformedAxes, Properties.Resources._DefAxes,
                Properties.Resources._AxesOfDeformedStructure_IfEnabled_minus_SeeElementsCheck_minus_Box_);
            pManager.RegisterParam(new Param_Model(), Properties.Resources._DeformedModel,
                Properties.Resources._DefModel,
                Properties.Resources
                    ._DeformedModelWithNodalDisplacementsAsDisplayedInOrderToSaveComputationalResourcesTheOutputIsCreatedO);
            // The description carries the cm unit label, which matches the conversion SetData
            // applies to this value.
            pManager.Register_DoubleParam(Properties.Resources._MaximumDeformation, Properties.Resources._DefMax,
                String.Format(
                    Properties.Resources._MaximumDisplacement0OfTheDisplayedModelPartsTheSettingOfTheDefDir_minus_InputIsTakenIntoAccount,
                    unitsConversionFactory.cm().unitB));
        }

        #region UI

        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The base menu items come first, followed by the gradient entries.
            base.AppendAdditionalComponentMenuItems(menu);
            _colorGradientMenu.AppendColorGradientMenu(menu);
        }

        /// <summary>
        /// Builds the five extendable menus and their widgets. Each widget's ValueChanged handler
        /// copies its value into _preferences and expires the solution.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // Appended to the header of every slider whose range can be set by double-clicking its
            // knob.
            string appendix = "\n" + Properties.Resources._NDouble_minus_ClickOnTheKnobToSetTheValueRange;

            // Each menu below is built the same way: a panel holds the widgets, the panel goes
            // into a named extendable menu, and that menu is attached to the component attributes.
            MenuPanel _display_scale = new MenuPanel(0, "panel_display_scale")
            {
                Name = Properties.Resources._ScalesTheDisplayOfStructureSymbolsOrResults,
                Header = Properties.Resources._ScaleHereTheDisplayOfStructureSymbolsOrResults
            };
            // The Display menu. Its checkboxes and sliders are created further down and added to
            // its panel after that.
            GH_ExtendableMenu menu_display_scale = new GH_ExtendableMenu(0, "menu_display_scale")
            {
                Name = "Display",
                Header = "Widgets to control the display of model properties."
            };
            menu_display_scale.AddControl(_display_scale);
            attr.AddMenu(menu_display_scale);


            // Menu for result rendering: segment length, result thresholds, and whether the
            // thresholds are read as percent or as absolute values.
            MenuPanel renderPanel = new MenuPanel(0, "panel_rendersettings")
            {
                Name = "Sets properties of results renderings.",
                Header = "Set here the properties for rendering results."
            };
            GH_ExtendableMenu rendermenu = new GH_ExtendableMenu(1, "menu_rendersettings")
            {
                Name = "Render Settings",
                Header = "Widgets to control the rendering of results."
            };
            rendermenu.AddControl(renderPanel);
            attr.AddMenu(rendermenu);

            // Menu for text annotations: text height, text offset, and which labels are shown.
            MenuPanel structureAnnotationsPanel = new MenuPanel(0, "panel_structureAnnotations")
            {
                Name = "Enables/Disables structure annotations.",
                Header = "Set here the display of structure annotations."
            };
            GH_ExtendableMenu annotationsMenu = new GH_ExtendableMenu(2, "menu_structureAnnotations")
            {
                Name = "Annotations",
                Header = "Set here the display of structure annotations."
            };
            annotationsMenu.AddControl(structureAnnotationsPanel);
            attr.AddMenu(annotationsMenu);

            // Menu for colouring the structure by element, by cross section or by material.
            MenuPanel structureColorPanel = new MenuPanel(0, "panel_structurecolor")
            {
                Name = "Enables/Disables cross section colors.",
                Header = "Set here the display of cross section colors."
            };
            GH_ExtendableMenu structureColorMenu = new GH_ExtendableMenu(4, "menu_structurecolor")
            {
                Name = "Cross Section Color",
                Header = "Set here the display of cross section colors."
            };
            structureColorMenu.AddControl(structureColorPanel);
            attr.AddMenu(structureColorMenu);

            // Each checkbox starts from the matching preference, so the defaults in
            // Component_ModelViewPreferences decide what is shown on first use.
            _displayDisplacementsCheckBox = new MenuCheckBox(2, "check_deform", "Deformation");
            _displayDisplacementsCheckBox.ValueChanged += DispCheckBoxValueChanged;
            _displayDisplacementsCheckBox.Name = "Deformation";
            _displayDisplacementsCheckBox.Active = _preferences.DisplayDisplacements;
            _displayDisplacementsCheckBox.Header = "Activates/deactivates the display of deformed state";

            // Unlike the other scale sliders, this one has a fixed range of 0 to 100 and a start
            // value of 50 that do not come from the preferences. OnComponentLoaded then copies the
            // 50 into ScalingFactorDisplacements.
            _scalingFactorDisplacementsSlider = new MenuSlider(3, "slider_deformscale", 0, 100, 50, 2);
            _scalingFactorDisplacementsSlider.ValueChanged += _dispSlider__valueChanged;
            _scalingFactorDisplacementsSlider.Header =
                "Scales the deformation. '1' corresponds to the real displacements." + appendix;


            // Shared by the headers of the reactions checkbox and slider. The unit name comes from
            // the point load conversion.
            string reactionsMsg =
                "Green arrows stand for forces in the direction of the arrow. Purple arrows for moments about the arrow axis. A factor of '1' scales 1" +
                UnitsConversionFactory.Conv().PointLoad().unitB + "to a size of 1/10 of the characteristic model size.";

            _displayReactionsCheckBox = new MenuCheckBox(5, "check_react", "Reactions");
            _displayReactionsCheckBox.ValueChanged += DisplayReactionsCheckBoxValueChanged;
            _displayReactionsCheckBox.Active = _preferences.DisplayReactions;
            _displayReactionsCheckBox.Header =
                "Activates/deactivates the display of reaction forces and moments at supports. " + reactionsMsg;

            // Slider ranges of the form preference * 5 set the upper end from the current
            // preference, for example a factor of 2 gives a range from 0 to 10.
            _scalingFactorReactionsSlider = new MenuSlider(6, "slider_reactscale", 0,
                _preferences.ScalingFactorReactions * 5,
                _preferences.ScalingFactorReactions, 2);
            // Writes ScalingFactorReactions each time the knob moves.
            _scalingFactorReactionsSlider.ValueChanged += ScalingFactorReactionsSliderValueChanged;
            _scalingFactorReactionsSlider.Header =
                "Scales the symbols for reaction forces/moments at supports.\n" +
                reactionsMsg + appendix;

            _displayLoadsCheckBox = new MenuCheckBox(8, "check_loads", "Loads");
            _displayLoadsCheckBox.ValueChanged += DisplayLoadsCheckBoxValueChanged;
            _displayLoadsCheckBox.Active = _preferences.DisplayLoads;
            _displayLoadsCheckBox.Header = "Activates/deactivates the display of loads";

            _scalingFactorLoadSlider = new MenuSlider(9, "slider_loads", 0, _preferences.ScalingFactorLoads * 5,
                _preferences.ScalingFactorLoads, 2);
            _scalingFactorLoadSlider.ValueChanged += ScalingFactorLoadSliderValueChanged;
            _scalingFactorLoadSlider.Header = "Scales load symbols." + appendix;

            // A label only: it holds no value and has no handler.
            MenuStaticText loadOffsetText =
                new MenuStaticText()
                {
                    Text = "Loads offset",
                    Name = "Offset",
                    Header = "Defines offset of load symbols."
                };
            // This upper end uses + 5 instead of * 5, so an offset preference of 0 still gives a
            // range from 0 to 5.
            _scalingOffsetLoadSlider = new MenuSlider(19, "slider_loads_offset", 0,
                _preferences.OffsetFactorLoads + 5,
                _preferences.OffsetFactorLoads, 2);
            // After Setup, this handler is the only code that updates OffsetFactorLoads, because
            // OnComponentLoaded does not copy this slider.
            _scalingOffsetLoadSlider.ValueChanged += ScalingOffsetLoadSlider_ValueChanged;
            _scalingOffsetLoadSlider.Header = "Defines offset of load symbols." + appendix;

            string supportsMsg =
                "Purple circles stand for fixed rotations, green arrows for fixed translations";

            _displaySupportsCheckBox = new MenuCheckBox(11, "check_supports", "Supports");
            _displaySupportsCheckBox.ValueChanged += DisplaySupportsCheckBoxValueChanged;
            _displaySupportsCheckBox.Active = _preferences.DisplaySupports;
            _displaySupportsCheckBox.Header = "Activates/deactivates the display of support conditions.\n" +
                                              supportsMsg;

            _scalingFactorSupportsSlider = new MenuSlider(12,
                "slider_supports", 0, _preferences.ScalingFactorSupports * 5,
                _preferences.ScalingFactorSupports, 2);
            _scalingFactorSupportsSlider.ValueChanged += ScalingFactorSupportsSliderValueChanged;
            _scalingFactorSupportsSlider.Header = "Scales support condition symbols." + appendix;

            // Shared by the headers of the local axes checkbox and slider.
            string localAxesMsg = "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.";

            _displayLocalAxesCheckBox = new MenuCheckBox(14, "check_localaxes", "Local axes");
            _displayLocalAxesCheckBox.ValueChanged += DisplayLocalAxesCheckBoxValueChanged;
            _displayLocalAxesCheckBox.Active = _preferences.DisplayLocalAxes;
            _displayLocalAxesCheckBox.Header =
                "Activates/deactivates the display of local element coordinate systems.\n" +
                localAxesMsg;

            _scalingFactorAxesSlider = new MenuSlider(15, "slider_localaxes", 0,
                _preferences.ScalingFactorLocalAxes * 5,
                _preferences.ScalingFactorLocalAxes, 2);
            _scalingFactorAxesSlider.ValueChanged += ScalingFactorAxesSliderValueChanged;
            _scalingFactorAxesSlider.Header =
                "Scales the local element coordinate system symbols.\n" +
                localAxesMsg + appendix;

            string jointsMsg =
                "Pink circles stand for released rotations, light yellow arrows for released translations";

            _displayJointsCheckBox = new MenuCheckBox(17, "check_joints", "Joints");
            _displayJointsCheckBox.ValueChanged += DisplayJointsCheckBoxValueChanged;
            _displayJointsCheckBox.Active = _preferences.DisplayJoints;
            _displayJointsCheckBox.Header = "Activates/deactivates the display of joint symbols.\n" +
                                            jointsMsg;

            _scalingFactorJointsSlider = new MenuSlider(18, "slider_joints", 0, _preferences.ScalingFactorJoints * 5,
                _preferences.ScalingFactorJoints, 2);
            _scalingFactorJointsSlider.ValueChanged += ScalingFactorJointsSliderValueChanged;
            _scalingFactorJointsSlider.Header =
                "Scales the joint symbols.\n" + jointsMsg + appendix;

            // Besides setting its preference, this checkbox decides whether SetData fills the
            // deformed mesh and axis outputs and whether DoWork may weld the shell meshes.
            _displayElementsCheckBox = new MenuCheckBox(20, "check_elems", "Element axes");
            _displayElementsCheckBox.ValueChanged += DisplayElementsCheckBoxValueChanged;
            _displayElementsCheckBox.Active = _preferences.DisplayElements;
            _displayElementsCheckBox.Header =
                "Enables/disables the output/display of deformed element axes at the 'def.Curves' output-plug.";

            // Starts from DisplayEccentricities, and OnComponentLoaded copies its state back
            // before each run.
            _displayEccentricitiesCheckBox = new MenuCheckBox(21, "check_eccent", "Eccentricities");
            _displayEccentricitiesCheckBox.ValueChanged += DisplayEccentricitiesCheckBoxValueChanged;
            _displayEccentricitiesCheckBox.Active = _preferences.DisplayEccentricities;
            _displayEccentricitiesCheckBox.Header = @"Enables/disables the display of eccentricity symbols.";


            // Each checkbox is added just before its slider, so every switch sits next to its
            // scale in the panel.
            _display_scale.AddControl(_displayDisplacementsCheckBox);
            _display_scale.AddControl(_scalingFactorDisplacementsSlider);


            _display_scale.AddControl(_displayReactionsCheckBox);
            _display_scale.AddControl(_scalingFactorReactionsSlider);


            _display_scale.AddControl(_displayLoadsCheckBox);
            _display_scale.AddControl(_scalingFactorLoadSlider);
            // The offset label and slider follow the load scale slider, which keeps both load
            // settings together.
            _display_scale.AddControl(loadOffsetText);
            _display_scale.AddControl(_scalingOffsetLoadSlider);


            _display_scale.AddControl(_displaySupportsCheckBox);
            _display_scale.AddControl(_scalingFactorSupportsSlider);


            _display_scale.AddControl(_displayLocalAxesCheckBox);
            _display_scale.AddControl(_scalingFactorAxesSlider);


            _display_scale.AddControl(_displayJointsCheckBox);
            _display_scale.AddControl(_scalingFactorJointsSlider);

            _display_scale.AddControl(_displayElementsCheckBox);
            _display_scale.AddControl(_displayEccentricitiesCheckBox);

            // These conversions only supply unit names for the labels and headers below; no value
            // is converted here.
            UnitsConversionFactory unitConversion = UnitsConversionFactory.Conv();

            UnitConversion m_conv = unitConversion.m();
            UnitConversion point_load_conv = unitConversion.PointLoad();
            UnitConversion gravLoad_cov = unitConversion.kg();


            // Also reused in the header of the threshold type text further down.
            string _renderMsg2 =

                "Reduce this value to make the deformed shape of beams appear smoother. '0' means no segmentation.";

            MenuStaticText _maxEvaluationPointsDistanceText = new MenuStaticText()
            {
                Text = "Length/Segment " + m_conv.unitB,
                Header = @"Controls the length " + m_conv.unitB + " of segments of deformed beams.\n" + _renderMsg2
            };
            // Fixed range of 0.05 to 5 with a start value of 1. Unlike the scale sliders, it is
            // not initialised from the preferences.
            _maxEvaluationPointsDistanceSlider = new MenuSlider(2, "slider_segmentscale", 0.05, 5, 1, 2);
            _maxEvaluationPointsDistanceSlider.ValueChanged += MaxEvaluationPointsDistanceSliderValueChanged;
            _maxEvaluationPointsDistanceSlider.Header = @"Scales the length " + m_conv.unitB +
                                                        " of segments of deformed beams.\n" + _renderMsg2 + appendix;

            MenuStaticText _resultsRangeUpperLimitText = new MenuStaticText()
            {
                Text = "Upper Result Threshold",
                Header = "Controls the upper numerical range of displayed results.\n"
            };

            // Both limit sliders have a fixed range of 0 to 100. When the threshold interpretation
            // changes, the handler writes the limits held in ResultsRange back into these sliders.
            _resultsRangeUpperLimitSlider = new MenuSlider(4, "slider_resupper", 0, 100, 100, 2);
            _resultsRangeUpperLimitSlider.ValueChanged += ResultsRangeUpperLimitSliderValueChanged;
            _resultsRangeUpperLimitSlider.Header =
                "Scales the numerical range of displayed results.\n" + appendix;


            MenuStaticText _resultsRangeLowerLimitText = new MenuStaticText()
            {
                Text = "Lower Result Threshold",
                Header = "Controls the lower numerical range of displayed results.\n"
            };

            _resultsRangeLowerLimitSlider = new MenuSlider(6, "slider_reslower", 0, 100, 0, 2);
            _resultsRangeLowerLimitSlider.ValueChanged += ResultsRangeLowerLimitSliderValueChanged;
            _resultsRangeLowerLimitSlider.Header =
                "Scales the numerical range of displayed results.\n" + appendix;


            MenuStaticText _threshTypeText = new MenuStaticText()
            {
                Text = "Result Thresholds as",
                Header = "Controls whether result thresholds shall be absolute values or percentages of value range.\n" +
                         _renderMsg2
            };

            // Exactly one button must stay active, so the thresholds are always read as either
            // percent or absolute.
            _resultThresholdsButtonGroup = new MenuRadioButtonGroup(10, "radiogrp_thrash")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
            };
            // The handler changes the interpretation and then refreshes both limit sliders from
            // ResultsRange.
            _resultThresholdsButtonGroup.ValueChanged += ResultThresholdsButtonGroupValueChanged;
            _resultThresholdsButtonGroup.MaxActive = 1;
            _resultThresholdsButtonGroup.MinActive = 1;

            // Added first, so it is element 0 of the pattern that OnComponentLoaded and the
            // threshold handler test.
            _resThrashPercent = new MenuRadioButton(0, "radio_thrashperc", "% of range",
                MenuRadioButton.Alignment.Horizontal)
            {Header = "Sets interpretation of results thresholds"};
            _resThrashAbsolute = new MenuRadioButton(1, "radio_thrashabs", "absolute value",
                MenuRadioButton.Alignment.Horizontal)
            {Header = "Sets interpretation of results thresholds"};

            // The add order fixes the pattern indices. Swapping these two lines would invert the
            // percent test in both readers.
            _resultThresholdsButtonGroup.AddButton(_resThrashPercent);
            _resultThresholdsButtonGroup.AddButton(_resThrashAbsolute);

            // Percent is the default interpretation. The defaults of 0 and 100 on the sliders then
            // cover the full range.
            _resultThresholdsButtonGroup.SetActive(0);
            

            // Order in the render panel: segment length, upper limit, lower limit, then the
            // threshold type.
            renderPanel.AddControl(_maxEvaluationPointsDistanceText);
            renderPanel.AddControl(_maxEvaluationPointsDistanceSlider);
            renderPanel.AddControl(_resultsRangeUpperLimitText);
            renderPanel.AddControl(_resultsRangeUpperLimitSlider);
            renderPanel.AddControl(_resultsRangeLowerLimitText);
            renderPanel.AddControl(_resultsRangeLowerLimitSlider);
            renderPanel.AddControl(_threshTypeText);
            renderPanel.AddControl(_resultThresholdsButtonGroup);

            // Appended to the header of the node index checkbox.
            string structureImprintsMsg =
                "Nodes are numbered consecutively starting from '0'.";

            MenuStaticText _scalingFactorAnnotationTextHeightText =
                new MenuStaticText()
                {
                    Text = "Text Height Factor",
                    Header = "Sets the scaling factor for the annotation texts.\n"
                };
            // Range 0 to 2 with a fixed start value of 1. OnComponentLoaded copies it into
            // ScalingFactorLoadsAnnotationTextHeight.
            _scalingFactorAnnotationTextHeight = new MenuSlider(19,
                "slider_factor_annotation_text_height", 0, 2, 1, 2);
            _scalingFactorAnnotationTextHeight.ValueChanged += ScalingFactorAnnotationTextHeightValueChanged;
            _scalingFactorAnnotationTextHeight.Header = "Scales the annotation text height.\n" + appendix;

            MenuStaticText _scalingFactorAnnotationTextOffsetText =
                new MenuStaticText()
                {
                    Text = "Text Offset",
                    Header = "Sets the additional offset distance for the annotation texts.\n"
                };
            // Starts from OffsetFactorElementAnnotation, and only its handler writes the
            // preference back.
            _scalingFactorAnnotationTextOffset = new MenuSlider(20, "slider_factor_annotation_text_offset",
                0, 2, _preferences.OffsetFactorElementAnnotation, 2);
            _scalingFactorAnnotationTextOffset.ValueChanged += ScalingFactorAnnotationTextOffsetValueChanged;
            _scalingFactorAnnotationTextOffset.Header = "Scales the annotation text offset.\n" + appendix;

            // Writes DisplayNodeTags, the preference that controls node index labels.
            _displayNodeIndicesCheckBox = new MenuCheckBox(2, "check_nodeInd", "Node indices");
            _displayNodeIndicesCheckBox.ValueChanged +=
                DisplayNodeIndicesCheckBoxValueChanged;
            _displayNodeIndicesCheckBox.Active = _preferences.DisplayNodeTags;
            _displayNodeIndicesCheckBox.Header = "Enables/disables the display of node indices.\n" +
                                                 structureImprintsMsg;

            string elementLabelsMsg =
                "Elements are numbered consecutively starting from '0'. Meshes count as one element.";

            // Writes DisplayElementsTags, the preference that controls element index labels.
            _displayElementsIndicesCheckBox = new MenuCheckBox(4, "check_elemInd", "Element indices");
            _displayElementsIndicesCheckBox.ValueChanged +=
                DisplayElementsIndicesCheckBoxValueChanged;
            _displayElementsIndicesCheckBox.Active = _preferences.DisplayElementsTags;
            _displayElementsIndicesCheckBox.Header =
                "Enables/disables the display of element indices.\n" + elementLabelsMsg;

            string elementIdsMsg =
                "Elements can be given non-unique names on creation. These can be used for reference single elements and element sets.\n" +
                "Regular expressions as references (they start with '&' and correspond to Perl syntax) can be used to construct sets.";

            // Writes DisplayElementsIDs, the preference that controls element id labels.
            _displayElementsIdsCheckBox = new MenuCheckBox(6, "check_elemid", "Element ids");
            _displayElementsIdsCheckBox.ValueChanged += DisplayElementsIdsCheckBoxValueChanged;
            _displayElementsIdsCheckBox.Active = _preferences.DisplayElementsIDs;
            _displayElementsIdsCheckBox.Header =
                "Enables/disables the display of element ids.\n" + elementIdsMsg;

            _displayCrossSectionNamesCheckBox = new MenuCheckBox(8, "check_cs_type", "CroSec names");
            _displayCrossSectionNamesCheckBox.ValueChanged +=
                DisplayCrossSectionNamesCheckBoxValueChanged;
            _displayCrossSectionNamesCheckBox.Active = _preferences.DisplayCrossSectionsNames;
            _displayCrossSectionNamesCheckBox.Header = @"Enables/disables the display of cross section names.";

            _displayMaterialsNamesCheckBox = new MenuCheckBox(10, "check_mat_type", "Material names");
            _displayMaterialsNamesCheckBox.ValueChanged +=
                DisplayMaterialsNamesCheckBoxValueChanged;
            _displayMaterialsNamesCheckBox.Active = _preferences.DisplayMaterialsNames;
            _displayMaterialsNamesCheckBox.Header = @"Enables/disables the display of material names.";

            // The header shows the point load and mass unit names taken from the conversions
            // above.
            _displayLoadsValuesCheckBox = new MenuCheckBox(14, "check_load", "Load values");
            _displayLoadsValuesCheckBox.ValueChanged +=
                DisplayLoadsValuesCheckBoxValueChanged;
            _displayLoadsValuesCheckBox.Active = _preferences.DisplayLoadsValues;
            _displayLoadsValuesCheckBox.Header = @"Enables/disables the numerical display of load magnitudes " +
                                                 point_load_conv.unitB + " and point masses " + gravLoad_cov.unitB +
                                                 ".";

            // Writes DisplayNIIValues. Its header uses the point load unit name.
            _displayNIIValuesCheckBox = new MenuCheckBox(18, "check_nii", "NII");
            _displayNIIValuesCheckBox.ValueChanged +=
                DisplayNIIValuesCheckBoxValueChanged;
            _displayNIIValuesCheckBox.Active = _preferences.DisplayNIIValues;
            _displayNIIValuesCheckBox.Header = @"Enables/disables the numerical display of NII " +
                                               point_load_conv.unitB +
                                               " which is the normal force used to calculate ThII effects.";

            // Order in the annotation panel: text height, text offset, then the label switches.
            structureAnnotationsPanel.AddControl(_scalingFactorAnnotationTextHeightText);
            structureAnnotationsPanel.AddControl(_scalingFactorAnnotationTextHeight);
            structureAnnotationsPanel.AddControl(_scalingFactorAnnotationTextOffsetText);
            structureAnnotationsPanel.AddControl(_scalingFactorAnnotationTextOffset);
            structureAnnotationsPanel.AddControl(_displayNodeIndicesCheckBox);
            structureAnnotationsPanel.AddControl(_displayElementsIndicesCheckBox);
            structureAnnotationsPanel.AddControl(_displayElementsIdsCheckBox);
            structureAnnotationsPanel.AddControl(_displayCrossSectionNamesCheckBox);
            structureAnnotationsPanel.AddControl(_displayMaterialsNamesCheckBox);
            structureAnnotationsPanel.AddControl(_displayLoadsValuesCheckBox);
            structureAnnotationsPanel.AddControl(_displayNIIValuesCheckBox);

            // MinActive 0 allows every button to be off, and Setup activates none of them here. A
            // fresh component therefore maps to StructureColorType.none until a button is chosen.
            _crossSectionsColorsButtonGroup = new MenuRadioButtonGroup(2, "radiogrp_color")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
            };
            // The handler only expires the solution. OnComponentLoaded reads the pattern before
            // the next run.
            _crossSectionsColorsButtonGroup.ValueChanged += CrossSectionsColorsButtonGroupValueChanged;
            _crossSectionsColorsButtonGroup.MaxActive = 1;
            _crossSectionsColorsButtonGroup.MinActive = 0;

            MenuRadioButton _radio_elem_color = new MenuRadioButton(0, "radio_elem_color", "Elements",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Elements"
            };
            MenuRadioButton _radio_croseccolor = new MenuRadioButton(1, "radio_croseccolor", "Cross sections",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Cross sections"
            };
            MenuRadioButton _radio_materialcolor = new MenuRadioButton(2, "radio_materialcolor", "Materials",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Materials"
            };

            // The add order gives elements, cross sections and materials the pattern indices 0, 1
            // and 2.
            _crossSectionsColorsButtonGroup.AddButton(_radio_elem_color);
            _crossSectionsColorsButtonGroup.AddButton(_radio_croseccolor);
            _crossSectionsColorsButtonGroup.AddButton(_radio_materialcolor);

            structureColorPanel.AddControl(_crossSectionsColorsButtonGroup);

            // Shared by the result selection menu, its panel and the headers of both drop-downs.
            string loadCaseMsg =
                "'Default' means the result selection is not affected. 'empty' means there are no model-case-combinations defined.\nUse 'Min Values' and 'Max Values' to retrieve minimum or maximum values or both. Deselecting 'Min Values' and 'Max Values' lets you select specific load-cases from a load-case-combination.";

            MenuPanel _res_selection = new MenuPanel(0, "panel_load")
            {
                Header = "Set here the results for display.\n" +
                         loadCaseMsg
            };
            GH_ExtendableMenu menu_res_selection = new GH_ExtendableMenu(3, "menu_load")
            {
                Name = "Result Selection",
                Header = "Set here the results for display.\n" +
                         loadCaseMsg
            };
            menu_res_selection.AddControl(_res_selection);
            attr.AddMenu(menu_res_selection);

            _resultSelectionMinMaxButtonGroup = new MenuRadioButtonGroup(3, "radiogrp_resultSelectionMinMax")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
            };
            // The handler only expires the solution. OnComponentLoaded later copies the pattern
            // into the preferences.
            _resultSelectionMinMaxButtonGroup.ValueChanged += ResultSelectionMinMaxButtonGroupValueChanged;
            // Up to two buttons may be active and none is required. Both are active by default, so
            // minimum and maximum values are shown together.
            _resultSelectionMinMaxButtonGroup.MaxActive = 2;
            _resultSelectionMinMaxButtonGroup.MinActive = 0;

            _resultSelectionMin = new MenuRadioButton(0, "radio_results_min", "Min Values",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Min Values", Header = "Retrieve minimum result values.", Enabled = true
            };
            _resultSelectionMax = new MenuRadioButton(1, "radio_results_max", "Max Values",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Max Values", Header = "Retrieve maximum result values.", Enabled = true
            };

            _resultSelectionMinMaxButtonGroup.AddButton(_resultSelectionMin);
            _resultSelectionMinMaxButtonGroup.AddButton(_resultSelectionMax);

            // Calling SetActive on both indices turns both buttons on, which MaxActive = 2 allows.
            _resultSelectionMinMaxButtonGroup.SetActive(0);
            _resultSelectionMinMaxButtonGroup.SetActive(1);

            // LoadCases

            _res_selection.AddControl(_resultSelectionMinMaxButtonGroup);

            MenuStaticText _loadCaseCombinationText = new MenuStaticText()
            {
                Text = "Load Case Combination",
                Name = "Select the load case combination to be displayed.",
                Header = "Select the load case combination to be displayed."
            };
            _res_selection.AddControl(_loadCaseCombinationText);

            // Created empty. UpdateResultSelectionDropDownMenus fills it at the start of every
            // solution.
            _loadCaseCombinationDropDown =
                new MenuDropDown(19, "dropdown_load_case_combination", "Load Case Combination") {VisibleItemCount = 10};
            // This handler also resets the load case drop-down, because the entries of that list
            // depend on the chosen combination.
            _loadCaseCombinationDropDown.ValueChanged += LoadCaseCombinationDropDownDownValueChanged;
            _loadCaseCombinationDropDown.Header =
                "Set here the load case combination for display.\n" + loadCaseMsg;

            _res_selection.AddControl(_loadCaseCombinationDropDown);

            MenuStaticText _loadCaseText = new MenuStaticText()
            {
                Text = "Load Case",
                Name =
                    "Select the load case to be displayed. Is disabled when 'Min', 'Max' or both options are enabled on the load case combination.",
                Header =
                    "Select the load case to be displayed. Is disabled when 'Min', 'Max' or both options are enabled on the load case combination."
            };
            _res_selection.AddControl(_loadCaseText);

            // Also created empty, and refilled from the chosen combination on each solution.
            _loadCaseDropDown = new MenuDropDown(20, "dropdown_load_case", "Load Case") {VisibleItemCount = 10};
            // Its handler only expires the solution. OnComponentLoaded turns the chosen position
            // into DisplayLoadCaseInd.
            _loadCaseDropDown.ValueChanged += LoadCaseDropDownDownValueChanged;
            _loadCaseDropDown.Header =
                "Set here the load case for display.\n" + loadCaseMsg;
            _res_selection.AddControl(_loadCaseDropDown);
        }

        /// <summary>
        /// Copies the current widget states into the preferences. It is called again from GetData
        /// before each solution, not only when the component loads.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            UnitsConversionFactory unitConversion = UnitsConversionFactory.Conv();
            UnitConversion structureLength = unitConversion.m();

            // The base method runs before any widget state is copied into the preferences.
            base.OnComponentLoaded();
            // Annotation switches are copied first, then the display switches and the scales.
            _preferences.DisplayNodeTags = _displayNodeIndicesCheckBox.Active;
            _preferences.DisplayElementsTags = _displayElementsIndicesCheckBox.Active;
            _preferences.DisplayElementsIDs = _displayElementsIdsCheckBox.Active;
            _preferences.DisplayCrossSectionsNames = _displayCrossSectionNamesCheckBox.Active;
            _preferences.DisplayMaterialsNames = _displayMaterialsNamesCheckBox.Active;
            _preferences.DisplayEccentricities = _displayEccentricitiesCheckBox.Active;

            _preferences.DisplayLoadsValues = _displayLoadsValuesCheckBox.Active;
            _preferences.DisplayNIIValues = _displayNIIValuesCheckBox.Active;

            _preferences.DisplayElements = _displayElementsCheckBox.Active;

            _preferences.ScalingFactorDisplacements = _scalingFactorDisplacementsSlider.Value;
            _preferences.DisplayDisplacements = _displayDisplacementsCheckBox.Active;

            _preferences.DisplayReactions = _displayReactionsCheckBox.Active;

            _preferences.DisplayLocalAxes = _displayLocalAxesCheckBox.Active;
            _preferences.DisplayJoints = _displayJointsCheckBox.Active;

            // Copies the segment length, which stays 1 until the slider is moved.
            _preferences.MaxEvaluationPointsDistance = _maxEvaluationPointsDistanceSlider.Value;

            _preferences.ScalingFactorLoads = _scalingFactorLoadSlider.Value;
            _preferences.ScalingFactorReactions = _scalingFactorReactionsSlider.Value;

            _preferences.DisplayLoads = _displayLoadsCheckBox.Active;

            _preferences.ScalingFactorSupports = _scalingFactorSupportsSlider.Value;

            _preferences.DisplaySupports = _displaySupportsCheckBox.Active;


            // Pattern element 0 is the "% of range" button, because it was added to the group
            // first.
            _preferences.ResultsRange.AsPercentage = _resultThresholdsButtonGroup.GetPattern()[0];
            // AsPercentage is set before the limits, so the slider values are stored under the
            // interpretation that the group currently shows.
            _preferences.ResultsRange.UpperLimit = _resultsRangeUpperLimitSlider.Value;
            _preferences.ResultsRange.LowerLimit = _resultsRangeLowerLimitSlider.Value;
            _preferences.ScalingFactorLocalAxes = _scalingFactorAxesSlider.Value;
            _preferences.ScalingFactorJoints = _scalingFactorJointsSlider.Value;
            // The two offset sliders are not copied here. OffsetFactorLoads and
            // OffsetFactorElementAnnotation keep whatever their handlers last wrote.
            _preferences.ScalingFactorLoadsAnnotationTextHeight = _scalingFactorAnnotationTextHeight.Value;

            // MinActive is 0 for this group, so no button may be active; that case maps to
            // StructureColorType.none. The order of the checks follows the order the buttons were
            // added: elements, cross sections, materials.
            if (_crossSectionsColorsButtonGroup.GetPattern()[0]) _preferences.StructureColorType = StructureColorType.elem;
            else if (_crossSectionsColorsButtonGroup.GetPattern()[1])
                _preferences.StructureColorType = StructureColorType.croSec;
            else if (_crossSectionsColorsButtonGroup.GetPattern()[2])
                _preferences.StructureColorType = StructureColorType.material;
            else _preferences.StructureColorType = StructureColorType.none;

            // The combination drop-down lists "Default" at position 0, so the stored index is
            // shifted down by one: position 0 gives -1 and position 3 gives the third combination
            // at index 2.
            _preferences.DisplayLoadCaseCombinationInd = _loadCaseCombinationDropDown.Value - 1;

            // When a combination has more than one load case, the drop-down starts with an extra
            // "all" entry, so positions shift by one (position 0 gives -1, position 2 gives index
            // 1). With a single load case there is no such entry and the position is used as it
            // stands.
            int loadCaseDropDownOffset = 0;
            // An empty list also has a count other than 1. With "Default" chosen, the load case
            // list is empty, so position 0 gives -1.
            if (_loadCaseDropDown.Items.Count != 1) loadCaseDropDownOffset = -1;
            _preferences.DisplayLoadCaseInd = _loadCaseDropDown.Value + loadCaseDropDownOffset;
            // Pattern elements 0 and 1 are the Min and Max buttons, in the order they were added.
            // MaxActive = 2 lets both be on at the same time.
            _preferences.DisplayLoadCaseCombinationMin = _resultSelectionMinMaxButtonGroup.GetPattern()[0];
            _preferences.DisplayLoadCaseCombinationMax = _resultSelectionMinMaxButtonGroup.GetPattern()[1];
        }

        #endregion UI

        /// <summary>
        /// Every setting change leads here and starts a full recalculation. The preference itself
        /// was already set by the calling handler.
        /// </summary>
        protected void SetModelProps()
        {
            // The true argument asks Grasshopper to recompute at once, which starts a new worker
            // run.
            ExpireSolution(true);
        }

        /// <summary>
        /// Only expires the solution. The new Min/Max state reaches the preferences through
        /// OnComponentLoaded when the next solution gathers its data.
        /// </summary>
        void ResultSelectionMinMaxButtonGroupValueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        /// <summary>
        /// The same pattern applies: StructureColorType is derived from the button pattern in
        /// OnComponentLoaded, not here.
        /// </summary>
        void CrossSectionsColorsButtonGroupValueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        /// <summary>
        /// Slider handlers cast the sender, so each one must be attached only to a MenuSlider; any
        /// other sender makes the cast throw.
        /// </summary>
        void MaxEvaluationPointsDistanceSliderValueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.MaxEvaluationPointsDistance = slider.Value;
            SetModelProps();
        }

        void LoadCasesDropDownValueChanged(object sender, EventArgs e)
        {
            SetModelProps();
        }

        /// <summary>
        /// Checkbox handlers copy Active into one preference and then recompute. As with the slider
        /// handlers, the cast needs a MenuCheckBox as the sender.
        /// </summary>
        void DisplayNodeIndicesCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayNodeTags = checkbox.Active;
            SetModelProps();
        }

        void DisplayElementsIndicesCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayElementsTags = checkbox.Active;
            SetModelProps();
        }

        void DisplayElementsIdsCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayElementsIDs = checkbox.Active;
            SetModelProps();
        }

        void DisplayCrossSectionNamesCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayCrossSectionsNames = checkbox.Active;
            SetModelProps();
        }

        void DisplayMaterialsNamesCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayMaterialsNames = checkbox.Active;
            SetModelProps();
        }

        void DisplayEccentricitiesCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayEccentricities = checkbox.Active;
            SetModelProps();
        }

        void DisplayLoadsValuesCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayLoadsValues = checkbox.Active;
            SetModelProps();
        }

        void DisplayNIIValuesCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayNIIValues = checkbox.Active;
            SetModelProps();
        }

        /// <summary>
        /// This preference also decides, on the next run, whether outputs 1 and 2 receive data and
        /// whether the shell meshes may be welded.
        /// </summary>
        void DisplayElementsCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayElements = checkbox.Active;
            SetModelProps();
        }


        /// <summary>
        /// Writes ScalingFactorDisplacements. OnComponentLoaded copies the same slider again before
        /// each run, so both paths store the same value.
        /// </summary>
        void _dispSlider__valueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.ScalingFactorDisplacements = slider.Value;
            SetModelProps();
        }

        void DispCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayDisplacements = checkbox.Active;
            SetModelProps();
        }

        void ScalingFactorLoadSliderValueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.ScalingFactorLoads = slider.Value;
            SetModelProps();
        }

        /// <summary>
        /// After Setup, the only code that writes OffsetFactorLoads.
        /// </summary>
        void ScalingOffsetLoadSlider_ValueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.OffsetFactorLoads = slider.Value;
            SetModelProps();
        }

        void DisplayLoadsCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayLoads = checkbox.Active;
            SetModelProps();
        }

        void ScalingFactorReactionsSliderValueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.ScalingFactorReactions = slider.Value;
            SetModelProps();
        }

        void DisplayReactionsCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayReactions = checkbox.Active;
            SetModelProps();
        }

        void ScalingFactorSupportsSliderValueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.ScalingFactorSupports = slider.Value;
            SetModelProps();
        }

        /// <summary>
        /// Feeds ScalingFactorLoadsAnnotationTextHeight, the preference that the annotation text
        /// height slider maps to.
        /// </summary>
        void ScalingFactorAnnotationTextHeightValueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.ScalingFactorLoadsAnnotationTextHeight = slider.Value;
            SetModelProps();
        }

        /// <summary>
        /// After Setup, the only code that writes OffsetFactorElementAnnotation.
        /// </summary>
        void ScalingFactorAnnotationTextOffsetValueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.OffsetFactorElementAnnotation = slider.Value;
            SetModelProps();
        }

        void DisplaySupportsCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplaySupports = checkbox.Active;
            SetModelProps();
        }

        void ScalingFactorAxesSliderValueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.ScalingFactorLocalAxes = slider.Value;
            SetModelProps();
        }

        void DisplayLocalAxesCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayLocalAxes = checkbox.Active;
            SetModelProps();
        }

        void ScalingFactorJointsSliderValueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.ScalingFactorJoints = slider.Value;
            SetModelProps();
        }

        void DisplayJointsCheckBoxValueChanged(object sender, EventArgs e)
        {
            MenuCheckBox checkbox = (MenuCheckBox) sender;
            _preferences.DisplayJoints = checkbox.Active;
            SetModelProps();
        }

        /// <summary>
        /// The value is taken in whichever interpretation, percent or absolute, the threshold group
        /// currently selects.
        /// </summary>
        void ResultsRangeUpperLimitSliderValueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.ResultsRange.UpperLimit = slider.Value;
            SetModelProps();
        }

        /// <summary>
        /// Works like the upper limit handler; each limit is set on its own.
        /// </summary>
        void ResultsRangeLowerLimitSliderValueChanged(object sender, EventArgs e)
        {
            MenuSlider slider = (MenuSlider) sender;
            _preferences.ResultsRange.LowerLimit = slider.Value;
            SetModelProps();
        }

        /// <summary>
        /// A new combination holds different load cases, so the load case selection goes back to
        /// the first entry and the stored index to -1 before recomputing.
        /// </summary>
        void LoadCaseCombinationDropDownDownValueChanged(object sender, EventArgs e)
        {
            // Position 0 is "all" for a combination with several cases, or the only case when the
            // combination has one.
            _loadCaseDropDown.Value = 0;
            // The -1 lasts only until the next GetData, which recomputes DisplayLoadCaseInd from
            // the rebuilt list: -1 for "all", or 0 for a single case.
            _preferences.DisplayLoadCaseInd = -1;
            SetModelProps();
        }

        void LoadCaseDropDownDownValueChanged(object sender, EventArgs e)
        {
            // OnComponentLoaded turns the new position into an index on the next run.
            SetModelProps();
        }

        /// <summary>
        /// Changes how the thresholds are read (percent or absolute) and then writes the limits
        /// back into the sliders. This assumes ResultsRange converts its limits when AsPercentage
        /// changes.
        /// </summary>
        void ResultThresholdsButtonGroupValueChanged(object sender, EventArgs e)
        {
            // The sender is the group itself, so its pattern can be read directly.
            MenuRadioButtonGroup btn = (MenuRadioButtonGroup) sender;
            // GetPattern gives one flag per button, in the order the buttons were added.
            List<bool> pattern = btn.GetPattern();
            // The percent button was added first, so element 0 of the pattern is true exactly when
            // "% of range" is active.
            _preferences.ResultsRange.AsPercentage = pattern[0];
            // Refreshing the sliders after the switch keeps them showing the limits that
            // ResultsRange now holds.
            _resultsRangeUpperLimitSlider.Value = _preferences.ResultsRange.UpperLimit;
            _resultsRangeLowerLimitSlider.Value = _preferences.ResultsRange.LowerLimit;
            SetModelProps();
        }

        /// <summary>
        /// Rebuilds the combination and load case drop-downs from the model and keeps the previous
        /// selection where it still exists. A model without load cases leaves both lists empty.
        /// </summary>
        private void UpdateResultSelectionDropDownMenus(Model model)
        {
            // The positions are saved before Clear, because Clear loses the current selection.
            int loadCaseCombinationIndex = _loadCaseCombinationDropDown.Value;
            int loadCaseIndex = _loadCaseDropDown.Value;

            // Both lists are cleared for every model, so entries from an earlier model never
            // remain.
            _loadCaseCombinationDropDown.Clear();
            _loadCaseDropDown.Clear();
            // The check comes after Clear, so for a model without load cases not even "Default" is
            // added.
            if (model.lcActivation.NumberOfLoadCases == 0) return;

            // The item keys are the positions written as strings; the user sees the names.
            _loadCaseCombinationDropDown.AddItem(0.ToString(), "Default");
            // Counter s numbers the combination entries from 1, after "Default" at 0.
            int s = 1;
            foreach (LoadCaseCombination lcc in model.lcActivation.LoadCaseCombinations)
            {
                _loadCaseCombinationDropDown.AddItem(s.ToString(), lcc.Name);
                s++;
            }

            // Clamps the old position to the new list length: with 2 combinations there are 3
            // entries, so a former position of 5 becomes 2.
            _loadCaseCombinationDropDown.Value =
                Math.Min(loadCaseCombinationIndex, _loadCaseCombinationDropDown.Items.Count - 1);

            // At position 0 ("Default") no single combination is chosen, so the load case list
            // stays empty.
            if (_loadCaseCombinationDropDown.Value == 0) return;

            // Position p in the drop-down holds combination p - 1, because of the "Default" entry
            // at position 0.
            LoadCaseCombination selectedLcc = model.lcActivation.LoadCaseCombinations[_loadCaseCombinationDropDown.Value - 1];

            // A combination with only one load case gets no "all" entry, and its numbering starts
            // at 0. OnComponentLoaded depends on this when it works out the offset.
            if (selectedLcc.LoadCases.Count() == 1) s = 0;
            else
            {
                // The "all" entry takes key 0, so the load cases are numbered from 1.
                _loadCaseDropDown.AddItem(0.ToString(), "all");
                s = 1;
            }

            // With three cases the list reads all, case 1, case 2, case 3 at positions 0 to 3.
            // With a single case, that case is the only item, at position 0.
            foreach (LoadCase lc in selectedLcc.LoadCases)
            {
                _loadCaseDropDown.AddItem(s.ToString(), lc.Name);
                s++;
            }

            // Clamped the same way as the combination list. After a change of combination, the
            // event handler has already set this to 0.
            _loadCaseDropDown.Value = Math.Min(loadCaseIndex, _loadCaseDropDown.Items.Count - 1);
        }

        /// <summary>
        /// Async worker. GetData collects the inputs, DoWork builds the deformed geometry off the
        /// UI thread, and SetData writes the outputs.
        /// </summary>
        private class ModelViewWorker : WorkerInstance
        {
            #region input

            /// <summary>
            /// The input model. DoWork replaces this reference with a clone before changing
            /// anything.
            /// </summary>
            private Model model;
            /// <summary>
            /// The load case selection text. It is null when the LCase input is not connected.
            /// </summary>
            private string inGHResultSelection;

            /// <summary>
            /// Filled by GetDataList, and copied into the plot colours only when areColorsAssigned
            /// is true.
            /// </summary>
            private List<Color> inGHPlotColors = new List<Color>();
            /// <summary>
            /// Raw items from the View input, passed whole to GHUtils.createSelection.
            /// </summary>
            private List<IGH_Goo> inGHVisibilityDeformations = new List<IGH_Goo>();

            /// <summary>
            /// Left null when the input is not connected. DoWork uses the plain projector whenever
            /// neither conversion succeeds.
            /// </summary>
            private IGH_Goo inGhDispDir;

            /// <summary>
            /// The constructor accepts only a Component_ModelView and passes it to the base, so
            /// Parent is expected to be of that type.
            /// </summary>
            private Component_ModelView TheParent => (Component_ModelView) Parent;
            /// <summary>
            /// These hold the results of GetDataList for the Colors and View inputs; false means
            /// that no items arrived.
            /// </summary>
            private bool areColorsAssigned;
            private bool isVisibilityDeformationAssigned;

            #endregion input

            #region output

            /// <summary>
            /// The largest displacement as CollectDeformedGeometry returns it, before SetData
            /// converts it to cm.
            /// </summary>
            private double outGHMaxResDisp;

            /// <summary>
            /// Out values of CollectDeformedGeometry: deformedModel feeds output 3, and
            /// updatedModel feeds output 0.
            /// </summary>
            private Model deformedModel;
            private Model updatedModel;

            /// <summary>
            /// Filled by CollectDeformedGeometry. A new worker is made for each run through
            /// Duplicate, so these lists start empty.
            /// </summary>
            private List<PolyLine3> curves = new List<PolyLine3>();
            /// <summary>
            /// DoWork may replace this with a one-item list that holds the welded mesh.
            /// </summary>
            private List<IMesh> meshes = new List<IMesh>();

            #endregion output

            public ModelViewWorker(Component_ModelView parent) : base(parent)
            {
            }

            /// <summary>
            /// Each solution gets a new worker bound to the same parent, so no input or output
            /// state is shared between runs.
            /// </summary>
            public override WorkerInstance Duplicate() => new ModelViewWorker(TheParent);

            /// <summary>
            /// Reads the inputs on the UI thread. A missing model sets an error, and DoWork and
            /// SetData then skip their work.
            /// </summary>
            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                GH_Model inGHModel = null;
                // GetData returns false when nothing usable arrives on input 0, and model then
                // stays null.
                if (!DA.GetData(0, ref inGHModel))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
                    return;
                }

                // This is still the caller's instance; it is cloned only in DoWork.
                model = inGHModel.Value;
                // The drop-downs are rebuilt from this model before OnComponentLoaded reads them,
                // so the preferences get indices that fit the current load cases and combinations.
                TheParent.UpdateResultSelectionDropDownMenus(model);
                // Copies every widget state into the preferences before each solution, so the
                // preferences always match the menus, also after a file is loaded.
                TheParent.OnComponentLoaded();

                // Reset before reading, because the optional load case input leaves the previous
                // value when it is not connected.
                inGHResultSelection = null;
                // The return value is ignored because this input is optional.
                DA.GetData(1, ref inGHResultSelection);
                // Records whether colours were supplied, so DoWork can fall back to the gradient
                // menu.
                areColorsAssigned = DA.GetDataList(2, inGHPlotColors);
                // False when the View input is empty or unconnected, which makes DoWork skip the
                // selection step.
                isVisibilityDeformationAssigned =
                    DA.GetDataList(3, inGHVisibilityDeformations);

                // The return value is not needed, because the conversions in DoWork decide how the
                // item is used.
                DA.GetData(4, ref inGhDispDir);
            }


            /// <summary>
            /// Steps in order: clone and FE setup, preferences and load case, displacement
            /// projector, colours, visibility, geometry collection, then optional welding. Each
            /// early exit either calls Done after an error message or returns without Done when the
            /// run is cancelled.
            /// </summary>
            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                // When GetData failed because there was no model, finish at once so the async base
                // class is not left waiting.
                if (Error)
                {
                    Done(this);
                    return;
                }

                // Reports progress 0 for this worker's Id at the start.
                ReportProgress(Id, 0.0);

                // Work on a clone so that preparing the FE model and setting display options never
                // change the model that arrives on the input, which other components may share.
                model = model.Clone();
                // Prepares the FE data on the clone.
                model.fe2model();

                // fe2model may leave the FE model unset; only then is it built here.
                if (model.febmodel == null) model.buildFEModel();

                // A cancelled run returns without calling Done, so no partial result reaches
                // SetData.
                if (CancellationToken.IsCancellationRequested) return;

                // Applies the display preferences to the clone before the load case and visibility
                // steps run.
                TheParent.Preferences.SetPreviewOptions(model);
                // The selection text can be null here when the LCase input is not connected.
                model.dp.SetDisplayLoadCase(model, inGHResultSelection);

                // An alias of model.dp.basic; later lines use either name for the same object.
                BasicDisplay basic = model.dp.basic;

                // Targets for the conversions. They keep these values when a conversion fails.
                Plane3 ip = new Plane3();
                Vector3 iv = default(Vector3);
                // The DefDir input may be a plane, a vector or nothing. A plane takes priority
                // over a vector. Without either, a plain Vector3Projector is used.
                if (GHUtils.convert(inGhDispDir, ref ip))
                    basic.dispProjector = new Vector3ProjectorOnPlane3(ip);
                else if (GHUtils.convert(inGhDispDir, ref iv))
                    basic.dispProjector = new Vector3ProjectorOnVector3(iv);
                else
                    basic.dispProjector = new Vector3Projector();


                //update colors
                basic.plotColors = new List<Color>();
                // Input colours are copied one by one into the new list. With neither input
                // colours nor a set gradient, the list stays empty.
                if (areColorsAssigned)
                {
                    foreach (Color color in inGHPlotColors)
                    {
                        basic.plotColors.Add(color);
                    }
                }
                else if (TheParent.ColorGradientMenu.isSet)
                    basic.plotColors = TheParent.ColorGradientMenu.PlotColors();


                // Cleared on every run, so ids from an earlier View input never carry over.
                basic.visible_elem_ids.Clear();
                if (isVisibilityDeformationAssigned)
                {
                    // An ArgumentException from building the selection is reported against the
                    // View input, and the run ends with Done but without outputs.
                    try
                    {
                        // Returns the geometry selections and the ids of the visible elements as
                        // one tuple.
                        var (sel, ids) =
                            GHUtils.createSelection(model, inGHVisibilityDeformations);
                        // Stored on the same object that basic refers to.
                        model.dp.basic.GeometrySelections = sel;
                        basic.visible_elem_ids.AddRange(ids);
                    }
                    catch (ArgumentException ex)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input plug 'Visible': " + ex.Message);
                        Done(this);
                        return;
                    }
                }

                // A ModelException from setVisibility becomes an error message. Done is still
                // called so the component does not hang.
                try
                {
                    // Runs after the View selection is stored, and also when no View input was
                    // given.
                    model.dp.setVisibility(model);
                }
                catch (ModelException ex)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                    Done(this);
                    return;
                }

                // Checked again before the geometry is collected.
                if (CancellationToken.IsCancellationRequested) return;

                // Fills the curves and meshes lists, sets both out models and returns the largest
                // displacement.
                outGHMaxResDisp = ModelResult
                    .CollectDeformedGeometry(model, curves, meshes, out deformedModel, out updatedModel);

                if (CancellationToken.IsCancellationRequested) return;

                // Shell meshes are welded into one mesh only when elements are shown, at least one
                // mesh exists, and the ini setting allows it. The shell colour from the ini
                // settings is used, with light blue when it is not set.
                if (TheParent.Preferences.DisplayElements && meshes.Any() &&
                    IniConfigData.IniConfig["weld_shell_meshes_for_output"].Like(true))
                {
                    Color col = IniConfigData.IniConfig["shell_cross_section_color"].Like(Color.LightBlue);
                    // The welded mesh is built from all collected meshes, using the colour found
                    // above.
                    Mesh3 m = new Mesh3(
                        meshes,
                        col);
                    // Replaces the list, so SetData outputs one mesh instead of many.
                    meshes = new List<IMesh>() {m};
                }

                // Tells the base class that this worker finished with results.
                Done(this);
            }

            /// <summary>
            /// The deformed mesh and axis outputs are only filled when "Element axes" is on. The
            /// updated and deformed models and the largest displacement are always set.
            /// </summary>
            public override void SetData(IGH_DataAccess DA)
            {
                // After a missing model or a caught error, this return skips every output, so none
                // of them is set.
                if (Error)
                    return;

                // previewEnabled is switched on only for output 0. The deformed model on output 3
                // is wrapped without it.
                GH_Model resmodel = new GH_Model(updatedModel) {previewEnabled = true};
                UnitsConversionFactory ufac = UnitsConversionFactory.Conv();

                DA.SetData(0, resmodel);

                // Show model after displacements.
                if (TheParent.Preferences.DisplayElements)
                {
                    // Wraps the collected meshes and curves as Grasshopper values, used both for
                    // the outputs and for the bounding box.
                    var msh = ToGH.Values(meshes);
                    var crvsh = ToGH.Values(curves);

                    // The bounding box is only refreshed while the component is visible. A hidden
                    // component keeps its last box for ClippingBox.
                    if (!TheParent.Hidden)
                        TheParent.BoundingBox =
                            GHUtils.GetBoundingBox(resmodel, msh, crvsh);

                    // Outputs 1 and 2 stay unset while "Element axes" is off.
                    DA.SetDataList(1, msh);
                    DA.SetDataList(2, crvsh);

                }

                DA.SetData(3, new GH_Model(deformedModel));
                // The largest displacement is converted with the cm conversion, to match the unit
                // given in the output description.
                DA.SetData(4, ufac.cm().toUnit(outGHMaxResDisp));
            }
        }
    }
}
