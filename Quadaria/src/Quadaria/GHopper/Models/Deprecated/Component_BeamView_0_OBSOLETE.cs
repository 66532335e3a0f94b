/*
 * A Grasshopper component takes a structural model, clones it and renders its beams as meshes,
 * section-force polylines and an optional colour legend. Settings live in two expandable menus
 * built in Setup: section-force checkboxes plus a scale slider, and a render-mode radio group plus
 * a face-count slider. Each widget event writes into the shared preferences object and calls
 * ExpireSolution, which triggers a new SolveInstance. SolveInstance first re-reads every widget
 * through OnComponentLoaded. It then writes the preferences into the cloned model's display
 * settings and hands the model to the ModelResult drawing routines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;
using Transform = Rhino.Geometry.Transform;

namespace Quadaria.GHopper.Models.Deprecated
{
  public class Component_BeamView_0_OBSOLETE : GH_ExtendableComponent
  {
    /// <summary>
    /// Holds the bounding box of the last model solved, for ClippingBox to read. Because the field
    /// is static, every instance of this component reads and writes the same value.
    /// </summary>
    private static BoundingBox3 bounding_box_;
    /// <summary>
    /// The single store of display settings: Setup seeds the widgets from it, handlers and
    /// OnComponentLoaded write widget states back, and SetPreviewOptions copies it into the model.
    /// </summary>
    private readonly Component_BeamViewPreferences _preferences = new Component_BeamViewPreferences();
    private MenuCheckBox _displayNumbersCheck;
    private MenuCheckBox _fillCSFCheck;
    private MenuSlider _CroSecItemsScaleSlider;
    private MenuCheckBox _MxCheck;
    private MenuCheckBox _MyCheck;
    private MenuCheckBox _MzCheck;
    private MenuCheckBox _NxCheck;
    private MenuCheckBox _VyCheck;
    private MenuCheckBox _VzCheck;
    private MenuRadioButton _drawCrossSectionCheckBox;
    private MenuRadioButton _drawColouredCrossSectionStressBasedCheckBox;
    private MenuRadioButton _drawColouredCrossSectionUtilBasedCheckBox;
    private MenuRadioButton _drawColouredCrossSectionDisplacementBasedCheckBox;
    private MenuSlider _nFacSlider;

    public Component_BeamView_0_OBSOLETE()
      : base(" Beam View (Quadaria3D)", "BeamView",
        "Lets you set the display properties of beams and trusses. Plug it into"
        + " the definition after a ModelView-component so that you can fine-tune"
        + " the model display with it.",
        CategoryName.name(),
        SubCategoryName.results())
    {
    }

    /// <summary>
    /// Grows the viewport clipping box so that drawn beams and force diagrams are not clipped.
    /// </summary>
    public override BoundingBox ClippingBox
    {
      get
      {
        BoundingBox clipbox = base.ClippingBox;
        // Adds the box of the last solved model to whatever the base class reports.
        clipbox.Union(bounding_box_.Convert());
        // Scales the merged box by 100 about its centre; for example, a box with a 2-unit diagonal
        // becomes one with a 200-unit diagonal.
        clipbox.Transform(
          Transform.Scale(
            clipbox.Center,
            100d));
        // A degenerate box (all corners within 1e-5 of each other) would stay near zero size after
        // scaling, so it is inflated by 100 units instead.
        if (clipbox.Diagonal.Length < 1e-5)
          clipbox.Inflate(100d);
        return clipbox;
      }
    }

    public override Guid ComponentGuid
    {
      get;
    } = new Guid("{C607D74D-9857-468A-B61D-B4A12C49FC33}");

    /// <summary>
    /// GH_Exposure.hidden keeps the component off the toolbar panels while still letting it load
    /// from existing definitions.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override Bitmap Icon
    {
      get
      {
        Bitmap _BeamViewIcon;
        _BeamViewIcon = Resources.BeamView;
        return _BeamViewIcon;
      }
    }

    /// <summary>
    /// Writes the current preferences into the model's beam display settings; SolveInstance must
    /// call this before any drawing, because the drawing routines read model.dp.
    /// </summary>
    public void SetPreviewOptions(Quadaria.Models.Model model)
    {
      // Replaces the model's display settings with their preview-disabled form before the beam
      // options are set on them.
      model.dp = model.dp.PreviewDisabled();
      BeamDisplay bd = model.dp.beam;
      bd.fillCSF = _preferences.DisplayCrossSectionForcesAsMeshes;
      // Only the force scale is multiplied by the metre-to-base conversion factor; the moment
      // scale below is passed through unchanged.
      bd.croSecForcesScalekN = _preferences.ScalingFactorForce * UnitsConversionFactory.Conv().m().toBase(1);
      bd.croSecForcesScalekNm = _preferences.ScalingFactorMoment;
      bd.nCroSecFaces = _preferences.CrossSectionMeshFaceCount;
      bd.DisplayCrossSectionForceNumbers =
        _preferences.DisplayCrossSectionForceNumbers;
      // Copies all six flags from index 0 in the order Nx, Vy, Vz, Mx, My, Mz, matching the
      // checkbox indices used in Setup. The destination array must be at least as long as the
      // source.
      _preferences.DisplayCrossSectionForces.CopyTo(
        bd.CrossSectionForcesToDisplay, 0);
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // The single input, at index 0, is read by SolveInstance with DA.GetData(0, ...).
      pManager.AddParameter(new Param_Model(), "Model", "Model",
        "Model to be viewed", GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // Output indices 0 to 4 here (model, meshes, curves, legend colours, legend tags) must match
      // the DA.SetData calls at the end of SolveInstance.
      pManager.RegisterParam(new Param_Model(), "Model", "Model",
        "Model");
      pManager.Register_MeshParam(
        "Meshes of rendered beams", "Mesh",
        "Mesh of rendered structure: one mesh per shell or" +
        " beam to keep the list order. The placeholder meshes" +
        " for shells are 'Null Meshes'.");
      pManager.Register_CurveParam("Deformed beam axes",
        "Curves", "Lines of sectional forces distribution" +
                  " (if enabled)");
      pManager.Register_ColourParam("Legend colors", "Legend C",
        "Colors of legend");
      pManager.Register_StringParam("Legend tags", "Legend T",
        "Tags of legend");
    }

    /// <summary>
    /// Builds both expandable menus and seeds every widget from _preferences. OnComponentLoaded
    /// later reads the widget states back, so a widget's initial state here becomes the preference
    /// value.
    /// </summary>
    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      // Appended to both slider tooltips, because a slider's value range is set by double-clicking
      // its knob.
      string extra_zoom_information = "\nDouble-click on the knob to set the " +
                                      "value range.";

      // Section forces

      MenuPanel panel_beam_forces =
        new MenuPanel(0, "force_panel");
      GH_ExtendableMenu force_menu =
        new GH_ExtendableMenu(0, "force_menu")
        {Name = "Section Forces", Header = "Widgets to control the display" +
                                           " of cross section forces " +
                                           "distributions along beams."};
      // Render panel
      MenuPanel panel_display =
        new MenuPanel(0, "render_panel")
        {ShowToolTip = false};
      GH_ExtendableMenu render_menu =
        new GH_ExtendableMenu(1, "render_menu")
        {Name = "Render Settings", Header = "Set properties to" +
                                            " be rendered on the beams."};

      // Checkbox: fill cross section forces
      string message =
        " the output of cross section forces distributions as meshes."
        + " Use the 'Length/Segment'-slider of the 'Display Scales'-section"
        + " of the ModelView-component to refine the display.";
      _fillCSFCheck = new MenuCheckBox(
        2, "checkbox_fill", "Filled");
      // The handler is attached before Active is set, so the initial assignment may already raise
      // ValueChanged.
      _fillCSFCheck.ValueChanged += _fillCSFCheck__valueChanged;
      _fillCSFCheck.Name = "fill cross section forces";
      _fillCSFCheck.Header = "Toggle deformation display";
      _fillCSFCheck.Active = _preferences.DisplayCrossSectionForcesAsMeshes;
      _fillCSFCheck.Header = "Enables/disables" + message;

      // Checkbox: display numbers of cross section forces
      message =
        " the numeric display of cross section forces along beams."
        + " Use the 'Length/Segment'-slider of the 'Display Scales'-section"
        + " of the ModelView-component to refine the display.";
      _displayNumbersCheck = new MenuCheckBox(
        4, "checkbox_display_numbers", "Numbers");
      _displayNumbersCheck.ValueChanged += _displayNumbersCheck__valueChanged;
      _displayNumbersCheck.Name = "fill cross section forces";
      _displayNumbersCheck.Active = _preferences.DisplayCrossSectionForceNumbers;
      _displayNumbersCheck.Header = "Enables/disables" + message;

      message =
        " the distance between beam axis and the line describing the cross"
        + " section forces distribution.";
      MenuStaticText static_text_itemscale =
        new MenuStaticText()
        {Text = "Scale", Header = "Controls" + message};
      // Slider range runs from 0 to the preference's current force scale, starting at half of it
      // and showing two decimals. For example, a scale of 10 gives a range of 0 to 10 and a start
      // value of 5. OnComponentLoaded later overwrites the preference with the slider value.
      _CroSecItemsScaleSlider = new MenuSlider(
        6, "slider_itemscale",
        0, _preferences.ScalingFactorForce,
        _preferences.ScalingFactorForce * 0.5, 2)
      {NumberFormat = "{0:0.0}"};
      _CroSecItemsScaleSlider.ValueChanged += _CroSecItemsScale__valueChanged;
      _CroSecItemsScaleSlider.Header = "Sets" + message + extra_zoom_information;

      // Checkbox: display sectional moments Mx, My and Mz
      UnitsConversionFactory ufac = UnitsConversionFactory.Conv();
      // The unit label shown in the tooltips comes from the active unit conversion, so the text
      // follows the user's unit system.
      UnitConversion ukNm = ufac.kNm();
      message =
        " the display of torsional moments " +
        ukNm.unitB +
        ".";
      _MxCheck = new MenuCheckBox(
        8, "checkbox_mx", "Mx");
      _MxCheck.ValueChanged += _MxCheck__valueChanged;
      _MxCheck.Name = "Show bending moment about local X-axis (= torsional moment)";
      // Indices 3, 4 and 5 of DisplayCrossSectionForces hold Mx, My and Mz; indices 0, 1 and 2
      // hold Nx, Vy and Vz.
      _MxCheck.Active = _preferences.DisplayCrossSectionForces[3];
      _MxCheck.Header = "Enables/disables" + message;

      message =
        " the display of moments about the local Y-axis " +
        ukNm.unitB +
        ". Turn on the 'Local axes' in the 'Display Scales'-section of the" +
        " ModelView-component to check its direction. The Y-axis is symbolized" +
        " by the green arrow.";
      _MyCheck = new MenuCheckBox(
        10, "checkbox_my", "My");
      _MyCheck.ValueChanged += _MyCheck__valueChanged;
      _MyCheck.Name = "Show bending moment about local Y-axis";
      _MyCheck.Active = _preferences.DisplayCrossSectionForces[4];
      _MyCheck.Header = "Enables/disables" + message;

      message =
        " the display of moments about the local Z-axis " +
        ukNm.unitB +
        ". Turn on the 'Local axes' in the 'Display Scales'-section of the" +
        " ModelView-component to check its direction. The Z-axis is symbolized" +
        " by the blue arrow.";
      _MzCheck = new MenuCheckBox(
        12, "checkbox_mz", "Mz");
      _MzCheck.ValueChanged += _MzCheck__valueChanged;
      _MzCheck.Name = "Show bending moment about local Z-axis";
      _MzCheck.Active = _preferences.DisplayCrossSectionForces[5];
      _MzCheck.Header = "Enables/disables" + message;

      // Checkbox: display sectional forces Nx, Vy and Vz
      UnitConversion ukN = ufac.kN();
      message =
        " the display of the normal fore " +
        ukN.unitB +
        ".";
      _NxCheck = new MenuCheckBox(
        14, "checkbox_nx", "Nx");
      _NxCheck.ValueChanged += _NxCheck__valueChanged;
      _NxCheck.Name = "Normal force";
      _NxCheck.Active = _preferences.DisplayCrossSectionForces[0];
      _NxCheck.Header = "Enables/disables" + message;

      message =
        " the display of shear forces in local Y-direction " +
        ukN.unitB +
        ". Turn on the 'Local axes' in the 'Display Scales'-section of the" +
        " ModelView-component to check its direction. The Y-axis is symbolized" +
        " by the green arrow.";
      _VyCheck = new MenuCheckBox(
        16, "checkbox_vy", "Vy");
      _VyCheck.ValueChanged += _VyCheck__valueChanged;
      _VyCheck.Name = "Shear force in local y-direction";
      _VyCheck.Active = _preferences.DisplayCrossSectionForces[1];
      _VyCheck.Header = "Enables/disables" + message;

      message =
        " the display of shear forces in local Z-direction " +
        ukN.unitB +
        ". Turn on the 'Local axes' in the 'Display Scales'-section of the" +
        " ModelView-component to check its direction. The Z-axis is symbolized" +
        " by the blue arrow.";
      _VzCheck = new MenuCheckBox(
        18, "checkbox_vz", "Vz");
      _VzCheck.ValueChanged += _VzCheck__valueChanged;
      _VzCheck.Name = "Shear force in local z-direction";
      _VzCheck.Active = _preferences.DisplayCrossSectionForces[2];
      _VzCheck.Header = "Enables/disables" + message;

      // Add to panel_beam_forces
      panel_beam_forces.AddControl(_fillCSFCheck);
      panel_beam_forces.AddControl(_displayNumbersCheck);
      panel_beam_forces.AddControl(static_text_itemscale);
      panel_beam_forces.AddControl(_CroSecItemsScaleSlider);
      panel_beam_forces.AddControl(_MxCheck);
      panel_beam_forces.AddControl(_MyCheck);
      panel_beam_forces.AddControl(_MzCheck);
      panel_beam_forces.AddControl(_NxCheck);
      panel_beam_forces.AddControl(_VyCheck);
      panel_beam_forces.AddControl(_VzCheck);

      // Add to GH_ExtendableMenu
      force_menu.AddControl(panel_beam_forces);
      // Add to attributes
      attr.AddMenu(force_menu);

      // Render panel

      // first panel
      MenuRadioButtonGroup menuGroup =
        new MenuRadioButtonGroup(5, "radiogrp_render");
      // The group handler only triggers a re-solve. The selected button is turned into
      // BeamEntityToDraw when SolveInstance calls OnComponentLoaded.
      menuGroup.ValueChanged += _renderGrp__valueChanged;
      menuGroup.Direction =
        MenuRadioButtonGroup.LayoutDirection.Vertical;
      // At most one render mode can be active, and zero is allowed, so the user can switch all
      // beam rendering off.
      menuGroup.MaxActive = 1;
      menuGroup.MinActive = 0;

      // show cross section
      message =
        " the display of rendered beam cross sections. Use the" +
        " 'Faces/Cross section'-slider below and the 'Length/Segment' slider of" +
        " the 'Display Scales'-section of the ModelView-component to refine" +
        " the display.";
      // Cross section starts active, so a freshly placed component renders plain cross sections.
      _drawCrossSectionCheckBox =
        new MenuRadioButton(
          0,
          "radio_crosssection", "Cross section",
          MenuRadioButton.Alignment.Horizontal)
        {Active = true, Header = "Enables/disables" + message};

      // 1st Checkbox: Disply rendered displacements
      message =
        " the rendering of resultant displacements on beam cross sections.";
      _drawColouredCrossSectionDisplacementBasedCheckBox =
        new MenuRadioButton(
          1,
          "radio_display", "Displacement",
          MenuRadioButton.Alignment.Horizontal)
        {Header = "Enables/disables" + message};

      // 2nd Checkbox: Display rendered details on material utilization.
      message =
        " the rendering of the approximate utilization of the beam material. It is" +
        " calculated as the ratio between axial stress in the beam and yield stress of" +
        " the material. Shear stresses and buckling are not taken into account. Use the" +
        " 'Utilization of Elements'-component to get values based on Eurocode 3 for steel" +
        " structures.";
      _drawColouredCrossSectionUtilBasedCheckBox =
        new MenuRadioButton(
          2,
          "radio_util", "Utilization",
          MenuRadioButton.Alignment.Horizontal)
        {Header = "Enables/disables" + message};

      // 3rd Checkbox: Display colored axial stress
      message =
        " the rendering of axial stress [kN/cm2] in the beam material.";
      _drawColouredCrossSectionStressBasedCheckBox =
        new MenuRadioButton(
          3,
          "checkbox_stress", "Axial Stress",
          MenuRadioButton.Alignment.Horizontal)
        {Header = "Enables/disables" + message};

      // Number of faces
      message =
        " the number of mesh faces over a beams cross section that are" +
        " used for rendering.";
      MenuStaticText static_text_nFac = new MenuStaticText()
        {Text = "Faces/Cross section", Header = "Controls" + message};
      // Slider range runs from 1 to 15 times the preference's face count, starts at that count,
      // and uses 0 decimals. For example, a count of 4 gives a range of 1 to 60 and a start value
      // of 4.
      _nFacSlider = new MenuSlider(
        7, "slider_nfac", 1, _preferences.CrossSectionMeshFaceCount * 15,
        _preferences.CrossSectionMeshFaceCount, 0);
      _nFacSlider.ValueChanged += _nFacSlider__valueChanged;
      _nFacSlider.Header = "Sets" + message + extra_zoom_information;

      // Buttons are added in this order, which is independent of the index numbers passed to their
      // constructors.
      menuGroup.AddButton(_drawCrossSectionCheckBox);
      menuGroup.AddButton(_drawColouredCrossSectionStressBasedCheckBox);
      menuGroup.AddButton(_drawColouredCrossSectionUtilBasedCheckBox);
      menuGroup.AddButton(_drawColouredCrossSectionDisplacementBasedCheckBox);

      // Add to beam render visibility
      panel_display.AddControl(menuGroup);
      panel_display.AddControl(static_text_nFac);
      panel_display.AddControl(_nFacSlider);

      render_menu.AddControl(panel_display);
      attr.AddMenu(render_menu);
    }

    /// <summary>
    /// Copies every widget state into _preferences. Besides the load-time call, SolveInstance calls
    /// this on every solve, so the preferences always mirror the current widgets.
    /// </summary>
    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();

      // Sectional forces panel 
      _preferences.DisplayCrossSectionForces[3] =
        _MxCheck.Active;
      _preferences.DisplayCrossSectionForces[4] =
        _MyCheck.Active;
      _preferences.DisplayCrossSectionForces[5] =
        _MzCheck.Active;
      _preferences.DisplayCrossSectionForces[0] =
        _NxCheck.Active;
      _preferences.DisplayCrossSectionForces[1] =
        _VyCheck.Active;
      _preferences.DisplayCrossSectionForces[2] =
        _VzCheck.Active;
      _preferences.DisplayCrossSectionForceNumbers =
        _displayNumbersCheck.Active;
      _preferences.DisplayCrossSectionForcesAsMeshes =
        _fillCSFCheck.Active;
      // Force and moment scales both take the same slider value; only SetPreviewOptions treats
      // them differently.
      _preferences.ScalingFactorForce =
        _CroSecItemsScaleSlider.Value;
      _preferences.ScalingFactorMoment =
        _CroSecItemsScaleSlider.Value;
      // Render panel
      _preferences.CrossSectionMeshFaceCount =
        (int) _nFacSlider.Value;
      // Radio button solution
      if (_drawCrossSectionCheckBox.Active)
        _preferences.BeamEntityToDraw = DrawableBeamEntity.CrossSection;
      else if (_drawColouredCrossSectionStressBasedCheckBox.Active)
        _preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionStress;
      else if (_drawColouredCrossSectionUtilBasedCheckBox.Active)
        _preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionUtilization;
      else if (_drawColouredCrossSectionDisplacementBasedCheckBox.Active)
        _preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionDisplacement;
    }

    /// <summary>
    /// Every widget handler ends here; ExpireSolution(true) marks the component expired and
    /// schedules a new solve.
    /// </summary>
    protected void setModelProps()
    {
      ExpireSolution(true);
    }

    /// <summary>
    /// Turns the input model into rendered meshes, force polylines and legend data according to the
    /// current preferences.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      OnComponentLoaded();

      GH_Model ghModel =
        null;
      DA.GetData(0, ref ghModel);

      // With no model connected, the method returns before any output is set.
      if (ghModel == null) return;

      Quadaria.Models.Model model =
        ghModel.Value;
      // Works on a clone, so the display changes and FE model building below do not alter the
      // model held by the upstream component.
      model = model.Clone();
      model.fe2model();
      // Stored for ClippingBox, after fe2model has run on the clone.
      bounding_box_ = model.BoundingBox;
      // Replaces dp with a clone of itself before SetPreviewOptions writes display options into
      // it.
      model.dp = (ModelDisplay) model.dp.Clone();

      // The FE model is built only when the clone does not already have one.
      if (model.febmodel == null) model.buildFEModel(true);

      // Set display props: before any drawing below, which reads its options from model.dp.
      SetPreviewOptions(model);

      List<PolyLine3> pls =
        new List<PolyLine3>();
      List<IMesh> meshes =
        new List<IMesh>();
      // The legend lists start empty. The CrossSection and None modes leave them empty, so outputs
      // 3 and 4 are empty lists in those modes.
      IEnumerable<string> legend_tags =
        new List<string>();
      IEnumerable<Color> legend_colors = new List<Color>();

      // Each colouring mode appends its beam meshes to the shared list and returns legend colours
      // and tags through its out parameters.
      switch (_preferences.BeamEntityToDraw)
      {
        case DrawableBeamEntity.CrossSection:
          ModelResult.DrawCrossSectionForElements1D(model, meshes);
          break;
        case DrawableBeamEntity.ColoredCrossSectionStress:
          ModelResult.DrawColoredCrossSectionStressesBasedForElements1D(model, meshes,
            out legend_colors, out legend_tags);
          break;
        case DrawableBeamEntity.ColoredCrossSectionUtilization:
          ModelResult.DrawColoredCrossSectionUtilizationBasedForElements1D(model, meshes,
            out legend_colors, out legend_tags);
          break;
        case DrawableBeamEntity.ColoredCrossSectionDisplacement:
          ModelResult.DrawColoredCrossSectionDisplacementBasedForElements1D(model, meshes,
            out legend_colors, out legend_tags);
          break;
        case DrawableBeamEntity.None:
          break;
      }

      // This runs in every render mode, including None. Which forces appear depends on the display
      // flags that SetPreviewOptions wrote above.
      ModelResult.CollectCrossSectionForcesOnElements1D(model, meshes, pls);

      // Wraps the legend colours and tags as Grasshopper goo for the list outputs. The queries are
      // lazy and are enumerated when SetDataList reads them.
      IEnumerable<GH_Colour> members_b =
        from i in legend_colors select new GH_Colour(i);
      IEnumerable<GH_String> members_a =
        from i in legend_tags select new GH_String(i);

      // The wrapper gets previewEnabled = true, independent of the PreviewDisabled call that
      // SetPreviewOptions made on the model's display settings.
      DA.SetData(0, new GH_Model(model) {previewEnabled = true});
      DA.SetDataList(1, ToGH.Values(meshes));
      DA.SetDataList(2, ToGH.Values(pls));
      DA.SetDataList(3, members_b);
      DA.SetDataList(4, members_a);
    }

    #region EventHandlers

    /// <summary>
    /// Stores the face count, truncated to an integer, and re-solves.
    /// </summary>
    private void _nFacSlider__valueChanged(object sender, EventArgs e)
    {
      _preferences.CrossSectionMeshFaceCount =
        (int) ((MenuSlider) sender).Value;
      setModelProps();
    }

    /// <summary>
    /// The returned pattern is not stored here; the re-solve reads the radio buttons' Active flags
    /// in OnComponentLoaded.
    /// </summary>
    private void _renderGrp__valueChanged(object sender, EventArgs e)
    {
      ((MenuRadioButtonGroup) sender).GetPattern();
      setModelProps();
    }

    /// <summary>
    /// One slider drives both scales; SetPreviewOptions applies the unit factor only to the force
    /// scale.
    /// </summary>
    private void _CroSecItemsScale__valueChanged(object sender, EventArgs e)
    {
      _preferences.ScalingFactorForce = ((MenuSlider) sender).Value;
      _preferences.ScalingFactorMoment = ((MenuSlider) sender).Value;
      setModelProps();
    }

    private void _displayNumbersCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayCrossSectionForceNumbers = ((MenuCheckBox) sender).Active;
      setModelProps();
    }

    /// <summary>
    /// Each force checkbox handler writes its fixed index of DisplayCrossSectionForces (Mx 3, My 4,
    /// Mz 5, Nx 0, Vy 1, Vz 2) and then re-solves.
    /// </summary>
    private void _MxCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayCrossSectionForces[3] = ((MenuCheckBox) sender).Active;
      setModelProps();
    }

    private void _MyCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayCrossSectionForces[4] = ((MenuCheckBox) sender).Active;
      setModelProps();
    }

    private void _MzCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayCrossSectionForces[5] = ((MenuCheckBox) sender).Active;
      setModelProps();
    }

    private void _NxCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayCrossSectionForces[0] = ((MenuCheckBox) sender).Active;
      setModelProps();
    }

    private void _VyCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayCrossSectionForces[1] = ((MenuCheckBox) sender).Active;
      setModelProps();
    }

    private void _VzCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayCrossSectionForces[2] = ((MenuCheckBox) sender).Active;
      setModelProps();
    }

    /// <summary>
    /// Toggles whether the section-force diagrams are produced as filled meshes, then re-solves.
    /// </summary>
    private void _fillCSFCheck__valueChanged(object sender, EventArgs e)
    {
      _preferences.DisplayCrossSectionForcesAsMeshes = ((MenuCheckBox) sender).Active;
      setModelProps();
    }

    #endregion
  }
}
