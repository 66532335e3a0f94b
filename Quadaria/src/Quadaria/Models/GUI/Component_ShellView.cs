/*
 * Grasshopper component that takes a model and outputs render meshes and legend data for its
 * shells. A menu of radio buttons, a checkbox and two sliders is built in Setup, and its state is
 * mirrored into the shared ShellDisplay object displayProperties. Every widget handler writes to
 * displayProperties and then expires the solution. SolveInstance first re-reads all widget states
 * into displayProperties, then works on a clone of the input model. It attaches those settings to
 * the clone's display object and collects meshes, legend colours and legend tags from it.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Utilities.UIWidgets;
using Quadaria.Utilities;
using Quadaria.FEBridge;
using Rhino.Display;

namespace Quadaria.Models.GUI
{
  public class Component_ShellView : GH_ExtendableComponent
  {
    private MenuSlider _layerSlider;
    private MenuSlider _sigPrincDirScaleSlider;
    /// <summary>
    /// The six radio buttons belong to one group, so at most one plot type is active at a time.
    /// </summary>
    private MenuRadioButton _sig1ColorCheck;
    private MenuRadioButton _sig2ColorCheck;
    private MenuRadioButton _sigVColorCheck;
    private MenuCheckBox _sigPrincCheck;
    private MenuRadioButton _crossecCheck;
    private MenuRadioButton _utilCheck;
    private MenuRadioButton _resDispCheck;

    /// <summary>
    /// Shared between the widgets and SolveInstance, which attaches this instance to each output
    /// model's display settings.
    /// </summary>
    public ShellDisplay displayProperties = new ShellDisplay();

    public Component_ShellView() : base("Shell View (quadaria)", "ShellView",
      "Lets you inspect the current state of the shells in a model. Plug it " +
      "into the definition after a ModelView-component so that you can " +
      "fine-tune the model display with it.",
      "Quadaria", "Results") { }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Model", "Model", "Model to be displayed", GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(), "Model", "Model", "Structural model");
      pManager.Register_MeshParam("Meshes of rendered shells", "Mesh", "Mesh of rendered structure: one mesh per shell " +
                                                                       "or beam to keep the list order. The placeholder " + 
                                                                       "meshes for beams are 'Null Meshes'. The exception " + 
                                                                       "is the display of shell cross sections: here beams " +
                                                                       "are not included and there are two meshes per shell " +
                                                                       "(top- and bottom-layer).");
      pManager.Register_ColourParam("Legend colors", "Legend C", "Colors of legend");
      pManager.Register_StringParam("Legend tags", "Legend T", "Tags of legend");
    }

    /// <summary>
    /// Widgets are placed with absolute pivots, each row offset from the one above. dy4 adds an
    /// extra gap before the stress rows, the layer slider and the principal-stress rows.
    /// </summary>
    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      int dy = 13;
      int sdy = 15; // height of menu status text item
      int sdy2 = 15; // height of menu slider item
      int dy2 = 14; // height of a checkbut item
      int dy3 = 3; // vertical menu spacing
      int dy4 = 5; // menu header spacing
      int p1stlmt = 103;

      attr.MinWidth = 130;

      GH_MenuPanel prp = new GH_MenuPanel();
      prp.Pivot = new PointF(dy3, dy + dy4);
      // 2*15 + 2*14 + 6*15 + 3*5 + 2 = 165 pixels of panel height. The menu below adds dy4 + dy3
      // for 173.
      prp.Height = 2 * sdy2 + 2 * dy2 + 6 * sdy + 3 * dy4 + 2;
      prp.AdjustWidth = true;
      prp.ShowToolTip = true;
      prp.Header = "Select result properties for display";

      GH_ExtendableMenu render_sets = new GH_ExtendableMenu();
      render_sets.Name = "Render Settings";
      render_sets.Header = "Set properties to be rendered on the shells.";
      render_sets.Height = prp.Height + dy4 + dy3;

      // MaxActive 1 and MinActive 0 allow at most one button active and also allow none.
      MenuRadioButtonGroup plotTypeGrp = new MenuRadioButtonGroup();
      plotTypeGrp._valueChanged += new ValueChangeEventHandler(_renderGrp__valueChanged);
      plotTypeGrp.MaxActive = 1;
      plotTypeGrp.MinActive = 0;

      string headerMsg = " the display of upper and lower shell surface.";
      MenuStaticText _crossecText = new MenuStaticText();
      _crossecText.Pivot = new PointF(2, dy4);
      _crossecText.Text = "Cross section";
      _crossecText.Header = "Controls" + headerMsg;
      _crossecCheck = new MenuRadioButton(10, 10);
      // Each radio button sits in column x = 103, one pixel below its label, so that label and
      // button share a row.
      _crossecCheck.Pivot = new PointF(p1stlmt, _crossecText.Pivot.Y + 1);
      _crossecCheck.Active = true;
      _crossecCheck.Header = "Enables/disables" + headerMsg;

      headerMsg = " the rendering of resultant displacements on shells.";
      MenuStaticText _resDispText = new MenuStaticText();
      _resDispText.Pivot = new PointF(2, _crossecText.Pivot.Y + sdy);
      _resDispText.Text = "Displacement";
      _resDispText.Header = "Controls" + headerMsg;
      _resDispCheck = new MenuRadioButton(10, 10);
      _resDispCheck.Pivot = new PointF(p1stlmt, _resDispText.Pivot.Y + 1);
      _resDispCheck.Header = "Enables/disables" + headerMsg;

      headerMsg = @" the rendering of the material utilization on shells. "
                + @"The utilization is calculated as the ratio between yield "
                + @"stress of the material and maximum Van Mises Stress along "
                + @"the shells cross section hight. The Van Mises Yield "
                + @"criterion is not applicable to brittle materials like "
                + @"concrete.";
      MenuStaticText _utilText = new MenuStaticText();
      _utilText.Pivot = new PointF(2, _resDispText.Pivot.Y + sdy);
      _utilText.Text = "Utilization";
      _utilText.Header = "Controls" + headerMsg;
      _utilCheck = new MenuRadioButton(10, 10);
      _utilCheck.Pivot = new PointF(p1stlmt, _utilText.Pivot.Y + 1);
      _utilCheck.Header = "Enables/disables" + headerMsg;

      headerMsg = " the rendering of the first principal stress on shells. "
                + "Set the layer of interest with the 'Layer of results'-slider.";
      MenuStaticText _s1ColorIcon = new MenuStaticText();
      _s1ColorIcon.Pivot = new PointF(2, _utilText.Pivot.Y + sdy + dy4);
      _s1ColorIcon.Text = "Princ. Stress 1";
      _s1ColorIcon.Header = "Controls" + headerMsg;
      _sig1ColorCheck = new MenuRadioButton(10, 10);
      _sig1ColorCheck.Pivot = new PointF(p1stlmt, _s1ColorIcon.Pivot.Y + 1);
      _sig1ColorCheck.Header = "Enables/disables" + headerMsg;

      headerMsg = " the rendering of the second principal stress on shells. " +
                  "Set the layer of interest with the 'Layer of results'-slider.";
      MenuStaticText _s2ColorIcon = new MenuStaticText();
      _s2ColorIcon.Pivot = new PointF(2, _s1ColorIcon.Pivot.Y + sdy);
      _s2ColorIcon.Text = "Princ. Stress 2";
      _s2ColorIcon.Header = "Controls" + headerMsg;
      _sig2ColorCheck = new MenuRadioButton(10, 10);
      _sig2ColorCheck.Pivot = new PointF(p1stlmt, _s2ColorIcon.Pivot.Y + 1);
      _sig2ColorCheck.Header = "Enables/disables" + headerMsg;

      headerMsg = @" the rendering of the Van Mises Stress. For materials that "
                + @"start to yield at a certain stress level (like steel) this "
                + @"is a useful criteria to judge when it will start to flow "
                + @"under biaxial stress. Van Mises Stresses can be compared "
                + @"with the uni-axial yield stress fy. This criteria is not "
                + @"applicable to brittle materials (like e.g. concrete).";
      MenuStaticText _sigVIcon = new MenuStaticText();
      _sigVIcon.Pivot = new PointF(2, _s2ColorIcon.Pivot.Y + sdy);
      _sigVIcon.Text = "Van Mises Stress";
      _sigVIcon.Header = "Controls" + headerMsg;
      _sigVColorCheck = new MenuRadioButton(10, 10);
      _sigVColorCheck.Pivot = new PointF(p1stlmt, _sigVIcon.Pivot.Y + 1);
      _sigVColorCheck.Header = "Enables/disables" + headerMsg;

      headerMsg = " the shell layer on which results are calculated. A value " +
                  "of +1 corresponds to the upper surface, -1 to the lower.";
      MenuStaticText _layergrpText = new MenuStaticText();
      _layergrpText.Pivot = new PointF(2, _sigVIcon.Pivot.Y + sdy + dy4);
      _layergrpText.Text = "Layer of results";
      _layergrpText.Header = "Controls" + headerMsg;
      // -1 maps to the lower shell surface and +1 to the upper, with the knob starting at 0.
      _layerSlider = new MenuSlider(0);
      _layerSlider.MinValue = -1.0;
      _layerSlider.MaxValue = 1.0;
      _layerSlider.Value = 0;
      _layerSlider._valueChanged += new ValueChangeEventHandler(_layerSlider__valueChanged);
      _layerSlider.Pivot = new PointF(2, _layergrpText.Pivot.Y + sdy2);
      _layerSlider.Width = attr.Bounds.Width;
      _layerSlider.Header = "Sets" + headerMsg + @" Double-click on the knob to set "
                                   + @"the value range.";

      headerMsg = " the vector display of principal stresses in the element centers. " +
                  "Use the 'Result Threshold' slider in the 'Display Scales'-menu " +
                  "of the ModelView to thin them out if necessary.";
      MenuStaticText _princstressText = new MenuStaticText();
      _princstressText.Pivot = new PointF(2, _layerSlider.Pivot.Y + dy2);
      _princstressText.Text = "Princ. Stress 1-2";
      _princstressText.Header = "Controls" + headerMsg + @" Double-click on the knob to set "
                                   + @"the value range.";
      _sigPrincCheck = new MenuCheckBox(10, 10);
      _sigPrincCheck.Pivot = new PointF(p1stlmt, _princstressText.Pivot.Y + 1);
      _sigPrincCheck.Name = "Stress 1/2";
      _sigPrincCheck._valueChanged += new ValueChangeEventHandler(_sigPrincCheck__valueChanged);
      _sigPrincCheck.Active = displayProperties.sigPrinc;
      _princstressText.Header = "Enables/disables" + headerMsg;

      // The slider range is fixed at setup as five times the scale held in displayProperties at
      // that moment.
      _sigPrincDirScaleSlider = new MenuSlider(50);
      _sigPrincDirScaleSlider.MinValue = 0.0;
      _sigPrincDirScaleSlider.MaxValue = displayProperties.localAxisScale * 5.0;
      _sigPrincDirScaleSlider.Value = displayProperties.localAxisScale;
      _sigPrincDirScaleSlider._valueChanged += new ValueChangeEventHandler(_sigPrincDirScaleSlider__valueChanged);
      _sigPrincDirScaleSlider.Pivot = new PointF(2, _sigPrincCheck.Pivot.Y + sdy2);
      _sigPrincDirScaleSlider.Width = attr.Bounds.Width;
      _sigPrincDirScaleSlider.Header = "Scales" + headerMsg;

      // The order of AddButton fixes the indices in GetPattern: 0 cross section, 1 utilization, 2
      // displacement, 3 to 5 the stress colours.
      plotTypeGrp.AddButton(_crossecCheck);
      plotTypeGrp.AddButton(_utilCheck);
      plotTypeGrp.AddButton(_resDispCheck);
      plotTypeGrp.AddButton(_sig1ColorCheck);
      plotTypeGrp.AddButton(_sig2ColorCheck);
      plotTypeGrp.AddButton(_sigVColorCheck);
      // The radio group is added after its labels, with all controls placed in the single panel
      // that forms the "Render Settings" menu.
      prp.AddControl(_utilText);
      prp.AddControl(_resDispText);
      prp.AddControl(_crossecText);
      prp.AddControl(_s1ColorIcon);
      prp.AddControl(_s2ColorIcon);
      prp.AddControl(_sigVIcon);
      prp.AddControl(plotTypeGrp);
      prp.AddControl(_layergrpText);
      prp.AddControl(_layerSlider);
      prp.AddControl(_sigPrincCheck);
      prp.AddControl(_princstressText);
      prp.AddControl(_sigPrincDirScaleSlider);
         
      render_sets.AddControl(prp);
      attr.AddMenu(render_sets);
    }

    /// <summary>
    /// Copies every widget state into displayProperties. SolveInstance calls it on each run, so the
    /// settings always match the current widgets, including buttons whose handler does not copy
    /// them.
    /// </summary>
    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      
      displayProperties.layerPosition = _layerSlider.Value;
      displayProperties.localAxisScale = _sigPrincDirScaleSlider.Value;
      displayProperties.sig1Color = _sig1ColorCheck.Active;
      displayProperties.sig2Color = _sig2ColorCheck.Active;
      displayProperties.sigVColor = _sigVColorCheck.Active;
      displayProperties.sigPrinc = _sigPrincCheck.Active;
      displayProperties.displayCrosssection = _crossecCheck.Active;
      displayProperties.displayResDisp = _resDispCheck.Active;
      displayProperties.displayUtilization = _utilCheck.Active;
    }

    /// <summary>
    /// Copies the first three pattern entries, in the order the buttons were added to the group.
    /// </summary>
    void _renderGrp__valueChanged(object sender, EventArgs e)
    {
      MenuRadioButtonGroup renderGrp = sender as MenuRadioButtonGroup;
      List<bool> activeStates = renderGrp.GetPattern();
      displayProperties.displayCrosssection = activeStates[0];
      displayProperties.displayUtilization = activeStates[1];
      displayProperties.displayResDisp = activeStates[2];
      setModelProps();
    }

    /// <summary>
    /// Slider handlers store the new value and trigger a recompute.
    /// </summary>
    void _layerSlider__valueChanged(object sender, EventArgs e)
    {
      displayProperties.layerPosition = (sender as MenuSlider).Value;
      setModelProps();
    }
    
    void _sigPrincDirScaleSlider__valueChanged(object sender, EventArgs e)
    {
      displayProperties.localAxisScale = (sender as MenuSlider).Value;
      setModelProps();
    }

    void _colorPlotGrp__valueChanged(object sender, EventArgs e)
    {
      MenuRadioButtonGroup renderGrp = sender as MenuRadioButtonGroup;
      List<bool> activeStates = renderGrp.GetPattern();
      displayProperties.sig1Color = activeStates[0];
      displayProperties.sig2Color = activeStates[1];
      setModelProps();
    }

    void _sigPrincCheck__valueChanged(object sender, EventArgs e)
    {
      displayProperties.sigPrinc = (sender as MenuCheckBox).Active;
      setModelProps();
    }

    /// <summary>
    /// ExpireSolution(true) schedules a new solve, which rebuilds the meshes with the changed
    /// settings.
    /// </summary>
    protected void setModelProps()
    {
      ExpireSolution(true);
    }

    /// <summary>
    /// Returns without setting outputs when no model is connected.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      OnComponentLoaded();

      GH_Model modelGoo = null;
      DA.GetData(0, ref modelGoo);
      if (modelGoo == null) return;
      Model model = modelGoo.Value;

      // not to modify the original model
      model = (Model)model.Clone();

      // fe2model and the optional buildFEModel run on the clone before meshes are collected from
      // it.
      model.fe2model();

      // The display object is cloned as well before its shell settings are replaced, and shellView
      // marks it for shell rendering.
      model.dp = (ModelDisp)model.dp.Clone();
      model.dp.shell = displayProperties;
      model.dp.shellView = true;

      if (model.febmodel == null) 
      {
        model.buildFEModel();
      }

      List<Mesh> mshs = new List<Mesh>();
      List<String> legTags = new List<String>();
      List<Color> legColors = new List<Color>();
      // Fills the three lists in place. The legend colours are expected to have at least as many
      // entries as the tags, since the loop below indexes both by legTags.Count.
      model.dp.collectRenderedShellMesh(model, mshs, ref legTags, ref legColors);

      List<GH_Colour> legColorsOut = new List<GH_Colour>(legTags.Count);
      List<GH_String> legTagsOut = new List<GH_String>(legTags.Count);
      for (int i = 0; i < legTags.Count; ++i)
      {
        legColorsOut.Add(new GH_Colour(legColors[i]));
        legTagsOut.Add(new GH_String(legTags[i]));
      }

      List<GH_Mesh> meshes = new List<GH_Mesh>(mshs.Count);
      foreach (Mesh m in mshs)
      {
        GH_Mesh gh_mesh = new GH_Mesh(m);
        meshes.Add(gh_mesh);
      }

      // Output indices follow the registration order: model, meshes, legend colours, legend tags.
      DA.SetData(0, new GH_Model(model));
      DA.SetDataList(1, meshes);
      DA.SetDataList(2, legColorsOut);
      DA.SetDataList(3, legTagsOut);
    }

    public override Guid ComponentGuid
    {
      // Grasshopper identifies this component type in saved definitions by this fixed GUID.
      get { return new Guid("{49BA58B7-E717-47D7-8BF5-AF375D478009}"); }
    }
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.tertiary; }
    }
    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return global::Quadaria.Properties.Resources.QuadariaIcon_ShellViewer;
      }
    }

  }
}
