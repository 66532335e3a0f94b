/*
 * Takes a structural model, applies display settings from its own pop-out menu widgets and
 * optional inputs, and outputs the displayed model, a second model, and deformed meshes and axis
 * curves. Menu widgets built in Setup feed a shared _preferences object, through their
 * ValueChanged handlers or in bulk through OnComponentLoaded, which SolveInstance calls first.
 * SolveInstance clones the input model, writes the preferences into its display settings via
 * SetPreviewOptions, then applies direction, color, visibility and load-case choices before
 * collecting deformed geometry. Load-case names found during a solve refill the drop-down and are
 * stored for BeforeSolveInstance to pass on at the next solve. The extent of the deformed output
 * is kept so that ClippingBox covers it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results;
using Rhino.Geometry;
using System.Linq;
using Quadaria.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Geometry;
using GH_Kernel = Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Models.Deprecated
{
    /// <summary>
    /// Extends GH_ExtendableComponent, which supplies the pop-out menus built in Setup, and
    /// implements IObsoleteComponent, whose members AdjustNewComponent and SetNewGuid appear below.
    /// </summary>
    public class Component_ModelView_7_OBSOLETE : GH_ExtendableComponent, IObsoleteComponent
    {
        /// <summary>
        /// Holds the color gradient choice. Read and Write persist its gradientIndex, and
        /// PlotColors supplies plot colors when the 'Colors' input is empty and isSet is true. It
        /// is created in the constructor because it takes this component as argument.
        /// </summary>
        private readonly ColorGradientMenu _colorGradientMenu;
        /// <summary>
        /// Settings store shared between the menu widgets and SolveInstance. Setup reads its
        /// defaults to set the initial widget states, handlers and OnComponentLoaded write widget
        /// states back, and SetPreviewOptions copies it onto the model's display settings.
        /// </summary>
        private readonly Component_ModelViewPreferences _preferences = new Component_ModelViewPreferences();
        /// <summary>
        /// Extent of the last deformed output. It is recomputed at the end of each solve that
        /// reaches the output stage and merged into ClippingBox. It stays BoundingBox.Empty until
        /// the first such solve.
        /// </summary>
        private BoundingBox _boundingBox = BoundingBox.Empty;
        /// <summary>
        /// Load-case-combination names from the most recent solve. BeforeSolveInstance hands them
        /// to updateValueLists, so each solve works with the names found by the previous one, and
        /// with an empty list before the first.
        /// </summary>
        private List<string> _resultCaseOptions = new List<string>();
        /// <summary>
        /// Default deformation scale. The deformation slider receives 0, twice this value (100) and
        /// this value (50) as its numeric arguments. Because the field is static, all instances
        /// share it.
        /// </summary>
        private static double _defaultResFactorSlider = 50.0;
        /// <summary>
        /// Default for the 'Results' text input, and the value resSel keeps in SolveInstance when
        /// that input gives no data.
        /// </summary>
        private static string _defaultResultSelection = string.Empty;
        /// <summary>
        /// Value returned by ComponentGuid. It is not readonly because SetNewGuid overwrites it.
        /// </summary>
        private Guid _guid = new Guid("{85918b2b-d779-4e88-9cb7-6c067724e3cf}");

        // Menu Widgets
        private MenuCheckBox _displacementCheck;
        /// <summary>
        /// Each display feature has a check box for on/off and a slider for its scale. The handlers
        /// of both write into _preferences and trigger a re-solve.
        /// </summary>
        private MenuSlider _displacementSlider;
        private MenuCheckBox _reactCheck;
        private MenuSlider _reactSlider;
        private MenuCheckBox _loadCheck;
        private MenuSlider _loadSlider;
        private MenuCheckBox _suppCheck;
        private MenuSlider _suppSlider;
        private MenuCheckBox _displayLocalAxesCheck;
        private MenuSlider _axesSlider;
        private MenuCheckBox _displayJointsCheck;
        private MenuSlider _jointsSlider;
        private MenuSlider _secLSlider;
        /// <summary>
        /// Threshold sliders for the result color range. Their values are read as percentages or as
        /// absolute values, depending on _thrashGrp.
        /// </summary>
        private MenuSlider _resUpperThrashSlider;
        private MenuSlider _resLowerThrashSlider;
        /// <summary>
        /// Radio group with button 0 for percentage thresholds and button 1 for absolute
        /// thresholds. Setup forces exactly one button to be active.
        /// </summary>
        private MenuRadioButtonGroup _thrashGrp;
        /// <summary>
        /// Radio group for structure coloring by elements, cross sections or materials. It may have
        /// no button active.
        /// </summary>
        private MenuRadioButtonGroup _colorGrp;
        private MenuRadioButton _resThrashAbsolute;
        private MenuRadioButton _resThrashPercent;
        private MenuCheckBox _nodeTagCheck;
        private MenuCheckBox _elemTagCheck;
        private MenuCheckBox _elemIDCheck;
        private MenuCheckBox _csTypeCheck;
        private MenuCheckBox _matTypeCheck;
        private MenuCheckBox _eccentricitiesCheck;
        private MenuCheckBox _loadNumbersCheck;
        private MenuCheckBox _niiNumbersCheck;
        private MenuCheckBox _elementAxesCheck;
        /// <summary>
        /// Load-case-combination drop-down. Its items are rebuilt during every solve from the
        /// model's combination names, and its Value is the index passed to SetDisplayLoadCase.
        /// </summary>
        private MenuDropDown _loadDrop;

        /// <summary>
        /// Registers name, nickname, description, category and subcategory with Grasshopper. The
        /// gradient menu is built here so it exists before Read restores its index.
        /// </summary>
        public Component_ModelView_7_OBSOLETE()
            : base(" Model View (Quadaria3D)",
                "ModelView",
                "Lets you inspect the current state of the model.\nPlug it into the data pipeline in front of 'Beam View' or 'Shell View' to control the overall model display.",
                CategoryName.name(),
                SubCategoryName.results())
        {
            _colorGradientMenu = new ColorGradientMenu(this);
        }

        /// <summary>
        /// Widens the viewport clipping box by the deformed output, so displaced geometry that
        /// reaches beyond the base box is not clipped.
        /// </summary>
        public override BoundingBox ClippingBox
        {
            get
            {
                var bbox = base.ClippingBox;
                bbox.Union(_boundingBox);
                return bbox;
            }
        }

        #region Component general

        /// <summary>
        /// Part of IObsoleteComponent. It leaves both components untouched.
        /// </summary>
        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
        {
        }

        /// <summary>
        /// Sets this instance's ComponentGuid to the one a newly constructed Component_ModelView
        /// reports. That instance is built only to read the value.
        /// </summary>
        public void SetNewGuid()
        {
            _guid = new Component_ModelView().ComponentGuid;
        }

        public override Guid ComponentGuid => _guid;
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while definitions that already
        /// contain it still load.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resources.ModelViewer;

        #endregion

        #region data in/out

        /// <summary>
        /// Restores the gradient index before the base state. The ItemExists check keeps the
        /// constructor default when the key is absent.
        /// </summary>
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            if (reader.ItemExists("GradientIndex"))
                _colorGradientMenu.gradientIndex = reader.GetInt32("GradientIndex");
            return base.Read(reader);
        }

        /// <summary>
        /// Writes the base state first and returns its result; the gradient key is added
        /// afterwards.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            var write = base.Write(writer);
            writer.SetInt32("GradientIndex", _colorGradientMenu.gradientIndex);
            return write;
        }

        /// <summary>
        /// Registers five inputs whose indices 0 to 4 are the ones SolveInstance reads: model,
        /// displacement direction, result selection text, colors and view selection. Every input
        /// except the model is optional, so SolveInstance has to handle each of them being empty.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), "Model", "Model", "Model to be viewed", GH_ParamAccess.item);

            // Input 1 accepts any data. SolveInstance tries to convert it to a plane first and to
            // a vector second.
            pManager.AddGenericParameter("Displacement Direction", "DispDir", "Input a vector for specifying the direction of the displacement component to be displayed. Alternatively supply a plane to project the displacements on it. By default the resultant displacements are shown.", GH_ParamAccess.item);
            Params.Input[1].Optional = true;

            // Defaults to _defaultResultSelection. Index 2 is also the input that
            // BeforeSolveInstance passes to updateValueLists.
            pManager.AddTextParameter("Results Selection", "Results", "Select results to be displayed by providing a string of the following form: 'SelectionCriterion1/SelectionCriterion2/...'.", GH_ParamAccess.item, _defaultResultSelection);
            Params.Input[2].Optional = true;

            // Input 3 is read as a list in SolveInstance and copied color by color into
            // plotColors.
            pManager.AddColourParameter("Colors", "Colors", "This list of colors is used for rendering colored meshes. \nThe first color is used for values below the currently visible range. \nThe last color is used for values above the currently visible range. \nAll other colors are evenly distributed in the visible range. \nThe minimum number of colors to be supplied is four.", GH_ParamAccess.list);
            Params.Input[3].Optional = true;

            // Input 4 items may be text ids or Breps. SolveInstance converts them one at a time,
            // and a single item of another type stops the solve.
            pManager.AddGenericParameter("View Selection", "View", "List of identifiers of elements which shall be displayed and/or Breps which define visibility via the element nodes inside them. By default all elements are displayed. In case identifiers and Breps are given only those elements are visible which fulfill both criteria.", GH_ParamAccess.list);
            Params.Input[4].Optional = true;
        }

        /// <summary>
        /// Output indices used by SolveInstance: 0 receives a model built from dispMod, 1 and 2
        /// receive deformed meshes and curves only when element display is on, and 3 receives a
        /// model built from origMod.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model");
            pManager.Register_MeshParam("Deformed mesh", "defMesh", "Mesh of deformed structure");
            pManager.Register_CurveParam("Deformed axes", "defAxes", "Axes of deformed structure (if enabled - see 'Elements' check-box)");
            pManager.RegisterParam(new Param_Model(), "Deformed model", "defModel", "deformed Model with nodal displacements as displayed. In order to save computational resources the output is created only in case the output-plug in connected to another component. Connect the output-plug and reevaluate the 'ModelView'-component to get the expected output.");
        }
        
        #endregion

        #region control widgets

        /// <summary>
        /// Empties the load-case drop-down on reset. The next solve refills it from the model.
        /// </summary>
        protected override void OnComponentReset(GH_ExtendableComponentAttributes attr)
        {
            _loadDrop.Clear();
        }

        /// <summary>
        /// Builds five pop-out menus and their widgets, wires each widget's ValueChanged handler,
        /// and takes initial check states and slider values from _preferences. Menus are added to
        /// attr in this order: scales, render settings, tags, cross-section colors, load cases.
        /// Nothing is written to _preferences here; OnComponentLoaded and the handlers do that.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // Hint appended to every slider header.
            string moreInfo = "\nDouble-click on the knob to set the value range.";
            var panel_Scales = new MenuPanel(0, "panel_display_scale")
            {
                Name = "Scales the display of structure symbols or results.",
                Header = "Scale here the display of structure symbols or results."
            };
            var panelContainer_Scales = new GH_ExtendableMenu(0, "menu_display_scale")
            {
                Name = "Display Scales",
                Header = "Widgets to control the display of model properties."
            };

            panelContainer_Scales.AddControl(panel_Scales);
            // Each menu container holds one panel. The widgets are added to these panels further
            // down in this method.
            attr.AddMenu(panelContainer_Scales);

            var panel_Settings = new MenuPanel(0, "panel_rendersettings")
            {
                Name = "Sets properties of results renderings.",
                Header = "Set here the properties for rendering results."
            };
            var panelContainer_Settings = new GH_ExtendableMenu(1,
                "menu_rendersettings")
            {
                Name = "Render Settings",
                Header = "Widgets to control the rendering of results."
            };

            panelContainer_Settings.AddControl(panel_Settings);
            attr.AddMenu(panelContainer_Settings);

            var panel_Tags = new MenuPanel(0, "panel_structuretags")
            {
                Name = "Enables/Disables structure tags.",
                Header = "Set here the display of structure tags."
            };
            var panelContainer_Tags = new GH_ExtendableMenu(2,
                "menu_structuretags")
            {
                Name = "Tags",
                Header = "Set here the display of structure tags."
            };

            panelContainer_Tags.AddControl(panel_Tags);
            attr.AddMenu(panelContainer_Tags);

            var panel_colors = new MenuPanel(0, "panel_structurecolor")
            {
                Name = "Enables/Disables cross section colors.",
                Header = "Set here the display of cross section colors."
            };
            var panelContainer_colors = new GH_ExtendableMenu(4, "menu_structurecolor")
            {
                Name = "Cross Section Color",
                Header = "Set here the display of cross section colors."
            };

            panelContainer_colors.AddControl(panel_colors);
            attr.AddMenu(panelContainer_colors);


            // deformation
            _displacementCheck = new MenuCheckBox(2, "check_deform", "Deformation");
            // Like every check box and slider handler below, this one only updates _preferences
            // and re-solves.
            _displacementCheck.ValueChanged += _dispCheck__valueChanged;
            _displacementCheck.Name = "Deformation";
            _displacementCheck.Active = _preferences.DisplayDisplacements;
            _displacementCheck.Header =
                "Activates/deactivates the display of deformed state";

            // Receives 0, 100 and 50, all derived from the default of 50. Unlike the sliders
            // below, its range does not come from _preferences.
            _displacementSlider = new MenuSlider(3,
                "slider_deformscale", 0, _defaultResFactorSlider * 2, _defaultResFactorSlider, 2);
            _displacementSlider.ValueChanged += _dispSlider__valueChanged;
            _displacementSlider.Header =
                "Scales the deformation. '1' corresponds to the real displacements." +
                moreInfo;

            // reactions
            string colorExpl =
                "Green arrows stand for forces in the direction of the arrow. Purple arrows for moments about the arrow axis.";
            // colorExpl serves as a scratch string for header texts and is overwritten before each
            // widget group.
            _reactCheck =
                new MenuCheckBox(5, "check_react", "Reactions");
            _reactCheck.ValueChanged += _reactCheck__valueChanged;
            _reactCheck.Active = _preferences.DisplayReactions;
            _reactCheck.Header = $"Activates/deactivates the display of reaction forces and moments at supports.\n{colorExpl}";

            // Receives 0, five times the preferred reaction scale, and that scale itself. A
            // preference of 2 gives 0, 10 and 2. The load, support, local-axis and joint sliders
            // follow the same pattern.
            _reactSlider = new MenuSlider(6,
                "slider_reactscale", 0, _preferences.ScalingFactorReactions * 5, _preferences.ScalingFactorReactions, 2);
            _reactSlider.ValueChanged += _reactSlider__valueChanged;
            _reactSlider.Header =
                $"Scales the symbols for reaction forces/moments at supports.\n{colorExpl}" +
                moreInfo;

            // loads
            _loadCheck = new MenuCheckBox(8, "check_loads", "Loads");
            _loadCheck.ValueChanged += _loadCheck__valueChanged;
            _loadCheck.Active = _preferences.DisplayLoads;
            _loadCheck.Header = "Activates/deactivates the display of loads";

            _loadSlider =
                new MenuSlider(9,
                    "slider_loads", 0, _preferences.ScalingFactorLoads * 5, _preferences.ScalingFactorLoads, 2);
            _loadSlider.ValueChanged += _loadSlider__valueChanged;
            _loadSlider.Header = "Scales load symbols." + moreInfo;

            // supports
            colorExpl =
                "Purple circles stand for fixed rotations, green arrows for fixed translations";
            _suppCheck =
                new MenuCheckBox(11, "check_supports", "Supports");
            _suppCheck.ValueChanged += _suppCheck__valueChanged;
            _suppCheck.Active = _preferences.DisplaySupports;
            _suppCheck.Header =
                $"Activates/deactivates the display of support conditions.\n{colorExpl}";

            _suppSlider =
                new MenuSlider(12,
                    "slider_supports", 0, _preferences.ScalingFactorSupports * 5, _preferences.ScalingFactorSupports, 2);
            _suppSlider.ValueChanged += _suppSlider__valueChanged;
            _suppSlider.Header =
                "Scales support condition symbols." + moreInfo;

            // local axes
            colorExpl = "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.";
            _displayLocalAxesCheck =
                new MenuCheckBox(14, "check_localaxes", "Local axes");
            _displayLocalAxesCheck.ValueChanged += _displayLocalAxesCheck__valueChanged;
            _displayLocalAxesCheck.Active = _preferences.DisplayLocalAxes;
            _displayLocalAxesCheck.Header =
                $"Activates/deactivates the display of local element coordinate systems.\n{colorExpl}";

            _axesSlider = new MenuSlider(15,
                "slider_localaxes", 0, _preferences.ScalingFactorLocalAxes * 5, _preferences.ScalingFactorLocalAxes, 2);
            _axesSlider.ValueChanged += _axesSlider__valueChanged;
            _axesSlider.Header =
                $"Scales the local element coordinate system symbols.\n{colorExpl}" +
                moreInfo;

            // joints
            colorExpl =
                "Pink circles stand for released rotations, light yellow arrows for released translations";
            _displayJointsCheck =
                new MenuCheckBox(17, "check_joints", "Joints");
            _displayJointsCheck.ValueChanged += _displayJointsCheck__valueChanged;
            _displayJointsCheck.Active = _preferences.DisplayJoints;
            _displayJointsCheck.Header = $"Activates/deactivates the display of joint symbols.\n{colorExpl}";

            _jointsSlider = new MenuSlider(18,
                "slider_joints", 0, _preferences.ScalingFactorJoints * 5, _preferences.ScalingFactorJoints, 2);
            _jointsSlider.ValueChanged += _jointsSlider__valueChanged;
            _jointsSlider.Header = $"Scales the joint symbols.\n{colorExpl}" +
                                   moreInfo;

            // register controls of panel
            panel_Scales.AddControl(_displacementCheck);
            // Controls are added to the scales panel as a check box and slider pair for each
            // feature.
            panel_Scales.AddControl(_displacementSlider);
            panel_Scales.AddControl(_reactCheck);
            panel_Scales.AddControl(_reactSlider);
            panel_Scales.AddControl(_loadCheck);
            panel_Scales.AddControl(_loadSlider);
            panel_Scales.AddControl(_suppCheck);
            panel_Scales.AddControl(_suppSlider);
            panel_Scales.AddControl(_displayLocalAxesCheck);
            panel_Scales.AddControl(_axesSlider);
            panel_Scales.AddControl(_displayJointsCheck);
            panel_Scales.AddControl(_jointsSlider);


            // Unit helpers for meters, kilonewtons and kilograms. Here they only supply the unitB
            // labels used in header and label texts.
            var conv = UnitsConversionFactory.Conv();
            var m = conv.m();
            var kN = conv.kN();
            var kg = conv.kg();

            // display settings
            colorExpl =
                "Reduce this value to make the deformed shape of beams appear smoother. '0' means no segmentation.";
            var secLLbl = new MenuStaticText
            {
                Text = "Length/Segment " + m.unitB,
                Header = "Controls the length " + m.unitB +
                         " of segments of deformed beams.\n" + colorExpl
            };
            // Receives 5 % and 500 % of the current MaxEvaluationPointsDistance, plus that
            // distance itself. A distance of 0.5 gives 0.025, 2.5 and 0.5.
            _secLSlider = new MenuSlider(2, "slider_segmentscale",
                _preferences.MaxEvaluationPointsDistance * 0.05, _preferences.MaxEvaluationPointsDistance * 5.0,
                _preferences.MaxEvaluationPointsDistance, 2);
            _secLSlider.ValueChanged += _secLSlider__valueChanged;
            _secLSlider.Header = "Scales the length " + m.unitB + " of segments of deformed beams.\n" +
                                 colorExpl + moreInfo;

            var upperThrashLbl = new MenuStaticText
            {
                Text = "Upper Result Threshold",
                Header = "Controls the upper numerical range of displayed results.\n"
            };
            // Both threshold sliders receive 0 and 100, with 100 for the upper and 0 for the lower
            // slider. Under the default percentage mode this covers the full result range.
            _resUpperThrashSlider = new MenuSlider(4, "slider_resupper",
                0, 100, 100, 2);
            _resUpperThrashSlider.ValueChanged += _resUpperThrashSlider__valueChanged;
            _resUpperThrashSlider.Header =
                "Scales the numerical range of displayed results.\n" + moreInfo;

            var lowerThrashLbl = new MenuStaticText
            {
                Text = "Lower Result Threshold",
                Header = "Controls the lower numerical range of displayed results.\n"
            };
            _resLowerThrashSlider = new MenuSlider(6, "slider_reslower",
                0, 100, 0, 2);
            _resLowerThrashSlider.ValueChanged += _resLowerThrashSlider__valueChanged;
            _resLowerThrashSlider.Header =
                "Scales the numerical range of displayed results.\n" + moreInfo;

            var thrashLbl = new MenuStaticText
            {
                Text = "Result Thresholds as",
                Header =
                    "Controls whether result thresholds shall be absolute values or percentages of value range.\n" +
                    colorExpl
            };
            // Setting MinActive and MaxActive to 1 forces exactly one interpretation to be active.
            // OnComponentLoaded and the handler read GetPattern()[0], the percentage button, as
            // the AsPercentage flag.
            _thrashGrp = new MenuRadioButtonGroup(10, "radiogrp_thrash")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
            };
            _thrashGrp.ValueChanged += _thrashGrp__valueChanged;
            _thrashGrp.MaxActive = 1;
            _thrashGrp.MinActive = 1;

            _resThrashPercent = new MenuRadioButton(0,
                "radio_thrashperc", "% of range", MenuRadioButton.Alignment.Horizontal)
            {
                Header = "Sets interpretation of results thresholds"
            };
            _resThrashAbsolute = new MenuRadioButton(1,
                "radio_thrashabs", "absolute value", MenuRadioButton.Alignment.Horizontal)
            {
                Header = "Sets interpretation of results thresholds"
            };

            _thrashGrp.AddButton(_resThrashPercent);
            _thrashGrp.AddButton(_resThrashAbsolute);
            // Percentage is the initial interpretation.
            _thrashGrp.SetActive(0);


            panel_Settings.AddControl(secLLbl);
            panel_Settings.AddControl(_secLSlider);
            panel_Settings.AddControl(upperThrashLbl);
            panel_Settings.AddControl(_resUpperThrashSlider);
            panel_Settings.AddControl(lowerThrashLbl);
            panel_Settings.AddControl(_resLowerThrashSlider);
            panel_Settings.AddControl(thrashLbl);
            panel_Settings.AddControl(_thrashGrp);

            // tags
            colorExpl =
                "Nodes are numbered consecutively starting from '0'.";
            _nodeTagCheck =
                new MenuCheckBox(2, "check_nodetag", "Node tags");
            _nodeTagCheck.ValueChanged += _nodeTagCheck__valueChanged;
            _nodeTagCheck.Active = _preferences.DisplayNodeTags;
            _nodeTagCheck.Header =
                $"Enables/disables the display of node numbers.\n{colorExpl}";

            colorExpl =
                "Elements are numbered consecutively starting from '0'. Meshes count as one element.";
            _elemTagCheck =
                new MenuCheckBox(4, "check_elemtag", "Element tags");
            _elemTagCheck.ValueChanged += _elemTagCheck__valueChanged;
            _elemTagCheck.Active = _preferences.DisplayElementsTags;
            _elemTagCheck.Header =
                $"Enables/disables the display of element numbers.\n{colorExpl}";

            colorExpl =
                "Elements can be given non-unique names on creation. These can be used for reference single elements and element sets.\nRegular " +
                "expressions as references (they start with '&' and correspond to Perl syntax) can be used to construct sets.";
            _elemIDCheck =
                new MenuCheckBox(6, "check_elemid", "Element Ids");
            _elemIDCheck.ValueChanged += _elemIDCheck__valueChanged;
            _elemIDCheck.Active = _preferences.DisplayElementsIDs;
            _elemIDCheck.Header =
                $"Enables/disables the display of element numbers.\n{colorExpl}";

            // Although this check box sits in the tags panel, SolveInstance uses DisplayElements
            // to decide whether outputs 1 and 2 receive data and whether shell meshes are welded.
            _elementAxesCheck =
                new MenuCheckBox(16,
                    "check_elems", "Elements");
            _elementAxesCheck.ValueChanged += _ElementAxesCheck__valueChanged;
            _elementAxesCheck.Active = _preferences.DisplayElements;
            _elementAxesCheck.Header =
                "Enables/disables the output/display of deformed element axes at the 'def.Curves' output-plug.";

            _csTypeCheck = new MenuCheckBox(8, "check_cs_type",
                "CroSec names");
            _csTypeCheck.ValueChanged += _CSTypeCheck__valueChanged;
            _csTypeCheck.Active = _preferences.DisplayCrossSectionsNames;
            _csTypeCheck.Header =
                "Enables/disables the display of cross section names.";

            _matTypeCheck = new MenuCheckBox(10, "check_mat_type",
                "Material names");
            _matTypeCheck.ValueChanged += _MatTypeCheck__valueChanged;
            _matTypeCheck.Active = _preferences.DisplayMaterialsNames;
            _matTypeCheck.Header =
                "Enables/disables the display of material names.";

            _eccentricitiesCheck =
                new MenuCheckBox(12, "check_eccent", "Eccentricities");
            _eccentricitiesCheck.ValueChanged += EccentricitiesCheckValueChanged;
            _eccentricitiesCheck.Active = _preferences.DisplayEccentricities;
            _eccentricitiesCheck.Header =
                "Enables/disables the display of eccentricity symbols.";

            _loadNumbersCheck = new MenuCheckBox(14, "check_load",
                "Load values");
            _loadNumbersCheck.ValueChanged += _LoadNumbersCheck__valueChanged;
            _loadNumbersCheck.Active = _preferences.DisplayLoadsValues;
            _loadNumbersCheck.Header =
                $"Enables/disables the numerical display of load magnitudes {kN.unitB} and point masses {kg.unitB}.";

            _niiNumbersCheck = new MenuCheckBox(18, "check_nii", "NII");
            _niiNumbersCheck.ValueChanged += _NIINumbersCheck__valueChanged;
            _niiNumbersCheck.Active = _preferences.DisplayNIIValues;
            _niiNumbersCheck.Header =
                $"Enables/disables the numerical display of NII {kN.unitB} which is the normal force used to calculate ThII effects.";

            // register controls of panel
            panel_Tags.AddControl(_nodeTagCheck);
            panel_Tags.AddControl(_elemTagCheck);
            panel_Tags.AddControl(_elemIDCheck);
            panel_Tags.AddControl(_csTypeCheck);
            panel_Tags.AddControl(_matTypeCheck);
            panel_Tags.AddControl(_eccentricitiesCheck);
            panel_Tags.AddControl(_loadNumbersCheck);
            panel_Tags.AddControl(_elementAxesCheck);
            panel_Tags.AddControl(_niiNumbersCheck);

            // colors
            _colorGrp = new MenuRadioButtonGroup(2, "radiogrp_color")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
            };
            _colorGrp.ValueChanged += _colorGrp__valueChanged;
            _colorGrp.MaxActive = 1;
            // A MinActive of 0 lets the user deselect every button. OnComponentLoaded maps that
            // state to StructureColorType.none.
            _colorGrp.MinActive = 0;

            // Button indices 0, 1 and 2 match the GetPattern positions that OnComponentLoaded
            // reads for elements, cross sections and materials.
            MenuRadioButton radio_1 = new MenuRadioButton(0,
                    "radio_elem_color",
                    "Elements",
                    MenuRadioButton.Alignment.Horizontal)
                {Name = "Elements"},
                radio_2 = new MenuRadioButton(1,
                    "radio_croseccolor",
                    "Cross sections",
                    MenuRadioButton.Alignment.Horizontal)
                {Name = "Cross sections"},
                radio_3 = new MenuRadioButton(2,
                    "radio_materialcolor",
                    "Materials",
                    MenuRadioButton.Alignment.Horizontal)
                {Name = "Materials"};

            _colorGrp.AddButton(radio_1);
            _colorGrp.AddButton(radio_2);
            _colorGrp.AddButton(radio_3);

            panel_colors.AddControl(_colorGrp);

            // load cases
            colorExpl =
                "'empty' means there are no model-cases defined.";
            var panel_lc = new MenuPanel(0, "panel_load")
            {
                Header = "Set here the load-case-combination for display.\n" + colorExpl
            };
            var panelContainer_lc = new GH_ExtendableMenu(3, "menu_load")
            {
                Name = "Load-Case-Combi",
                Header = "Set here the load-case-combination for display.\n" + colorExpl
            };

            panelContainer_lc.AddControl(panel_lc);
            attr.AddMenu(panelContainer_lc);

            // Starts with no items. UpdateLoadCaseDropDownMenu fills it during each solve.
            _loadDrop = new MenuDropDown(1, "dropdown_loads", "loads")
            {
                VisibleItemCount = 10
            };
            _loadDrop.ValueChanged += _loadDrop__valueChanged;
            _loadDrop.Header = "Set here the load-case-combination for display.\n" + colorExpl;

            panel_lc.AddControl(_loadDrop);
        }

        /// <summary>
        /// Copies the current state of every widget into _preferences in one pass. SolveInstance
        /// calls it first, so the preferences match the widgets at solve time. This includes the
        /// color group and the load drop-down, whose handlers write nothing.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            // Meter converter, used only to bring the segment-length slider value into base units.
            var conv = UnitsConversionFactory.Conv().m();
            base.OnComponentLoaded();

            _preferences.DisplayNodeTags = _nodeTagCheck.Active;
            _preferences.DisplayElementsTags = _elemTagCheck.Active;
            _preferences.DisplayElementsIDs = _elemIDCheck.Active;
            _preferences.DisplayCrossSectionsNames = _csTypeCheck.Active;
            _preferences.DisplayMaterialsNames = _matTypeCheck.Active;
            _preferences.DisplayEccentricities = _eccentricitiesCheck.Active;
            _preferences.DisplayLoadsValues = _loadNumbersCheck.Active;
            _preferences.DisplayNIIValues = _niiNumbersCheck.Active;
            _preferences.DisplayElements = _elementAxesCheck.Active;
            _preferences.ScalingFactorDisplacements = _displacementSlider.Value;
            _preferences.DisplayDisplacements = _displacementCheck.Active;
            _preferences.DisplayReactions = _reactCheck.Active;
            _preferences.DisplayLocalAxes = _displayLocalAxesCheck.Active;
            _preferences.DisplayJoints = _displayJointsCheck.Active;
            // Unlike the other values, the segment length passes through conv.toBase before it is
            // stored.
            _preferences.MaxEvaluationPointsDistance = conv.toBase(_secLSlider.Value);
            _preferences.ScalingFactorLoads = _loadSlider.Value;
            _preferences.ScalingFactorReactions = _reactSlider.Value;
            _preferences.DisplayLoads = _loadCheck.Active;
            _preferences.ScalingFactorSupports = _suppSlider.Value;
            _preferences.DisplaySupports = _suppCheck.Active;
            // Pattern position 0 is the percentage button, so true means the thresholds are
            // percentages.
            _preferences.ResultsRange.AsPercentage = _thrashGrp.GetPattern()[0];
            _preferences.ResultsRange.UpperLimit = _resUpperThrashSlider.Value;
            _preferences.ResultsRange.LowerLimit = _resLowerThrashSlider.Value;
            _preferences.ScalingFactorLocalAxes = _axesSlider.Value;
            _preferences.ScalingFactorJoints = _jointsSlider.Value;
            // The first active button decides, checked in the order elements, cross sections,
            // materials. With no button active the color type is none.
            if (_colorGrp.GetPattern()[0]) _preferences.StructureColorType = StructureColorType.elem;
            else if (_colorGrp.GetPattern()[1]) _preferences.StructureColorType = StructureColorType.croSec;
            else if (_colorGrp.GetPattern()[2]) _preferences.StructureColorType = StructureColorType.material;
            else _preferences.StructureColorType = StructureColorType.none;
        }

        /// <summary>
        /// Pushes _resultCaseOptions to the value lists handled for input 2, in drop-down mode. The
        /// names are refreshed inside SolveInstance, so each solve offers the names from the
        /// previous one; on the first solve the list is empty.
        /// </summary>
        protected override void BeforeSolveInstance()
        {
            ValueListUtils.updateValueLists(
                this,
                2,
                _resultCaseOptions,
                null,
                GH_ValueListMode.DropDown);
        }

        /// <summary>
        /// Shared ending of the widget handlers. It expires the solution with recompute, so
        /// SolveInstance runs again with the new preferences.
        /// </summary>
        protected void SetModelProps()
            => ExpireSolution(true);

        #endregion

        /// <summary>
        /// Runs these steps in order: sync preferences from the widgets, clone and prepare the
        /// model, set display options, apply direction, colors, visibility and load case, rebuild
        /// the drop-down, compute visibility, then collect deformed geometry and set the outputs. A
        /// missing model, an unconvertible view-selection item, or a ModelException from
        /// setVisibility ends the solve early with no outputs and no bounding-box update.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess da)
        {
            // Refreshes _preferences from all widgets before they are applied below.
            OnComponentLoaded();

            GH_Model ghmod = null;
            da.GetData(0, ref ghmod);
            if (null == ghmod) return;
            // Every later change goes to the object Clone returns, not to ghmod.Value.
            Model mod = ghmod.Value.Clone();


            mod.fe2model();

            IGH_Goo compDispDir = null;
            da.GetData(1, ref compDispDir);

            // SetPreviewOptions replaces mod.dp, so disp has to be taken after this call.
            SetPreviewOptions(mod);

            BasicDisplay disp = mod.dp.basic;
            Plane3 dp = new Plane3();
            Vector3 v1 = default(Vector3);

            // A plane is tried before a vector, so input convertible to a plane uses
            // Vector3ProjectorOnPlane3. A vector selects Vector3ProjectorOnVector3. Anything else,
            // including no input, falls back to Vector3Projector.
            if (GHUtils.convert(compDispDir, ref dp))
            {
                disp.dispProjector = new Vector3ProjectorOnPlane3(dp);
            }
            else if (GHUtils.convert(compDispDir, ref (v1)))
            {
                disp.dispProjector = new Vector3ProjectorOnVector3(v1);
            }
            else{
                disp.dispProjector = new Vector3Projector();
            }

            // Colors come from input 3 when it has data, otherwise from the gradient menu when
            // isSet is true. Failing both, plotColors stays an empty list.
            disp.plotColors = new List<Color>();
            List<Color> cols = new List<Color>();
            if (da.GetDataList(3, cols)){
                foreach (var col in cols)
                {
                    disp.plotColors.Add(col);
                }
            }
            else if (_colorGradientMenu.isSet){
                disp.plotColors = _colorGradientMenu.PlotColors();
            }

            // Cleared before refilling, so the list holds only this solve's ids.
            disp.visible_elem_ids.Clear();
            List<IGH_Goo> visibles = new List<IGH_Goo>();
            if (da.GetDataList(4, visibles))
            {
                List<Brep> bs = new List<Brep>();
                string id = string.Empty;
                Brep b = null;
                // Null items are skipped. Each item is tried as text before Brep. Ids are stripped
                // of invisible characters and dropped if empty. One item that converts to neither
                // stops the whole solve with a warning that names the iteration.
                foreach (IGH_Goo visible in visibles){
                    if (visible == null) continue;
                    if (GHUtils.convert(visible, ref (id))){
                        id = StringUtil.RemoveInvisibleChars(id);
                        if (!String.IsNullOrEmpty(id)) disp.visible_elem_ids.Add(id);
                    }
                    else if (GHUtils.convert(visible, ref b))
                    {
                        bs.Add(b);
                    }
                    else
                    {
                        AddRuntimeMessage(
                            GH_RuntimeMessageLevel.Warning,
                            String.Format("ModelView {0}: Input plug 'Visible': could not convert values to strings or breps.",
                                da.Iteration));
                        return;
                    }
                }

                // GeometrySelections is replaced only when input 4 has data. An InsideBrep over
                // all collected Breps and the model is added only when at least one Brep arrived,
                // so an id-only selection leaves the list empty.
                var gS = new List<IGeometrySelection>();
                disp.GeometrySelections = gS;
                if (bs.Count!=0)
                {
                    gS.Add(new InsideBrep(bs,mod));
                }
            }

            // This index comes from the drop-down as built in the previous solve, because the list
            // is rebuilt only afterwards, from this model's names.
            int lc_dropdown_index = _loadDrop.Value;

            string resSel = _defaultResultSelection;
            da.GetData(2, ref resSel);

            // apply load case settings defined in "dropdown_loads"
            mod.dp.SetDisplayLoadCase(
                mod,
                lc_dropdown_index,
                resSel);

            // Rebuilds the drop-down, and the stored option list, from this model's combination
            // names.
            UpdateLoadCaseDropDownMenu(mod.lcActivation.LoadCaseCombinationNames);

            // Visibility errors are reported as a warning and stop the solve before any output is
            // set.
            try
            {
                mod.dp.setVisibility(mod);
            }
            catch (ModelException exc)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, exc.Message);
                return;
            }

            // Builds the FE model only when none is present yet; the argument true is passed as
            // given.
            if (null == mod.febmodel) mod.buildFEModel(true);

            List<PolyLine3> displCrvs = new List<PolyLine3>();
            List<IMesh> displMeshes = new List<IMesh>();
            Model origMod, dispMod;
            // Fills displCrvs and displMeshes, and returns origMod and dispMod through out
            // parameters. These feed outputs 3 and 0.
            ModelResult.CollectDeformedGeometry(
                mod, displCrvs, displMeshes, out origMod, out dispMod);
            var simpleIniFile = IniConfigData.IniConfig;
            // Shell meshes are merged into one Mesh3 with the configured 'shell_cross_section'
            // color only when all three hold: element display is on, the
            // 'weld_shell_meshes_for_output' entry read via Like<bool>(true) yields true, and at
            // least one mesh exists.
            if (_preferences.DisplayElements && simpleIniFile["weld_shell_meshes_for_output"].Like<bool>(true) && displMeshes.Count != 0)
            {
                displMeshes = new List<IMesh> {new Mesh3(displMeshes, simpleIniFile.Color("shell_cross_section"))};
            }
            // Preview is enabled on the model sent to output 0.
            GH_Model dispModel = new GH_Model(dispMod) {previewEnabled = true};
            List<GH_Mesh> displMeshesGh = ToGH.Values(displMeshes);
            List<GH_Curve> displCurvesGh = ToGH.Values(displCrvs);
            // Stored for ClippingBox. The meshes and curves count even when they are not sent to
            // outputs 1 and 2.
            _boundingBox = GHUtils.GetBoundingBox(
                dispModel,
                displMeshesGh,
                displCurvesGh);

            da.SetData(0, dispModel);
            da.SetData(3, new GH_Model(origMod));
            
            // With element display off, outputs 1 and 2 receive nothing.
            if (!_preferences.DisplayElements) return;
            
            da.SetDataList(1, ToGH.Values(displMeshes));
            da.SetDataList(2, ToGH.Values(displCrvs));
        }

        /// <summary>
        /// Writes _preferences into a model's display settings. Force, load and reaction scales are
        /// measured against a tenth of the model's characteristic length, while supports, local
        /// axes and joints use the raw slider factors. For example, a characteristic length of 30
        /// gives ch = 3, and a load factor of 2 then gives LoadScale 6.
        /// </summary>
        private void SetPreviewOptions(Model model)
        {
            // Replaces model.dp with the result of PreviewDisabled, so every setting below lands
            // on that returned object.
            model.dp = model.dp.PreviewDisabled();

            BasicDisplay disp = model.dp.basic;
            double ch = model.characteristicLength() / 10.0;

            disp.ForceScale = ch;
            disp.LoadScale = _preferences.ScalingFactorLoads * ch;
            disp.ReactionScale = _preferences.ScalingFactorReactions * ch;
            disp.SupportsScale = _preferences.ScalingFactorSupports;
            disp.LocalAxesScale = _preferences.ScalingFactorLocalAxes;
            disp.JointScale = _preferences.ScalingFactorJoints;
            disp.DisplayLoadsValues = _preferences.DisplayLoadsValues;
            // Only switched on here, when reactions are wanted and forcesReady returns true. This
            // method never sets it to false.
            if (_preferences.DisplayReactions && model.forcesReady())
                disp.DrawReactionForcesTag = true;
            disp.DisplayEccentricities = _preferences.DisplayEccentricities;
            disp.DisplayLocalAxes = _preferences.DisplayLocalAxes;
            disp.DisplayElementsIds = _preferences.DisplayElementsIDs;
            disp.DisplayElementIndices = _preferences.DisplayElementsTags;
            disp.DisplayCrossSectionsNames = _preferences.DisplayCrossSectionsNames;
            disp.DisplayMaterialsNames = _preferences.DisplayMaterialsNames;
            disp.DisplayNIIValues = _preferences.DisplayNIIValues;
            disp.DisplayNodeTags = _preferences.DisplayNodeTags;
            disp.DisplayLoads = _preferences.DisplayLoads;
            disp.DisplayJoints = _preferences.DisplayJoints;
            disp.DisplaySupports = _preferences.DisplaySupports;
            disp.maxSectLength = _preferences.MaxEvaluationPointsDistance;
            disp.resRenderRange = new ResultsRenderLimits(_preferences.ResultsRange);

            disp.structureColor = _preferences.StructureColorType;
            // Unticking deformation sets the scale to 0 without touching the stored factor. A
            // factor of 50 gives 50 when ticked and 0 when unticked, and the factor is used again
            // once the box is ticked.
            disp.DisplacementScale = _preferences.DisplayDisplacements ? _preferences.ScalingFactorDisplacements : 0.0;
        }

        #region menu events

        /// <summary>
        /// Writes nothing to _preferences. OnComponentLoaded picks up the new color choice at the
        /// start of the next SolveInstance.
        /// </summary>
        private void _colorGrp__valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        private void _secLSlider__valueChanged(object sender, EventArgs e)
        {
            var slider = (MenuSlider) sender;
            // Stores the slider value as shown. At solve time OnComponentLoaded overwrites it with
            // the value passed through conv.toBase.
            _preferences.MaxEvaluationPointsDistance = slider.Value;
            SetModelProps();
        }

        /// <summary>
        /// SolveInstance reads the selection from _loadDrop.Value, so this handler only needs to
        /// trigger a re-solve.
        /// </summary>
        private void _loadDrop__valueChanged(object sender, EventArgs e)
        {
            SetModelProps();
        }

        /// <summary>
        /// The check-box handlers below share one pattern: cast the sender, copy Active into the
        /// matching preference, and re-solve.
        /// </summary>
        private void _nodeTagCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayNodeTags = but.Active;
            SetModelProps();
        }

        private void _elemTagCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayElementsTags = but.Active;
            SetModelProps();
        }

        private void _elemIDCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayElementsIDs = but.Active;
            SetModelProps();
        }

        private void _CSTypeCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayCrossSectionsNames = but.Active;
            SetModelProps();
        }

        private void _MatTypeCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayMaterialsNames = but.Active;
            SetModelProps();
        }

        private void EccentricitiesCheckValueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayEccentricities = but.Active;
            SetModelProps();
        }

        private void _LoadNumbersCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayLoadsValues = but.Active;
            SetModelProps();
        }

        private void _NIINumbersCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayNIIValues = but.Active;
            SetModelProps();
        }

        private void _ElementAxesCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayElements = but.Active;
            SetModelProps();
        }

        /// <summary>
        /// The slider handlers copy Value into the matching scale factor and re-solve.
        /// </summary>
        private void _dispSlider__valueChanged(object sender, EventArgs e)
        {
            var slider = (MenuSlider) sender;
            _preferences.ScalingFactorDisplacements = slider.Value;
            SetModelProps();
        }

        private void _dispCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayDisplacements = but.Active;
            SetModelProps();
        }

        private void _loadSlider__valueChanged(object sender, EventArgs e)
        {
            var slider = (MenuSlider) sender;
            _preferences.ScalingFactorLoads = slider.Value;
            SetModelProps();
        }

        private void _loadCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayLoads = but.Active;
            SetModelProps();
        }

        private void _reactSlider__valueChanged(object sender, EventArgs e)
        {
            var slider = (MenuSlider) sender;
            _preferences.ScalingFactorReactions = slider.Value;
            SetModelProps();
        }

        private void _reactCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplayReactions = but.Active;
            SetModelProps();
        }

        private void _suppSlider__valueChanged(object sender, EventArgs e)
        {
            var slider = (MenuSlider) sender;
            _preferences.ScalingFactorSupports = slider.Value;
            SetModelProps();
        }

        private void _suppCheck__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuCheckBox) sender;
            _preferences.DisplaySupports = but.Active;
            SetModelProps();
        }

        private void _axesSlider__valueChanged(object sender, EventArgs e)
        {
            var slider = (MenuSlider) sender;
            _preferences.ScalingFactorLocalAxes = slider.Value;
            SetModelProps();
        }

        private void _displayLocalAxesCheck__valueChanged(object sender, EventArgs e)
        {
            var col = (MenuCheckBox) sender;
            _preferences.DisplayLocalAxes = col.Active;
            SetModelProps();
        }

        private void _jointsSlider__valueChanged(object sender, EventArgs e)
        {
            var slider = (MenuSlider) sender;
            _preferences.ScalingFactorJoints = slider.Value;
            SetModelProps();
        }

        private void _displayJointsCheck__valueChanged(object sender, EventArgs e)
        {
            var col = (MenuCheckBox) sender;
            _preferences.DisplayJoints = col.Active;
            SetModelProps();
        }

        private void _resUpperThrashSlider__valueChanged(object sender, EventArgs e)
        {
            var slider = (MenuSlider) sender;
            _preferences.ResultsRange.UpperLimit = slider.Value;
            SetModelProps();
        }

        private void _resLowerThrashSlider__valueChanged(object sender, EventArgs e)
        {
            var slider = (MenuSlider) sender;
            _preferences.ResultsRange.LowerLimit = slider.Value;
            SetModelProps();
        }

        /// <summary>
        /// Sets AsPercentage from pattern position 0, then writes the ResultsRange limits back into
        /// both threshold sliders. This way the sliders show the limits ResultsRange holds once the
        /// interpretation is switched.
        /// </summary>
        private void _thrashGrp__valueChanged(object sender, EventArgs e)
        {
            var but = (MenuRadioButtonGroup) sender;
            var pattern = but.GetPattern();
            _preferences.ResultsRange.AsPercentage = pattern[0];
            _resUpperThrashSlider.Value = _preferences.ResultsRange.UpperLimit;
            _resLowerThrashSlider.Value = _preferences.ResultsRange.LowerLimit;
            SetModelProps();
        }

        #endregion

        /// <summary>
        /// Rebuilds the drop-down from lcs and keeps the previous selection when it is still in
        /// range; otherwise it selects the last item. With 5 selected and 3 names, Value becomes 2;
        /// with no names, Value becomes -1. lcs is enumerated twice: once here and once for
        /// _resultCaseOptions.
        /// </summary>
        private void UpdateLoadCaseDropDownMenu(IEnumerable<string> lcs)
        {
            int cur = _loadDrop.Value;
            _loadDrop.Clear();
            int i = 0;
            foreach (var meh in lcs)
            {
                // Item keys are the item positions as text ("0", "1", ...), and every item is
                // added with false as its third argument.
                _loadDrop.AddItem(i.ToString(), meh, false);
                ++i;
            }
            
            if (_loadDrop.Items.Count > cur)
                _loadDrop.Value = cur;
            else
                _loadDrop.Value = _loadDrop.Items.Count-1;

            // Kept for BeforeSolveInstance, which updates the value list attached to input 2 with
            // these names.
            _resultCaseOptions = new List<string>(lcs);
        }
    }
}
