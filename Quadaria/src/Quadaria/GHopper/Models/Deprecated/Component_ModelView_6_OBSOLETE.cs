/*
 * Grasshopper component, marked obsolete and hidden, that takes a structural model, applies
 * display settings from its menu widgets and inputs, and outputs the deformed model with deformed
 * shell meshes and beam axes. Widget handlers write into a shared preferences object and expire
 * the solution. Each SolveInstance first copies every widget state back into those preferences
 * through OnComponentLoaded, then clones the input model and writes the preferences into the
 * clone's display settings via SetPreviewOptions. It then applies the projector, colours,
 * visibility filters and result case, and collects the deformed geometry. The result-case
 * drop-down is rebuilt from the model's load cases on each solve, and its names feed the value
 * lists on input 3 before the next solve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Rhino.Geometry;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Results;
using Color = System.Drawing.Color;
using Plane = Rhino.Geometry.Plane;
using Vector3 = Quadaria.Geometry.Vector3;
using Quadaria.GHopper.Utilities;
using Mesh = Rhino.Geometry.Mesh;

namespace Quadaria.GHopper.Models.Deprecated
{
  /// <summary>
  /// Marked obsolete with hidden exposure; SetNewGuid lets the component report the GUID of
  /// Component_ModelView instead of its own.
  /// </summary>
  [Obsolete("OBSOLETE since 2020 09")]
  public class Component_ModelView_6_OBSOLETE : GH_ExtendableComponent, IObsoleteComponent
  {
    public Component_ModelView_6_OBSOLETE()
        : base(" Model View (Quadaria3D)", "ModelView",
        "Lets you inspect the current state of the model.\n" +
        "Plug it into the data pipeline in front of 'Beam View' or " +
        "'Shell View' to control the overall model display.",
        CategoryName.name(),
        SubCategoryName.results())
    {
      // The gradient menu exists from construction on, which Read relies on because it writes the
      // stored gradient index straight into it.
      _colorGradientMenu = new ColorGradientMenu(this);
    }

    /// <summary>
    /// Unions the base preview box with the box stored by the last SolveInstance, so deformed
    /// geometry lying outside the base box still counts for clipping. Before the first solve the
    /// stored box is BoundingBox.Empty.
    /// </summary>
    public override BoundingBox ClippingBox
    {
      get
      {
        var bb = base.ClippingBox;
        bb.Union(_boundingBox);
        return bb;
      }
    }

    public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
    {
    }

    /// <summary>
    /// After this call ComponentGuid returns the GUID of a freshly constructed Component_ModelView
    /// rather than the value this class was created with.
    /// </summary>
    public void SetNewGuid()
    {
      _guid = (new Component_ModelView()).ComponentGuid;
    }

    public override Guid ComponentGuid => _guid;

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override Bitmap Icon => Properties.Resources.ModelViewer;

    #region serialization

    /// <summary>
    /// The gradient index is restored only when the key exists, so definitions saved without it
    /// keep the menu's default index; the base reader then restores everything else.
    /// </summary>
    public override bool Read(GH_IO.Serialization.GH_IReader reader)
    {
      if (reader.ItemExists("GradientIndex"))
      {
        _colorGradientMenu.gradientIndex = reader.GetInt32("GradientIndex");
      }

      return base.Read(reader);
    }

    /// <summary>
    /// Base data is written first and its result is returned unchanged; the gradient index goes
    /// into the same writer under the key Read looks for, so both key strings must stay identical.
    /// </summary>
    public override bool Write(GH_IO.Serialization.GH_IWriter writer)
    {
      var baseResult = base.Write(writer);

      writer.SetInt32("GradientIndex", _colorGradientMenu.gradientIndex);

      return baseResult;
    }

    #endregion

    /// <summary>
    /// Inputs are addressed by position throughout: 0 model, 1 projection vector or plane, 2 result
    /// factors, 3 result-case offset, 4 colours, 5 ids or Breps. The Optional flags below and every
    /// da.GetData index in SolveInstance depend on this registration order.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Model", "Model", "Model to be viewed", GH_ParamAccess.item);
      // Accepts either a plane or a vector; SolveInstance decides which by trying the plane
      // conversion first.
      pManager.AddGenericParameter("Displacement Direction", "DispDir",
          "Input a vector for specifying the direction of the displacement component to be displayed. " +
          "Alternatively supply a plane to project the displacements on it. " +
          "By default the resultant displacements are shown.", GH_ParamAccess.item);
      Params.Input[1].Optional = true;
      // Defaults to a single factor of 1.0 from _defaultResFactorPlug.
      pManager.AddNumberParameter("Result-Factors", "R-Factors",
          "List of factors for scaling results of one or several result-cases.\n" +
          "In case this is a list each factor is applied to the corresponding load-case. " +
          "Select ---all--- in drop down list for load-cases to superimpose them.",
          GH_ParamAccess.list, _defaultResFactorPlug);
      Params.Input[2].Optional = true;
      // Defaults to -1; BeforeSolveInstance and ExpandValueLists both attach value lists to this
      // input through its index 3.
      pManager.AddIntegerParameter("Result-Case", "ResCase",
          "This number is added to the visible result-case index \n" +
          "selected at the result-case drop-down-list of the \n" +
          "ModelView-component. Setting the drop-down-list to '--all--' and RCIndex \n" +
          "to 0 results in the first result-case to be visible. Add a 'ValueList'-component " +
          "for easy selection or use 'Expand ValueLists' from the component's context menu.",
           GH_ParamAccess.item, _defaultVisibleRcInputPlug);
      Params.Input[3].Optional = true;
      // When this list delivers data it overrides the colour gradient menu in SolveInstance.
      pManager.AddColourParameter("Colors", "Colors",
          "This list of colors is used for rendering colored meshes. \n" +
          "The first color is used for values below the currently visible range. \n" +
          "The last color is used for values above the currently visible range. \n" +
          "All other colors are evenly distributed in the visible range. \n" +
          "The minimum number of colors to be supplied is four.",
          GH_ParamAccess.list);
      Params.Input[4].Optional = true;
      // Strings are collected as element ids and Breps as an inside-Brep selection; any other item
      // type makes SolveInstance warn and stop.
      pManager.AddGenericParameter("Element identifiers/Breps", "Ids|Breps",
          "List of identifiers of elements which shall be displayed and/or Breps " +
          "which define visibility via the element nodes inside them. " +
          "By default all elements are displayed. " +
          "In case identifiers and Breps are given only those elements are visible " +
          "which fulfill both criteria.", GH_ParamAccess.list);
      Params.Input[5].Optional = true;
    }

    /// <summary>
    /// Outputs by index: 0 receives a model built from the displayed shells, 1 deformed meshes, 2
    /// deformed axes, 3 a model built from the displayed beams. SolveInstance fills 1 and 2 only
    /// when element display is on.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model");
      pManager.Register_MeshParam("Deformed mesh", "defMesh", "Mesh of deformed structure");
      pManager.Register_CurveParam("Deformed axes", "defAxes",
          "Axes of deformed structure (if enabled - see 'Elements' check-box)");
      pManager.RegisterParam(new Param_Model(), "Deformed model", "defModel",
          "deformed Model with nodal displacements as displayed");
    }

    /// <summary>
    /// Empties the result-case drop-down; the next SolveInstance refills it from the model's load
    /// cases.
    /// </summary>
    protected override void OnComponentReset(GH_ExtendableComponentAttributes attr)
    {
      _loadDrop.Clear();
    }

    /// <summary>
    /// Adds the value-list expansion entry and the colour gradient submenu after the base menu
    /// items.
    /// </summary>
    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);

      Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);

      _colorGradientMenu.AppendColorGradientMenu(menu);
    }

    /// <summary>
    /// Builds the display-scale, render-settings, tags and cross-section colour menus plus a
    /// result-case menu, creates every widget, wires its ValueChanged handler and seeds its start
    /// state from _preferences. The widgets are kept in fields because OnComponentLoaded reads them
    /// all back on each solve.
    /// </summary>
    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      var fieldScalingHelp =
          "\nDouble-click on the knob to set the value range.";

      MenuPanel displayScalePanel = new MenuPanel(0, "panel_display_scale")
      {
        Name = "Scales the display of structure symbols or results.",
        Header = "Scale here the display of structure symbols or results."
      };
      GH_ExtendableMenu displayScaleMenu = new GH_ExtendableMenu(0, "menu_display_scale")
      {
        Name = "Display Scales",
        Header = "Widgets to control the display of model properties."
      };
      displayScaleMenu.AddControl(displayScalePanel);
      attr.AddMenu(displayScaleMenu);

      MenuPanel renderSettingsPanel = new MenuPanel(0, "panel_rendersettings")
      {
        Name = "Sets properties of results renderings.",
        Header = "Set here the properties for rendering results."
      };
      GH_ExtendableMenu renderSettingsMenu = new GH_ExtendableMenu(1, "menu_rendersettings")
      {
        Name = "Render Settings",
        Header = "Widgets to control the rendering of results."
      };
      renderSettingsMenu.AddControl(renderSettingsPanel);
      attr.AddMenu(renderSettingsMenu);

      MenuPanel structurePanel = new MenuPanel(0, "panel_structuretags")
      {
        Name = "Enables/Disables structure tags.",
        Header = "Set here the display of structure tags."
      };
      GH_ExtendableMenu structureTagsMenu = new GH_ExtendableMenu(2, "menu_structuretags")
      {
        Name = "Tags",
        Header = "Set here the display of structure tags.",
      };
      structureTagsMenu.AddControl(structurePanel);
      attr.AddMenu(structureTagsMenu);

      MenuPanel colorPanel = new MenuPanel(0, "panel_structurecolor")
      {
        Name = "Enables/Disables cross section colors.",
        Header = "Set here the display of cross section colors."
      };
      GH_ExtendableMenu structureColorMenu = new GH_ExtendableMenu(4, "menu_structurecolor")
      {
        Name = "Cross Section Color",
        Header = "Set here the display of cross section colors."
      };
      structureColorMenu.AddControl(colorPanel);
      attr.AddMenu(structureColorMenu);

      #region deformation
      // The check box starts from the stored preference; SetPreviewOptions applies the slider's
      // scale only while this check is active.
      _displacementCheck = new MenuCheckBox(2, "check_deform", "Deformation");
      _displacementCheck.ValueChanged += _dispCheck__valueChanged;
      _displacementCheck.Name = "Deformation";
      _displacementCheck.Active = _preferences.DisplayDisplacements;
      _displacementCheck.Header = "Activates/deactivates the display of deformed state";

      // The deformation slider spans 0 to twice the default of 50, that is 0 to 100, and starts at
      // 50.
      _displacementSlider = new MenuSlider(3, "slider_deformscale", 0.0, _defaultResFactorSlider * 2.0, _defaultResFactorSlider, 2);
      _displacementSlider.ValueChanged += _dispSlider__valueChanged;
      _displacementSlider.Header = "Scales the deformation. '1' corresponds to the real displacements." +
          fieldScalingHelp;
      #endregion

      #region reactions
      var reactionHelp =
        "Green arrows stand for forces in the direction of the arrow. Purple arrows for moments about the arrow axis.";

      _reactCheck = new MenuCheckBox(5, "check_react", "Reactions");
      _reactCheck.ValueChanged += _reactCheck__valueChanged;
      _reactCheck.Active = _preferences.DisplayReactions;
      _reactCheck.Header = "Activates/deactivates the display of reaction forces and moments at supports.\n" + reactionHelp;

      // The range is 0 to five times the stored reaction scale, starting at that scale; with a
      // stored scale of 1 the slider spans 0 to 5. The load, support, local-axes and joint sliders
      // below follow the same pattern.
      _reactSlider = new MenuSlider(6, "slider_reactscale", 0.0, _preferences.ScalingFactorReactions * 5.0,
          _preferences.ScalingFactorReactions, 2);
      _reactSlider.ValueChanged += _reactSlider__valueChanged;
      _reactSlider.Header = "Scales the symbols for reaction forces/moments at supports.\n" + reactionHelp + fieldScalingHelp;


      #endregion

      #region loads
      _loadCheck = new MenuCheckBox(8, "check_loads", "Loads");
      _loadCheck.ValueChanged += _loadCheck__valueChanged;
      _loadCheck.Active = _preferences.DisplayLoads;
      _loadCheck.Header = "Activates/deactivates the display of loads";

      _loadSlider = new MenuSlider(9, "slider_loads", 0.0, _preferences.ScalingFactorLoads * 5.0, _preferences.ScalingFactorLoads, 2);
      _loadSlider.ValueChanged += _loadSlider__valueChanged;
      _loadSlider.Header = "Scales load symbols." + fieldScalingHelp;
      #endregion

      #region supports
      var supportsHelp = "Purple circles stand for fixed rotations, green arrows for fixed translations";
      _suppCheck = new MenuCheckBox(11, "check_supports", "Supports");
      _suppCheck.ValueChanged += _suppCheck__valueChanged;
      _suppCheck.Active = _preferences.DisplaySupports;
      _suppCheck.Header = "Activates/deactivates the display of support conditions.\n" + supportsHelp;

      _suppSlider = new MenuSlider(12, "slider_supports", 0.0, _preferences.ScalingFactorSupports * 5.0,
          _preferences.ScalingFactorSupports, 2);
      _suppSlider.ValueChanged += _suppSlider__valueChanged;
      _suppSlider.Header = "Scales support condition symbols." + fieldScalingHelp;
      #endregion

      #region local axes
      var localAxHelp = "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.";
      _displayLocalAxesCheck = new MenuCheckBox(14, "check_localaxes", "Local axes");
      _displayLocalAxesCheck.ValueChanged += _displayLocalAxesCheck__valueChanged;
      _displayLocalAxesCheck.Active = _preferences.DisplayLocalAxes;
      _displayLocalAxesCheck.Header = "Activates/deactivates the display of local element coordinate systems.\n" + localAxHelp;

      _axesSlider = new MenuSlider(15, "slider_localaxes", 0.0, _preferences.ScalingFactorLocalAxes * 5.0,
          _preferences.ScalingFactorLocalAxes, 2);
      _axesSlider.ValueChanged += _axesSlider__valueChanged;
      _axesSlider.Header = "Scales the local element coordinate system symbols.\n" + localAxHelp + fieldScalingHelp;
      #endregion

      #region joints
      var jointsHelp = "Pink circles stand for released rotations, light yellow arrows for released translations";
      _displayJointsCheck = new MenuCheckBox(17, "check_joints", "Joints");
      _displayJointsCheck.ValueChanged += _displayJointsCheck__valueChanged;
      _displayJointsCheck.Active = _preferences.DisplayJoints;
      _displayJointsCheck.Header = "Activates/deactivates the display of joint symbols.\n" + jointsHelp;

      _jointsSlider = new MenuSlider(18, "slider_joints", 0.0, _preferences.ScalingFactorJoints * 5.0,
          _preferences.ScalingFactorJoints, 2);
      _jointsSlider.ValueChanged += _jointsSlider__valueChanged;
      _jointsSlider.Header = "Scales the joint symbols.\n" + jointsHelp + fieldScalingHelp;
      #endregion

      displayScalePanel.AddControl(_displacementCheck);
      displayScalePanel.AddControl(_displacementSlider);
      displayScalePanel.AddControl(_reactCheck);
      displayScalePanel.AddControl(_reactSlider);
      displayScalePanel.AddControl(_loadCheck);
      displayScalePanel.AddControl(_loadSlider);
      displayScalePanel.AddControl(_suppCheck);
      displayScalePanel.AddControl(_suppSlider);
      displayScalePanel.AddControl(_displayLocalAxesCheck);
      displayScalePanel.AddControl(_axesSlider);
      displayScalePanel.AddControl(_displayJointsCheck);
      displayScalePanel.AddControl(_jointsSlider);

      // The unit objects supply the unit labels shown in the widget texts below.
      var convFactory = UnitsConversionFactory.Conv();
      var metric = convFactory.m();
      var kN = convFactory.kN();
      var kg = convFactory.kg();

      #region element properties
      var segLengthHelp =
          "Reduce this value to make the deformed shape of beams appear smoother. " +
          "'0' means no segmentation.";
      MenuStaticText segLabel = new MenuStaticText { Text = "Length/Segment " + metric.unitB, Header = "Controls the length " + metric.unitB + " of segments of deformed beams.\n" + segLengthHelp };
      // The segment-length slider spans 0.05 to 5 times the stored maximum evaluation distance,
      // starting at it; with 0.5 the range is 0.025 to 2.5. Unlike the other scale sliders, its
      // lower bound is above zero.
      _secLSlider = new MenuSlider(2, "slider_segmentscale", _preferences.MaxEvaluationPointsDistance * 0.05,
          _preferences.MaxEvaluationPointsDistance * 5.0, _preferences.MaxEvaluationPointsDistance, 2);
      _secLSlider.ValueChanged += _secLSlider__valueChanged;
      _secLSlider.Header = "Scales the length " + metric.unitB + " of segments of deformed beams.\n" +
          segLengthHelp + fieldScalingHelp;

      MenuStaticText resUpperThrashLabel = new MenuStaticText { Text = "Upper Result Threshold", Header = "Controls the upper numerical range of displayed results.\n" };
      // Both threshold sliders span 0 to 100, the upper starting at 100 and the lower at 0, so in
      // percent mode they start out covering the whole value range.
      _resUpperThrashSlider = new MenuSlider(4, "slider_resupper", 0.0, 100.0, 100.0, 2);
      _resUpperThrashSlider.ValueChanged += _resUpperThrashSlider__valueChanged;
      _resUpperThrashSlider.Header = "Scales the numerical range of displayed results.\n" + fieldScalingHelp;

      MenuStaticText resLowerThrashLabel = new MenuStaticText { Text = "Lower Result Threshold", Header = "Controls the lower numerical range of displayed results.\n" };
      _resLowerThrashSlider = new MenuSlider(6, "slider_reslower", 0.0, 100.0, 0.0, 2);
      _resLowerThrashSlider.ValueChanged += _resLowerThrashSlider__valueChanged;
      _resLowerThrashSlider.Header = "Scales the numerical range of displayed results.\n" + fieldScalingHelp;

      MenuStaticText thrashInterprLabel = new MenuStaticText { Text = "Result Thresholds as", Header = "Controls whether result thresholds shall be absolute values or percentages of value range.\n" + segLengthHelp };
      // Exactly one of percent or absolute is active, since MinActive and MaxActive are both 1.
      // Percent is made active below, and pattern element 0 later becomes
      // ResultsRange.AsPercentage.
      _thrashGrp = new MenuRadioButtonGroup(10, "radiogrp_thrash")
      {
        Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
      };
      _thrashGrp.ValueChanged += _thrashGrp__valueChanged;
      _thrashGrp.MaxActive = 1;
      _thrashGrp.MinActive = 1;
      _resThrashPercent = new MenuRadioButton(0, "radio_thrashperc", "% of range",
                MenuRadioButton.Alignment.Horizontal)
      { Header = "Sets interpretation of results thresholds" };
      _resThrashAbsolute = new MenuRadioButton(1, "radio_thrashabs", "absolute value",
                MenuRadioButton.Alignment.Horizontal)
      { Header = "Sets interpretation of results thresholds" };
      _thrashGrp.AddButton(_resThrashPercent);
      _thrashGrp.AddButton(_resThrashAbsolute);
      _thrashGrp.SetActive(0);

      renderSettingsPanel.AddControl(segLabel);
      renderSettingsPanel.AddControl(_secLSlider);
      renderSettingsPanel.AddControl(resUpperThrashLabel);
      renderSettingsPanel.AddControl(_resUpperThrashSlider);
      renderSettingsPanel.AddControl(resLowerThrashLabel);
      renderSettingsPanel.AddControl(_resLowerThrashSlider);
      renderSettingsPanel.AddControl(thrashInterprLabel);
      renderSettingsPanel.AddControl(_thrashGrp);
      #endregion

      #region structure display settings
      var nodeTagHelp = "Nodes are numbered consecutively starting from '0'.";
      _nodeTagCheck = new MenuCheckBox(2, "check_nodetag", "Node tags");
      _nodeTagCheck.ValueChanged += _nodeTagCheck__valueChanged;
      _nodeTagCheck.Active = _preferences.DisplayNodeTags;
      _nodeTagCheck.Header = "Enables/disables the display of node numbers.\n" + nodeTagHelp;

      var elemTagHelp = "Elements are numbered consecutively starting from '0'. Meshes count as one element.";
      _elemTagCheck = new MenuCheckBox(4, "check_elemtag", "Element tags");
      _elemTagCheck.ValueChanged += _elemTagCheck__valueChanged;
      _elemTagCheck.Active = _preferences.DisplayElementsTags;
      _elemTagCheck.Header = "Enables/disables the display of element numbers.\n" + elemTagHelp;

      var elemIDHelp =
          "Elements can be given non-unique names on creation. These can be used for reference single elements "
          + "and element sets.\nRegular expressions as references (they start with '&' and correspond to Perl syntax) "
          + "can be used to construct sets.";
      _elemIDCheck = new MenuCheckBox(6, "check_elemid", "Element Ids");
      _elemIDCheck.ValueChanged += _elemIDCheck__valueChanged;
      _elemIDCheck.Active = _preferences.DisplayElementsIDs;
      _elemIDCheck.Header = "Enables/disables the display of element numbers.\n" + elemIDHelp;

      // This check also gates outputs 1 and 2 and the shell-mesh merge in SolveInstance, not only
      // a display flag.
      const string displElementsHelp = "Enables/disables the output/display of deformed element axes at the 'def.Curves' output-plug.";
      _elementAxesCheck = new MenuCheckBox(16, "check_elems", "Elements");
      _elementAxesCheck.ValueChanged += _ElementAxesCheck__valueChanged;
      _elementAxesCheck.Active = _preferences.DisplayElements;
      _elementAxesCheck.Header = displElementsHelp;

      const string csNamesHelp = "Enables/disables the display of cross section names.";
      _csTypeCheck = new MenuCheckBox(8, "check_cs_type", "CroSec names");
      _csTypeCheck.ValueChanged += _CSTypeCheck__valueChanged;
      _csTypeCheck.Active = _preferences.DisplayCrossSectionsNames;
      _csTypeCheck.Header = csNamesHelp;

      const string matNamesHelp = "Enables/disables the display of material names.";
      _matTypeCheck = new MenuCheckBox(10, "check_mat_type", "Material names");
      _matTypeCheck.ValueChanged += _MatTypeCheck__valueChanged;
      _matTypeCheck.Active = _preferences.DisplayMaterialsNames;
      _matTypeCheck.Header = matNamesHelp;

      const string eccentricitiesHelp = "Enables/disables the display of eccentricity symbols.";
      _eccentricitiesCheck = new MenuCheckBox(12, "check_eccent", "Eccentricities");
      _eccentricitiesCheck.ValueChanged += EccentricitiesCheckValueChanged;
      _eccentricitiesCheck.Active = _preferences.DisplayEccentricities;
      _eccentricitiesCheck.Header = eccentricitiesHelp;

      var loadsHelp = "Enables/disables the numerical display of load magnitudes " + kN.unitB + " and point masses " +
              kg.unitB + ".";
      _loadNumbersCheck = new MenuCheckBox(14, "check_load", "Load values");
      _loadNumbersCheck.ValueChanged += _LoadNumbersCheck__valueChanged;
      _loadNumbersCheck.Active = _preferences.DisplayLoadsValues;
      _loadNumbersCheck.Header = loadsHelp;

      var niiHelp =
        "Enables/disables the numerical display of NII " + kN.unitB
        + " which is the normal force used to calculate ThII effects.";
      _niiNumbersCheck = new MenuCheckBox(18, "check_nii", "NII");
      _niiNumbersCheck.ValueChanged += _NIINumbersCheck__valueChanged;
      _niiNumbersCheck.Active = _preferences.DisplayNIIValues;
      _niiNumbersCheck.Header = niiHelp;

      structurePanel.AddControl(_nodeTagCheck);
      structurePanel.AddControl(_elemTagCheck);
      structurePanel.AddControl(_elemIDCheck);
      structurePanel.AddControl(_csTypeCheck);
      structurePanel.AddControl(_matTypeCheck);
      structurePanel.AddControl(_eccentricitiesCheck);
      structurePanel.AddControl(_loadNumbersCheck);
      structurePanel.AddControl(_elementAxesCheck);
      structurePanel.AddControl(_niiNumbersCheck);

      #endregion

      #region color settings
      _colorGrp = new MenuRadioButtonGroup(2, "radiogrp_color")
      {
        Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
      };
      _colorGrp.ValueChanged += _colorGrp__valueChanged;
      _colorGrp.MaxActive = 1;
      // MinActive of 0 allows no colour button to be selected, which maps to
      // StructureColorType.none.
      _colorGrp.MinActive = 0;
      // Button positions 0, 1 and 2 are what OnComponentLoaded maps to element, cross-section and
      // material colouring.
      var radioColorElems = new MenuRadioButton(0, "radio_elem_color", "Elements",
                MenuRadioButton.Alignment.Horizontal)
      {
        Name = "Elements"
      };
      var radioColorSecs = new MenuRadioButton(1, "radio_croseccolor", "Cross sections",
                MenuRadioButton.Alignment.Horizontal)
      {
        Name = "Cross sections"
      };
      var radioColorMats = new MenuRadioButton(2, "radio_materialcolor", "Materials",
                MenuRadioButton.Alignment.Horizontal)
      {
        Name = "Materials"
      };
      _colorGrp.AddButton(radioColorElems);
      _colorGrp.AddButton(radioColorSecs);
      _colorGrp.AddButton(radioColorMats);
      colorPanel.AddControl(_colorGrp);
      #endregion

      #region result cases
      var resultCaseNotes =
          "'All' means that all present result-cases are superimposed.\n" +
          "'empty' means there are no model-cases defined.\n" +
          "Result-factors for SuperPosition can be set via the 'ResFactor'-input-plug.";
      MenuPanel loadPanel = new MenuPanel(0, "panel_load") { Header = "Set here the load case for display.\n" + resultCaseNotes };
      GH_ExtendableMenu loadMenu = new GH_ExtendableMenu(3, "menu_load")
      {
        Name = "Result-Case",
        Header = "Set here the result-case for display.\n" + resultCaseNotes
      };

      loadMenu.AddControl(loadPanel);
      attr.AddMenu(loadMenu);

      // The drop-down starts empty; UpdateDropDownMenu fills it during each solve, with item 0 as
      // --all-- followed by one item per load case.
      _loadDrop = new MenuDropDown(1, "dropdown_loads", "loads")
      {
        VisibleItemCount = 10
      };
      _loadDrop.ValueChanged += _loadDrop__valueChanged;
      _loadDrop.Header = "Set here the result-case for display.\n" + resultCaseNotes;

      loadPanel.AddControl(_loadDrop);
      #endregion

    }

    /// <summary>
    /// Copies every widget state into _preferences, so the preferences match the menu whatever path
    /// changed the widgets; SolveInstance calls this first for the same reason.
    /// base.OnComponentLoaded runs before the copy.
    /// </summary>
    protected override void OnComponentLoaded()
    {
      var conv = UnitsConversionFactory.Conv().m();

      base.OnComponentLoaded();

      // update visibility properties
      _preferences.DisplayNodeTags = _nodeTagCheck.Active;
      _preferences.DisplayElementsTags = _elemTagCheck.Active;
      _preferences.DisplayElementsIDs = _elemIDCheck.Active;

      _preferences.DisplayCrossSectionsNames = _csTypeCheck.Active;
      _preferences.DisplayMaterialsNames = _matTypeCheck.Active;
      _preferences.DisplayEccentricities = _eccentricitiesCheck.Active;
      _preferences.DisplayLoadsValues = _loadNumbersCheck.Active;
      _preferences.DisplayNIIValues = _niiNumbersCheck.Active;

      _preferences.DisplayElements = _elementAxesCheck.Active;

      // update display properties
      _preferences.ScalingFactorDisplacements = _displacementSlider.Value;
      _preferences.DisplayDisplacements = _displacementCheck.Active;

      _preferences.DisplayReactions = _reactCheck.Active;

      _preferences.DisplayLocalAxes = _displayLocalAxesCheck.Active;

      _preferences.DisplayJoints = _displayJointsCheck.Active;

      // The segment slider value is passed through the metre converter's toBase before being
      // stored.
      _preferences.MaxEvaluationPointsDistance = conv.toBase(_secLSlider.Value);

      _preferences.ScalingFactorLoads = _loadSlider.Value;

      _preferences.ScalingFactorReactions = _reactSlider.Value;

      _preferences.DisplayLoads = _loadCheck.Active;

      _preferences.ScalingFactorSupports = _suppSlider.Value;
      _preferences.DisplaySupports = _suppCheck.Active;

      // update results render settings
      _preferences.ResultsRange.AsPercentage = _thrashGrp.GetPattern()[0];
      _preferences.ResultsRange.UpperLimit = _resUpperThrashSlider.Value;
      _preferences.ResultsRange.LowerLimit = _resLowerThrashSlider.Value;

      _preferences.ScalingFactorLocalAxes = _axesSlider.Value;
      _preferences.ScalingFactorJoints = _jointsSlider.Value;

      // The first selected button wins, checked in the order element, cross section, material.
      // With no button selected, which MinActive 0 allows, the colour type falls back to none.
      if (_colorGrp.GetPattern()[0])
      {
        /* pref1 is selected */
        _preferences.StructureColorType = StructureColorType.elem;
      }
      else if (_colorGrp.GetPattern()[1])
      {
        /* pref2 is selected */
        _preferences.StructureColorType = StructureColorType.croSec;
      }
      else if (_colorGrp.GetPattern()[2])
      {
        /* pref3 is selected */
        _preferences.StructureColorType = StructureColorType.material;
      }
      else
        _preferences.StructureColorType = StructureColorType.none;
    }

    /// <summary>
    /// Pushes the result-case names stored by the previous solve into value lists wired to input 3.
    /// UpdateDropDownMenu refreshes those names only inside SolveInstance, so the lists reflect the
    /// model seen on the last run.
    /// </summary>
    protected override void BeforeSolveInstance()
    {
      ValueListUtils.updateValueLists(this, 3, _resultCaseOptions, null, GH_ValueListMode.DropDown);
    }

    /// <summary>
    /// Shared tail of the widget handlers: it expires this component's solution so the changed
    /// preferences are applied on the next solve.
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
      // Resynchronises _preferences from the widgets before anything reads them; SetPreviewOptions
      // and the DisplayElements checks below depend on it.
      OnComponentLoaded();

      #region take inputs
      GH_Model mdl_gh = null;
      // Without a model the solve ends here and all outputs stay unset.
      da.GetData(0, ref mdl_gh);
      if (mdl_gh == null)
        return;

      var model = mdl_gh.Value;
      // From here on, all changes go to the object returned by Clone rather than to the one held
      // by the input goo.
      model = model.Clone();
      model.fe2model();

      IGH_Goo arg = null;
      da.GetData(1, ref arg);

      // clear old viewer settings and assign the default ones
      model.dp = (ModelDisplay)model.dp.Clone();

      // This must run after the display clone above and before displayprop is taken below:
      // SetPreviewOptions replaces model.dp with a preview-disabled version and then writes the
      // scales into its basic part.
      SetPreviewOptions(model);

      // clear old display properties and assign the default display properties
      BasicDisplay displayprop = (BasicDisplay)model.dp.basic.Clone();
      // Reassigning the cloned basic display ties displayprop to this model, so edits through
      // displayprop below land in model.dp.basic.
      model.dp.basic = displayprop;

      // project displacements?
      Plane3 planeProjector = new Plane3();
      Vector3 vectorProjector = new Vector3();
      // Conversion order matters: a plane is tried first, then a vector. Anything else, including
      // no input, yields the plain Vector3Projector, which the input description calls resultant
      // displacements.
      if (GHUtils.convert(arg, ref planeProjector))
      {
        displayprop.dispProjector = new Vector3ProjectorOnPlane3(planeProjector);
      }
      else if (GHUtils.convert(arg, ref vectorProjector))
      {
        displayprop.dispProjector = new Vector3ProjectorOnVector3(vectorProjector);
      }
      else
        displayprop.dispProjector = new Vector3Projector();

      // visible result case index input plug
      int idxVisibleLc = 0;
      // If input 3 yields nothing the offset stays 0; together with the drop-down value it selects
      // the visible result case in SetDisplayLoadCase.
      da.GetData(3, ref idxVisibleLc);
      int lcOption = _loadDrop.Value;

      // color range assignment
      displayprop.plotColors = new List<Color>();
      List<Color> cols = new List<Color>();

      if (da.GetDataList<Color>(4, cols))
      {
        foreach (var c in cols)
        {
          displayprop.plotColors.Add(c);
        }
      }
      else if (this._colorGradientMenu.isSet)
      {
        displayprop.plotColors = this._colorGradientMenu.PlotColors();
      }
      // Cleared on every solve, so the id filter holds only ids gathered from this run's input.
      displayprop.visible_elem_ids.Clear();

      // visibility of beams
      var arg_elem_ids_breps = new List<IGH_Goo>();
      if (da.GetDataList(5, arg_elem_ids_breps))
      {
        List<Brep> breps = new List<Brep>();
        string elemId = string.Empty;
        Brep brep = null;
        // Each item is tried as a string id first and then as a Brep. Null items are skipped, and
        // an item that is neither ends the solve with a warning and no outputs set.
        foreach (IGH_Goo gel in arg_elem_ids_breps)
        {
          if (null == gel)
          {
            continue;
          }
          else if (GHUtils.convert(gel, ref elemId))
          {
            // Ids are stripped of invisible characters and skipped if nothing remains, so
            // whitespace-only entries add no id filter.
            elemId = StringUtil.RemoveInvisibleChars(elemId);
            if (!string.IsNullOrEmpty(elemId))
              displayprop.visible_elem_ids.Add(elemId);
            continue;
          }
          else if (GHUtils.convert(gel, ref brep))
          {
            breps.Add(brep);
            continue;
          }
          else
          {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                $"ModelView {da.Iteration}: Input plug 'Ids|Breps': could not convert values to strings or breps.");
            return;
          }
        }

        // Geometry selections are replaced only when input 5 delivers data; with ids but no Breps
        // the new list stays empty.
        List<IGeometrySelection> geoSelections = new List<IGeometrySelection>();
        model.dp.basic.GeometrySelections = geoSelections;

        if (breps.Count > 0)
          geoSelections.Add(new Quadaria.GHopper.Geometry.InsideBrep(breps, model));
      }
      // Passes the drop-down index, 0 for --all-- and n for the n-th load case, together with the
      // input offset.
      model.dp.SetDisplayLoadCase(model, lcOption, idxVisibleLc);

      // result factors
      List<double> resultFactors = new List<double>();
      if (!da.GetDataList(2, resultFactors))
      {
        resultFactors.Add(_defaultResFactorPlug);
      }

      // fill vector with default factors if there are more load cases than user supplied factors
      Quadaria.Utilities.Utils.blowUp(resultFactors, model.lcCombinationCollection.NumberOfLoadCases);
      // Rebuilds the drop-down from this model's load case ids, keeping the previous selection
      // when it is still in range.
      UpdateDropDownMenu(model.lcCombinationCollection.LoadCaseIds.ToList());

      #endregion

      // check if there is a loadcase which is not visible
      try { model.dp.setVisibility(model); }
      catch (ModelException mex)
      {
        // A ModelException from setVisibility becomes a warning and stops the solve before any
        // output is set.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, mex.Message);
        return;
      }

      #region calculate deformed structure
      // The FE model is built only if the clone has none yet.
      if (null == model.febmodel)
        model.buildFEModel(true);

      List<PolyLine3> defAxesMeshes = new List<PolyLine3>();
      List<IMesh> defShellMeshes = new List<IMesh>();

      // collect deformed geometry
      Model displBeams, displShells;

      var iniConfig = IniConfigData.IniConfig;
      // Fills the two lists with deformed beam polylines and shell meshes, and returns the models
      // that outputs 0 and 3 wrap.
      ModelResult.CollectDeformedGeometry(
          model, defAxesMeshes, defShellMeshes, out displBeams, out displShells);

      // cross section specific colour in case of shells stitched to beams
      if (_preferences.DisplayElements && iniConfig["weld_shell_meshes_for_output"].Like(true)
          && defShellMeshes.Count > 0)
      {
        var defShellMeshesColor = new List<IMesh>();
        defShellMeshesColor.Add(new Mesh3(defShellMeshes, iniConfig.Color("shell_cross_section")));
        defShellMeshes = defShellMeshesColor;
      }

      // Output 0 carries this model with preview enabled, whereas SetPreviewOptions switched the
      // clone's own display to a preview-disabled copy.
      GH_Model defModel = new GH_Model(displShells) { previewEnabled = true };

      // calculate transformed bounding box in order to keep display centered
      var mershes = ToGH.Values(defShellMeshes);
      var polylines = ToGH.Values(defAxesMeshes);
      // Stored for ClippingBox, so the viewport includes the deformed meshes and axes.
      _boundingBox = GHUtils.GetBoundingBox( defModel, mershes, polylines);

      #endregion
      #region set outputs
      da.SetData(0, defModel);
      da.SetData(3, new GH_Model(displBeams));

      // With element display off, the meshes and axes outputs are left unset.
      if (!_preferences.DisplayElements)
        return;

      da.SetDataList(1, ToGH.Values(defShellMeshes));
      da.SetDataList(2, ToGH.Values(defAxesMeshes));
      #endregion
    }

    #region methods

    /// <summary>
    /// Writes _preferences into the model's display settings after switching them to a
    /// preview-disabled copy. Arrow-like symbols scale with a base length of one tenth of the
    /// model's characteristic length: for length 20 the base is 2, so ForceScale is 2 and a load
    /// factor of 1.5 gives LoadScale 3. Supports, local axes and joints take their factors without
    /// the base length.
    /// </summary>
    private void SetPreviewOptions(Model model)
    {
      model.dp = model.dp.PreviewDisabled();

      BasicDisplay displayprop = model.dp.basic;

      double arrowBaseLen = model.characteristicLength() / 10.0;
      displayprop.ForceScale = arrowBaseLen;
      displayprop.LoadScale = _preferences.ScalingFactorLoads * arrowBaseLen;
      displayprop.ReactionScale = _preferences.ScalingFactorReactions * arrowBaseLen;
      displayprop.SupportsScale = _preferences.ScalingFactorSupports;
      displayprop.LocalAxesScale = _preferences.ScalingFactorLocalAxes;
      displayprop.JointScale = _preferences.ScalingFactorJoints;

      displayprop.DisplayLoadsValues = _preferences.DisplayLoadsValues;
      // Reaction tags are switched on only when reactions are enabled and forces are ready;
      // otherwise the flag keeps whatever value the display settings already had.
      if (_preferences.DisplayReactions && model.forcesReady())
        displayprop.DrawReactionForcesTag = true;
      displayprop.DisplayEccentricities = _preferences.DisplayEccentricities;
      displayprop.DisplayLocalAxes = _preferences.DisplayLocalAxes;
      displayprop.DisplayElementsIds = _preferences.DisplayElementsIDs;
      displayprop.DisplayElementIndices = _preferences.DisplayElementsTags;
      displayprop.DisplayCrossSectionsNames = _preferences.DisplayCrossSectionsNames;
      displayprop.DisplayMaterialsNames = _preferences.DisplayMaterialsNames;
      displayprop.DisplayNIIValues = _preferences.DisplayNIIValues;
      displayprop.DisplayNodeTags = _preferences.DisplayNodeTags;
      displayprop.DisplayLoads = _preferences.DisplayLoads;
      displayprop.DisplayJoints = _preferences.DisplayJoints;
      displayprop.DisplaySupports = _preferences.DisplaySupports;
      displayprop.maxSectLength = _preferences.MaxEvaluationPointsDistance;
      // A new ResultsRenderLimits is constructed from the shared range on every call.
      displayprop.resRenderRange = new ResultsRenderLimits(_preferences.ResultsRange);
      displayprop.structureColor = _preferences.StructureColorType;
      // A disabled deformation check forces a scale of 0; with the check on and the slider at 50
      // the scale is 50.
      displayprop.DisplacementScale = _preferences.DisplayDisplacements
                      ? _preferences.ScalingFactorDisplacements
                      : 0.0;
      displayprop.DisplayEccentricities = _preferences.DisplayEccentricities;
    }

    /// <summary>
    /// Only expires the solution; the selected colour type is read from the group's pattern in
    /// OnComponentLoaded on the next solve.
    /// </summary>
    private void _colorGrp__valueChanged(object sender, EventArgs e)
    {
      var c = ((MenuRadioButtonGroup)sender).GetPattern();

      ExpireSolution(true);
    }

    /// <summary>
    /// Stores the raw slider value; the next solve's OnComponentLoaded replaces it with the value
    /// converted through toBase.
    /// </summary>
    private void _secLSlider__valueChanged(object sender, EventArgs e)
    {
      _preferences.MaxEvaluationPointsDistance = ((MenuSlider)sender).Value;

      SetModelProps();
    }

    /// <summary>
    /// The selection is read from _loadDrop.Value in SolveInstance, so this handler only triggers a
    /// recompute.
    /// </summary>
    private void _loadDrop__valueChanged(object sender, EventArgs e)
    {
      SetModelProps();
    }

    /// <summary>
    /// Each check-box and slider handler below writes one preference and expires the solution.
    /// OnComponentLoaded recopies the same widget into the same preference at the start of the
    /// solve, so a handler and its sync line must target the same field.
    /// </summary>
    private void _nodeTagCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayNodeTags = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _elemTagCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayElementsTags = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _elemIDCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayElementsIDs = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _CSTypeCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayCrossSectionsNames = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _MatTypeCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayMaterialsNames = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void EccentricitiesCheckValueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayEccentricities = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _LoadNumbersCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayLoadsValues = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _NIINumbersCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayNIIValues = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _ElementAxesCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayElements = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _dispSlider__valueChanged(object sender, EventArgs e)
    {
      _preferences.ScalingFactorDisplacements = ((MenuSlider)sender).Value;

      SetModelProps();
    }

    /// <summary>
    /// Turning this off makes SetPreviewOptions use a displacement scale of 0 instead of the slider
    /// value.
    /// </summary>
    private void _dispCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayDisplacements = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _loadSlider__valueChanged(object sender, EventArgs e)
    {
      _preferences.ScalingFactorLoads = ((MenuSlider)sender).Value;

      SetModelProps();
    }

    private void _loadCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayLoads = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _reactSlider__valueChanged(object sender, EventArgs e)
    {
      _preferences.ScalingFactorReactions = ((MenuSlider)sender).Value;

      SetModelProps();
    }

    /// <summary>
    /// Reaction tags also need the model's forces to be ready; see SetPreviewOptions.
    /// </summary>
    private void _reactCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayReactions = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _suppSlider__valueChanged(object sender, EventArgs e)
    {
      _preferences.ScalingFactorSupports = ((MenuSlider)sender).Value;

      SetModelProps();
    }

    private void _suppCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplaySupports = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _axesSlider__valueChanged(object sender, EventArgs e)
    {
      _preferences.ScalingFactorLocalAxes = ((MenuSlider)sender).Value;

      SetModelProps();
    }

    private void _displayLocalAxesCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayLocalAxes = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    private void _jointsSlider__valueChanged(object sender, EventArgs e)
    {
      _preferences.ScalingFactorJoints = ((MenuSlider)sender).Value;

      SetModelProps();
    }

    private void _displayJointsCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayJoints = ((MenuCheckBox)sender).Active;

      SetModelProps();
    }

    /// <summary>
    /// The limit is stored in whatever interpretation the threshold radio group currently selects.
    /// </summary>
    private void _resUpperThrashSlider__valueChanged(object sender, EventArgs e)
    {
      _preferences.ResultsRange.UpperLimit = ((MenuSlider)sender).Value;

      SetModelProps();
    }

    /// <summary>
    /// Like the upper limit, this value is read as percent or absolute according to the radio
    /// group.
    /// </summary>
    private void _resLowerThrashSlider__valueChanged(object sender, EventArgs e)
    {
      _preferences.ResultsRange.LowerLimit = ((MenuSlider)sender).Value;

      SetModelProps();
    }

    /// <summary>
    /// Sets the interpretation from pattern element 0, then writes the range's current limits back
    /// into both sliders so they show the values ResultsRange holds after the switch.
    /// </summary>
    private void _thrashGrp__valueChanged(object sender, EventArgs e)
    {
      List<bool> c = ((MenuRadioButtonGroup)sender).GetPattern();
      _preferences.ResultsRange.AsPercentage = c[0];

      _resUpperThrashSlider.Value = _preferences.ResultsRange.UpperLimit;
      _resLowerThrashSlider.Value = _preferences.ResultsRange.LowerLimit;

      SetModelProps();
    }

    /// <summary>
    /// Rebuilds the list as --all-- with value 0, followed by each load case numbered from 1. The
    /// old index is restored only if the new list is long enough: with a previous value of 3 and
    /// two load cases there are three items, 3 is not less than 3, and the value left by Clear
    /// stands. The names are kept for BeforeSolveInstance.
    /// </summary>
    private void UpdateDropDownMenu(IReadOnlyList<string> lcs)
    {
      int loadcase = _loadDrop.Value;
      _loadDrop.Clear();
      _loadDrop.AddItem("0", "--all--", false);

      int rcIndex = 1;
      foreach (string loadCaseUid in lcs)
      {
        _loadDrop.AddItem(rcIndex.ToString(), loadCaseUid, false);
        rcIndex++;
      }

      if (_loadDrop.Items.Count > loadcase)
        _loadDrop.Value = loadcase;

      _resultCaseOptions = new List<string>(lcs);
    }

    /// <summary>
    /// Creates value lists for input 3 through ValueListUtils and recomputes so they take effect.
    /// </summary>
    private void ExpandValueLists(object sender, EventArgs e)
    {
      ValueListUtils.ExpandValueList(this, 3,
          GH_ValueListMode.DropDown, null);
      ExpireSolution(true);
    }

    #endregion

    #region fields
    /// <summary>
    /// Short-cut to the GH object responsible for managing color gradients.
    /// </summary>
    private readonly ColorGradientMenu _colorGradientMenu;

    #region prefs
    /// <summary>
    /// A single preferences object shared by Setup for the initial widget states, the handlers,
    /// OnComponentLoaded and SetPreviewOptions.
    /// </summary>
    private readonly Component_ModelViewPreferences _preferences = new Component_ModelViewPreferences();
    #endregion
    #region UI elements

    /// <summary>
    /// Widget fields are assigned in Setup; OnComponentLoaded and SolveInstance dereference them,
    /// so those methods rely on Setup having run.
    /// </summary>
    private MenuCheckBox _displacementCheck;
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

    private MenuSlider _resUpperThrashSlider;
    private MenuSlider _resLowerThrashSlider;
    private MenuRadioButtonGroup _thrashGrp;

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
    /// The result-case selector; its value is 0 for all cases or the 1-based position of a load
    /// case.
    /// </summary>
    private MenuDropDown _loadDrop;
    #endregion

    /// <summary>
    /// Written near the end of each solve that reaches geometry collection, and read by
    /// ClippingBox.
    /// </summary>
    private BoundingBox _boundingBox = BoundingBox.Empty;

    /// <summary>
    /// Load case names from the last UpdateDropDownMenu call, used by BeforeSolveInstance.
    /// </summary>
    private List<string> _resultCaseOptions = new List<string> ();
    #endregion

    #region IObsoleteComponent
    /** ComponentGuid should be a unique identifier for each component.
       * It should NEVER be re-used to designate another component.
       * If any component is removed from the project, its guid should 
       * be registered in the obsolete components with the 
       * corresponding new Guid. Guid's should never be made up by a person.
       * They should be generated with GUID generators. */
    /* This Guid may never be used again */
    private Guid _guid = new Guid("C6C7D0EB-65BC-42E7-AAAE-E92AC37D41BA");
    #endregion

    /// <summary>
    /// Default value of input 2, also used when that input delivers no data.
    /// </summary>
    private static double _defaultResFactorPlug = 1.0;
    /// <summary>
    /// Start value of the deformation slider, whose range is 0 to twice this value.
    /// </summary>
    private static double _defaultResFactorSlider = 50.0;
    /// <summary>
    /// Default value of the result-case offset on input 3.
    /// </summary>
    private static int _defaultVisibleRcInputPlug = -1;
  }
}
