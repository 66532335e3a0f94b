/*
 * Provides a Grasshopper component that takes a model, renders it with its results, and outputs
 * the model, a deformed model, and the deformed meshes and curves. Setup builds four menus of
 * check boxes, sliders, a radio group and a load-case drop-down. Every change handler calls
 * setModelProps, which expires the solution, and most handlers first write the widget's state into
 * displayProperties. SolveInstance starts by copying every widget state into displayProperties
 * again through OnComponentLoaded. It then reads the inputs, clones the incoming model, attaches a
 * clone of the display settings and the chosen load case, and collects geometry for the outputs.
 * The load-case drop-down is read before it is rebuilt from the current model's load-case count.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.Supports;
using Quadaria.Results;
using Quadaria.GHopper;
using Quadaria.GHopper.GUI;
using Quadaria.Models.GUI;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.Models.GUI
{
  /// <summary>
  /// This class (Grasshopper Component) visualizes Quadaria-Models
  /// inclusive there results.
  /// </summary>
  public class Component_ModelView : GH_ExtendableComponent
  {
    // Collection of GUI controls

    private MenuCheckBox _dispCheck;
    /// <summary>
    /// Deformation scale slider. Setup gives it a range of 0 to 100 and a start value of 50, and
    /// its value is stored unchanged as dispScale_sliderSetting.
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
    /// Segment-length slider. It shows lengths in the unit named by the meter converter's unitB,
    /// and OnComponentLoaded converts its value with toBase before storing it in maxSectLength.
    /// </summary>
    private MenuSlider _secLSlider;

    /// <summary>
    /// Result threshold sliders, both ranging from 0 to 100. Whether their values are read as
    /// percentages or as absolute values depends on the state of _thrashGrp.
    /// </summary>
    private MenuSlider _resUpperThrashSlider;
    private MenuSlider _resLowerThrashSlider;
    /// <summary>
    /// Radio group with _resThrashPercent at index 0 and _resThrashAbsolut at index 1. Entry 0 of
    /// its pattern becomes resRenderRange.asPercentage.
    /// </summary>
    private MenuRadioButtonGroup _thrashGrp;
    private MenuRadioButton _resThrashAbsolut;
    private MenuRadioButton _resThrashPercent;

    /// <summary>
    /// Setup sets an initial Active state only for _ElementAxesCheck, which starts true. The other
    /// tag check boxes keep whatever state MenuCheckBox starts with.
    /// </summary>
    private MenuCheckBox _nodeTagCheck;
    private MenuCheckBox _elemTagCheck;
    private MenuCheckBox _elemIDCheck;
    private MenuCheckBox _CSTypeCheck;
    private MenuCheckBox _MatTypeCheck;
    private MenuCheckBox _EccentCheck;
    private MenuCheckBox _LoadNumsCheck;
    private MenuCheckBox _NIINumsCheck;
    private MenuCheckBox _ElementAxesCheck;

    /// <summary>
    /// Load-case drop-down. Item 0 is '---all---' and item i+1 is load case i, so SolveInstance
    /// subtracts one from its value and uses -1 to mean all load cases.
    /// </summary>
    private MenuDropDown _loadDrop;

    /// <summary>
    /// Parameters used to tell how a model and its results are rendered.
    /// </summary>
    public BasicDisplay displayProperties = new BasicDisplay();

    /// <summary>
    /// Passes name, nickname, description, category 'Quadaria' and subcategory 'Results' to the
    /// base component. The widget fields are created later in Setup, not here.
    /// </summary>
    public Component_ModelView()
      : base(
        "Model View (quadaria)",
        "ModelView",
        "Lets you inspect the current state of the model.\n" +
        "Plug it into the data pipeline in front of 'Beam View' or 'Shell View' " +
        "to control the overall model display.",
        "Quadaria",
        "Results")
    {

    }

    #region input_output
    // default values of Inputs
    private static double default_disp_factor_plug = 1.0;
    /// <summary>
    /// Start value of the deformation slider. Setup also sets the slider maximum to twice this
    /// value, giving a range of 0 to 100.
    /// </summary>
    private static double default_disp_factor_slider = 50.0;
    /// <summary>
    /// Default entry of the Ids input. SolveInstance skips any id that is empty after character
    /// filtering, so this default adds nothing to visible_elem_ids.
    /// </summary>
    private static string default_id = "";
    /// <summary>
    /// Default of the LCIndex input. A value of 0 leaves the drop-down's load-case choice
    /// unshifted.
    /// </summary>
    private static int default_visibleLC_inputPlug = 0;

    /// <summary>
    /// Compile the description of input parameters.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {

      // Input indices follow registration order, and SolveInstance reads them by number: 0 Model,
      // 1 LCFactor, 2 LCIndex, 3 Colors, 4 Ids. Reordering these calls breaks those reads and the
      // Params.Input[n] lines below.
      pManager.AddParameter(new Param_Model(), "Model", "Model", "Model to be viewed", GH_ParamAccess.item);
      pManager.AddNumberParameter("Load case factors for linear superposition", "LCFactor", "Factors for scaling deformation of one or several load-cases.\n" +
        "In case this is a list each factor is applied to the corresponding load-case." +
        "Select ---all--- in drop down list for load-cases to superimpose them.", GH_ParamAccess.list, default_disp_factor_plug);
      // Marks the input just registered as optional. The index must match the position of the
      // preceding Add call, so it changes if inputs are inserted above.
      Params.Input[1].Optional = true;                                                                 //Optional-> Input 
      pManager.AddIntegerParameter("Index-increment of visible loadcase", "LCIndex", "This number is added to the visible load-case index \n" +
        "selected at the load-case drop-down-list of the \n" +
        "ModelView-component. Setting the drop-down-list to '--all--' and LCIndex \n" +
        "to 1 results in the first load-case to be visible.", GH_ParamAccess.item, default_visibleLC_inputPlug);
      Params.Input[2].Optional = true;                                                                 //Optional-> Input 
      // Colors has no default value. When nothing is connected, plotColors stays the empty list
      // that SolveInstance creates on each run.
      pManager.AddColourParameter("List of colors for coloring plots", "Colors",
        "This list of colors is used for rendering colored meshes. \n" +
        "The first color is used for values below the currently visible range. \n" +
        "The last color is used for values above the currently visible range. \n" +
        "All other colors are evenly distributed in the visible range. \n" +
        "The minimum number of colors to be supplied is four."
        , GH_ParamAccess.list);                                                                        //List
      Params.Input[3].Optional = true;                                                                 //Optional-> Input 
      pManager.AddTextParameter("Element identifiers", "Ids", "List of identifiers of elements " +
        "which shall be displayed. By default all elements are displayed.",
        GH_ParamAccess.list, default_id);                                                              //List
      Params.Input[4].Optional = true;                                                                 //Optional-> Input 
    }

    /// <summary>
    ///Compile the description of output parameters
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      // SolveInstance writes the outputs by index: 0 is the viewed model clone, 1 the meshes, 2
      // the curves and 3 the deformed model. The registration order must stay in step with those
      // SetData calls.
      pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model");
      pManager.Register_MeshParam("Deformed mesh", "defMesh", "Mesh of deformed structure");
      pManager.Register_CurveParam("Deformed axes", "defAxes", "Axes of deformed structure " +
        "(if enabled - see 'Elements' check-box)");
      pManager.RegisterParam(new Param_Model(), "Deformed model", "defModel", "deformed Model with nodal displacements as displayed");
    }
    #endregion

    /// <summary>
    /// Resets all object of this component
    /// </summary>
    protected override void OnComponentReset(GH_ExtendableComponentAttributes attr)
    {
      // Emptying the drop-down removes the load-case names. The next solve refills them through
      // updateDropDownMenu once a model arrives.
      this._loadDrop.clear();
    }

    /// <summary>
    /// Layout of the Plug-Ins menu
    /// </summary>
    /// <param name="attr"> the attribute the gui objects shall belong toa </param>
    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      // some layout parameters
      int topGap = 13;

      // Vertical step from a row label to its slider. innerElementMargin is the step from a slider
      // down to the next label.
      int generallineDistance = 15; // for sliders
      int elemlineDistance = 15;    // for checkbox etc.
      int innerElementMargin = 14;

      int panelMarginRight = 20;
      int panelMarginLeft = 2;
      int panelMarginTop = 3;
      int bottomGap = 5;
      int btWidth = 103;

      string moreInfoOnKnobs = "\n" + 
        "Double-click on the knob to set the value range.";      

      // MenuPanel for scaling displayed meshes, forces and imagery

      var panel_def = new GH_MenuPanel();
      panel_def.Pivot = new PointF(3, topGap + bottomGap);
      // With the values above, the height is 6*15 + 6*14 + 5 + 3 = 182 pixels, room for six
      // label/slider pairs. The menu adds 5 + 3, giving 190.
      panel_def.Height = 6 * generallineDistance + 6 * innerElementMargin + bottomGap + panelMarginTop;
      panel_def.AdjustWidth = true;
      panel_def.Name = "Scales the display of structure symbols or results.";
      panel_def.Header = "Scale here the display of structure symbols or results.";

      var menu_def = new GH_ExtendableMenu();
      menu_def.Name = "Display Scales";
      menu_def.Height = panel_def.Height + bottomGap + panelMarginTop;
      menu_def.Header = "Widgets to control the display of model properties.";
      menu_def.AddControl(panel_def);
      attr.AddMenu(menu_def);

      // MenuPanel for scaling results

      var panel_res = new GH_MenuPanel();
      panel_res.Pivot = new PointF(3, topGap + bottomGap);
      // The height is 7*15 + 2*14 + 5 + 3 = 141. The panel holds the segment-length row, two
      // threshold rows, a heading and two radio-button rows.
      panel_res.Height = 7 * generallineDistance + 2 * innerElementMargin + bottomGap + panelMarginTop;
      panel_res.AdjustWidth = true;
      panel_res.Name = "Sets properties of results renderings.";
      panel_res.Header = "Set here the properties for rendering results.";

      var menu_res = new GH_ExtendableMenu();
      menu_res.Name = "Render Settings";
      menu_res.Height = panel_res.Height + bottomGap + panelMarginTop;
      menu_res.Header = "Widgets to control the rendering of results.";
      menu_res.AddControl(panel_res);
      attr.AddMenu(menu_res);

      // MenuPanel for Tags

      var panel_tag = new GH_MenuPanel();
      panel_tag.Pivot = new PointF(3, topGap + bottomGap);
      // Nine check-box rows of 15 pixels plus margins: 9*15 + 5 + 3 = 143. This matches the nine
      // tag rows placed further down.
      panel_tag.Height = 9 * elemlineDistance + bottomGap + panelMarginTop;
      panel_tag.AdjustWidth = true;
      panel_tag.Name = "Enables/Disables structure tags.";
      panel_tag.Header = "Set here the display of structure tags.";

      var menu_tag = new GH_ExtendableMenu();
      menu_tag.Name = "Structure Tags";
      menu_tag.Header = "Set here the display of structure tags.";
      menu_tag.Height = panel_tag.Height + bottomGap + panelMarginTop;
      menu_tag.AddControl(panel_tag);
      attr.AddMenu(menu_tag);

      // MenuStaticText


      MenuStaticText menuStaticText_2a = new MenuStaticText();
      menuStaticText_2a.Pivot = new PointF(panelMarginLeft, bottomGap);
      menuStaticText_2a.Text = "Deformation";
      menuStaticText_2a.Header = "Control for the display of the deformed state";

      // Check boxes sit at x = btWidth (103) on their label's row, one pixel lower than the label.
      this._dispCheck = new MenuCheckBox(10, 10);
      _dispCheck._valueChanged +=
        this._dispCheck__valueChanged;
      this._dispCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_2a.Pivot.Y + 1);
      this._dispCheck.Name = "Deformation";
      this._dispCheck.Header =
        "Activates/deactivates the display of deformed state";
      // The initial check state is taken from displayProperties, so the widget and the settings
      // agree before the first solve.
      this._dispCheck.Active = this.displayProperties.displayDisp;

      this._dispSlider = new MenuSlider(50);
      this._dispSlider.MinValue = 0.0;
      this._dispSlider.MaxValue = default_disp_factor_slider * 2.0;
      this._dispSlider.Value = default_disp_factor_slider;
      this._dispSlider._valueChanged +=
        this._dispSlider__valueChanged;
      this._dispSlider.Pivot = new PointF(
        2,
        menuStaticText_2a.Pivot.Y + generallineDistance);
      // Sliders take the width of the component's attribute bounds as they are when Setup runs.
      this._dispSlider.Width = attr.Bounds.Width;
      this._dispSlider.Header =
        "Scales the deformation. '1' corresponds to the real displacements." +
        moreInfoOnKnobs;

      string resultText = "Green arrows stand for forces in the direction of the arrow. " +
        "Purple arrows for moments about the arrow axis.";

      MenuStaticText menuStaticText_6a = new MenuStaticText();
      // Each section is stacked under the previous slider: label Y = slider Y + 14 and slider Y =
      // label Y + 15. Starting at label Y 5, the first slider is at 20, the reactions label at 34,
      // its slider at 49, and so on for the six sections.
      menuStaticText_6a.Pivot = new PointF(
        2,
        _dispSlider.Pivot.Y + innerElementMargin);
      menuStaticText_6a.Text = "Reactions";
      menuStaticText_6a.Header =
        "Control for the display of reaction forces and moments at supports.\n" +
        resultText;

      this._reactCheck = new MenuCheckBox(10, 10);
      this._reactCheck._valueChanged +=
        this._reactCheck__valueChanged;
      this._reactCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_6a.Pivot.Y + 1);
      this._reactCheck.Active = this.displayProperties.displayReact;
      this._reactCheck.Header =
        "Activates/deactivates the display of reaction forces and moments at supports.\n" +
        resultText;

      this._reactSlider = new MenuSlider(50);
      this._reactSlider.MinValue = 0.0;
      // The slider maximum is five times the current scale in displayProperties, so the start
      // value sits at one fifth of the range.
      this._reactSlider.MaxValue = this.displayProperties.reactScale * 5;
      this._reactSlider.Value = this.displayProperties.reactScale;
      this._reactSlider._valueChanged +=
        this._reactSlider__valueChanged;
      this._reactSlider.Pivot = new PointF(
        2,
        menuStaticText_6a.Pivot.Y + generallineDistance);
      this._reactSlider.Width = attr.Bounds.Width;
      this._reactSlider.Header =
        "Scales the symbols for reaction forces/moments at supports.\n" +
        resultText +
        moreInfoOnKnobs;

      MenuStaticText menuStaticText_6 = new MenuStaticText();
      menuStaticText_6.Pivot = new PointF(
        2,
        _reactSlider.Pivot.Y + innerElementMargin);
      menuStaticText_6.Text = "Loads";
      menuStaticText_6.Header =
        "Control for the display of loads"+
        "";

      this._loadCheck = new MenuCheckBox(10, 10);
      this._loadCheck._valueChanged +=
        this._loadCheck__valueChanged;
      this._loadCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_6.Pivot.Y+1);
      this._loadCheck.Active = this.displayProperties.displayLoad;
      this._loadCheck.Header =
        "Activates/deactivates the display of loads";

      this._loadSlider = new MenuSlider(50);
      this._loadSlider.MinValue = 0.0;
      this._loadSlider.MaxValue = this.displayProperties.loadScale * 5;
      this._loadSlider.Value = this.displayProperties.loadScale;
      this._loadSlider._valueChanged +=
        this._loadSlider__valueChanged;
      this._loadSlider.Pivot = new PointF(
        2,
        menuStaticText_6.Pivot.Y + generallineDistance);
      this._loadSlider.Width = attr.Bounds.Width;
      this._loadSlider.Header =
        "Scales load symbols." +
        moreInfoOnKnobs;

      // resultText is reassigned before each section and is used only in that section's tooltips.
      resultText =
        "Purple circles stand for fixed rotations, " +
        "green arrows for fixed translations";

      MenuStaticText menuStaticText_8 = new MenuStaticText();
      menuStaticText_8.Pivot = new PointF(
        2,
        _loadSlider.Pivot.Y + innerElementMargin);
      menuStaticText_8.Text = "Supports";
      menuStaticText_8.Header =
        "Control for the display of support conditions.\n" +
        resultText;

      this._suppCheck = new MenuCheckBox(10, 10);
      this._suppCheck._valueChanged +=
        this._suppCheck__valueChanged;
      this._suppCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_8.Pivot.Y + 1);
      this._suppCheck.Active = this.displayProperties.displaySupport;
      this._suppCheck.Header =
        "Activates/deactivates the display of support conditions.\n" +
        resultText;

      this._suppSlider = new MenuSlider(50);
      this._suppSlider.MinValue = 0.0;
      this._suppSlider.MaxValue = this.displayProperties.supportScale * 5;
      this._suppSlider.Value = this.displayProperties.supportScale;
      this._suppSlider._valueChanged +=
        this._suppSlider__valueChanged;
      this._suppSlider.Pivot = new PointF(
        2,
        menuStaticText_8.Pivot.Y + generallineDistance);
      this._suppSlider.Width = attr.Bounds.Width;
      this._suppSlider.Header =
        "Scales support condition symbols." +
        moreInfoOnKnobs;

      resultText = "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.";

      MenuStaticText menuStaticText_9 = new MenuStaticText();
      menuStaticText_9.Pivot = new PointF(
        2,
        _suppSlider.Pivot.Y + innerElementMargin);
      menuStaticText_9.Text = "Local axes";
      menuStaticText_9.Header =
        "Control for the display of local element coordinate systems.\n" +
        resultText;

      this._displayLocalAxesCheck = new MenuCheckBox(10, 10);
      this._displayLocalAxesCheck._valueChanged +=
        this._displayLocalAxesCheck__valueChanged;
      this._displayLocalAxesCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_9.Pivot.Y + 1);
      this._displayLocalAxesCheck.Active =
        this.displayProperties.displayLocalAxes;
      this._displayLocalAxesCheck.Header =
        "Activates/deactivates the display of local element coordinate systems.\n" +
        resultText;

      this._axesSlider = new MenuSlider(50);
      this._axesSlider.MinValue = 0.0;
      this._axesSlider.MaxValue = this.displayProperties.localAxisScale * 5;
      this._axesSlider.Value = this.displayProperties.localAxisScale;
      this._axesSlider._valueChanged +=
        this._axesSlider__valueChanged;
      this._axesSlider.Pivot = new PointF(
        2,
        menuStaticText_9.Pivot.Y + generallineDistance);
      this._axesSlider.Width = attr.Bounds.Width;
      this._axesSlider.Header =
        "Scales the local element coordinate system symbols.\n" +
        resultText +
        moreInfoOnKnobs;

      resultText = "Pink circles stand for released rotations, " +
        "light yellow arrows for released translations";

      MenuStaticText menuStaticText_10 = new MenuStaticText();
      menuStaticText_10.Pivot = new PointF(
        2,
        _axesSlider.Pivot.Y + innerElementMargin);
      menuStaticText_10.Text = "Joints";
      menuStaticText_10.Header =
        "Control for the display of joint symbols.\n" +
        resultText;

      this._displayJointsCheck = new MenuCheckBox(10, 10);
      this._displayJointsCheck._valueChanged +=
        this._displayJointsCheck__valueChanged;
      this._displayJointsCheck.Pivot = new PointF(
        btWidth, menuStaticText_10.Pivot.Y + 1);
      this._displayJointsCheck.Active = this.displayProperties.displayJoints;
      this._displayJointsCheck.Header =
        "Activates/deactivates the display of joint symbols.\n" +
        resultText;

      this._jointsSlider = new MenuSlider(50);
      this._jointsSlider.MinValue = 0.0;
      this._jointsSlider.MaxValue = this.displayProperties.jointsScale * 5;
      this._jointsSlider.Value = this.displayProperties.jointsScale;
      this._jointsSlider._valueChanged +=
        this._jointsSlider__valueChanged;
      this._jointsSlider.Pivot = new PointF(
        2,
        menuStaticText_10.Pivot.Y + generallineDistance);
      this._jointsSlider.Width = attr.Bounds.Width;
      this._jointsSlider.Header =
        "Scales the joint symbols.\n" +
        resultText +
        moreInfoOnKnobs;

      // Each section is added as label, check box, then slider. The vertical placement comes from
      // the Pivot values chained above.
      panel_def.AddControl(menuStaticText_2a);
      panel_def.AddControl(this._dispCheck);
      panel_def.AddControl(this._dispSlider);

      panel_def.AddControl(menuStaticText_6a);
      panel_def.AddControl(this._reactCheck);
      panel_def.AddControl(this._reactSlider);

      panel_def.AddControl(menuStaticText_6);
      panel_def.AddControl(this._loadCheck);
      panel_def.AddControl(this._loadSlider);

      panel_def.AddControl(menuStaticText_8);
      panel_def.AddControl(this._suppCheck);
      panel_def.AddControl(this._suppSlider);

      panel_def.AddControl(menuStaticText_9);
      panel_def.AddControl(this._displayLocalAxesCheck);
      panel_def.AddControl(this._axesSlider);

      panel_def.AddControl(menuStaticText_10);
      panel_def.AddControl(this._displayJointsCheck);
      panel_def.AddControl(this._jointsSlider);

      //------------

      // slider for maximal section length

      UnitsConversionFactory Conv = UnitsConversionFactories.Conv();
      // The unit converters supply the unit labels shown in row texts and tooltips. The meter
      // converter is created again in OnComponentLoaded to turn the segment length into base
      // units.
      UnitConversion Conv_m = Conv.m();
      UnitConversion Conv_kN = Conv.kN();
      UnitConversion Conv_kg = Conv.kg();

      resultText = "Reduce this value to make the deformed " +
        "shape of beams appear smoother. '0' means no segmentation.";

      var menuStaticText_3 = new MenuStaticText();
      // This panel starts its own coordinate stack, so Y begins again at bottomGap.
      menuStaticText_3.Pivot = new PointF(panelMarginLeft, bottomGap);
      menuStaticText_3.Text = "Length/Segment " + Conv_m.unitB;
      menuStaticText_3.Header =
        "Controls the length " + Conv_m.unitB +
        " of segments of deformed beams.\n" +
        resultText;

      this._secLSlider = new MenuSlider(50);
      this._secLSlider.MinValue = 0.0;
      // As with the display sliders, the range is five times the current maxSectLength, and the
      // start value is that length itself.
      this._secLSlider.MaxValue = this.displayProperties.maxSectLength * 5;
      this._secLSlider.Value = this.displayProperties.maxSectLength;
      this._secLSlider._valueChanged +=
        this._secLSlider__valueChanged;
      this._secLSlider.Pivot = new PointF(
        2,
        menuStaticText_3.Pivot.Y + elemlineDistance);
      this._secLSlider.Width = attr.Bounds.Width;
      this._secLSlider.Header =
        "Scales the length " + Conv_m.unitB + " of segments of deformed beams.\n" +
        resultText +
        moreInfoOnKnobs;

      #region Result_Thrash_SLiders

      var menuStaticText_4a = new MenuStaticText();
      menuStaticText_4a.Pivot = new PointF(
        2,
        _secLSlider.Pivot.Y + innerElementMargin);
      menuStaticText_4a.Text = "Upper Result Threshold";
      menuStaticText_4a.Header = "Controls the upper numerical range of displayed results.\n";

      this._resUpperThrashSlider = new MenuSlider(50);
      // The thresholds start at the full range, with the upper slider at 100 and the lower slider
      // at 0.
      this._resUpperThrashSlider.MinValue = 0.0;
      this._resUpperThrashSlider.MaxValue = 100;
      this._resUpperThrashSlider.Value = 100;
      this._resUpperThrashSlider._valueChanged +=
        this._resUpperThrashSlider__valueChanged;
      this._resUpperThrashSlider.Pivot = new PointF(
        2, menuStaticText_4a.Pivot.Y + generallineDistance);
      this._resUpperThrashSlider.Width = attr.Bounds.Width;
      this._resUpperThrashSlider.Header =
        "Scales the numerical range of displayed results.\n" +
        moreInfoOnKnobs;

      var menuStaticText_4b = new MenuStaticText();
      menuStaticText_4b.Pivot = new PointF(
        2,
        _resUpperThrashSlider.Pivot.Y + innerElementMargin);
      menuStaticText_4b.Text = "Lower Result Threshold";
      menuStaticText_4b.Header = "Controls the lower numerical range of displayed results.\n";

      this._resLowerThrashSlider = new MenuSlider(50);
      this._resLowerThrashSlider.MinValue = 0.0;
      this._resLowerThrashSlider.MaxValue = 100;
      this._resLowerThrashSlider.Value = 0;
      this._resLowerThrashSlider._valueChanged +=
        this._resLowerThrashSlider__valueChanged;
      this._resLowerThrashSlider.Pivot = new PointF(
        2,
        menuStaticText_4b.Pivot.Y + generallineDistance);
      this._resLowerThrashSlider.Width = attr.Bounds.Width;
      this._resLowerThrashSlider.Header =
        "Scales the numerical range of displayed results.\n" +
        moreInfoOnKnobs;

      #endregion // Result_Thrash_SLiders

      var menuStaticText_4c = new MenuStaticText();
      menuStaticText_4c.Pivot = new PointF(
        2,
        _resLowerThrashSlider.Pivot.Y + innerElementMargin);
      menuStaticText_4c.Text = "Result Thresholds as";
      menuStaticText_4c.Header =
        "Controls whether result thresholds shall be absolute values "+
        "or percentages of value range.\n" +
        resultText;


      #region Thrash_Grp_Buttons
      // Both the minimum and the maximum number of active buttons in this group are set to one.
      this._thrashGrp = new MenuRadioButtonGroup();
      _thrashGrp._valueChanged +=
      this._thrashGrp__valueChanged;
      this._thrashGrp.MaxActive = 1;
      this._thrashGrp.MinActive = 1;

      var menuStaticText_4d1 = new MenuStaticText();
      menuStaticText_4d1.Pivot = new PointF(
        2,
        menuStaticText_4c.Pivot.Y + elemlineDistance);
      menuStaticText_4d1.Text = "% of range";
      menuStaticText_4d1.Header = "Range thresholds will be interpreted as percentages " +
        "of the value range.";

      this._resThrashPercent = new MenuRadioButton(10, 10);
      this._resThrashPercent.Pivot = new PointF(
        btWidth,
        menuStaticText_4d1.Pivot.Y + 1);
      this._resThrashPercent.Header = "Sets interpretation of results thresholds";

      var menuStaticText_4d2 = new MenuStaticText();
      menuStaticText_4d2.Pivot = new PointF(
        2,
        menuStaticText_4d1.Pivot.Y + elemlineDistance);
      menuStaticText_4d2.Text = "absolute value";
      menuStaticText_4d2.Header = "Range thresholds will be interpreted as an absolute value.";

      this._resThrashAbsolut = new MenuRadioButton(10, 10);
      this._resThrashAbsolut.Pivot = new PointF(
        btWidth,
        menuStaticText_4d2.Pivot.Y + 1);
      this._resThrashAbsolut.Header = "Sets interpretation of results thresholds";

      // The order in which buttons are added fixes their indices: percent is 0 and absolute is 1.
      // GetPattern()[0] is therefore the percent flag, and SetActive(0) starts the group in
      // percent mode.
      this._thrashGrp.AddButton(this._resThrashPercent);
      this._thrashGrp.AddButton(this._resThrashAbsolut);
      this._thrashGrp.SetActive(0);

      #endregion // Thrash_Grp_Buttons





      panel_res.AddControl(menuStaticText_3);
      panel_res.AddControl(this._secLSlider);
      panel_res.AddControl(menuStaticText_4a);
      panel_res.AddControl(this._resUpperThrashSlider);
      panel_res.AddControl(menuStaticText_4b);
      panel_res.AddControl(this._resLowerThrashSlider);
      panel_res.AddControl(menuStaticText_4c);
      panel_res.AddControl(menuStaticText_4d1);
      panel_res.AddControl(menuStaticText_4d2);
      // The group is added to the panel as a single control; its two buttons are not added
      // individually.
      panel_res.AddControl(this._thrashGrp);

      // buttons for tags

      resultText =
        "Nodes are numbered consecutively starting from '0'.";

      var menuStaticText_e0 = new MenuStaticText();
      menuStaticText_e0.Pivot = new PointF(panelMarginLeft, bottomGap);
      menuStaticText_e0.Text = "Node tags";
      menuStaticText_e0.Header = "Controls the display of node numbers.\n" + resultText;

      this._nodeTagCheck = new MenuCheckBox(10, 10);
      this._nodeTagCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_e0.Pivot.Y + 1);
      this._nodeTagCheck._valueChanged +=
        this._nodeTagCheck__valueChanged;
      _nodeTagCheck.Header =
        "Enables/disables the display of node numbers.\n" +
        resultText;

      resultText =
        "Elements are numbered consecutively starting from '0'. " +
        "Meshes count as one element.";

      var menuStaticText_a = new MenuStaticText();
      // Tag rows step down by elemlineDistance (15): node tags at Y 5, element tags at 20 and ids
      // at 35. Then come Elements at 50, cross sections at 65, materials at 80, eccentricities at
      // 95, load values at 110 and NII at 125, the nine rows the panel height allows.
      menuStaticText_a.Pivot = new PointF(panelMarginLeft, menuStaticText_e0.Pivot.Y + elemlineDistance);
      menuStaticText_a.Text = "Element tags";
      menuStaticText_a.Header = "Controls the display of element numbers.\n" + resultText;

      this._elemTagCheck = new MenuCheckBox(10, 10);
      this._elemTagCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_a.Pivot.Y + 1);
      this._elemTagCheck._valueChanged +=
        this._elemTagCheck__valueChanged;
      this._elemTagCheck.Header =
        "Enables/disables the display of element numbers.\n" +
        resultText;

      resultText =
        "Elements can be given non-unique names on creation. " +
        "These can be used for reference single elements and element sets.\n" +
        "Regular expressions as references " +
        "(they start with '&' and correspond to Perl syntax) can be used to construct sets.";

      var menuStaticText_aa = new MenuStaticText();
      menuStaticText_aa.Pivot = new PointF(panelMarginLeft, menuStaticText_a.Pivot.Y+elemlineDistance);
      menuStaticText_aa.Text = "Element Ids";
      menuStaticText_aa.Header = "Controls the display of element identifiers.\n" + resultText;

      this._elemIDCheck = new MenuCheckBox(10, 10);
      this._elemIDCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_aa.Pivot.Y + 1);
      this._elemIDCheck._valueChanged +=
        this._elemIDCheck__valueChanged;
      this._elemIDCheck.Header =
        "Enables/disables the display of element numbers.\n" +
        resultText;

      panel_tag.AddControl(menuStaticText_e0);
      panel_tag.AddControl(this._nodeTagCheck);
      panel_tag.AddControl(menuStaticText_a);
      panel_tag.AddControl(this._elemTagCheck);
      panel_tag.AddControl(menuStaticText_aa);
      panel_tag.AddControl(this._elemIDCheck);

      //////////////////////
      var menuStaticText_ag = new MenuStaticText();
      // The Elements row is positioned right below the Ids row by its Pivot, even though it is
      // added to the panel after the load-values row.
      menuStaticText_ag.Pivot = new PointF(
        panelMarginLeft, this._elemIDCheck.Pivot.Y + elemlineDistance);
      menuStaticText_ag.Text = "Elements";
      menuStaticText_ag.Header = String.Format(
        "Controls the output/display of deformed elements.");

      this._ElementAxesCheck = new MenuCheckBox(10, 10);
      this._ElementAxesCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_ag.Pivot.Y + 1);
      // This tag box starts active, so deformed element axes are part of the curve output by
      // default. OnComponentLoaded copies its state into displayElements.
      this._ElementAxesCheck.Active = true;
      this._ElementAxesCheck._valueChanged +=
        this._ElementAxesCheck__valueChanged;
      this._ElementAxesCheck.Header =
        "Enables/disables the output/display of deformed element axes at the 'def.Curves' output-plug.";

      //////////////////////
      var menuStaticText_b = new MenuStaticText();
      menuStaticText_b.Pivot = new PointF(panelMarginLeft, menuStaticText_ag.Pivot.Y + elemlineDistance);
      menuStaticText_b.Text = "CroSec names";
      menuStaticText_b.Header = "Controls the display of cross section names.";

      this._CSTypeCheck = new MenuCheckBox(10, 10);
      this._CSTypeCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_b.Pivot.Y + 1);
      this._CSTypeCheck._valueChanged +=
        this._CSTypeCheck__valueChanged;
      this._CSTypeCheck.Header =
        "Enables/disables the display of cross section names.";

      /////////////////

      var menuStaticText_c = new MenuStaticText();
      menuStaticText_c.Pivot = new PointF(panelMarginLeft, menuStaticText_b.Pivot.Y + elemlineDistance);
      menuStaticText_c.Text = "Material names";
      menuStaticText_c.Header = "Controls the display of material names.";

      this._MatTypeCheck = new MenuCheckBox(10, 10);
      this._MatTypeCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_c.Pivot.Y + 1);
      this._MatTypeCheck._valueChanged +=
        this._MatTypeCheck__valueChanged;
      this._MatTypeCheck.Header =
        "Enables/disables the display of material names.";

      /////////////////

      resultText =
        "Beams and trusses can be offset with respect to the line between " +
        "start- and end-node.\nFor trusses this is purely visual. " +
        "For beams this means additional bending in case of normal forces.";

      var menuStaticText_d = new MenuStaticText();
      menuStaticText_d.Pivot = new PointF(panelMarginLeft, menuStaticText_c.Pivot.Y + elemlineDistance);
      menuStaticText_d.Text = "Eccentricities";
      menuStaticText_d.Header = "Controls the display of eccentricity symbols.";

      this._EccentCheck = new MenuCheckBox(10, 10);
      this._EccentCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_d.Pivot.Y + 1);
      this._EccentCheck._valueChanged +=
        this._EccentCheck__valueChanged;
      this._EccentCheck.Header =
        "Enables/disables the display of eccentricity symbols.";
      ////////////////

      var menuStaticText_e = new MenuStaticText();
      menuStaticText_e.Pivot = new PointF(panelMarginLeft, menuStaticText_d.Pivot.Y + elemlineDistance);
      menuStaticText_e.Text = "Load values";
      menuStaticText_e.Header = "Controls the numerical display of load magnitudes " +
        Conv_kN.unitB + " and point masses " + Conv_kg.unitB + ".";

      this._LoadNumsCheck = new MenuCheckBox(10, 10);
      this._LoadNumsCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_e.Pivot.Y + 1);
      this._LoadNumsCheck._valueChanged +=
        this._LoadNumsCheck__valueChanged;
      this._LoadNumsCheck.Header = 
        "Enables/disables the numerical display of load magnitudes " +
        Conv_kN.unitB + " and point masses " + Conv_kg.unitB + ".";
      ////////////////

      var menuStaticText_e2 = new MenuStaticText();
      menuStaticText_e2.Pivot = new PointF(panelMarginLeft, menuStaticText_e.Pivot.Y + elemlineDistance);
      menuStaticText_e2.Text = "NII";
      menuStaticText_e2.Header = "Controls the the numerical display of " +
        "NII " + Conv_kN.unitB + " which is the normal force used to " +
        "calculate ThII effects.";

      this._NIINumsCheck = new MenuCheckBox(10, 10);
      this._NIINumsCheck.Pivot = new PointF(
        btWidth,
        menuStaticText_e2.Pivot.Y + 1);
      this._NIINumsCheck._valueChanged +=
        this._NIINumsCheck__valueChanged;

      this._NIINumsCheck.Header =
        "Enables/disables the numerical display " +
        "of NII " + Conv_kN.unitB + " which is the normal force used to " +
        "calculate ThII effects.";







      
      panel_tag.AddControl(menuStaticText_b);
      panel_tag.AddControl(this._CSTypeCheck);
      panel_tag.AddControl(menuStaticText_c);
      panel_tag.AddControl(this._MatTypeCheck);
      panel_tag.AddControl(menuStaticText_d);
      panel_tag.AddControl(this._EccentCheck);
      panel_tag.AddControl(menuStaticText_e);
      panel_tag.AddControl(this._LoadNumsCheck);

      panel_tag.AddControl(menuStaticText_ag);
      panel_tag.AddControl(_ElementAxesCheck);
      panel_tag.AddControl(menuStaticText_e2);
      panel_tag.AddControl(this._NIINumsCheck);

      //MenuPanel for Pop-up-Menu ('Rechtsklick')

      resultText = "'All' means that all present load-cases are superimposed.\n" +
        "'empty' means there are no load-cases defined.\n" +
        "Load-factors for superimposition can be set via the 'LC-Factor'-input-plug.";

      GH_MenuPanel panel_lc = new GH_MenuPanel();
      panel_lc.Pivot = new PointF(3, topGap + bottomGap);
      // The height is 2*2 + 20 = 24 pixels, one row for the drop-down. The menu height becomes 24
      // + 5 + 5 - 2 = 32.
      panel_lc.Height = 2 * panelMarginLeft + panelMarginRight;
      panel_lc.AdjustWidth = true;
      panel_lc.Header = "Set here the load case for display.\n" + resultText;

      GH_ExtendableMenu menu_lc = new GH_ExtendableMenu();
      menu_lc.Name = "Load-case Selection";
      menu_lc.Height = panel_lc.Height + bottomGap + bottomGap - 2;
      menu_lc.Header = "Set here the load case for display.\n" + resultText;
      menu_lc.AddControl(panel_lc);

      attr.AddMenu(menu_lc);

      // MenuDropDown in MenuPanel for Pop-up-Menu

      this._loadDrop = new MenuDropDown("loads");
      this._loadDrop.VisibleItemCount = 10;
      this._loadDrop.Pivot = new PointF(
        3,
        panelMarginLeft);
      this._loadDrop._valueChanged +=
      this._loadDrop__valueChanged;
      this._loadDrop.Header = "Set here the load case for display.\n" + resultText;

      panel_lc.AddControl(this._loadDrop);
    }

    /// <summary>
    /// Transfers the current widget settings to the display properties.
    /// </summary>
    protected override void OnComponentLoaded()
    {

      // Copies every widget's current state into displayProperties. SolveInstance calls this at
      // the start of each solve, so these values replace whatever the change handlers stored.
      UnitsConversionFactory Conv = UnitsConversionFactories.Conv();
      UnitConversion Conv_m = Conv.m();

      base.OnComponentLoaded();

      this.displayProperties.displayNodeTags = this._nodeTagCheck.Active;
      this.displayProperties.displayElemTags = this._elemTagCheck.Active;
      this.displayProperties.displayElemID = this._elemIDCheck.Active;
      this.displayProperties.displayCSType = this._CSTypeCheck.Active;
      this.displayProperties.displayMatType = this._MatTypeCheck.Active;
      this.displayProperties.displayEccent = this._EccentCheck.Active;
      this.displayProperties.displayLoadNums = this._LoadNumsCheck.Active;
      this.displayProperties.displayNIINums = this._NIINumsCheck.Active;
      this.displayProperties.displayElements = this._ElementAxesCheck.Active;
      this.displayProperties.dispScale_sliderSetting =
        this._dispSlider.Value;
      this.displayProperties.displayDisp =
        this._dispCheck.Active;
      this.displayProperties.displayReact =
        this._reactCheck.Active;
      this.displayProperties.displayLocalAxes =
        this._displayLocalAxesCheck.Active;
      this.displayProperties.displayJoints =
        this._displayJointsCheck.Active;
      // The slider shows the length in the display unit, and toBase converts it to base units
      // before storing. _secLSlider__valueChanged stores the raw value, which this line replaces
      // at the start of the next solve.
      this.displayProperties.maxSectLength = Conv_m.toBase(this._secLSlider.Value);
      this.displayProperties.loadScale = this._loadSlider.Value;
      this.displayProperties.reactScale = this._reactSlider.Value;
      this.displayProperties.displayLoad = this._loadCheck.Active;
      this.displayProperties.supportScale = this._suppSlider.Value;
      this.displayProperties.displaySupport = this._suppCheck.Active;
      this.displayProperties.resRenderRange.upperLimit = this._resUpperThrashSlider.Value;
      this.displayProperties.resRenderRange.lowerLimit = this._resLowerThrashSlider.Value;
      this.displayProperties.resRenderRange.lowerLimit = this._resLowerThrashSlider.Value;
      // Entry 0 of the pattern is the percent button, so true means the thresholds are read as
      // percentages of the value range.
      this.displayProperties.resRenderRange.asPercentage = this._thrashGrp.GetPattern()[0];
      this.displayProperties.localAxisScale =
        this._axesSlider.Value;
      this.displayProperties.jointsScale =
        this._jointsSlider.Value;
    }

    #region UI
    /// <summary>
    /// recalc when user changes slider
    /// </summary>
    private void _secLSlider__valueChanged(object sender, EventArgs e)
    {
      // The expired solution reruns OnComponentLoaded, which overwrites this raw value with the
      // unit-converted one before the model is processed.
      this.displayProperties.maxSectLength = ((MenuSlider)sender).Value;
      this.setModelProps();
    }

    /// <summary>
    /// The selection is not copied anywhere here. SolveInstance reads _loadDrop.Value directly, so
    /// this handler only triggers a recompute.
    /// </summary>
    private void _loadDrop__valueChanged(object sender, EventArgs e)
    {
      MenuDropDown menu = (MenuDropDown)sender;
      this.setModelProps();
    }

    private void _nodeTagCheck__valueChanged(object sender, EventArgs e
      )
    {
      // The tag handlers share one pattern: store the box state in displayProperties, then expire
      // the solution so the new state takes effect in the next solve.
      this.displayProperties.displayNodeTags = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _elemTagCheck__valueChanged(object sender, EventArgs e
      )
    {
      this.displayProperties.displayElemTags = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _elemIDCheck__valueChanged(object sender, EventArgs e
      )
    {
      this.displayProperties.displayElemID = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _CSTypeCheck__valueChanged(object sender, EventArgs e
      )
    {
      this.displayProperties.displayCSType = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _MatTypeCheck__valueChanged(object sender, EventArgs e
      )
    {
      this.displayProperties.displayMatType = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _EccentCheck__valueChanged(object sender, EventArgs e
      )
    {
      this.displayProperties.displayEccent = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _LoadNumsCheck__valueChanged(object sender, EventArgs e)
    {
      this.displayProperties.displayLoadNums = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _NIINumsCheck__valueChanged(object sender, EventArgs e
      )
    {
      this.displayProperties.displayNIINums = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _ElementAxesCheck__valueChanged(object sender,
      EventArgs e)
    {
      this.displayProperties.displayElements =
        ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _dispSlider__valueChanged(object sender, EventArgs e)
    {
      // Stores the slider position under its own field, dispScale_sliderSetting, not in a field
      // shared with the LCFactor input.
      this.displayProperties.dispScale_sliderSetting = ((MenuSlider)sender).Value;
      this.setModelProps();
    }

    private void _dispCheck__valueChanged(object sender, EventArgs e)
    {
      this.displayProperties.displayDisp = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _loadSlider__valueChanged(object sender, EventArgs e)
    {
      this.displayProperties.loadScale =
        ((MenuSlider)sender).Value;
      this.setModelProps();
    }

    private void _loadCheck__valueChanged(object sender, EventArgs e)
    {
      this.displayProperties.displayLoad = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _reactSlider__valueChanged(object sender, EventArgs e)
    {
      this.displayProperties.reactScale =
        ((MenuSlider)sender).Value;
      this.setModelProps();
    }

    private void _reactCheck__valueChanged(object sender, EventArgs e)
    {
      this.displayProperties.displayReact = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _suppSlider__valueChanged(object sender, EventArgs e)
    {
      this.displayProperties.supportScale =
        ((MenuSlider)sender).Value;
      this.setModelProps();
    }

    private void _suppCheck__valueChanged(object sender, EventArgs e)
    {
      this.displayProperties.displaySupport = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _axesSlider__valueChanged(object sender, EventArgs e)
    {
      // Because the local-axes slider range was fixed in Setup from the starting scale, values
      // stored here stay within 0 to five times that start value.
      this.displayProperties.localAxisScale = ((MenuSlider)sender).Value;

      this.setModelProps();
    }

    private void
      _displayLocalAxesCheck__valueChanged(object sender, EventArgs e)
    {
      this.displayProperties.displayLocalAxes =
        ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _jointsSlider__valueChanged(object sender, EventArgs e)
    {
      this.displayProperties.jointsScale = ((MenuSlider)sender).Value;
      this.setModelProps();
    }

    private void _displayJointsCheck__valueChanged(object sender,
      EventArgs e)
    {
      this.displayProperties.displayJoints = ((MenuCheckBox)sender).Active;
      this.setModelProps();
    }

    private void _resUpperThrashSlider__valueChanged(object sender, EventArgs e)
    {
      // The threshold is stored as entered. Whether it means percent or an absolute value is
      // decided by resRenderRange.asPercentage.
      this.displayProperties.resRenderRange.upperLimit =
        ((MenuSlider)sender).Value;

      this.setModelProps();
    }

    private void _resLowerThrashSlider__valueChanged(object sender, EventArgs e)
    {

      this.displayProperties.resRenderRange.lowerLimit =
       ((MenuSlider)sender).Value;
      this.setModelProps();
    }

    private void _thrashGrp__valueChanged(object sender, EventArgs e)
    {
      MenuRadioButtonGroup it = ((MenuRadioButtonGroup)sender);
      // GetPattern returns one flag per button in the order they were added. Only entry 0, the
      // percent button, is read.
      List<bool> pattern = it.GetPattern();
      this.displayProperties.resRenderRange.asPercentage = pattern[0];

      setModelProps();
    }

    private void updateDropDownMenu(List<string> _lcs)
    {
      // Remembers the current selection so it can be restored after the rebuild if the new list is
      // long enough.
      int old_value = _loadDrop.Value;
      _loadDrop.clear();

      int count_new = _lcs.Count;

      // With no load cases nothing is added, not even '---all---', and the old selection is not
      // restored.
      if (count_new > 0)
      {
        _loadDrop.addItem("---all---");

        for (int i = 0; i < _lcs.Count; i++)
        {
          _loadDrop.addItem(_lcs[i]);
        }

        // After filling, Items holds count_new + 1 entries, and the old index is kept only if it
        // still exists. For example, an old value of 3 with two load cases gives three items; 3 is
        // not less than 3, so the value stays as clear() left it.
        if (_loadDrop.Items.Count > old_value)
          _loadDrop.Value = old_value;
      }
    }
    #endregion

    protected void setModelProps()
    {
      // Passing true asks Grasshopper to recompute right away, which reruns SolveInstance with the
      // changed settings.
      this.ExpireSolution(true); // recalc
    }

    /// <summary>
    /// Here the data are collected. The results of the calculation here 
    /// are later drawn via Draw()
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Syncs displayProperties from the widgets first, so every solve uses the current menu state
      // no matter which handler ran.
      OnComponentLoaded();

      int viewJump_LC = 0;
      // If input 2 yields nothing, viewJump_LC keeps the 0 set just above and the drop-down choice
      // is used unshifted.
      DA.GetData<int>(2, ref viewJump_LC);
      // Item 0 is '---all---', so a drop-down value of 0 gives -1 (all load cases) and a value of
      // 3 gives load case 2. The drop-down is read here, before it is rebuilt below from this
      // model.
      int visibleLC = this._loadDrop.Value - 1;

      // A new list on each solve discards colors from earlier runs. With no Colors input, the list
      // stays empty.
      this.displayProperties.plotColors = new List<Color>();
      List<Color> colorList = new List<Color>();
      if (DA.GetDataList<Color>(3, colorList))
      {

        for (int i = 0; i < colorList.Count; i++)
        {
          this.displayProperties.plotColors.Add(colorList[i]);
        }
      }

      List<Grasshopper.Kernel.Types.GH_String> visibleIdList = new List<Grasshopper.Kernel.Types.GH_String>();

      // visible_elem_ids is replaced only when the Ids input is read; otherwise the list already
      // held in displayProperties stays.
      if (DA.GetDataList<Grasshopper.Kernel.Types.GH_String>(4, visibleIdList))
      {
        this.displayProperties.visible_elem_ids =
          new List<string>();

        for (int i = 0; i < visibleIdList.Count; i++)
        {
          string id = visibleIdList[i].Value;
          // Removes every character outside 0x20 to 0x7F, such as a tab or a non-ASCII letter. An
          // id left empty by this step is skipped.
          id = Regex.Replace(id, @"[^\x20-\x7F]", "");
          if (id != "")
            this.displayProperties.visible_elem_ids.Add(id); 
        }
      }


      GH_Model GH_m = null;
      DA.GetData<GH_Model>(0, ref GH_m);
      // Without a model the component sets no outputs, and the drop-down keeps the items from the
      // previous solve.
      if (GH_m == null)
      {
        return;
      }

      Model model = GH_m.Value;
      // The steps below act on the object returned by Clone rather than on GH_m.Value itself.
      model = (Model)model.Clone();

      model.fe2model();

      // dp is replaced by its own Clone before its settings change. basic receives a Clone of
      // displayProperties rather than the field itself; assigning the field directly would let
      // later widget changes in this component reach the output model.
      model.dp = (ModelDisp)model.dp.Clone();

      model.dp.basic = (BasicDisplay)displayProperties.Clone();
      model.dp.modelView = true;

      // define visible load case
      model.dp.setVisibleLoadCase(visibleLC, viewJump_LC, model);

      // When LCFactor yields no list, a single factor of 1.0 stands in for it.
      double default_lcfactor = default_disp_factor_plug;
      List<double> linSuperPositionFactors = new List<double> { };
      if (!DA.GetDataList<double>(1, linSuperPositionFactors))
      {
        linSuperPositionFactors.Add(default_lcfactor);
      }

      // blow up list so that it has one value per load-case
      Utils<double>.blowUp(linSuperPositionFactors, model.numLC);
      // give scales to model
      model.setLoadCaseFactors(linSuperPositionFactors);

      // Load cases are named by index only, 'LoadCase 0' to 'LoadCase n-1'. updateDropDownMenu
      // puts '---all---' in front of them.
      List <string> lcs = new List<string>();
      for (int i = 0; i < model.numLC; i++) lcs.Add("LoadCase " + i);
      updateDropDownMenu(lcs);

      try
      {
        // If setVisibility throws a ModelException, its message is shown as an error on the
        // component and no outputs are set.
        model.dp.setVisibility (model);
      }
      catch (ModelException e)
      {
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
        return;
      }

      // The FE model is built only when none exists yet, so an existing one is reused.
      if (model.febmodel == null)
        model.buildFEModel();

      // build deformed model
      Model defModel = (Model)model.Clone();
      // Without displacements no deformation step runs, and defModel is output as the plain clone.
      if (defModel.displacementsReady())
      {
        // deepclone gives defModel its own FE model object. Setting swigCMemOwn to true makes the
        // SWIG wrapper responsible for releasing that native object.
        defModel.febmodel =
          (feb.Model)model.febmodel.deepclone ();
        defModel.febmodel.swigCMemOwn = true;

        model.updateDeformation(defModel);
      }

      List<Rhino.Geometry.Curve> crvs = new List<Rhino.Geometry.Curve> { };
      List<Rhino.Geometry.Mesh> meshes = new List<Rhino.Geometry.Mesh> { };

      // collectGeometry fills both lists in place from the model and the display settings attached
      // to it.
      model.dp.collectGeometry(model, crvs, meshes);


      /////////////display-results////////////////

      var ghCrvs = Quadaria.Utilities.ToGH.Values(crvs);
      var ghMeshes = Quadaria.Utilities.ToGH.Values(meshes);

      // Output 0 carries the clone with the display settings and visible load case set above.
      DA.SetData(0, new GH_Model (model));

      DA.SetDataList(1, ghMeshes);
      DA.SetDataList(2, ghCrvs);
      DA.SetData(3, new GH_Model (defModel));
    }

    #region properties
    /// <summary>
    /// Guid of this GH-Component.
    /// </summary>
    public override Guid ComponentGuid
    {
      // The GUID identifies the component in saved Grasshopper files. Changing it makes saved
      // definitions fail to find this component.
      get { return new Guid("{171CFDBD-9437-4CF2-A0F5-74ACF5495856}"); }
    }

    /// <summary>
    /// Position of the component in the GH toolbar.
    /// </summary>
    public override GH_Exposure Exposure
    {
      // Primary exposure places the component in the first group of its toolbar tab.
      get { return GH_Exposure.primary; }
    }

    /// <summary>
    /// Icon to be displayed in menu.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.QuadariaIcon_ModelViewer; }
    }
    #endregion
  }
}
