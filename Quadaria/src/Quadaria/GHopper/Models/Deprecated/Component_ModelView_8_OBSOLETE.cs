/*
 * Shows a structural model from the Model input with user-chosen display options, and outputs the
 * deformed model, deformed meshes, deformed axis curves and a result model. Setup builds four
 * extendable menus of check boxes, sliders and radio groups. Each control starts from the shared
 * _preferences object, and its handler writes its new value back there and then requests a new
 * solve. SolveInstance first copies the current state of the controls into _preferences through
 * OnComponentLoaded. It then clones the model, and SetPreviewOptions turns the preferences into
 * display scales and switches. After that, ModelResult.CollectDeformedGeometry produces the
 * geometry. The extent of that geometry is kept in _boundingBox for ClippingBox, and the color
 * gradient index is the only value this class adds to the saved file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Results;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Supports;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.GHopper.Models.Deprecated
{
  /// <summary>
  /// This GH_component is used to display structures
  /// </summary>
  public class Component_ModelView_8_OBSOLETE : GH_ExtendableComponent, IObsoleteComponent
  {
    #region Fields
    /// <summary>
    /// Holds the gradient choice for result colors. Its gradientIndex is the value Write adds and
    /// Read restores, and its PlotColors are used in SolveInstance when the Colors input is empty
    /// and isSet is true.
    /// </summary>
    readonly ColorGradientMenu _colorGradientMenu;

    /// <summary>
    /// Shared state between the menu controls and the solver. Setup reads it for the initial
    /// control values, each ValueChanged handler writes one member, OnComponentLoaded overwrites
    /// all control-backed members at the start of every solve, and SetPreviewOptions turns it into
    /// display settings.
    /// </summary>
    readonly Component_ModelViewPreferences _preferences = new Component_ModelViewPreferences();

    /// <summary>
    /// The check boxes and sliders are assigned only in Setup. OnComponentLoaded, which
    /// SolveInstance calls first, reads their Active and Value members, so it relies on Setup
    /// having run before.
    /// </summary>
    MenuCheckBox _displayDisplacementsCheckBox;
    MenuCheckBox _displayReactionsCheckBox;
    MenuCheckBox _displayLoadsCheckBox;
    MenuCheckBox _displaySupportsCheckBox;
    MenuCheckBox _displayLocalAxesCheckBox;
    MenuCheckBox _displayJointsCheckBox;
    MenuCheckBox _displayNodeTagsCheckBox;
    MenuCheckBox _displayElementsTagsCheckBox;
    MenuCheckBox _displayElementsIdsCheckBox;
    MenuCheckBox _displayCrossSectionNamesCheckBox;
    MenuCheckBox _displayMaterialsNamesCheckBox;
    MenuCheckBox _displayEccentricitiesCheckBox;
    MenuCheckBox _displayLoadsValuesCheckBox;
    MenuCheckBox _displayNIIValuesCheckBox;
    MenuCheckBox _displayElementsCheckBox;
    /// <summary>
    /// Apart from the deformation, threshold and segment-length sliders, each slider spans zero to
    /// five times its preference default and starts at that default.
    /// </summary>
    MenuSlider _maxEvaluationPointsDistanceSlider;
    MenuSlider _scalingFactorDisplacementsSlider;
    MenuSlider _scalingFactorReactionsSlider;
    MenuSlider _scalingFactorLoadSlider;
    MenuSlider _scalingFactorSupportsSlider;
    MenuSlider _scalingFactorAxesSlider;
    MenuSlider _scalingFactorJointsSlider;
    /// <summary>
    /// Both threshold sliders span 0 to 100. The upper starts at 100 and the lower at 0, which in
    /// the default percent mode shows the whole result range.
    /// </summary>
    MenuSlider _resultsRangeUpperLimitSlider;
    MenuSlider _resultsRangeLowerLimitSlider;
    /// <summary>
    /// Percent is added at index 0 and absolute at index 1. Position 0 of the group's pattern
    /// therefore tells OnComponentLoaded and the threshold handler whether the limits are
    /// percentages.
    /// </summary>
    MenuRadioButton _resThrashAbsolute;
    MenuRadioButton _resThrashPercent;
    /// <summary>
    /// MinActive and MaxActive are both set to 1 in Setup, so exactly one threshold mode is active
    /// at a time.
    /// </summary>
    MenuRadioButtonGroup _resultThresholdsButtonGroup;
    /// <summary>
    /// MinActive is 0 for this group, so all three color buttons may be off; OnComponentLoaded maps
    /// that case to StructureColorType.Default.
    /// </summary>
    MenuRadioButtonGroup _crossSectionsColorsButtonGroup;

    /// <summary>
    /// Extent of the deformed output from the most recent solve that reached the output stage. It
    /// starts Empty and is left unchanged when a solve returns early, so ClippingBox keeps the
    /// previous extent.
    /// </summary>
    BoundingBox _boundingBox = BoundingBox.Empty;

    List<string> _resultCaseOptions = new List<string>();

    /// <summary>
    /// Needed for backwards compatibility
    /// </summary>
    Guid _guid = new Guid("DA96C763-B6F8-466C-AFFF-2A421F737DCA");
    #endregion

    #region Constructors
    /// <summary>
    /// Creats a new instance of the Quadaria model-viewer component.
    /// </summary>
    public Component_ModelView_8_OBSOLETE()
      : base("  Model View (Quadaria3D)", "ModelView",
        "Lets you inspect the current state of the model.\n" +
        "Plug it into the data pipeline in front of 'Beam View' or 'Shell View' to control the overall model display.",
        CategoryName.name(),
        SubCategoryName.results()
      )
    {
      // Built in the constructor, before Setup, Read, Write or the context menu use it, because
      // each of them dereferences the field without a null check.
      _colorGradientMenu = new ColorGradientMenu(this);
    }
    #endregion

    /// <summary>
    /// Grows the clipping box by the extent of the last deformed output, so displaced shapes that
    /// reach beyond the input geometry are not cut off by the viewport clipping planes.
    /// </summary>
    public override BoundingBox ClippingBox
    {
      get
      {
        BoundingBox bbox = base.ClippingBox;
        bbox.Union(_boundingBox);
        return bbox;
      }
    }

    /// <summary>
    /// Adjusts new component so all parameters are plugged in correctly.
    /// </summary>
    public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent) { }

    /// <summary>
    /// Replaces the fixed GUID of this component by the one of the current
    /// model-view component.
    /// </summary>
    public void SetNewGuid()
    {
      // A fresh Component_ModelView instance is constructed only to read its ComponentGuid.
      // Afterwards this component reports that identifier instead of its fixed one.
      _guid = new Component_ModelView().ComponentGuid;
    }

    /// <summary>
    /// Returns the mutable _guid field rather than a constant, so SetNewGuid can change the
    /// identifier at runtime.
    /// </summary>
    public override Guid ComponentGuid => _guid; // Fixed GUID required for old component in grasshopper

    /// <summary>
    /// Hidden exposure keeps the component off the toolbar panels, while instances already placed
    /// on a canvas still load and run.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    /// <summary>
    /// The icon for the Quadaria ModelView component
    /// </summary>
    protected override Bitmap Icon => Resources.ModelViewer;

    /// <summary>
    /// De-Serializes some variables of the component.
    /// </summary>
    public override bool Read(GH_IReader reader)
    {
      // The key check lets documents saved without a GradientIndex entry load; the gradient menu
      // then keeps the index it was constructed with.
      if (reader.ItemExists("GradientIndex"))
      {
        _colorGradientMenu.gradientIndex = reader.GetInt32("GradientIndex");
      }
      // The base reader runs after the gradient index is restored, and its success flag is what
      // the method returns.
      return base.Read(reader);
    }

    /// <summary>
    /// Serializes some variables of the component.
    /// </summary>
    public override bool Write(GH_IWriter writer)
    {
      // The base writer runs first and its result is returned. The GradientIndex key written next
      // must match the name Read looks for.
      bool bReturn = base.Write(writer);
      writer.SetInt32("GradientIndex", _colorGradientMenu.gradientIndex);
      return bReturn;
    }

    #region Registration
    /// <summary>
    /// Input indices follow registration order: SolveInstance reads 0 as the model, 1 as the case
    /// text, 2 as colors and 3 as the view selection. Params.Input[n] below refers to the parameter
    /// just added, so reordering these calls breaks both.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(
        new Param_Model(),
        "Model",
        "Model",
        "Model to be viewed",
        GH_ParamAccess.item);

      // The default 'LC0' matches the fallback SolveInstance assigns before reading this input. An
      // empty string makes SolveInstance skip SetDisplayLoadCase.
      pManager.AddTextParameter(
        "Load Case",
        "LCase",
        "Select load case to be displayed in each point of the structure by providing a string of the following form: 'LoadCaseCombinationName/SelectionCriterion1/SelectionCriterion2/...'.",
        GH_ParamAccess.item,
        "LC0");
      // Only the model input is required; inputs 1 to 3 are marked optional so SolveInstance can
      // fall back to its defaults.
      Params.Input[1].Optional = true;

      pManager.AddColourParameter(
        name: "Colors",
        nickname: "Colors",
        description: "This list of colors is used for rendering colored meshes. \n" +
                     "The first color is used for values below the currently visible range. \n" +
                     "The last color is used for values above the currently visible range. \n" +
                     "All other colors are evenly distributed in the visible range. \n" +
                     "The minimum number of colors to be supplied is four.",
        access: GH_ParamAccess.list);
      // With no colors, SolveInstance uses the gradient menu's colors if one is set, otherwise an
      // empty color list.
      Params.Input[2].Optional = true;

      // model elements visibility properties
      pManager.AddGenericParameter(
        name: "View Selection",
        nickname: "View",
        description: "List of identifiers of elements which shall be displayed and/or Breps which define visibility via the element nodes inside them. By default all elements are displayed. In case identifiers and Breps are given only those elements are visible which fulfill both criteria.",
        access: GH_ParamAccess.list);
      // A generic parameter is used because the list may mix text identifiers and Breps.
      // SolveInstance sorts each item into one or the other and reports an error for anything
      // else.
      Params.Input[3].Optional = true;
    }


    /// <summary>
    /// SolveInstance writes output 0 from the deformed model and output 3 from the result model. It
    /// fills outputs 1 and 2 only when the Elements check box is on.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model");
      pManager.Register_MeshParam("Deformed mesh", "defMesh", "Mesh of deformed structure");
      pManager.Register_CurveParam("Deformed axes", "defAxes", "Axes of deformed structure (if enabled - see 'Elements' check-box)");
      pManager.RegisterParam(new Param_Model(), "Deformed model", "defModel", "deformed Model with nodal displacements as displayed. In order to save computational resources the output is created only in case the output-plug in connected to another component. Connect the output-plug and reevaluate the 'ModelView'-component to get the expected output.");
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Appends menu items to the component right-click menu.
    /// </summary>
    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      // The base items come first, then the gradient menu appends its entries below them.
      base.AppendAdditionalComponentMenuItems(menu);
      _colorGradientMenu.AppendColorGradientMenu(menu);
    }

    /// <summary>
    /// From class GH_ExtendableComponent:
    /// Note that you will need to refresh the canvas yourself as almost 
    /// all GH_Component's functions will expire the solution, which will
    /// fail because you should never expire solutions from this method.
    /// </summary>
    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      // Setup builds four menus, each holding one panel. It creates each control with its start
      // value from _preferences, hooks its ValueChanged handler and adds it to its panel. Every
      // slider header ends with this hint.
      string doubleClickToSetHint = "\n" +
                                    "Double-click on the knob to set the value range.";

      // I) menu 'Display Scales'
      // 1)
      MenuPanel panel_display_scale =
        new MenuPanel(0, "panel_display_scale")
        {
          Name = "Scales the display of structure symbols or results.",
          Header = "Scale here the display of structure symbols or results."
        };

      // A menu is created around its panel and then registered with the attributes; the same three
      // steps repeat for the Render Settings, Tags and Cross Section Color menus.
      GH_ExtendableMenu menu_display_scale =
        new GH_ExtendableMenu(0, "menu_display_scale")
        {
          Name = "Display Scales",
          Header = "Widgets to control the display of model properties."
        };
      menu_display_scale.AddControl(panel_display_scale);
      attr.AddMenu(menu_display_scale);

      // II) menu 'Render Settings'
      // 1)
      MenuPanel panel_rendersettings =
        new MenuPanel(0, "panel_rendersettings")
        {
          Name = "Sets properties of results renderings.",
          Header = "Set here the properties for rendering results."
        };

      GH_ExtendableMenu menu_rendersettings =
        new GH_ExtendableMenu(1, "menu_rendersettings")
        {
          Name = "Render Settings",
          Header = "Widgets to control the rendering of results."
        };
      menu_rendersettings.AddControl(panel_rendersettings);
      attr.AddMenu(menu_rendersettings);

      // III) menu 'Tags'
      // 1)
      MenuPanel panel_structuretags =
        new MenuPanel(0, "panel_structuretags")
        {
          Name = "Enables/Disables structure tags.",
          Header = "Set here the display of structure tags."
        };

      GH_ExtendableMenu menu_structuretags =
        new GH_ExtendableMenu(2, "menu_structuretags")
        {
          Name = "Tags",
          Header = "Set here the display of structure tags."
        };
      menu_structuretags.AddControl(panel_structuretags);
      attr.AddMenu(menu_structuretags);

      // IV) menu 'Cross Section Color'
      // 1)
      MenuPanel panel_structurecolor =
        new MenuPanel(0, "panel_structurecolor")
        {
          Name = "Enables/Disables cross section colors.",
          Header = "Set here the display of cross section colors."
        };

      GH_ExtendableMenu menu_structurecolor =
        new GH_ExtendableMenu(4, "menu_structurecolor")
        {
          Name = "Cross Section Color",
          Header = "Set here the display of cross section colors."
        };
      menu_structurecolor.AddControl(panel_structurecolor);
      attr.AddMenu(menu_structurecolor);

      // 2)
      const string headerReactions =
        "Green arrows stand for forces in the direction of the arrow. " +
        "Purple arrows for moments about the arrow axis.";
      // Start states come from _preferences, so before any solve the controls show the preference
      // defaults. Handlers are attached here so that later user changes reach _preferences.
      _displayDisplacementsCheckBox = new MenuCheckBox(
        2,
        "check_deform",
        "Deformation");
      _displayDisplacementsCheckBox.ValueChanged += DispCheckBoxValueChanged;
      _displayDisplacementsCheckBox.Name = "Deformation";
      _displayDisplacementsCheckBox.Active = _preferences.DisplayDisplacements;
      _displayDisplacementsCheckBox.Header = "Activates/deactivates the display of deformed state";

      // Unlike the other scale sliders, this one has a fixed 0 to 100 range starting at 50.
      // SetPreviewOptions passes its value unchanged as the displacement scale when Deformation is
      // checked.
      _scalingFactorDisplacementsSlider = new MenuSlider(
        3,
        "slider_deformscale",
        0.0,
        100.0,
        50.0,
        2)
      {
        Header = "Scales the deformation. '1' corresponds to the real displacements." + doubleClickToSetHint
      };
      _scalingFactorDisplacementsSlider.ValueChanged += _dispSlider__valueChanged;

      _displayReactionsCheckBox = new MenuCheckBox(
        5,
        "check_react",
        "Reactions");
      _displayReactionsCheckBox.ValueChanged += DisplayReactionsCheckBoxValueChanged;
      _displayReactionsCheckBox.Active = _preferences.DisplayReactions;
      _displayReactionsCheckBox.Header = "Activates/deactivates the display of reaction forces and moments at supports.\n" +
                                         headerReactions;

      // The range is derived from the preference default: a default of 2.0 gives a slider from 0
      // to 10 starting at 2.0. The same pattern holds for the load, support, axes and joint
      // sliders.
      _scalingFactorReactionsSlider = new MenuSlider(
        6,
        "slider_reactscale",
        0.0,
        (_preferences.ScalingFactorReactions * 5.0),
        _preferences.ScalingFactorReactions,
        2)
      {
        Header = "Scales the symbols for reaction forces/moments at supports.\n" +
                 headerReactions +
                 doubleClickToSetHint
      };
      _scalingFactorReactionsSlider.ValueChanged += ScalingFactorReactionsSliderValueChanged;

      _displayLoadsCheckBox = new MenuCheckBox(
        8,
        "check_loads",
        "Loads");
      _displayLoadsCheckBox.ValueChanged += DisplayLoadsCheckBoxValueChanged;
      _displayLoadsCheckBox.Active = _preferences.DisplayLoads;
      _displayLoadsCheckBox.Header = "Activates/deactivates the display of loads";

      _scalingFactorLoadSlider = new MenuSlider(
        9,
        "slider_loads",
        0.0,
        (_preferences.ScalingFactorLoads * 5.0),
        _preferences.ScalingFactorLoads,
        2)
      {
        Header = "Scales load symbols." + doubleClickToSetHint
      };
      _scalingFactorLoadSlider.ValueChanged += ScalingFactorLoadSliderValueChanged;

      // 6)
      const string headerSupports = "Purple circles stand for fixed rotations, " +
                                    "green arrows for fixed translations";
      _displaySupportsCheckBox = new MenuCheckBox(
        11,
        "check_supports",
        "Supports");
      _displaySupportsCheckBox.ValueChanged += DisplaySupportsCheckBoxValueChanged;
      _displaySupportsCheckBox.Active = _preferences.DisplaySupports;
      _displaySupportsCheckBox.Header = "Activates/deactivates the display of support conditions.\n" +
                                        headerSupports;

      _scalingFactorSupportsSlider = new MenuSlider(
        12,
        "slider_supports",
        0.0,
        (_preferences.ScalingFactorSupports * 5.0),
        _preferences.ScalingFactorSupports,
        2)
      {
        Header = "Scales support condition symbols." + doubleClickToSetHint
      };
      _scalingFactorSupportsSlider.ValueChanged += ScalingFactorSupportsSliderValueChanged;

      // 7)
      const string headerAxes = "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.";
      _displayLocalAxesCheckBox = new MenuCheckBox(
        14,
        "check_localaxes",
        "Local axes");
      _displayLocalAxesCheckBox.ValueChanged += DisplayLocalAxesCheckBoxValueChanged;
      _displayLocalAxesCheckBox.Active = _preferences.DisplayLocalAxes;
      _displayLocalAxesCheckBox.Header = "Activates/deactivates the display of local element coordinate systems.\n" +
                                         headerAxes;

      _scalingFactorAxesSlider = new MenuSlider(
        15,
        "slider_localaxes",
        0.0,
        (_preferences.ScalingFactorLocalAxes * 5.0),
        _preferences.ScalingFactorLocalAxes,
        2)
      {
        Header = "Scales the local element coordinate system symbols.\n" +
                 headerAxes +
                 doubleClickToSetHint
      };
      _scalingFactorAxesSlider.ValueChanged += ScalingFactorAxesSliderValueChanged;

      // 8)
      const string headerJoints = "Pink circles stand for released rotations, " +
                                  "light yellow arrows for released translations";
      _displayJointsCheckBox = new MenuCheckBox(
        17,
        "check_joints",
        "Joints");
      _displayJointsCheckBox.ValueChanged += DisplayJointsCheckBoxValueChanged;
      _displayJointsCheckBox.Active = _preferences.DisplayJoints;
      _displayJointsCheckBox.Header = "Activates/deactivates the display of joint symbols.\n" +
                                      headerJoints;

      _scalingFactorJointsSlider = new MenuSlider(
        18,
        "slider_joints",
        0.0,
        (_preferences.ScalingFactorJoints * 5.0),
        _preferences.ScalingFactorJoints,
        2)
      {
        Header = "Scales the joint symbols.\n" +
                 headerJoints +
                 doubleClickToSetHint
      };
      _scalingFactorJointsSlider.ValueChanged += ScalingFactorJointsSliderValueChanged;

      panel_display_scale.AddControl(_displayDisplacementsCheckBox);
      panel_display_scale.AddControl(_scalingFactorDisplacementsSlider);
      panel_display_scale.AddControl(_displayReactionsCheckBox);
      panel_display_scale.AddControl(_scalingFactorReactionsSlider);
      panel_display_scale.AddControl(_displayLoadsCheckBox);
      panel_display_scale.AddControl(_scalingFactorLoadSlider);
      panel_display_scale.AddControl(_displaySupportsCheckBox);
      panel_display_scale.AddControl(_scalingFactorSupportsSlider);
      panel_display_scale.AddControl(_displayLocalAxesCheckBox);
      panel_display_scale.AddControl(_scalingFactorAxesSlider);
      panel_display_scale.AddControl(_displayJointsCheckBox);
      panel_display_scale.AddControl(_scalingFactorJointsSlider);

      // These conversions only supply unit labels through unitB for the texts below; no value in
      // Setup is converted.
      UnitsConversionFactory cP = UnitsConversionFactory.Conv();
      UnitConversion m = cP.m();
      UnitConversion kN = cP.kN();
      UnitConversion kg = cP.kg();

      // 9)
      const string headerRenderSegmentsunit = "Reduce this value to make the deformed shape of beams appear smoother. " +
                                       "'0' means no segmentation.";
      MenuStaticText segmentLengthText = new MenuStaticText()
      {
        Text = "Length/Segment " + m.unitB,
        Header = $"Controls the length {m.unitB} of segments of deformed beams.\n" +
                 $"{headerRenderSegmentsunit}"
      };
      // The range runs from 5% to 500% of the preference value, e.g. 0.4 gives 0.02 to 2.0
      // starting at 0.4. The shown value is labelled with m.unitB, and OnComponentLoaded converts
      // it with toBase before the display uses it.
      _maxEvaluationPointsDistanceSlider = new MenuSlider(
        2,
        "slider_segmentscale",
        (_preferences.MaxEvaluationPointsDistance * 0.05),
        (_preferences.MaxEvaluationPointsDistance * 5.0),
        _preferences.MaxEvaluationPointsDistance,
        2)
      {
        Header = $"Scales the length {m.unitB} of segments of deformed beams.\n" +
                 $"{headerRenderSegmentsunit}" +
                 doubleClickToSetHint
      };
      _maxEvaluationPointsDistanceSlider.ValueChanged += MaxEvaluationPointsDistanceSliderValueChanged;

      // 11)
      MenuStaticText upperThresholdText = new MenuStaticText()
      {
        Text = "Upper Result Threshold",
        Header = "Controls the upper numerical range of displayed results.\n" +
                 ""
      };
      // Interpreted as a percentage or as an absolute result value, depending on the active
      // threshold radio button.
      _resultsRangeUpperLimitSlider = new MenuSlider(
        4,
        "slider_resupper",
        0.0,
        100.0,
        100.0,
        2)
      {
        Header = "Scales the numerical range of displayed results.\n" +
                 "" +
                 doubleClickToSetHint
      };
      _resultsRangeUpperLimitSlider.ValueChanged += ResultsRangeUpperLimitSliderValueChanged;

      // 12)
      MenuStaticText lowerThresholdText = new MenuStaticText()
      {
        Text = "Lower Result Threshold",
        Header = "Controls the lower numerical range of displayed results.\n" +
                 ""
      };
      _resultsRangeLowerLimitSlider = new MenuSlider(
        6,
        "slider_reslower",
        0.0,
        100.0,
        0.0,
        2)
      {
        Header = "Scales the numerical range of displayed results.\n" +
                 "" +
                 doubleClickToSetHint
      };
      _resultsRangeLowerLimitSlider.ValueChanged += ResultsRangeLowerLimitSliderValueChanged;

      // 13)
      MenuStaticText thresholdTypeText = new MenuStaticText()
      {
        Text = "Result Thresholds as",
        Header = "Controls whether result thresholds shall be absolute values or percentages of value range.\n" +
                 headerRenderSegmentsunit
      };
      // Exactly one of the two modes is active, because both MinActive and MaxActive are 1.
      _resultThresholdsButtonGroup =
        new MenuRadioButtonGroup(
          10,
          "radiogrp_thrash")
        {
          Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
        };
      _resultThresholdsButtonGroup.ValueChanged += ResultThresholdsButtonGroupValueChanged;
      _resultThresholdsButtonGroup.MaxActive = 1;
      _resultThresholdsButtonGroup.MinActive = 1;

      // Create buttons
      _resThrashPercent = new MenuRadioButton(
        id: "radio_thrashperc",
        text: "% of range",
        index: 0,
        alignment: MenuRadioButton.Alignment.Horizontal)
      {
        Header = "Sets interpretation of results thresholds"
      };
      _resThrashAbsolute = new MenuRadioButton(
        id: "radio_thrashabs",
        text: "absolute value",
        index: 1,
        alignment: MenuRadioButton.Alignment.Horizontal)
      {
        Header = "Sets interpretation of results thresholds"
      };
      _resultThresholdsButtonGroup.AddButton(_resThrashPercent);
      _resultThresholdsButtonGroup.AddButton(_resThrashAbsolute);

      // Percent mode is the default, matching the 0 to 100 ranges of the threshold sliders.
      _resultThresholdsButtonGroup.SetActive(0); // default is percentage

      panel_rendersettings.AddControl(segmentLengthText);
      panel_rendersettings.AddControl(_maxEvaluationPointsDistanceSlider);
      panel_rendersettings.AddControl(upperThresholdText);
      panel_rendersettings.AddControl(_resultsRangeUpperLimitSlider);
      panel_rendersettings.AddControl(lowerThresholdText);
      panel_rendersettings.AddControl(_resultsRangeLowerLimitSlider);
      panel_rendersettings.AddControl(thresholdTypeText);
      panel_rendersettings.AddControl(_resultThresholdsButtonGroup);

      // 1)
      const string headerNodes = "Nodes are numbered consecutively starting from '0'.";
      // Each tag check box follows the same pattern: start state from _preferences, and a handler
      // that stores Active and requests a new solve.
      _displayNodeTagsCheckBox = new MenuCheckBox(
        2,
        "check_nodetag",
        "Node tags");
      _displayNodeTagsCheckBox.ValueChanged += DisplayNodeTagsCheckBoxValueChanged;
      _displayNodeTagsCheckBox.Active = _preferences.DisplayNodeTags;
      _displayNodeTagsCheckBox.Header = "Enables/disables the display of node numbers.\n" +
                                        headerNodes;

      const string headerElements = "Elements are numbered consecutively starting from '0'. " +
                                  "Meshes count as one element.";
      _displayElementsTagsCheckBox = new MenuCheckBox(
          4,
          "check_elemtag",
          "Element tags");
      _displayElementsTagsCheckBox.ValueChanged += DisplayElementsTagsCheckBoxValueChanged;
      _displayElementsTagsCheckBox.Active = _preferences.DisplayElementsTags;
      _displayElementsTagsCheckBox.Header = "Enables/disables the display of element numbers.\n" +
                                            headerElements;

      // 2)
      const string headerElementsIds = "Elements can be given non-unique names on creation. " +
                     "These can be used for reference single elements and element sets.\n" +
                     "Regular expressions as references (they start with '&' and correspond to Perl " +
                     "syntax) can be used to construct sets.";
      _displayElementsIdsCheckBox = new MenuCheckBox(
        6,
        "check_elemid",
        "Element Ids");
      _displayElementsIdsCheckBox.ValueChanged += DisplayElementsIdsCheckBoxValueChanged;
      _displayElementsIdsCheckBox.Active = _preferences.DisplayElementsIDs;
      _displayElementsIdsCheckBox.Header = "Enables/disables the display of element numbers.\n" +
                                           headerElementsIds;

      // Unlike the tag boxes, this switch changes the outputs. When it is off, SolveInstance skips
      // mesh welding and leaves the mesh and curve outputs unset.
      _displayElementsCheckBox = new MenuCheckBox(
        16,
        "check_elems",
        "Elements");
      _displayElementsCheckBox.ValueChanged += DisplayElementsCheckBoxValueChanged;
      _displayElementsCheckBox.Active = _preferences.DisplayElements;
      _displayElementsCheckBox.Header = "Enables/disables the output/display of deformed element axes at the " +
                                        "'def.Curves' output-plug.";

      // 3)
      _displayCrossSectionNamesCheckBox = new MenuCheckBox(
        8,
        "check_cs_type",
        "CroSec names");
      _displayCrossSectionNamesCheckBox.ValueChanged += DisplayCrossSectionNamesCheckBoxValueChanged;
      _displayCrossSectionNamesCheckBox.Active = _preferences.DisplayCrossSectionsNames;
      _displayCrossSectionNamesCheckBox.Header = "Enables/disables the display of cross section names.";

      // 4)
      _displayMaterialsNamesCheckBox = new MenuCheckBox(
        10,
        "check_mat_type",
        "Material names");
      _displayMaterialsNamesCheckBox.ValueChanged += DisplayMaterialsNamesCheckBoxValueChanged;
      _displayMaterialsNamesCheckBox.Active = _preferences.DisplayMaterialsNames;
      _displayMaterialsNamesCheckBox.Header = "Enables/disables the display of material names.";

      // 5)
      _displayEccentricitiesCheckBox = new MenuCheckBox(
        12,
        "check_eccent",
        "Eccentricities");
      _displayEccentricitiesCheckBox.ValueChanged += DisplayEccentricitiesCheckBoxValueChanged;
      _displayEccentricitiesCheckBox.Active = _preferences.DisplayEccentricities;
      _displayEccentricitiesCheckBox.Header = "Enables/disables the display of eccentricity symbols.";

      // 6)
      _displayLoadsValuesCheckBox = new MenuCheckBox(
        14,
        "check_load",
        "Load values");
      _displayLoadsValuesCheckBox.ValueChanged += DisplayLoadsValuesCheckBoxValueChanged;
      _displayLoadsValuesCheckBox.Active = _preferences.DisplayLoadsValues;
      _displayLoadsValuesCheckBox.Header = $"Enables/disables the numerical display of load " +
                                           $"magnitudes {kN.unitB} and point masses {kg.unitB}.";

      _displayNIIValuesCheckBox = new MenuCheckBox(
        18,
        "check_nii",
        "NII");
      _displayNIIValuesCheckBox.ValueChanged += DisplayNIIValuesCheckBoxValueChanged;
      _displayNIIValuesCheckBox.Active = _preferences.DisplayNIIValues;
      _displayNIIValuesCheckBox.Header = $"Enables/disables the numerical display of NII {kN.unitB} which is the normal force used to " +
                                         $"calculate ThII effects.";

      panel_structuretags.AddControl(_displayNodeTagsCheckBox);
      panel_structuretags.AddControl(_displayElementsTagsCheckBox);
      panel_structuretags.AddControl(_displayElementsIdsCheckBox);
      panel_structuretags.AddControl(_displayCrossSectionNamesCheckBox);
      panel_structuretags.AddControl(_displayMaterialsNamesCheckBox);
      panel_structuretags.AddControl(_displayEccentricitiesCheckBox);
      panel_structuretags.AddControl(_displayLoadsValuesCheckBox);
      panel_structuretags.AddControl(_displayElementsCheckBox);
      panel_structuretags.AddControl(_displayNIIValuesCheckBox);

      // 1)
      _crossSectionsColorsButtonGroup =
        new MenuRadioButtonGroup(
          2,
          "radiogrp_color")
        {
          Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
        };
      _crossSectionsColorsButtonGroup.ValueChanged += CrossSectionsColorsButtonGroupValueChanged;
      _crossSectionsColorsButtonGroup.MaxActive = 1;
      _crossSectionsColorsButtonGroup.MinActive = 0;

      // Create buttons
      MenuRadioButton resultButton = new MenuRadioButton(
        id: "radio_elem_color",
        text: "Elements",
        index: 0,
        alignment: MenuRadioButton.Alignment.Horizontal)
      {
        Name = "Elements"
      };
      MenuRadioButton crossSectionsButton = new MenuRadioButton(
        id: "radio_croseccolor",
        text: "Cross sections",
        index: 1,
        alignment: MenuRadioButton.Alignment.Horizontal)
      {
        Name = "Cross sections"
      };
      MenuRadioButton materialsButton = new MenuRadioButton(
        id: "radio_materialcolor",
        text: "Materials",
        index: 2,
        alignment: MenuRadioButton.Alignment.Horizontal)
      {
        Name = "Materials"
      };
      _crossSectionsColorsButtonGroup.AddButton(resultButton);
      _crossSectionsColorsButtonGroup.AddButton(crossSectionsButton);
      _crossSectionsColorsButtonGroup.AddButton(materialsButton);

      panel_structurecolor.AddControl(_crossSectionsColorsButtonGroup);
    }

    /// <summary>
    /// Updates the preferences with the current values of the GUI controls.
    /// This method is also called directly from 'SolveInstance'.
    /// </summary>
    protected override void OnComponentLoaded()
    {
      // Runs both when the component loads and at the start of every solve. It copies each
      // control's current state into _preferences, which requires Setup to have created the
      // controls.
      UnitConversion mp = UnitsConversionFactory.Conv().m();
      base.OnComponentLoaded();

      _preferences.DisplayNodeTags = _displayNodeTagsCheckBox.Active;
      _preferences.DisplayElementsTags = _displayElementsTagsCheckBox.Active;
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
      // The slider value is converted with toBase here, while
      // MaxEvaluationPointsDistanceSliderValueChanged stores it raw. Since this runs at the start
      // of each solve, the converted value is the one SetPreviewOptions passes on.
      _preferences.MaxEvaluationPointsDistance = (mp.toBase(_maxEvaluationPointsDistanceSlider.Value));
      _preferences.ScalingFactorLoads = _scalingFactorLoadSlider.Value;
      _preferences.ScalingFactorReactions = _scalingFactorReactionsSlider.Value;
      _preferences.DisplayLoads = _displayLoadsCheckBox.Active;
      _preferences.ScalingFactorSupports = _scalingFactorSupportsSlider.Value;
      _preferences.DisplaySupports = _displaySupportsCheckBox.Active;

      // Position 0 of the pattern is the percent button, so true means the thresholds are
      // percentages of the result range.
      _preferences.ResultsRange.AsPercentage = _resultThresholdsButtonGroup.GetPattern()[0];
      _preferences.ResultsRange.UpperLimit = _resultsRangeUpperLimitSlider.Value;
      _preferences.ResultsRange.LowerLimit = _resultsRangeLowerLimitSlider.Value;

      _preferences.ScalingFactorLocalAxes = _scalingFactorAxesSlider.Value;
      _preferences.ScalingFactorJoints = _scalingFactorJointsSlider.Value;

      // The first active button in index order wins. With MinActive 0 none may be active, which
      // falls through to Default.
      if (_crossSectionsColorsButtonGroup.GetPattern()[0])
      {
        _preferences.StructureColorType =
          StructureColorType.elem;
      }
      else if (_crossSectionsColorsButtonGroup.GetPattern()[1])
      {
        _preferences.StructureColorType =
          StructureColorType.croSec;
      }
      else if (_crossSectionsColorsButtonGroup.GetPattern()[2])
      {
        _preferences.StructureColorType =
          StructureColorType.material;
      }
      else
      {
        _preferences.StructureColorType =
          StructureColorType.Default;
      }
    }

    /// <summary>
    /// Every control handler ends here. ExpireSolution(true) requests a new solve, which then
    /// rereads the controls through OnComponentLoaded.
    /// </summary>
    protected void SetModelProps()
    {
      ExpireSolution(true);
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="da">The DA object is used to retrieve from inputs and store in outputs.</param>
    protected override void SolveInstance(IGH_DataAccess da)
    {
      // Running it first means _preferences matches the controls even for changes that did not
      // pass through a storing handler, such as the cross-section color group.
      OnComponentLoaded(); // synchronize the GUI 

      // 1) collect inputs
      GH_Model ghModel = null;
      // Without a model, or with a null one, nothing is written to any output and _boundingBox
      // keeps its previous value.
      if (da.GetData(0, ref ghModel) && ghModel != null)
      {
        // grasshopper input layer
        string caseDescripter = "LC0";
        // 'LC0' is the fallback case text. The got flags record whether reading the optional color
        // and view lists succeeded, and they decide which branches below run.
        List<Color> colorsGh = new List<Color>();
        List<IGH_Goo> visibleElements = new List<IGH_Goo>();
        da.GetData(1, ref caseDescripter);
        bool gotColors = da.GetDataList(2, colorsGh);
        bool gotVisibleElements = da.GetDataList(3, visibleElements);

        // model input layer
        Model model = ghModel.Value;
        // All display changes that follow are made on the object Clone returns, not on
        // ghModel.Value.
        model = model.Clone();

        // preventively create a FEModel
        model.fe2model();
        // If fe2model leaves febmodel null, buildFEModel(true) is called so that later steps have
        // an FE model.
        if (model.febmodel == null)
        {
          model.buildFEModel(true);
        }

        // get load case description
        if (caseDescripter != string.Empty)
        {
          // Set a load collection for the display
          model.dp.SetDisplayLoadCase(model, caseDescripter);
        }

        // 1.) scalings and display switches are set
        SetPreviewOptions(model, _preferences);

        // 2) distribute inputs
        BasicDisplay display = model.dp.basic;
        // display is fetched after SetPreviewOptions because that call reassigns model.dp from
        // PreviewDisabled(). Colors are then chosen by priority: the Colors input, else the
        // gradient menu when isSet, else this empty list.
        display.plotColors = new List<Color>(); // now take the user-supplied colors
        if (gotColors)
        {
          foreach (Color color in colorsGh)
          {
            display.plotColors.Add(color);
          }
        }
        else if (_colorGradientMenu.isSet)
        {
          display.plotColors = _colorGradientMenu.PlotColors(); // custom colors
        }

        // Visibility
        display.visible_elem_ids.Clear();
        // The id list was cleared just before, so only identifiers from this input remain. Without
        // the input, GeometrySelections is left as the clone carried it.
        if (gotVisibleElements)
        {
          List<Brep> visibleByBrep = new List<Brep>();
          // create custom visibilities from inputs
          string visibleSingle = string.Empty;
          // visibleSingle and visibleBrep are reused across items; each convert call overwrites
          // them before they are read.
          Brep visibleBrep = null;
          foreach (IGH_Goo gootVisibilities in visibleElements)
          {
            // Null items are skipped rather than treated as errors.
            if (gootVisibilities is null)
            {
              continue;
            }
            // Text conversion is tried first, so an item convertible to both a string and a Brep
            // counts as an identifier. Identifiers that are empty after removing invisible
            // characters are dropped.
            if (GHUtils.convert(gootVisibilities, ref visibleSingle))
            {
              visibleSingle = StringUtil.RemoveInvisibleChars(visibleSingle);
              if (!string.IsNullOrEmpty(visibleSingle))
              {
                display.visible_elem_ids.Add(visibleSingle);
              }
            }
            else if (GHUtils.convert(gootVisibilities, ref visibleBrep))
            {
              visibleByBrep.Add(visibleBrep);
            }
            else
            {
              // One unconvertible item ends the whole solve: no outputs are set and _boundingBox
              // is not updated.
              AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                $"ModelView {da.Iteration}: " +
                $"Input plug 'Visible': could not convert values to strings or breps.");
              return;
            }
          }

          // A fresh list replaces any selections the cloned display carried. If only identifiers
          // were given, the list stays empty.
          List<IGeometrySelection> geometrySelections = new List<IGeometrySelection>();
          model.dp.basic.GeometrySelections = geometrySelections;
          // All collected Breps go into one InsideBrep selection built against this model.
          if (visibleByBrep.Count != 0)
          {
            geometrySelections.Add(new InsideBrep(visibleByBrep, model));
          }
        }

        // setVisibility runs only after both identifiers and Brep selections are in place. A
        // ModelException from it becomes an error message and ends the solve with no outputs.
        try
        {
          model.dp.setVisibility(model);
        }
        catch (ModelException modelException)
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, modelException.Message);
          return;
        }

        // 3) process 'em through
        List<PolyLine3> polylines = new List<PolyLine3>();
        // CollectDeformedGeometry fills both lists and returns the result and deformed models
        // through its out parameters.
        List<IMesh> meshes = new List<IMesh>();
        // The configuration is used only by the welding step below.
        ConfigCachedType config = IniConfigData.IniConfig;
        ModelResult.CollectDeformedGeometry(model, polylines, meshes, out var resultModel, out var defModel);

        // 4.) combine plate results into one mesh
        if (_preferences.DisplayElements && meshes.Any())
        {
          // Welding needs Elements on, at least one mesh, and the ini entry
          // weld_shell_meshes_for_output matching true. All meshes then become a single Mesh3
          // colored with the shell_cross_section config color, so three shell meshes yield one
          // output mesh.
          if (((SimpleIniFile)config)["weld_shell_meshes_for_output"].Like(true))
          {
            meshes = new List<IMesh>
                                 {
                                     new Mesh3(meshes,
                                       config.Color("shell_cross_section", null))
                                 };
          }
        }

        // 5) collect outputs
        GH_Model ghDefModel = new GH_Model(defModel)
        {
          previewEnabled = true // To use 'Component_ModelView' without a viewer
        };
        // Meshes and polylines are converted to Grasshopper values once and reused for both the
        // bounding box and outputs 1 and 2.
        var meshesGh = ToGH.Values(meshes);
        var lines = ToGH.Values(polylines);
        // Computed before the Elements check below, so ClippingBox covers the deformed model even
        // when the mesh and curve outputs stay empty.
        _boundingBox = GHUtils.GetBoundingBox(ghDefModel, meshesGh, lines);

        // Output 0 receives the deformed model wrapper and output 3 a new wrapper around
        // resultModel; both are set regardless of the Elements switch.
        da.SetData(0, ghDefModel);
        da.SetData(3, new GH_Model(resultModel));

        // With Elements off, outputs 1 and 2 are left unset.
        if (!_preferences.DisplayElements)
        {
          return;
        }

        da.SetDataList(1, meshesGh);
        da.SetDataList(2, lines);
      }
    }

    /// <summary>
    /// Prepares a GH model for previewing.
    /// </summary>
    /// <param name="model">Model to display.</param>
    /// <param name="preferences"></param>
    private static void SetPreviewOptions(Model model, Component_ModelViewPreferences preferences)
    {
      // Disable previewing in Quadaria solvers...
      model.dp = model.dp.PreviewDisabled();

      // ...before reinstating the options specified by user
      // most settings are adopted from the model preview object
      BasicDisplay display = model.dp.basic;

      // Get metric conversion factor, so that scaling factors are converted to model length unit
      double lengthConversionFactorToModelUnits =
        UnitsConversionFactory.Conv().m().toBase(1.0);

      // Adjust scale factors to dimensions of model
      double characteristicLength = (model.characteristicLength() / 10.0) * lengthConversionFactorToModelUnits;
      // The base length is characteristicLength() divided by 10 and multiplied by the
      // metre-to-base factor. E.g. a characteristic length of 20 with a factor of 1 gives 2, so a
      // load slider at 1.5 yields LoadScale 3; reactions scale the same base.
      display.ForceScale = characteristicLength;

      display.LoadScale = preferences.ScalingFactorLoads * characteristicLength;
      display.ReactionScale = preferences.ScalingFactorReactions * characteristicLength;
      // Support, axes and joint scales use only the unit factor, not the model size, so with a
      // factor of 1 they equal their slider values.
      display.SupportsScale = preferences.ScalingFactorSupports * lengthConversionFactorToModelUnits;
      display.LocalAxesScale = preferences.ScalingFactorLocalAxes * lengthConversionFactorToModelUnits;
      display.JointScale = preferences.ScalingFactorJoints * lengthConversionFactorToModelUnits;
      display.DisplayLoadsValues = preferences.DisplayLoadsValues;

      // DrawReactionForcesTag is only ever switched on here, and only when reactions are enabled
      // and model.forcesReady() is true. Otherwise it keeps the value from the PreviewDisabled
      // display.
      if (preferences.DisplayReactions && model.forcesReady())
      {
        display.DrawReactionForcesTag = true;
      }

      display.DisplayEccentricities = preferences.DisplayEccentricities;
      display.DisplayLocalAxes = preferences.DisplayLocalAxes;
      display.DisplayElementsIds = preferences.DisplayElementsIDs;
      display.DisplayElementIndices = preferences.DisplayElementsTags;
      display.DisplayCrossSectionsNames = preferences.DisplayCrossSectionsNames;
      display.DisplayMaterialsNames = preferences.DisplayMaterialsNames;
      display.DisplayNIIValues = preferences.DisplayNIIValues;
      display.DisplayNodeTags = preferences.DisplayNodeTags;
      display.DisplayLoads = preferences.DisplayLoads;
      display.DisplayJoints = preferences.DisplayJoints;
      display.DisplaySupports = preferences.DisplaySupports;
      // At solve time this preference holds the toBase-converted slider value written by
      // OnComponentLoaded.
      display.maxSectLength = preferences.MaxEvaluationPointsDistance;
      // A new ResultsRenderLimits is built from the preference range instead of assigning the
      // preference object itself.
      display.resRenderRange = new ResultsRenderLimits(preferences.ResultsRange);

      display.structureColor = preferences.StructureColorType;
      // An unchecked Deformation box forces a scale of 0: e.g. a slider at 50 gives 50 when
      // checked and 0 when unchecked, whatever the slider shows.
      display.DisplacementScale = preferences.DisplayDisplacements ?
          preferences.ScalingFactorDisplacements : 0.0;
    }

    /// <summary>
    /// This event handler triggers a recomputation of the component.
    /// </summary>
    void CrossSectionsColorsButtonGroupValueChanged(object sender, EventArgs e)
    {
      ((MenuRadioButtonGroup) sender).GetPattern();

      // The group's choice is not stored here. The solve requested by ExpireSolution reads it
      // through OnComponentLoaded, which maps the pattern to StructureColorType.
      ExpireSolution(true);
    }

    private void MaxEvaluationPointsDistanceSliderValueChanged(object sender, EventArgs e)
    {
      // The raw slider value is stored here; OnComponentLoaded replaces it with the converted
      // value at the start of the solve this handler triggers.
      _preferences.MaxEvaluationPointsDistance = ((MenuSlider) sender).Value;
      SetModelProps();
    }

    private void LoadCasesDropDownValueChanged(object sender, EventArgs e)
    {
      SetModelProps();
    }

    private void DisplayNodeTagsCheckBoxValueChanged(object sender, EventArgs e)
    {
      // Each check box and slider handler from here on follows one pattern: cast the sender to its
      // control type, copy Active or Value into the matching _preferences member, then call
      // SetModelProps to request a solve.
      _preferences.DisplayNodeTags = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void DisplayElementsTagsCheckBoxValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayElementsTags = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void DisplayElementsIdsCheckBoxValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayElementsIDs = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void DisplayCrossSectionNamesCheckBoxValueChanged(object sender, EventArgs e)  // Sets CroSec names
    {
      _preferences.DisplayCrossSectionsNames = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void DisplayMaterialsNamesCheckBoxValueChanged(object sender, EventArgs e)  // Sets material names
    {
      _preferences.DisplayMaterialsNames = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void DisplayEccentricitiesCheckBoxValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayEccentricities = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void DisplayLoadsValuesCheckBoxValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayLoadsValues = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void DisplayNIIValuesCheckBoxValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayNIIValues = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void DisplayElementsCheckBoxValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayElements = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void _dispSlider__valueChanged(object sender, EventArgs e)
    {
      // Stored even while Deformation is unchecked; SetPreviewOptions applies it only when
      // DisplayDisplacements is true.
      _preferences.ScalingFactorDisplacements = ((MenuSlider) sender).Value;
      SetModelProps();
    }

    private void DispCheckBoxValueChanged(object sender, EventArgs e)
    {
      // Turning this off zeroes DisplacementScale in SetPreviewOptions but keeps the slider value
      // for when it is turned back on.
      _preferences.DisplayDisplacements = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void ScalingFactorLoadSliderValueChanged(object sender, EventArgs e)
    {
      _preferences.ScalingFactorLoads = ((MenuSlider) sender).Value;
      SetModelProps();
    }

    private void DisplayLoadsCheckBoxValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayLoads = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void ScalingFactorReactionsSliderValueChanged(object sender, EventArgs e)
    {
      // Reaction symbols use this factor times the model-derived base length, and the reaction tag
      // appears only once forces are ready.
      _preferences.ScalingFactorReactions = ((MenuSlider) sender).Value;
      SetModelProps();
    }

    private void DisplayReactionsCheckBoxValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayReactions = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void ScalingFactorSupportsSliderValueChanged(object sender, EventArgs e)
    {
      _preferences.ScalingFactorSupports = ((MenuSlider) sender).Value;
      SetModelProps();
    }

    private void DisplaySupportsCheckBoxValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplaySupports = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void ScalingFactorAxesSliderValueChanged(object sender, EventArgs e)
    {
      _preferences.ScalingFactorLocalAxes = ((MenuSlider) sender).Value;
      SetModelProps();
    }

    private void DisplayLocalAxesCheckBoxValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayLocalAxes = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void ScalingFactorJointsSliderValueChanged(object sender, EventArgs e)
    {
      _preferences.ScalingFactorJoints = ((MenuSlider) sender).Value;
      SetModelProps();
    }

    private void DisplayJointsCheckBoxValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayJoints = ((MenuCheckBox) sender).Active;
      SetModelProps();
    }

    private void ResultsRangeUpperLimitSliderValueChanged(object sender, EventArgs e)
    {
      // The limit keeps its number when the threshold mode changes; its meaning follows
      // ResultsRange.AsPercentage.
      _preferences.ResultsRange.UpperLimit = ((MenuSlider) sender).Value;
      SetModelProps();
    }

    private void ResultsRangeLowerLimitSliderValueChanged(object sender, EventArgs e)
    {
      _preferences.ResultsRange.LowerLimit = ((MenuSlider)sender).Value;
      SetModelProps();
    }

    private void ResultThresholdsButtonGroupValueChanged(object sender, EventArgs e)
    {
      // Position 0 of the pattern is the percent button. The limits are not rescaled, so 80 on the
      // upper slider means 80% of the range in percent mode and a value of 80 in absolute mode.
      // The sliders are then set from the stored limits so both agree before the solve.
      var pattern = ((MenuRadioButtonGroup) sender).GetPattern();
      _preferences.ResultsRange.AsPercentage = pattern[0];
      _resultsRangeUpperLimitSlider.Value = _preferences.ResultsRange.UpperLimit;
      _resultsRangeLowerLimitSlider.Value = _preferences.ResultsRange.LowerLimit;
      SetModelProps();
    }
    #endregion
  } // class Component_ModelView_8_OBSOLETE
} // namespace Quadaria.GHopper.Models.Deprecated
