/*
 * Takes a structural model, applies display settings from its menu widgets and input plugs, and
 * outputs a preview model, deformed meshes, deformed axis curves and a deformed model. Setup
 * builds the menus and wires each widget's ValueChanged event to a handler that writes the
 * matching field of _preferences and then expires the solution. SolveInstance first calls
 * OnComponentLoaded to copy every widget state back into _preferences. It then clones the input
 * model, filters which elements are visible, picks the result case, and copies the preferences
 * into the model's BasicDisplay through SetPreviewOptions before it collects the deformed
 * geometry. Each solve writes the static bounding_box_, which widens ClippingBox so the viewport
 * keeps the preview in view. The widget fields stay null until Setup assigns them, and
 * OnComponentLoaded, OnComponentReset and SolveInstance all dereference them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rhino.Geometry;
using Grasshopper.GUI;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Models.Deprecated
{
	/// <summary>
	/// Implements IObsoleteComponent: SetNewGuid swaps the reported ComponentGuid for that of
	/// Component_ModelView, and AdjustNewComponent does nothing.
	/// </summary>
	public class Component_ModelView_5_OBSOLETE : 
		GH_ExtendableComponent, IObsoleteComponent
	{
		// store models bounding-boxes in static variable in order to minimize computational effort of computing bounding-boxes

		static BoundingBox3 bounding_box_;

		/// <summary>
		/// Default value of the R-Factors input plug; SolveInstance also uses it as the single
		/// factor when the plug yields no data.
		/// </summary>
		private static double default_res_factor_plug = 1;
		/// <summary>
		/// Starting value of the deformation slider, whose upper end is set to twice this value;
		/// unlike the other sliders, it does not start from a stored preference.
		/// </summary>
		private static double default_res_factor_slider = 50;

		/// <summary>
		/// Registered default of the ResCase plug, so an unconnected plug delivers -1 to
		/// SolveInstance rather than the local initial value of 0.
		/// </summary>
		private static int default_visibleRC_inputPlug = -1;


		// menues

		private MenuCheckBox _dispCheck;
		/// <summary>
		/// Each display symbol has a checkbox and a slider; the checkbox sets a Display... flag in
		/// _preferences and the slider sets the matching ScalingFactor... value.
		/// </summary>
		private MenuSlider _dispSlider;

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

		/// <summary>
		/// Sets MaxEvaluationPointsDistance, which SetPreviewOptions multiplies by the length of
		/// one meter in base units to get maxSectLength.
		/// </summary>
		private MenuSlider _secLSlider;
		/// <summary>
		/// Upper and lower result thresholds go into _preferences.ResultsRange, and _thrashGrp
		/// decides whether they are read as percentages or as absolute values.
		/// </summary>
		private MenuSlider _resUpperThrashSlider;
		private MenuSlider _resLowerThrashSlider;
		/// <summary>
		/// Exactly one button must be active (MinActive and MaxActive are both 1); button 0 means
		/// percentage.
		/// </summary>
		private MenuRadioButtonGroup _thrashGrp;
		/// <summary>
		/// At most one button may be active, and none is allowed; see the fallback in
		/// OnComponentLoaded.
		/// </summary>
		private MenuRadioButtonGroup _colorGrp;
		private MenuRadioButton _resThrashAbsolut;
		private MenuRadioButton _resThrashPercent;

		private MenuCheckBox _nodeTagCheck;
		private MenuCheckBox _elemTagCheck;
		private MenuCheckBox _elemIDCheck;
		private MenuCheckBox _CSTypeCheck;
		private MenuCheckBox _MatTypeCheck;
		private MenuCheckBox _EccentCheck;
		private MenuCheckBox _LoadNumsCheck;
		private MenuCheckBox _NIINumsCheck;

		/// <summary>
		/// Although it sits in the tags panel, this checkbox drives DisplayElements, which decides
		/// whether SolveInstance fills outputs 1 and 2.
		/// </summary>
		private MenuCheckBox _ElementAxesCheck;


		// preferences
		public Component_ModelViewPreferences _preferences =
		  new Component_ModelViewPreferences();

		/// <summary>
		/// Item 0 is "--all--" and items 1..n are the current load-case ids; updateDropDownMenu
		/// rebuilds it on every solve.
		/// </summary>
		private MenuDropDown _loadDrop;
		/// <summary>
		/// Returned by ComponentGuid; SetNewGuid overwrites it at runtime.
		/// </summary>
		private Guid _guid = new Guid("{F000CD1B-F011-4FFA-889A-FBC08FFB2D54}");

		/// <summary>
		/// Registers the display name, nickname, description, category and subcategory with the
		/// Grasshopper base class.
		/// </summary>
		public Component_ModelView_5_OBSOLETE()
		  : base(" Model View (Quadaria3D)",
				 "ModelView", // Component nickname 
				 "Lets you inspect the current state of the model.\n" +
				 "Plug it into the data pipeline in front of " +
				 "'Beam View' or 'Shell View' to control the overall model display.",
				 CategoryName.name(),
				 SubCategoryName.results()) { }

		/// <summary>
		/// Returns the bounding box of all components in the scene. Required for including meshes (created
		/// by QuadariaToolkit) inside the Grasshopper environment.
		/// </summary>
		/// <remarks>
		/// Adapted from
		/// https://www.grasshopper3d.com/forum/topics/override-component-displayed-geometry
		/// </remarks>
		public override BoundingBox ClippingBox {
			// The base box is unioned with the last solved model box and then scaled 100 times
			// about its centre, so a 2 m wide box becomes 200 m wide.
			get {
				BoundingBox clippingbox = base.ClippingBox;
				// bounding_box_ is static, so every instance of this class reads whichever model
				// was solved last by any instance.
				clippingbox.Union(ToRhino.Convert(bounding_box_));
				clippingbox.Transform(Transform.Scale(clippingbox.Center, 100));
				// When the union has almost no extent, for example a model made of a single point,
				// Inflate(100) grows it by 100 in every direction so the box is never degenerate.
				if (clippingbox.Diagonal.Length < 1e-5) clippingbox.Inflate(100);
				return clippingbox;
			}
		}

		/// <summary>
		/// Does nothing when the framework swaps this component for its replacement.
		/// </summary>
		public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent) { }
		public void SetNewGuid() { 
			// A throwaway Component_ModelView is created only to read its ComponentGuid.
			_guid = new Component_ModelView().ComponentGuid;
		}
		public override Guid ComponentGuid {
			get { return _guid; }
		}

		public override GH_Exposure Exposure {
			// Hidden exposure keeps the component out of the toolbar, while existing definitions
			// that use it still load.
			get { return GH_Exposure.hidden; }
		}

		protected override System.Drawing.Bitmap Icon {
			get { return Properties.Resources.ModelViewer; }
		}

		/// <summary>
		/// Copies _preferences into the model's BasicDisplay. Force, load and reaction symbols
		/// scale with a tenth of the model's characteristic length, while support, local-axes and
		/// joint symbols scale with one meter in base units. For example, a characteristic length
		/// of 20 gives ref_length 2, and ScalingFactorLoads 1.5 then gives LoadScale 3.
		/// </summary>
		public void SetPreviewOptions(Model model) {
			// model.dp is replaced first, so every later assignment targets the basic display of
			// the object returned by PreviewDisabled.
			model.dp = model.dp.PreviewDisabled();

			double ref_length = model.characteristicLength() / 10;
			// Number of base length units in one meter, so the meter-based scales keep their size
			// whatever length unit the model uses.
			double length_meter = UnitsConversionFactory.Conv().m().toBase(1);

			// currently set preview options
			BasicDisplay basic = model.dp.basic;

			basic.ForceScale = ref_length;

			// Loads and reactions are multiplied by ref_length, so their symbols grow with the
			// model's size.
			basic.LoadScale = _preferences.ScalingFactorLoads * ref_length;
			basic.ReactionScale = _preferences.ScalingFactorReactions * ref_length;
			// Supports, local axes and joints are multiplied by length_meter, so their symbols
			// keep a fixed size in meters.
			basic.SupportsScale = _preferences.ScalingFactorSupports * length_meter;
			basic.LocalAxesScale = _preferences.ScalingFactorLocalAxes * length_meter;
			basic.JointScale = _preferences.ScalingFactorJoints * length_meter;

			basic.DisplayLoadsValues = _preferences.DisplayLoadsValues;
			
			// reaction forces can only be displayed if forces have been computed
			if (_preferences.DisplayReactions && model.forcesReady())
				basic.DrawReactionForcesTag = true;

			basic.DisplayEccentricities = _preferences.DisplayEccentricities;
			basic.DisplayLocalAxes = _preferences.DisplayLocalAxes;
			basic.DisplayElementsIds = _preferences.DisplayElementsIDs;
			basic.DisplayElementIndices = _preferences.DisplayElementsTags;
			basic.DisplayCrossSectionsNames = _preferences.DisplayCrossSectionsNames;
			basic.DisplayMaterialsNames = _preferences.DisplayMaterialsNames;
			basic.DisplayNIIValues = _preferences.DisplayNIIValues;
			basic.DisplayNodeTags = _preferences.DisplayNodeTags;
			basic.DisplayLoads = _preferences.DisplayLoads;

			basic.DisplayJoints = _preferences.DisplayJoints;
			basic.DisplaySupports = _preferences.DisplaySupports;

			// The segment length is stored in meters in the preferences and converted to base
			// units here.
			basic.maxSectLength = _preferences.MaxEvaluationPointsDistance * length_meter;

			// A new ResultsRenderLimits is built from ResultsRange on every call, so threshold
			// changes made by the sliders take effect on the next solve.
			basic.resRenderRange = new ResultsRenderLimits(_preferences.ResultsRange);

			basic.structureColor = _preferences.StructureColorType;

			// BasicDisplay gets no separate flag for deformation here; unchecking the Deformation
			// box passes a scale of 0.
			basic.DisplacementScale = _preferences.DisplayDisplacements
				? _preferences.ScalingFactorDisplacements
				: 0;

			basic.DisplayEccentricities = _preferences.DisplayEccentricities;
		}

		// The Registration methods tell Grasshopper about the inputs and outputs
		// of the component. Most of the work is done behind the curtains.
		protected override void RegisterInputParams(GH_InputParamManager pManager) {
			// interface descriptors
			pManager.AddParameter(
			  new Param_Model(), "Model", "Model", "Model to be viewed",
			  GH_ParamAccess.item);
			// List access lets each factor match one load case; when nothing is connected the
			// registered default of 1 applies.
			pManager.AddNumberParameter(
			  "Result-Factors", "R-Factors",
			  "List of factors for scaling results of one or several result-cases.\n" +
			  "In case this is a list each factor is applied to the corresponding load-case. " +
			  "Select ---all--- in drop down list for load-cases to superimpose them.",
			  GH_ParamAccess.list,
			  default_res_factor_plug);
			pManager[1].Optional = true;
			// Read in SolveInstance and passed together with the dropdown value to
			// SetDisplayLoadCase.
			pManager.AddIntegerParameter(
			  "Result-Case", "ResCase",
			  "This number is added to the visible result-case index \n" +
			  "selected at the result-case drop-down-list of the \n" +
			  "ModelView-component. Setting the drop-down-list to '--all--' and RCIndex \n" +
			  "to 0 results in the first result-case to be visible.",
			  GH_ParamAccess.item, default_visibleRC_inputPlug);
			pManager[2].Optional = true;
			// No default is registered; when nothing is connected, plotColors stays as the empty
			// list SolveInstance creates.
			pManager.AddColourParameter(
				  "Colors", "Colors",
				  "This list of colors is used for rendering colored meshes. \n" +
				  "The first color is used for values below the currently visible range. \n" +
				  "The last color is used for values above the currently visible range. \n" +
				  "All other colors are evenly distributed in the visible range. \n" +
				  "The minimum number of colors to be supplied is four.",
				  GH_ParamAccess.list);

			pManager[3].Optional = true;
			// Generic parameter, because each item may be either an id string or a Brep;
			// SolveInstance tells them apart item by item.
			pManager.AddGenericParameter(
			  "Element identifiers/Breps", "Ids|Breps",
			  "List of identifiers of elements which shall be displayed and/or Breps which " +
			  "define visibility via the element nodes inside them. By default all elements are displayed. " +
			  "In case identifiers and Breps are given only those elements are visible " +
			  "which fulfill both criteria.",
			  GH_ParamAccess.list);
			pManager[4].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
			// Output indices: 0 is the preview model, 1 the meshes, 2 the axis polylines and 3 the
			// deformed model.
			pManager.RegisterParam(new Param_Model(),
			  "Model", "Model", "Model");
			pManager.Register_MeshParam("Deformed mesh", "defMesh", "Mesh of deformed structure");
			pManager.Register_CurveParam("Deformed axes", "defAxes", "Axes of deformed structure (if enabled - see 'Elements' check-box)");
			pManager.RegisterParam(
				new Param_Model(), "Deformed model", "defModel", "deformed Model with nodal displacements as displayed");
		}

		/// <summary>
		/// Empties the result-case dropdown; the next solve refills it from the model's load cases.
		/// </summary>
		protected override void OnComponentReset(GH_ExtendableComponentAttributes attr)
		{
			_loadDrop.Clear();
		}


		/// <summary>
		/// Builds the widget tree once: five menus, their panels and controls, with every widget's
		/// ValueChanged event wired to a handler below. Checkbox states and most slider values
		/// start from _preferences, so stored settings show up in the widgets.
		/// </summary>
		protected override void Setup(GH_ExtendableComponentAttributes attr) {
			// Building menu structure

			string info = "\nDouble-click on the knob to set the value range.";

			// component 
			MenuPanel dispPanel = new MenuPanel(0, "panel_displayscale") {
				Name = "Scales the display of structure symbols or results.",
				Header = "Scale here the display of structure symbols or results."
			};
			GH_ExtendableMenu dispMenu = new GH_ExtendableMenu(0, "menu_displayscale");
			dispMenu.AddControl(dispPanel);
			dispMenu.Name = "Display Scales";
			dispMenu.Header = "Widgets to control the display of model properties.";
			attr.AddMenu(dispMenu);
			
			MenuPanel rendPanel = new MenuPanel(0, "panel_rendersettings") {
				Name = "Sets properties of results renderings.",
				Header = "Set here the properties for rendering results."
			};
			GH_ExtendableMenu rendMenu = new GH_ExtendableMenu(1, "menu_rendersettings");
			rendMenu.AddControl(rendPanel);
			rendMenu.Name = "Render Settings";
			rendMenu.Header = "Widgets to control the rendering of results.";
			attr.AddMenu(rendMenu);
			
			MenuPanel tagPanel = new MenuPanel(0, "panel_structuretags") {
				Name = "Enables/Disables structure tags.",
				Header = "Set here the display of structure tags."
			};
			GH_ExtendableMenu tagMenu = new GH_ExtendableMenu(2, "menu_structuretags");
			tagMenu.AddControl(tagPanel);
			tagMenu.Name = "Tags";
			tagMenu.Header = "Set here the display of structure tags.";
			attr.AddMenu(tagMenu);
			
			MenuPanel colorPanel = new MenuPanel(0, "panel_structurecolor") {
				Name = "Enables/Disables cross section colors.",
				Header = "Set here the display of cross section colors."
			};
			GH_ExtendableMenu colorMenu = new GH_ExtendableMenu(4, "menu_structurecolor");
			colorMenu.AddControl(colorPanel);
			colorMenu.Name = "Cross Section Color";
			colorMenu.Header = "Set here the display of cross section colors.";
			attr.AddMenu(colorMenu);

			// subcomponent
			_dispCheck = 
			  new MenuCheckBox(2, "check_deform", "Deformation");
			// Each handler writes its preference field and calls setModelProps, which expires the
			// solution.
			_dispCheck.ValueChanged += _dispCheck__valueChanged;
			_dispCheck.Name = "Deformation";
			_dispCheck.Active = _preferences.DisplayDisplacements;
			_dispCheck.Header =
			  "Activates/deactivates the display of deformed state";

			// Unlike the other sliders, this one is built from default_res_factor_slider rather
			// than ScalingFactorDisplacements.
			_dispSlider =
			  new MenuSlider(3, "slider_deformscale", 0,
							 default_res_factor_slider * 2,
							 default_res_factor_slider, 2);
			_dispSlider.ValueChanged += _dispSlider__valueChanged;
			_dispSlider.Header =
			  "Scales the deformation. '1' corresponds to the real displacements." + info;

			// sub_text is reused and reassigned before each group, so each header includes only
			// the text of its own group.
			string sub_text =
			  "Green arrows stand for forces in the direction of the arrow. " +
			  "Purple arrows for moments about the arrow axis.";
			_reactCheck =
			  new MenuCheckBox(5, "check_react", "Reactions");
			_reactCheck.ValueChanged += _reactCheck__valueChanged;
			_reactCheck.Active = _preferences.DisplayReactions;
			_reactCheck.Header =
			  "Activates/deactivates the display of reaction forces and moments at supports.\n" +
			  sub_text;
			// The remaining symbol sliders are built from five times their stored scaling factor
			// and the factor itself, so each stored value starts as the slider value.
			_reactSlider =
			  new MenuSlider(6, "slider_reactscale", 0,
							 _preferences.ScalingFactorReactions * 5,
							 _preferences.ScalingFactorReactions, 2);
			_reactSlider.ValueChanged += _reactSlider__valueChanged;
			_reactSlider.Header =
			  "Scales the symbols for reaction forces/moments at supports.\n" +
			  sub_text + info;

			_loadCheck =
			  new MenuCheckBox(8, "check_loads", "Loads");
			_loadCheck.ValueChanged += _loadCheck__valueChanged;
			_loadCheck.Active = _preferences.DisplayLoads;
			_loadCheck.Header =
			  "Activates/deactivates the display of loads";
			_loadSlider =
			  new MenuSlider(9, "slider_loads", 0,
							 _preferences.ScalingFactorLoads * 5,
							 _preferences.ScalingFactorLoads, 2);
			_loadSlider.ValueChanged += _loadSlider__valueChanged;
			_loadSlider.Header = "Scales load symbols." + info;

			sub_text =
			  "Purple circles stand for fixed rotations, "+
			  "green arrows for fixed translations";
			_suppCheck =
			  new MenuCheckBox(11, "check_supports", "Supports");
			_suppCheck.ValueChanged += _suppCheck__valueChanged;
			_suppCheck.Active = _preferences.DisplaySupports;
			_suppCheck.Header =
			  "Activates/deactivates the display of support conditions.\n" + sub_text;
			_suppSlider =
			  new MenuSlider(12, "slider_supports", 0,
							 _preferences.ScalingFactorSupports * 5,
							 _preferences.ScalingFactorSupports, 2);
			_suppSlider.ValueChanged += _suppSlider__valueChanged;
			_suppSlider.Header = "Scales support condition symbols." + info;

			sub_text =
			  "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.";
			_displayLocalAxesCheck =
			  new MenuCheckBox(14, "check_localaxes", "Local axes");
			_displayLocalAxesCheck.ValueChanged += _displayLocalAxesCheck__valueChanged;
			_displayLocalAxesCheck.Active = _preferences.DisplayLocalAxes;
			_displayLocalAxesCheck.Header =
			  "Activates/deactivates the display of local element coordinate systems.\n" +
			  sub_text;
			_axesSlider =
			  new MenuSlider(15, "slider_localaxes", 0,
							 _preferences.ScalingFactorLocalAxes * 5,
							 _preferences.ScalingFactorLocalAxes, 2);
			_axesSlider.ValueChanged += _axesSlider__valueChanged;
			_axesSlider.Header =
			  "Scales the local element coordinate system symbols.\n" +
			  sub_text + info;

			sub_text =
			  "Pink circles stand for released rotations, " +
			  "light yellow arrows for released translations";
			_displayJointsCheck =
			  new MenuCheckBox(17, "check_joints", "Joints");
			_displayJointsCheck.ValueChanged += _displayJointsCheck__valueChanged;
			_displayJointsCheck.Active = _preferences.DisplayJoints;
			_displayJointsCheck.Header =
			  "Activates/deactivates the display of joint symbols.\n" + sub_text;

			_jointsSlider = new MenuSlider(18, "slider_joints", 0,
										   _preferences.ScalingFactorJoints * 5,
										   _preferences.ScalingFactorJoints, 2);
			_jointsSlider.ValueChanged += _jointsSlider__valueChanged;
			_jointsSlider.Header =
			  "Scales the joint symbols.\n" + sub_text + info;

			dispPanel.AddControl(_dispCheck);
			dispPanel.AddControl(_dispSlider);
			dispPanel.AddControl(_reactCheck);
			dispPanel.AddControl(_reactSlider);
			dispPanel.AddControl(_loadCheck);
			dispPanel.AddControl(_loadSlider);
			dispPanel.AddControl(_suppCheck);
			dispPanel.AddControl(_suppSlider);
			dispPanel.AddControl(_displayLocalAxesCheck);
			dispPanel.AddControl(_axesSlider);
			dispPanel.AddControl(_displayJointsCheck);
			dispPanel.AddControl(_jointsSlider);

			// The conversions are used here only to print unit labels in widget headers and texts.
			UnitsConversionFactory conv = UnitsConversionFactory.Conv();
			UnitConversion length_conv = conv.m();
			UnitConversion force_conv = conv.kN();
			UnitConversion weight_conv = conv.kg();

			sub_text =
			  "Reduce this value to make the deformed shape of beams appear smoother. " +
			  "'0' means no segmentation.";
			MenuStaticText static_text = new MenuStaticText() {
				Text = "Length/Segment " + length_conv.unitB,
				Header =
				  "Controls the length " + length_conv.unitB +
				  " of segments of deformed beams.\n" + sub_text
			};

			// The slider limits are derived from the stored distance; for example, 0.5 gives 0.025
			// and 2.5, and a stored 0 makes all three values 0.
			_secLSlider =
			  new MenuSlider(2, "slider_segmentscale",
							 _preferences.MaxEvaluationPointsDistance * 0.05,
							 _preferences.MaxEvaluationPointsDistance *  5.0,
							 _preferences.MaxEvaluationPointsDistance, 2);
			_secLSlider.ValueChanged += _secLSlider__valueChanged;
			_secLSlider.Header =
			  "Scales the length " + length_conv.unitB + 
			  " of segments of deformed beams.\n" + sub_text + info;

			MenuStaticText upper_text = new MenuStaticText() {
				Text = "Upper Result Threshold",
				Header = "Controls the upper numerical range of displayed results.\n"
			};
			
			// Starts at 100, which in percentage mode covers the top of the result range.
			_resUpperThrashSlider =
			  new MenuSlider(4, "slider_resupper", 0, 100, 100, 2);
			_resUpperThrashSlider.ValueChanged += _resUpperThrashSlider__valueChanged;
			_resUpperThrashSlider.Header =
			  "Scales the numerical range of displayed results.\n" + info;

			MenuStaticText lower_text = new MenuStaticText() {
				Text = "Lower Result Threshold",
				Header = "Controls the lower numerical range of displayed results.\n"
			};
			
			// Starts at 0, the bottom of the range.
			_resLowerThrashSlider =
			  new MenuSlider(6, "slider_reslower", 0, 100, 0, 2);
			_resLowerThrashSlider.ValueChanged += _resLowerThrashSlider__valueChanged;
			_resLowerThrashSlider.Header =
			  "Scales the numerical range of displayed results.\n" + info;

			MenuStaticText thresh_text = new MenuStaticText() {
				Text = "Result Thresholds as",
				Header =
				  "Controls whether result thresholds shall be absolute values or percentages of value range.\n" +
				  sub_text
			};
			_thrashGrp = new MenuRadioButtonGroup(10, "radiogrp_thrash") {
				Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
			};
			// The handler copies button 0's state into ResultsRange.AsPercentage.
			_thrashGrp.ValueChanged += _thrashGrp__valueChanged;
			_thrashGrp.MaxActive = 1;
			_thrashGrp.MinActive = 1;
			// Button order matters: index 0 is the percentage button, so GetPattern()[0] being
			// true means percentage mode.
			_resThrashPercent = new MenuRadioButton(
			  0, "radio_thrashperc", "% of range", MenuRadioButton.Alignment.Horizontal) {
				Header = "Sets interpretation of results thresholds"
			};
			_resThrashAbsolut = new MenuRadioButton(
			  1, "radio_thrashabs", "absolute value", MenuRadioButton.Alignment.Horizontal) {
				Header = "Sets interpretation of results thresholds"
			};
			_thrashGrp.AddButton(_resThrashPercent);
			_thrashGrp.AddButton(_resThrashAbsolut);
			// Percentage mode is the initial choice.
			_thrashGrp.SetActive(0);
			rendPanel.AddControl(static_text);
			rendPanel.AddControl(_secLSlider);
			rendPanel.AddControl(upper_text);
			rendPanel.AddControl(_resUpperThrashSlider);
			rendPanel.AddControl(lower_text);
			rendPanel.AddControl(_resLowerThrashSlider);
			rendPanel.AddControl(thresh_text);
			rendPanel.AddControl(_thrashGrp);

			sub_text = "Nodes are numbered consecutively starting from '0'.";
			_nodeTagCheck = new MenuCheckBox(2, "check_nodetag", "Node tags");
			_nodeTagCheck.ValueChanged += _nodeTagCheck__valueChanged;
			_nodeTagCheck.Active = _preferences.DisplayNodeTags;
			_nodeTagCheck.Header =
			  "Enables/disables the display of node numbers.\n" +
			  sub_text;

			sub_text =
			  "Elements are numbered consecutively starting from '0'. " +
			  "Meshes count as one element.";
			_elemTagCheck = new MenuCheckBox(4, "check_elemtag", "Element tags");
			_elemTagCheck.ValueChanged += _elemTagCheck__valueChanged;
			// Each tag checkbox starts from its stored preference and toggles one Display... flag.
			_elemTagCheck.Active = _preferences.DisplayElementsTags;
			_elemTagCheck.Header =
			  "Enables/disables the display of element numbers.\n" +
			  sub_text;

			sub_text =
			  "Elements can be given non-unique names on creation. " +
			  "These can be used for reference single elements and element sets.\n" +
			  "Regular expressions as references (they start with '&' and correspond to Perl syntax) " +
			  "can be used to construct sets.";
			_elemIDCheck = new MenuCheckBox(6, "check_elemid", "Element Ids");
			_elemIDCheck.ValueChanged += _elemIDCheck__valueChanged;
			_elemIDCheck.Active = _preferences.DisplayElementsIDs;
			_elemIDCheck.Header =
			  "Enables/disables the display of element numbers.\n" +
			  sub_text;

			_ElementAxesCheck = new MenuCheckBox(16, "check_elems", "Elements");
			_ElementAxesCheck.ValueChanged += _ElementAxesCheck__valueChanged;
			_ElementAxesCheck.Active = _preferences.DisplayElements;
            _ElementAxesCheck.Header = "Enables/disables the output/display of deformed"
                                       + " element axes at the 'def.Curves' output-plug.";

			_CSTypeCheck = new MenuCheckBox(8, "check_cstype", "CroSec names");
			_CSTypeCheck.ValueChanged += _CSTypeCheck__valueChanged;
			_CSTypeCheck.Active = _preferences.DisplayCrossSectionsNames;
			_CSTypeCheck.Header =
			  "Enables/disables the display of cross section names.";

			_MatTypeCheck =
			  new MenuCheckBox(10, "check_mattype", "Material names");
			_MatTypeCheck.ValueChanged += _MatTypeCheck__valueChanged;
			_MatTypeCheck.Active = _preferences.DisplayMaterialsNames;
			_MatTypeCheck.Header =
			  "Enables/disables the display of material names.";

			sub_text =
			  "Beams and trusses can be offset with respect to the line between start- and end-node.\n" +
			  "For trusses this is purely visual. For beams this means additional bending in case of normal forces.";
			_EccentCheck =
			  new MenuCheckBox(12, "check_eccent", "Eccentricities");
			_EccentCheck.ValueChanged += _EccentCheck__valueChanged;
			_EccentCheck.Active = _preferences.DisplayEccentricities;
			_EccentCheck.Header =
			  "Enables/disables the display of eccentricity symbols.";


			_LoadNumsCheck =
			  new MenuCheckBox(14, "check_load", "Load values");
			_LoadNumsCheck.ValueChanged += _LoadNumsCheck__valueChanged;
			_LoadNumsCheck.Active = _preferences.DisplayLoadsValues;
			_LoadNumsCheck.Header =
			  "Enables/disables the numerical display of load magnitudes " + force_conv.unitB +
			  " and point masses " + weight_conv.unitB + ".";

			_NIINumsCheck =
			  new MenuCheckBox(18, "check_nii", "NII");
			_NIINumsCheck.ValueChanged += _NIINumsCheck__valueChanged;
			_NIINumsCheck.Active = _preferences.DisplayNIIValues;
			_NIINumsCheck.Header =
			  "Enables/disables the numerical display of NII " +
			  force_conv.unitB +
			  " which is the normal force used to calculate ThII effects.";

			tagPanel.AddControl(_nodeTagCheck);
			tagPanel.AddControl(_elemTagCheck);
			tagPanel.AddControl(_elemIDCheck);
			tagPanel.AddControl(_CSTypeCheck);
			tagPanel.AddControl(_MatTypeCheck);
			tagPanel.AddControl(_EccentCheck);

			tagPanel.AddControl(_LoadNumsCheck);
			tagPanel.AddControl(_ElementAxesCheck);
			tagPanel.AddControl(_NIINumsCheck);

			_colorGrp = new MenuRadioButtonGroup(2, "radiogrp_color") {
				Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
			};
			// This handler stores no value; the selection is read from GetPattern in
			// OnComponentLoaded at the next solve.
			_colorGrp.ValueChanged += _colorGrp__valueChanged;
			_colorGrp.MaxActive = 1;
			// Zero active buttons are allowed. In that case OnComponentLoaded falls back to
			// StructureColorType.Default.
			_colorGrp.MinActive = 0;
			// The order of adding buttons fixes the pattern indices: 0 colours by element, 1 by
			// cross section, 2 by material.
			MenuRadioButton radio_by_elem = new MenuRadioButton(
			  0, "radio_elemcolor", "Elements", MenuRadioButton.Alignment.Horizontal) {
				Name = "Elements"
			};
			MenuRadioButton radio_by_cs = new MenuRadioButton(
			  1, "radio_croseccolor", "Cross sections", MenuRadioButton.Alignment.Horizontal) {
				Name = "Cross sections"
			};
			MenuRadioButton radio_by_mat = new MenuRadioButton(
			  2, "radio_materialcolor", "Materials", MenuRadioButton.Alignment.Horizontal) {
				Name = "Materials"
			};
			_colorGrp.AddButton(radio_by_elem);
			_colorGrp.AddButton(radio_by_cs);
			_colorGrp.AddButton(radio_by_mat);
			colorPanel.AddControl(_colorGrp);

			sub_text =
			  "'All' means that all present result-cases are superimposed.\n" +
			  "'empty' means there are no model-cases defined.\n" +
			  "Result-factors for SuperPosition can be set via the 'ResFactor'-input-plug.";
			MenuPanel loadPanel = new MenuPanel(0, "panel_load") {
				Header = "Set here the load case for display.\n" + sub_text
			};
			// The result-case menu is added to attr after the colour menu, although its first
			// constructor argument differs.
			GH_ExtendableMenu loadMenu = new GH_ExtendableMenu(3, "menu_load") {
				Name = "Result-Case",
				Header = "Set here the result-case for display.\n" + sub_text
			};
			loadMenu.AddControl(loadPanel);
			attr.AddMenu(loadMenu);

			// Holds up to 10 visible entries; items are added only in updateDropDownMenu.
			_loadDrop = new MenuDropDown(1, "dropdown_loads", "loads") {
				VisibleItemCount = 10
			};
			_loadDrop.ValueChanged += _loadDrop__valueChanged;
			_loadDrop.Header = "Set here the result-case for display.\n" + sub_text;
			loadPanel.AddControl(_loadDrop);
		}

		/// <summary>
		/// Copies every widget state into _preferences, so the widgets, not any earlier preference
		/// values, decide what is displayed. SolveInstance also calls it at the start of each
		/// solve, which is what makes _colorGrp take effect, because its handler writes nothing.
		/// </summary>
		protected override void OnComponentLoaded() {
			var conv = UnitsConversionFactory.Conv();
			UnitConversion length_m = conv.m();
			base.OnComponentLoaded();
			_preferences.DisplayNodeTags = _nodeTagCheck.Active;
			_preferences.DisplayElementsTags = _elemTagCheck.Active;
			_preferences.DisplayElementsIDs = _elemIDCheck.Active;
			_preferences.DisplayCrossSectionsNames = _CSTypeCheck.Active;
			_preferences.DisplayMaterialsNames = _MatTypeCheck.Active;
			_preferences.DisplayEccentricities = _EccentCheck.Active;
			_preferences.DisplayLoadsValues = _LoadNumsCheck.Active;
			_preferences.DisplayNIIValues = _NIINumsCheck.Active;

			_preferences.DisplayElements = _ElementAxesCheck.Active;

			_preferences.ScalingFactorDisplacements = _dispSlider.Value;
			_preferences.DisplayDisplacements = _dispCheck.Active;

			_preferences.DisplayReactions = _reactCheck.Active;

			_preferences.DisplayLocalAxes = _displayLocalAxesCheck.Active;
			_preferences.DisplayJoints = _displayJointsCheck.Active;

			_preferences.MaxEvaluationPointsDistance = _secLSlider.Value;

			_preferences.ScalingFactorLoads = _loadSlider.Value;
			_preferences.ScalingFactorReactions = _reactSlider.Value;
			_preferences.DisplayLoads = _loadCheck.Active;

			_preferences.ScalingFactorSupports = _suppSlider.Value;
			_preferences.DisplaySupports = _suppCheck.Active;

			// True when the percentage button, index 0, is active.
			_preferences.ResultsRange.AsPercentage =
			  _thrashGrp.GetPattern()[0];
			_preferences.ResultsRange.UpperLimit = _resUpperThrashSlider.Value;
			_preferences.ResultsRange.LowerLimit = _resLowerThrashSlider.Value;

			_preferences.ScalingFactorLocalAxes = _axesSlider.Value;
			_preferences.ScalingFactorJoints = _jointsSlider.Value;

			// Checks the buttons in order and uses the first active one; for example, the pattern
			// [false, true, false] gives ColorCrossSection.
			if (_colorGrp.GetPattern()[0]) 
				_preferences.StructureColorType =  StructureColorType.ColorElements;
			else
				if (_colorGrp.GetPattern()[1])
				_preferences.StructureColorType = StructureColorType.ColorCrossSection;
			else
				if (_colorGrp.GetPattern()[2])
				_preferences.StructureColorType = StructureColorType.ColorMaterials;
			else
            // fall-back value
				_preferences.StructureColorType = StructureColorType.Default;
		}

		#region slider_event_handlers
		/// <summary>
		/// Every widget handler ends here, and ExpireSolution(true) schedules a new SolveInstance
		/// run.
		/// </summary>
		protected void setModelProps() {
			ExpireSolution(true);
		}
		#endregion

		// This is the method that actually does the work.
		protected override void SolveInstance(IGH_DataAccess DA) {
			// this makes sure the UI widgets inside the component
			// reflect what changes are made to preference variables,
			// e.g. inside the GH file.
			// The function is automatically called each time a new model is processed.
			OnComponentLoaded();

			// retrieve inputs
			int visibleRC_plug = 0;
			// Unless the plug is connected, it yields its registered default of -1; the initial 0
			// remains only if GetData fails.
			DA.GetData(2, ref visibleRC_plug);
			// The dropdown value is the item index: 0 is "--all--" and k is the k-th load case
			// listed by the previous solve.
			int visibleRC_dropdown = _loadDrop.Value;

			GH_Model gh_model = null;
			DA.GetData(0, ref gh_model);
			// Without a model the solve ends with no outputs set.
			if (gh_model == null) return;

			Model model = gh_model.Value;

			// The method fe2model can alter the model in place so it
			// should not affect further computations.
			model = model.Clone();

			// extract the geometry from the model with the input attribute porperties
			model.fe2model();

			// pull display properties out of the model
			BasicDisplay previewDisplay = model.dp.basic;

			// plotColors is given a fresh list every solve, so colours from an earlier input do
			// not linger; the supplied colours are appended in input order.
			previewDisplay.plotColors = new List<Color>();
			List<Color> colors = new List<Color>();
			if (DA.GetDataList(3, colors)) {
				for (int i = 0; i < colors.Count; i++) {
					previewDisplay.plotColors.Add(colors[i]);
				}
			}

			// The visible ids are cleared on every solve, so an empty Ids|Breps plug leaves the id
			// filter empty.
			previewDisplay.visible_elem_ids.Clear();
			var ids_breps = new List<IGH_Goo>();
			if (DA.GetDataList(4, ids_breps)) {
				// potentially convert the inputs either to brep or string.
				List<Brep> insideBreps = new List<Brep>();
				string id_str = string.Empty;
				Brep brep = null;
				// Null items are skipped. Each item is tried as a string first and then as a Brep;
				// a single item that is neither aborts the whole solve with a warning and no
				// outputs.
				foreach (IGH_Goo goo in ids_breps) {
					if (goo == null) continue;
					if (GHUtils.convert(goo, ref id_str)) {
						// Invisible characters are removed before the check, so an item that
						// contains only such characters is dropped rather than added as an empty
						// id.
						id_str = StringUtil.RemoveInvisibleChars(id_str);
						if (id_str != string.Empty) previewDisplay.visible_elem_ids.Add(id_str);
					} else if (GHUtils.convert(goo, ref brep)) {
						insideBreps.Add(brep);
					} else {
						AddRuntimeMessage(
						  GH_RuntimeMessageLevel.Warning,
						  $"ModelView {DA.Iteration}: " +
						  $"Input plug 'Ids|Breps': could not convert values to strings or breps.");
						return;
					}
				}

				// now we apply the filters to the visibility display components.
				var gsel = new List<IGeometrySelection>();
				// A new selection list replaces the old one only when the plug has data; it gets
				// an InsideBrep filter only if at least one Brep was supplied.
				model.dp.basic.GeometrySelections = gsel;
				if (insideBreps.Count != 0) {
					gsel.Add(new InsideBrep(insideBreps, model));
				}
			}

			// store the model's bounding box for the clipping box
			bounding_box_ = model.BoundingBox;

			// we clone the mdisplay to avoid it to be store inside the model we send out.
			model.dp = (ModelDisplay)model.dp.Clone();
			// The clone carries the colours and visible ids that were just set on previewDisplay.
			model.dp.basic = (BasicDisplay)previewDisplay.Clone();
			model.dp.shell = (ShellDisplay)model.dp.shell.Clone();

			// Both indices are passed on together, and SetDisplayLoadCase combines them.
			model.dp.SetDisplayLoadCase(model, visibleRC_dropdown, visibleRC_plug);
			List<double> resultFactors = new List<double>();
			// With no R-Factors data, a single factor of 1 is used.
			if (!DA.GetDataList(1, resultFactors)) {
				resultFactors.Add(default_res_factor_plug);
			}

			Utils.blowUp(resultFactors, model.lcCombinationCollection.NumberOfLoadCases);
			// The dropdown is rebuilt after its value was read at the top of the solve, so a
			// selection always refers to the list shown before this rebuild.
			updateDropDownMenu(model.lcCombinationCollection.LoadCaseIds.ToList());
			try {
				// A ModelException from setVisibility becomes a warning and ends the solve with no
				// outputs.
				model.dp.setVisibility(model);
			} catch (ModelException e) {
				AddRuntimeMessage(
				  GH_RuntimeMessageLevel.Warning, e.Message);
				return;
			}

			// The FE model is built only when the clone does not already carry one.
			if (model.febmodel == null) {
				model.buildFEModel(true);
			}

			// The deformed geometry below is drawn with the display options, so they are set first.
			SetPreviewOptions(model);
			List<PolyLine3> polylines = new List<PolyLine3>();
			List<IMesh> meshes = new List<IMesh>();
			Model def_model, preview_model;
			// Fills polylines and meshes with the deformed geometry and returns the deformed model
			// and the preview model through the out parameters.
			ModelResult.CollectDeformedGeometry(
				model, polylines, meshes, out def_model, out preview_model);

			// The deformed model is always output, whatever the Elements checkbox says and before
			// any meshes are welded.
			DA.SetData(3, new GH_Model(def_model));

			// if configured, weld all output meshes into one.
			var cfg = IniConfigData.IniConfig;
			// Welding is controlled by the ini configuration and runs only when at least one mesh
			// exists; the merged Mesh3 takes the configured shell cross-section colour, with
			// LightBlue passed as the fallback to Like.
			if (cfg["weld_shell_meshes_for_output"].Like(true) && meshes.Count != 0) {
				Color c = cfg["shell_cross_section_color"].Like(Color.LightBlue);
				meshes = new List<IMesh> { new Mesh3(meshes, c) };
			}

			// Finally assigning the model to the output parameter.
			DA.SetData(0, new GH_Model(preview_model) { previewEnabled = true });
			// Meshes and axis polylines go to outputs 1 and 2 only when DisplayElements is set;
			// otherwise those outputs stay empty.
			if (_preferences.DisplayElements) {
				DA.SetDataList(1, ToGH.Values(meshes));
				DA.SetDataList(2, ToGH.Values(polylines));
			}
		}

		#region slider_event_handlers
		/// <summary>
		/// Nothing is stored here; the next solve's OnComponentLoaded reads the group's pattern
		/// into StructureColorType.
		/// </summary>
		private void _colorGrp__valueChanged(object sender, EventArgs e) {
			var get_value = (MenuRadioButtonGroup)sender;
			List<bool> pattern = get_value.GetPattern();
			// we could call the UI setup function but expiring the component has the same effect.
			ExpireSolution(true);
		}

		private void _secLSlider__valueChanged(object sender, EventArgs e) {
			var slider = (MenuSlider)sender;
			_preferences.MaxEvaluationPointsDistance = slider.Value;
			setModelProps();
		}

		/// <summary>
		/// The chosen index is read from _loadDrop.Value in SolveInstance, so this handler only
		/// triggers a new solve.
		/// </summary>
		private void _loadDrop__valueChanged(object sender, EventArgs e) {
			var dropdown = (MenuDropDown)sender;
			setModelProps();
		}

		private void _nodeTagCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayNodeTags = checkbox.Active;
			setModelProps();
		}

		private void _elemTagCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayElementsTags = checkbox.Active;
			setModelProps();
		}

		private void _elemIDCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayElementsIDs = checkbox.Active;
			setModelProps();
		}

		private void _CSTypeCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayCrossSectionsNames = checkbox.Active;
			setModelProps();
		}

		private void _MatTypeCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayMaterialsNames = checkbox.Active;
			setModelProps();
		}

		private void _EccentCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayEccentricities = checkbox.Active;
			setModelProps();
		}

		private void _LoadNumsCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayLoadsValues = checkbox.Active;
			setModelProps();
		}

		private void _NIINumsCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayNIIValues = checkbox.Active;
			setModelProps();
		}

		private void _ElementAxesCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayElements = checkbox.Active;
			setModelProps();
		}

		private void _dispSlider__valueChanged(object sender, EventArgs e) {
			var slider = (MenuSlider)sender;
			_preferences.ScalingFactorDisplacements = slider.Value;
			setModelProps();
		}

		private void _dispCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayDisplacements = checkbox.Active;
			setModelProps();
		}

		private void _loadSlider__valueChanged(object sender, EventArgs e) {
			var slider = (MenuSlider)sender;
			_preferences.ScalingFactorLoads = slider.Value;
			setModelProps();
		}

		private void _loadCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayLoads = checkbox.Active;
			setModelProps();
		}

		private void _reactSlider__valueChanged(object sender, EventArgs e) {
			var slider = (MenuSlider)sender;
			_preferences.ScalingFactorReactions = slider.Value;
			setModelProps();
		}

		private void _reactCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayReactions = checkbox.Active;
			setModelProps();
		}

		private void _suppSlider__valueChanged(object sender, EventArgs e) {
			var slider = (MenuSlider)sender;
			_preferences.ScalingFactorSupports = slider.Value;
			setModelProps();
		}

		private void _suppCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplaySupports = checkbox.Active;
			setModelProps();
		}

		private void _axesSlider__valueChanged(object sender, EventArgs e) {
			var slider = (MenuSlider)sender;
			_preferences.ScalingFactorLocalAxes = slider.Value;
			setModelProps();
		}

		private void _displayLocalAxesCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayLocalAxes = checkbox.Active;
			setModelProps();
		}


		private void _jointsSlider__valueChanged(object sender, EventArgs e) {
			var slider = (MenuSlider)sender;
			_preferences.ScalingFactorJoints = slider.Value;
			setModelProps();
		}

		private void _displayJointsCheck__valueChanged(object sender, EventArgs e) {
			var checkbox = (MenuCheckBox)sender;
			_preferences.DisplayJoints = checkbox.Active;
			setModelProps();
		}

		private void _resUpperThrashSlider__valueChanged(object sender, EventArgs e) {
			var slider = (MenuSlider)sender;
			_preferences.ResultsRange.UpperLimit = slider.Value;
			setModelProps();
		}

		private void _resLowerThrashSlider__valueChanged(object sender, EventArgs e) {
			var slider = (MenuSlider)sender;
			_preferences.ResultsRange.LowerLimit = slider.Value;
			setModelProps();
		}

		/// <summary>
		/// Changing the interpretation keeps the numeric limits and writes them back into the
		/// sliders; for example, an upper limit of 80 in percentage mode becomes an absolute 80.
		/// </summary>
		private void _thrashGrp__valueChanged(object sender, EventArgs e) {
			var get_value = (MenuRadioButtonGroup)sender;
			List<bool> pattern = get_value.GetPattern();
			_preferences.ResultsRange.AsPercentage = pattern[0];
			_resUpperThrashSlider.Value = _preferences.ResultsRange.UpperLimit;
			_resLowerThrashSlider.Value = _preferences.ResultsRange.LowerLimit;
			setModelProps();
		}

		#endregion

		/// <summary>
		/// Rebuilds the result-case list and keeps the previous selection index when it still
		/// exists. Keys "0".."n" match the item positions. For example, with item 3 selected and a
		/// new model that has two load cases, there are three items, 3 &gt; 3 is false, and the
		/// value is not restored.
		/// </summary>
		private void updateDropDownMenu(IReadOnlyList<string> _lcs) {
			// memorize current list item-ID
			int item_id = _loadDrop.Value;

			_loadDrop.Clear();
			// The "--all--" entry always takes index 0, so load case k sits at index k.
			_loadDrop.AddItem("0", "--all--", false);
			int count = 1;
			foreach (string name in _lcs) {
				_loadDrop.AddItem(count.ToString(), name, false);
				count++;
			}

			// restore list item-ID if sufficient load-cases are defined
			if (_loadDrop.Items.Count > item_id) _loadDrop.Value = item_id;
		}
	}
}
