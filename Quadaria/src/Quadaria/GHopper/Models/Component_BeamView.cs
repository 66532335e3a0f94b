/*
 * Grasshopper component that takes a structural model, works on a copy, builds the copy's finite
 * element model when it has none yet, and renders one chosen beam quantity as meshes or colored
 * axis lines, together with cross-section force diagrams and a color legend. Menu widgets built in
 * Setup write into one shared Component_BeamViewPreferences object and expire the solution. Before
 * every run, the worker's GetData calls OnComponentLoaded, which copies the current widget state
 * back into those same preferences. DoWork then pushes the preferences into the cloned model,
 * draws into mesh and polyline lists, and stores a bounding box on the component that ClippingBox
 * merges into the viewport clipping region. SetData finally writes the model, meshes, curves and
 * legend to the five outputs in the order they were registered.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GH_IO.Serialization;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.GHopper.Models
{
    /// <summary>
    /// Renders indicated beam properties on top of the cross-sections
    /// </summary>
    public class Component_BeamView : GH_AsyncExtendableComponent
    {
        /// <summary>
        /// Created in the constructor with this component as owner. Its gradient index is persisted
        /// by Read and Write, and DoWork asks it through isSet and PlotColors whether to override
        /// the model's plot colors.
        /// </summary>
        private readonly ColorGradientMenu _colorGradientMenu;
        /// <summary>
        /// The widget fields below are assigned only in Setup and read back in OnComponentLoaded.
        /// OnComponentLoaded dereferences every one of them, so Setup has to have run before it is
        /// called.
        /// </summary>
        private MenuCheckBox _displayNumbersCheckBox;
        private MenuCheckBox _displayCrossSectionForcesAsMeshCheckBox;
        private MenuCheckBox _displayMxCheckBox;
        private MenuCheckBox _displayMyCheckBox;
        private MenuCheckBox _displayMzCheckBox;
        private MenuCheckBox _displayNxCheckBox;
        private MenuCheckBox _displayVyCheckBox;
        private MenuCheckBox _displayVzCheckBox;
        /// <summary>
        /// Slider values are doubles. The handlers store the force and moment factors unrounded but
        /// cast the face count and line thickness to int.
        /// </summary>
        private MenuSlider _scalingFactorForceSlider;
        private MenuSlider _scalingFactorMomentSlider;
        private MenuSlider _crossSectionMeshFaceCountSlider;
        private MenuSlider _lineThicknessSlider;

        /// <summary>
        /// Single preferences instance shared by the UI handlers, OnComponentLoaded and the worker,
        /// which reaches it through the Preferences property.
        /// </summary>
        private readonly Component_BeamViewPreferences _preferences = new Component_BeamViewPreferences();
        /// <summary>
        /// Pairs each render radio button with the entity it selects, in the order the buttons were
        /// created in Setup. OnComponentLoaded scans this list for the first active button.
        /// </summary>
        private List<(MenuRadioButton, DrawableBeamEntity)> displayButtons = new List<(MenuRadioButton, DrawableBeamEntity)>();
        /// <summary>
        /// Starts empty and is replaced by the worker at the end of each successful DoWork, after
        /// the output geometry has been built.
        /// </summary>
        private BoundingBox _boundingBox = BoundingBox.Empty;

        /// <summary>
        /// Creates the gradient menu and installs a BeamViewWorker bound to this component as
        /// BaseWorker. The worker reaches the component's preferences, gradient menu and bounding
        /// box through that parent reference.
        /// </summary>
        public Component_BeamView()
            : base(" " + Resources._BeamView_Quadaria3D_,
                Resources._BeamView,
                Resources._LetsYouSetTheDisplayPropertiesOfBeamsAndTrussesPlugItIntoTheDefinitionAfterAModelView_minus_Componen, CategoryName.name(),
                SubCategoryName.results())
        {
            _colorGradientMenu = new ColorGradientMenu(this);
            BaseWorker = new BeamViewWorker(this);
        }

        /// <summary>
        /// Read by the worker in DoWork to choose what to draw and to configure the cloned model.
        /// </summary>
        public Component_BeamViewPreferences Preferences => _preferences;

        /// <summary>
        /// Document size of Quadaria beam visualization.
        /// </summary>
        public BoundingBox BoundingBox
        {
            // Set only from BeamViewWorker.DoWork, where it is computed from the output model,
            // meshes and curves.
            get => _boundingBox;
            set => _boundingBox = value;
        }

        public ColorGradientMenu ColorGradientMenu => _colorGradientMenu;

        /// <summary>
        /// Enlarges the base clipping box by the box of the last rendered beam geometry, so meshes
        /// and curves drawn by this component are not clipped away in the viewport.
        /// </summary>
        public override BoundingBox ClippingBox
        {
            get
            {
                // The box returned by the base property is a local copy, so the union below
                // changes only this value and not the base state.
                var bbox = base.ClippingBox;
                bbox.Union(_boundingBox);
                return bbox;
            }
        }

        /// <summary>
        /// Grasshopper identifies the component type by this GUID in saved definitions, so it has
        /// to stay constant for existing files to reopen with this component.
        /// </summary>
        public override Guid ComponentGuid =>
            new Guid("7DF6C840-2443-4AB5-99F5-B67AD3482BB7");

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override Bitmap Icon => Resources.BeamView;

        #region preferences
        /// <summary>
        /// Restores the gradient choice before letting the base class read the rest of the
        /// component state. Files written without a GradientIndex item leave the menu's current
        /// index untouched.
        /// </summary>
        public override bool Read(GH_IReader reader)
        {
            if (reader.ItemExists("GradientIndex"))
                _colorGradientMenu.gradientIndex = reader.GetInt32("GradientIndex");
            return base.Read(reader);
        }

        /// <summary>
        /// Writes the base state first and returns the base result, then adds the gradient index,
        /// whatever the base call returned.
        /// </summary>
        public override bool Write(GH_IWriter writer)
        {
            bool res = base.Write(writer);
            writer.SetInt32("GradientIndex", _colorGradientMenu.gradientIndex);
            return res;
        }
        #endregion


        /// <summary>
        /// The single input is item access, so each solve handles one model. The worker reads it at
        /// index 0.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(
              new Param_Model(),
              name: Resources._Model,
              nickname: Resources._Model,
              description: Resources._ModelToBeViewed,
              access: GH_ParamAccess.item);
        }

        /// <summary>
        /// Five outputs are registered here. Their positions 0 to 4, meaning model, meshes, curves,
        /// legend colors and legend tags, are the indices SetData writes to.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
              new Param_Model(),
              name: Resources._Model,
              nickname: Resources._Model,
              description: Resources._ViewedModel);

            pManager.Register_MeshParam(
              name: Resources._MeshesOfRenderedBeams,
              nickname: Resources._Mesh,
              description: Resources._MeshOfRenderedStructureOneMeshPerShellOrBeamToKeepTheListOrderThePlaceholderMeshesForShellsAreNullMe);

            pManager.Register_CurveParam(
              name: Resources._DeformedBeamAxes,
              nickname: Resources._Curves,
              description: Resources._LinesOfSectionalForcesDistribution_IfEnabled_);

            pManager.Register_ColourParam(
              name: Resources._LegendColors,
              nickname: Resources._LegendC,
              description: Resources._ColorsOfLegend);

            pManager.Register_StringParam(
              name: Resources._LegendTags,
              nickname: Resources._LegendT,
              description: Resources._TagsOfLegend);
        }

        /// <summary>
        /// Builds three collapsible menus, one for section forces, one for display and one for
        /// render settings. Each widget gets its starting state from _preferences, and each one
        /// gets a handler that writes the new value back into _preferences and expires the
        /// solution.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // Suffix appended to every slider tooltip, because all sliders in this component share
            // the double-click range editing.
            string tt = "\nDouble-click on the knob to set the value range.";
            // The conversions are used only for their unitB labels in captions and tooltips. No
            // slider value is converted here.
            UnitsConversionFactory u = UnitsConversionFactory.Conv();
            UnitConversion kN = u.PointLoad();
            UnitConversion kNm = u.PointMoment();
            UnitConversion MPa = u.MaterialStress();
            UnitConversion m = u.m();

            #region forces
            // The force panel collects the fill and number toggles, the two scaling sliders and
            // the six force and moment toggles, and is then added to the "Section Forces" menu.
            var pnlForce = new MenuPanel(0, "force_panel");
            var mnuForces = new GH_ExtendableMenu(0, "force_menu")
            {
                Name = "Section Forces",
                Header = "Widgets to control the display of cross section forces distributions along beams."
            };
            #endregion


            #region render_controls
            // The render panel holds the face-count and line-thickness sliders. The display panel
            // holds the radio group that picks the drawn beam entity.
            var pnlRender = new MenuPanel(0, "render_panel") { ShowToolTip = false };
            var mnuRender = new GH_ExtendableMenu(1, "render_menu")
            {
                Name = "Render Settings",
                Header = "Set render properties for beams."
            };

            var pnlDisplay = new MenuPanel(0, "display_panel") { ShowToolTip = false };
            var mnuDisplay = new GH_ExtendableMenu(1, "display_menu")
            {
                Name = "Display",
                Header = "Set properties to be displayed for the beams."
            };

            // The variable ttt is reused for several widgets and reassigned before each one, so
            // every tooltip is built from the text current at that point.
            string ttt = " the output of cross section forces distributions as meshes. Use the " +
                "'Length/Segment'-slider of the 'Display Scales'-section of the ModelView-component to refine the display.";
            #region fill_force_triangles
            // Shown as "Filled". Its start state comes from DisplayCrossSectionForcesAsMeshes, and
            // the handler writes that same preference back.
            _displayCrossSectionForcesAsMeshCheckBox =
            new MenuCheckBox(
              2,
              "checkbox_fill",
              "Filled");
            _displayCrossSectionForcesAsMeshCheckBox.ValueChanged +=
                DisplayCrossSectionForcesAsMeshCheckBoxValueChanged;
            _displayCrossSectionForcesAsMeshCheckBox.Name = "fill cross section forces";
            _displayCrossSectionForcesAsMeshCheckBox.Active = _preferences.DisplayCrossSectionForcesAsMeshes;
            _displayCrossSectionForcesAsMeshCheckBox.Header = "Enables/disables" + ttt;
            #endregion

            ttt = " the numeric display of cross section forces along beams. Use the 'Length/Segment'-slider" +
                " of the 'Display Scales'-section of the ModelView-component to refine the display.";
            #region print_force_numbers
            // Controls DisplayCrossSectionForceNumbers, which is seeded from the preferences and
            // written back by DisplayNumbersCheckBoxValueChanged.
            _displayNumbersCheckBox =
            new MenuCheckBox(
              4,
              "checkbox_display_numbers",
              "Numbers");
            _displayNumbersCheckBox.ValueChanged += DisplayNumbersCheckBoxValueChanged;
            _displayNumbersCheckBox.Name = "fill cross section forces";
            _displayNumbersCheckBox.Active = _preferences.DisplayCrossSectionForceNumbers;
            _displayNumbersCheckBox.Header = "Enables/disables" + ttt;
            #endregion

            ttt = " the distance between beam axis and the line describing the cross section forces distribution.";
            #region forces_kN_scale
            // Caption text is assembled from the current unit labels. For example, with labels kN
            // and m it reads "Scale kN to m".
            var txScaleKNtoM = new MenuStaticText()
            {
                Text = "Scale " + kN.unitB + " to " + m.unitB,
                Header = "Controls" + ttt
            };

            // The slider is built around the stored force factor. If ScalingFactorForce is 10, the
            // numbers passed are 0.0, 10 and 5, with 2 as the last argument and values shown with
            // one decimal.
            _scalingFactorForceSlider =
            new MenuSlider(
              6,
              "slider_kn_scale",
              0.0,
              _preferences.ScalingFactorForce,
              _preferences.ScalingFactorForce * 0.5,
              2)
            {
                NumberFormat = "{0:0.0}"
            };
            _scalingFactorForceSlider.ValueChanged += ScalingFactorForceValueChanged;
            _scalingFactorForceSlider.Header = "Sets" + ttt + tt;
            #endregion

            #region forces_kNm_scale
            var txScaleKNmtoM = new MenuStaticText()
            {
                Text = "Scale " + kNm.unitB + " to " + m.unitB,
                Header = "Controls" + ttt
            };

            // Built like the force slider but from ScalingFactorMoment. A stored moment factor of
            // 4 passes 0.0, 4 and 2.
            _scalingFactorMomentSlider =
            new MenuSlider(
              7,
              "slider_knm_scale",
              0.0,
              _preferences.ScalingFactorMoment,
              _preferences.ScalingFactorMoment * 0.5,
              2)
            {
                NumberFormat = "{0:0.0}"
            };
            _scalingFactorMomentSlider.ValueChanged += ScalingFactorMomentKNmValueChanged;
            _scalingFactorMomentSlider.Header = "Sets" + ttt + tt;
            #endregion

            ttt = " the display of torsional moments " + kNm.unitB + ".";
            #region draw_MX
            // DisplayCrossSectionForces is a six-slot flag array. Nx, Vy and Vz occupy slots 0 to
            // 2, and Mx, My and Mz occupy slots 3 to 5. This checkbox owns slot 3.
            _displayMxCheckBox =
            new MenuCheckBox(
              8,
              "checkbox_mx",
              "Mx");
            _displayMxCheckBox.ValueChanged += DisplayMxCheckBoxValueChanged;
            _displayMxCheckBox.Name = "Show bending moment about local X-axis (= torsional moment)";
            _displayMxCheckBox.Active = _preferences.DisplayCrossSectionForces[3];
            _displayMxCheckBox.Header = "Enables/disables" + ttt;
            #endregion

            ttt = " the display of moments about the local Y-axis " + kNm.unitB + ". Turn on" +
                " the 'Local axes' in the 'Display Scales'-section of the ModelView-component" +
                " to check its direction. The Y-axis is symbolized by the green arrow.";
            #region draw_MY
            // Owns slot 4 of DisplayCrossSectionForces, for moments about the local Y axis.
            _displayMyCheckBox =
            new MenuCheckBox(
              10,
              "checkbox_my",
              "My");
            _displayMyCheckBox.ValueChanged += DisplayMyCheckBoxValueChanged;
            _displayMyCheckBox.Name = "Show bending moment about local Y-axis";
            _displayMyCheckBox.Active = _preferences.DisplayCrossSectionForces[4];
            _displayMyCheckBox.Header = "Enables/disables" + ttt;
            #endregion

            ttt = " the display of moments about the local Z-axis " + kNm.unitB + ". Turn on" +
                " the 'Local axes' in the 'Display Scales'-section of the ModelView-component" +
                " to check its direction. The Z-axis is symbolized by the blue arrow.";
            #region draw_MZ
            // Owns slot 5 of DisplayCrossSectionForces, for moments about the local Z axis.
            _displayMzCheckBox =
            new MenuCheckBox(
              12,
              "checkbox_mz",
              "Mz");
            _displayMzCheckBox.ValueChanged += DisplayMzCheckBoxValueChanged;
            _displayMzCheckBox.Name = "Show bending moment about local Z-axis";
            _displayMzCheckBox.Active = _preferences.DisplayCrossSectionForces[5];
            _displayMzCheckBox.Header = "Enables/disables" + ttt;
            #endregion

            ttt = " the display of the normal fore " + kN.unitB + ".";
            #region draw_N
            // Owns slot 0 of DisplayCrossSectionForces, for the normal force.
            _displayNxCheckBox =
            new MenuCheckBox(
              14,
              "checkbox_nx",
              "Nx");
            _displayNxCheckBox.ValueChanged += DisplayNxCheckBoxValueChanged;
            _displayNxCheckBox.Name = "Normal force";
            _displayNxCheckBox.Active = _preferences.DisplayCrossSectionForces[0];
            _displayNxCheckBox.Header = "Enables/disables" + ttt;
            #endregion

            ttt = " the display of shear forces in local Y-direction " + kN.unitB + ". Turn on the" +
                " 'Local axes' in the 'Display Scales'-section of the ModelView-component to check its direction." +
                " The Y-axis is symbolized by the green arrow.";
            #region draw_Vy
            // Owns slot 1 of DisplayCrossSectionForces, for shear in local Y.
            _displayVyCheckBox =
            new MenuCheckBox(
              16,
              "checkbox_vy",
              "Vy");
            _displayVyCheckBox.ValueChanged += DisplayVyCheckBoxValueChanged;
            _displayVyCheckBox.Name = "Shear force in local y-direction";
            _displayVyCheckBox.Active = _preferences.DisplayCrossSectionForces[1];
            _displayVyCheckBox.Header = "Enables/disables" + ttt;
            #endregion

            ttt = " the display of shear forces in local Z-direction " + kN.unitB + ". Turn on the" +
                " 'Local axes' in the 'Display Scales'-section of the ModelView-component to check its direction." +
                " The Z-axis is symbolized by the blue arrow.";
            #region draw_Vz
            // Owns slot 2 of DisplayCrossSectionForces, for shear in local Z.
            _displayVzCheckBox =
            new MenuCheckBox(
              18,
              "checkbox_vz",
              "Vz");
            _displayVzCheckBox.ValueChanged += DisplayVzCheckBoxValueChanged;
            _displayVzCheckBox.Name = "Shear force in local z-direction";
            _displayVzCheckBox.Active = _preferences.DisplayCrossSectionForces[2];
            _displayVzCheckBox.Header = "Enables/disables" + ttt;
            #endregion


            pnlForce.AddControl(_displayCrossSectionForcesAsMeshCheckBox);
            pnlForce.AddControl(_displayNumbersCheckBox);
            pnlForce.AddControl(txScaleKNtoM);
            pnlForce.AddControl(_scalingFactorForceSlider);
            pnlForce.AddControl(txScaleKNmtoM);
            pnlForce.AddControl(_scalingFactorMomentSlider);
            pnlForce.AddControl(_displayMxCheckBox);
            pnlForce.AddControl(_displayMyCheckBox);
            pnlForce.AddControl(_displayMzCheckBox);
            pnlForce.AddControl(_displayNxCheckBox);
            pnlForce.AddControl(_displayVyCheckBox);
            pnlForce.AddControl(_displayVzCheckBox);

            mnuForces.AddControl(pnlForce);


            // With MaxActive 1 and MinActive 0, at most one render entity can be selected, and the
            // user may also deselect all of them.
            var renderGroup = new MenuRadioButtonGroup(5, "radiogrp_render");
            renderGroup.ValueChanged += RenderGroupValueChanged;
            renderGroup.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
            renderGroup.MaxActive = 1;
            renderGroup.MinActive = 0;


            // Each tuple holds the entity, the widget key, the label and the tooltip. The list
            // order fixes both the button id and the button's position in displayButtons.
            List<(DrawableBeamEntity, string, string, string)> radioElements = new List<(DrawableBeamEntity, string, string, string)>();
            radioElements.Add((DrawableBeamEntity.CrossSection, "radio_crosssection", "Cross section",
            "Enables/disables the display of rendered beam cross sections. Use the 'Faces/Cross section'-slider below and " +
            "the 'Length/Segment' slider of the 'Display Scales'-section of the ModelView-component to refine the display."));
            radioElements.Add((DrawableBeamEntity.ColoredCrossSectionDisplacement, "radio_display", "|Disp|-CroSec", 
                "Enables/disables the rendering of resultant displacements on beam cross sections."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisDisplacement, "radio_display", "|Disp|-MidAxis", 
                "Enables/disables the rendering of resultant displacements on beam axes."));
            radioElements.Add((DrawableBeamEntity.ColoredCrossSectionUtilization, "radio_stressStrength", "Stress/Strength Ratio", 
                "Enables/disables the rendering of the stress to strength ratio. It is calculated as the ratio between axial" +
                " stress in the beam and yield stress of the material. Shear stresses and buckling are not taken into account. " +
                "Use the 'Utilization of Elements'-component to get values based on Eurocode 3 for steel structures."));
            radioElements.Add((DrawableBeamEntity.ColoredCrossSectionStress, "checkbox_stress", "Axial Stress", 
                "Enables/disables the rendering of axial stress " + MPa.unitB + " in the beam material."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisBucklingLengthY, "checkbox_bucklingY", "Buckling Length Y",
                "Enables/disables the rendering of buckling length " + m.unitB + " about the local Y-axis. Negative values indicate that" +
                " the value was generated by the program. The value used for design is the absolute value."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisBucklingLengthZ, "checkbox_bucklingZ", "Buckling Length Z", 
                "Enables/disables the rendering of buckling length " + m.unitB + " about the local Z-axis. Negative values indicate that" +
                " the value was generated by the program. The value used for design is the absolute value."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisBucklingLengthLt, "checkbox_bucklingLT", "Buckling Length LT", 
                "Enables/disables the rendering of buckling length " + m.unitB + " for lateral torsional buckling. Negative values" +
                " indicate that the value was generated by the program. The value used for design is the absolute value."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisNII, "checkbox_nii", "NII",
                "Enables/disables the rendering of normal forces NII " + kN.unitB + " which form the basis of the geometric stiffness and buckling."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisUtil, "checkbox_util", "Utilization", 
                "Enables/disables the rendering of the beam utilization."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisUtilN, "checkbox_utilN", "Utilization-N", 
                "Enables/disables the rendering of the beam utilization for normal forces."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisUtilVy, "checkbox_utilVy", "Utilization-Vy", 
                "Enables/disables the rendering of the beam utilization for shear forces in local Y-direction."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisUtilVz, "checkbox_utilVz", "Utilization-Vz", 
                "Enables/disables the rendering of the beam utilization for shear forces in local Z-direction."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisUtilMt, "checkbox_utilMt", "Utilization-Mt", 
                "Enables/disables the rendering of the beam utilization for torsional moments."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisUtilMy, "checkbox_utilMy", "Utilization-My", 
                "Enables/disables the rendering of the beam utilization for bending moments about the local Y-axis."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisUtilMz, "checkbox_utilMz", "Utilization-Mz", 
                "Enables/disables the rendering of the beam utilization for bending moments about the local Z-axis."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisUtilLcInd, "checkbox_utilLcInd", "Utilization-LcInd", 
                "Enables/disables the display of the load case index which governs in the beam utilization."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisSigMax, "checkbox_sigMax", "SigMax", 
                "Enables/disables the rendering of the maximum normal stress " + MPa.unitB + " in the beam material."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisSigMin, "checkbox_sigMin", "SigMin", 
                "Enables/disables the rendering of the minimum normal stress " + MPa.unitB + " in the beam material."));
            radioElements.Add((DrawableBeamEntity.ColoredAxisTauMax, "checkbox_tauMax", "TauMax", 
                "Enables/disables the rendering of the maximum shear stress " + MPa.unitB + " in the beam material."));
            

            // Running counter used as each button's id. The twenty entries above receive ids 0 to
            // 19 in list order.
            int i = 0;
            foreach ((DrawableBeamEntity e, string img, string txt, string toltip) in radioElements)
            {
                var element = new MenuRadioButton(i, img, txt, MenuRadioButton.Alignment.Horizontal) {
                    Active = false, Header = toltip };
                // Only the cross-section button starts active, so a freshly placed component draws
                // plain cross sections until the user picks something else.
                if (e == DrawableBeamEntity.CrossSection)
                    element.Active = true;
                renderGroup.AddButton(element);
                // Recording the pair is what lets OnComponentLoaded turn the active button back
                // into a DrawableBeamEntity.
                displayButtons.Add((element, e));

                ++i;
            }

            ttt = " the number of mesh faces over a beams cross section that are used for rendering.";
            #region faces_per_segment
            var txFacesPerCrossSection = new MenuStaticText()
            {
                Text = "Faces/Cross section",
                Header = "Controls" + ttt
            };

            // Range and start come from the stored face count. A CrossSectionMeshFaceCount of 4
            // passes 1.0, 60 and 4, with 0 as the last argument.
            _crossSectionMeshFaceCountSlider =
            new MenuSlider(
              9,
              "slider_nfac",
              1.0,
              _preferences.CrossSectionMeshFaceCount * 15,
              _preferences.CrossSectionMeshFaceCount,
              0);
            _crossSectionMeshFaceCountSlider.ValueChanged += CrossSectionMeshFaceCountSliderValueChanged;
            _crossSectionMeshFaceCountSlider.Header = "Sets" + ttt + tt;
            #endregion

            ttt = " the thickness of the colored lines for displaying element values.";
            #region thickness_of_lines
            var txLineThickness = new MenuStaticText()
            {
                Text = "Line Thickness",
                Header = "Controls" + ttt
            };

            // Unlike the other sliders, this one uses fixed numbers (1, 10 and 4) instead of a
            // stored preference.
            _lineThicknessSlider =
            new MenuSlider(
              10,
              "slider_thickness",
              1.0,
              10.0,
              4.0,
              0);
            _lineThicknessSlider.ValueChanged += LineThicknessValueChanged;
            _lineThicknessSlider.Header = "Sets" + ttt + tt;
            #endregion

            pnlRender.AddControl(txFacesPerCrossSection);
            pnlRender.AddControl(_crossSectionMeshFaceCountSlider);
            pnlRender.AddControl(txLineThickness);
            pnlRender.AddControl(_lineThicknessSlider);
            mnuRender.AddControl(pnlRender);


            pnlDisplay.AddControl(renderGroup);
            mnuDisplay.AddControl(pnlDisplay);
            #endregion

            // The menus are attached in the order forces, display, render.
            attr.AddMenu(mnuForces);
            attr.AddMenu(mnuDisplay);
            attr.AddMenu(mnuRender);
        }

        /// <summary>
        /// Keeps the standard context menu items and appends the color gradient choices after them.
        /// </summary>
        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            _colorGradientMenu.AppendColorGradientMenu(menu);
        }

        /// <summary>
        /// Copies the current state of every widget into _preferences. GetData calls this at the
        /// start of each run, so the widgets rather than earlier handler writes decide what the
        /// worker sees.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            #region preferences
            _preferences.DisplayCrossSectionForces[3] = _displayMxCheckBox.Active;
            _preferences.DisplayCrossSectionForces[4] = _displayMyCheckBox.Active;
            _preferences.DisplayCrossSectionForces[5] = _displayMzCheckBox.Active;
            _preferences.DisplayCrossSectionForces[0] = _displayNxCheckBox.Active;
            _preferences.DisplayCrossSectionForces[1] = _displayVyCheckBox.Active;
            _preferences.DisplayCrossSectionForces[2] = _displayVzCheckBox.Active;
            _preferences.DisplayCrossSectionForceNumbers = _displayNumbersCheckBox.Active;
            _preferences.DisplayCrossSectionForcesAsMeshes = _displayCrossSectionForcesAsMeshCheckBox.Active;
            _preferences.ScalingFactorForce = _scalingFactorForceSlider.Value;
            _preferences.ScalingFactorMoment = _scalingFactorMomentSlider.Value;
            _preferences.CrossSectionMeshFaceCount = (int)_crossSectionMeshFaceCountSlider.Value;
            // Reset to None first, so that when no radio button is active nothing is drawn from
            // the entity switch in DoWork.
            _preferences.BeamEntityToDraw = DrawableBeamEntity.None;
            // Takes the first active button. For example, if the third button ("|Disp|-MidAxis")
            // is active, BeamEntityToDraw becomes ColoredAxisDisplacement.
            foreach( var entry in displayButtons)
            {
                if(entry.Item1.Active)
                {
                    _preferences.BeamEntityToDraw = entry.Item2;
                    break;
                }
            }
            // The cast truncates the slider value, so 4.0 gives 4 and 4.9 would give 4.
            _preferences.LineThickness = (int)_lineThicknessSlider.Value;
            #endregion
        }


        /// <summary>
        /// ExpireSolution(true) marks the component expired and schedules a new solve, which reruns
        /// GetData and DoWork with the updated preferences.
        /// </summary>
        protected void SetModelProperties() => ExpireSolution(true);

        #region event_handling

        /// <summary>
        /// The cast truncates, so the face count stored here is always a whole number.
        /// </summary>
        private void CrossSectionMeshFaceCountSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.CrossSectionMeshFaceCount = (int)((MenuSlider)sender).Value;
            SetModelProperties();
        }

        private void LineThicknessValueChanged(object sender, EventArgs e)
        {
            _preferences.LineThickness = (int)((MenuSlider)sender).Value;
            SetModelProperties();
        }

     
        /// <summary>
        /// Maps the first four flags of the group pattern to four fixed entities and uses None for
        /// everything else. Because GetData calls OnComponentLoaded, the value in effect for the
        /// next run is derived again from displayButtons.
        /// </summary>
        private void RenderGroupValueChanged(object sender, EventArgs e)
        {
            // GetPattern yields one flag per button, indexed in the order the buttons were added
            // to the group.
            var buttons = ((MenuRadioButtonGroup)sender).GetPattern();
            
            if(buttons[0])
            {
                _preferences.BeamEntityToDraw = DrawableBeamEntity.CrossSection;
            }
            else if(buttons[1])
            {
                _preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionStress;
            }
            else if (buttons[2])
            {
                _preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionUtilization;
            }
            else if (buttons[3])
            {
                _preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionDisplacement;
            }
            else
            {
                _preferences.BeamEntityToDraw = DrawableBeamEntity.None;
            }

            SetModelProperties();
        }

        /// <summary>
        /// Stores the raw double and expires the solution. The scaling itself takes place wherever
        /// the model consumes these preferences during SetPreviewOptions.
        /// </summary>
        private void ScalingFactorForceValueChanged(object sender, EventArgs e)
        {
            _preferences.ScalingFactorForce = ((MenuSlider)sender).Value;
            SetModelProperties();
        }

        private void ScalingFactorMomentKNmValueChanged(object sender, EventArgs e)
        {
            _preferences.ScalingFactorMoment = ((MenuSlider)sender).Value;
            SetModelProperties();
        }

        /// <summary>
        /// Each checkbox handler below writes exactly one preference field and then requests a
        /// recompute.
        /// </summary>
        private void DisplayNumbersCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayCrossSectionForceNumbers = ((MenuCheckBox)sender).Active;
            SetModelProperties();
        }

        /// <summary>
        /// Slot 3 corresponds to Mx. The My and Mz handlers use slots 4 and 5, and the Nx, Vy and
        /// Vz handlers use slots 0 to 2.
        /// </summary>
        private void DisplayMxCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayCrossSectionForces[3] = ((MenuCheckBox)sender).Active;
            SetModelProperties();
        }

        private void DisplayMyCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayCrossSectionForces[4] = ((MenuCheckBox)sender).Active;
            SetModelProperties();
        }

        private void DisplayMzCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayCrossSectionForces[5] = ((MenuCheckBox)sender).Active;
            SetModelProperties();
        }

        private void DisplayNxCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayCrossSectionForces[0] = ((MenuCheckBox)sender).Active;
            SetModelProperties();
        }

        private void DisplayVyCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayCrossSectionForces[1] = ((MenuCheckBox)sender).Active;
            SetModelProperties();
        }

        private void DisplayVzCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayCrossSectionForces[2] = ((MenuCheckBox)sender).Active;
            SetModelProperties();
        }

        private void DisplayCrossSectionForcesAsMeshCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayCrossSectionForcesAsMeshes = ((MenuCheckBox)sender).Active;
            SetModelProperties();
        }
        #endregion

        /// <summary>
        /// Runs one solve: GetData reads the input model, DoWork renders on a clone, and SetData
        /// publishes the results. The output fields carry state from DoWork to SetData.
        /// </summary>
        private class BeamViewWorker : WorkerInstance
        {
            /// <summary>
            /// Holds the input model after GetData. DoWork then replaces it with a clone, so
            /// drawing never changes the model object that arrived on the input.
            /// </summary>
            private Model model;
            private IEnumerable<GH_Colour> outGHLegendColors;
            private IEnumerable<GH_String> outGHLegendTags;
            private GH_Model outGHModel;
            private List<GH_Mesh> outGHMeshes;
            private List<GH_Curve> outGHCurves;

            /// <summary>
            /// Cast to the concrete component, so the worker can reach Preferences,
            /// ColorGradientMenu and BoundingBox.
            /// </summary>
            private Component_BeamView TheParent => (Component_BeamView)Parent;

            public BeamViewWorker(Component_BeamView parent) : base(parent) { }

            /// <summary>
            /// A duplicate shares the parent, and through it the parent's preferences, but starts
            /// with none of this worker's model or output fields.
            /// </summary>
            public override WorkerInstance Duplicate() => new BeamViewWorker(TheParent);

            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                // Refreshes the shared preferences from the widgets before any data is read, so
                // DoWork sees the current menu state.
                TheParent.OnComponentLoaded();    
                GH_Model ghModel = null;
                // DA.GetData returns false when input 0 supplies no model. In that case an error
                // message is added, and model keeps whatever value it already had.
                if (!DA.GetData(0, ref ghModel))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                        "There is no model to analyze.");
                    return;
                }
                model = ghModel.Value;
            }

            /// <summary>
            /// Renders on a copy of the input model in several stages, checking for cancellation
            /// between them, and fills the output fields that SetData reads.
            /// </summary>
            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                // Progress is reported as 0.0 at the start. No further progress values are
                // reported in this method.
                ReportProgress(Id, 0.0);
                // When the worker is in an error state, Done is still called so that the run
                // completes, but no outputs are produced.
                if (Error)
                {
                    Done(this);
                    return;
                }
                // Deep copy of the model.
                model = model.Clone();

                // fe2model is called on the clone first. Only if febmodel is still null after that
                // call is buildFEModel called.
                model.fe2model();
                // if it is not yet there, build the fe-model here:
                // an analysis result may only be available in the fe-model
                if (model.febmodel == null)
                {
                    model.buildFEModel();
                }
                // On cancellation the method returns at this and each later check, leaving the
                // output fields as they were.
                if (CancellationToken.IsCancellationRequested)
                    return;

                // This has to precede the drawing calls below, because they read display settings
                // from model.dp.
                TheParent.Preferences.SetPreviewOptions(model); // update drawing options

                // When no gradient has been chosen, the model's own plotColors stay in effect.
                if (TheParent.ColorGradientMenu.isSet)
                {
                    model.dp.basic.plotColors = TheParent.ColorGradientMenu.PlotColors();
                }

                // draw beams axes
                List<PolyLine3> beam_axes_ = new List<PolyLine3>();
                // draw cross sections for beams and and shells
                List<IMesh> beamAndShellMeshes = new List<IMesh>();

                // Initialized to empty lists because the CrossSection case and the None state
                // produce no legend. The legend outputs are then empty.
                IEnumerable<string> legend_text = new List<string>();
                IEnumerable<Color> legend_colors = new List<Color>();

                #region distribution_of_beam_values_on_CroSecs
                // Cross-section cases add meshes to beamAndShellMeshes. Axis cases pass the
                // model's StateSelectorSet and store colored polylines on
                // model.dp.beam.ColoredBeamAxes, so those travel with the output model instead of
                // the mesh or curve lists. None matches no case and draws nothing here.
                switch (TheParent.Preferences.BeamEntityToDraw)
                {
                    case DrawableBeamEntity.CrossSection:
                        ModelResult.DrawCrossSectionForElements1D(model, beamAndShellMeshes);
                        break;
                    case DrawableBeamEntity.ColoredCrossSectionStress:
                        ModelResult.DrawColoredCrossSectionStressesBasedForElements1D(model, beamAndShellMeshes, out legend_colors, out legend_text);
                        break;
                    case DrawableBeamEntity.ColoredCrossSectionUtilization:
                        ModelResult.DrawColoredCrossSectionUtilizationBasedForElements1D(model, beamAndShellMeshes, out legend_colors, out legend_text);
                        break;
                    case DrawableBeamEntity.ColoredCrossSectionDisplacement:
                        ModelResult.DrawColoredCrossSectionDisplacementBasedForElements1D(model, beamAndShellMeshes, out legend_colors, out legend_text);
                        break;
                    case DrawableBeamEntity.ColoredAxisBucklingLengthY:
                        ModelResult.DrawColoredAxis_BucklingLengthYElement1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_buck_y, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_buck_y;
                        break;
                    case DrawableBeamEntity.ColoredAxisBucklingLengthZ:
                        ModelResult.DrawColoredAxis_BucklingLengthZElement1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_buck_z, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_buck_z;
                        break;
                    case DrawableBeamEntity.ColoredAxisBucklingLengthLt:
                        ModelResult.DrawColoredAxis_BucklingLengthLtElement1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_buck_lt, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_buck_lt;
                        break;
                    case DrawableBeamEntity.ColoredAxisNII:
                        ModelResult.DrawColoredAxis_NIIElement1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_nii, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_nii;
                        break;
                    case DrawableBeamEntity.ColoredAxisUtil:
                        ModelResult.DrawColoredAxis_Utilization_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_util, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_util;
                        break;
                    case DrawableBeamEntity.ColoredAxisUtilN:
                        ModelResult.DrawColoredAxis_Utilization_N_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_utiln, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_utiln;
                        break;
                    case DrawableBeamEntity.ColoredAxisUtilVy:
                        ModelResult.DrawColoredAxis_Utilization_Vy_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_utilvy, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_utilvy;
                        break;
                    case DrawableBeamEntity.ColoredAxisUtilVz:
                        ModelResult.DrawColoredAxis_Utilization_Vz_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_utilvz, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_utilvz;
                        break;
                    case DrawableBeamEntity.ColoredAxisUtilMt:
                        ModelResult.DrawColoredAxis_Utilization_Mt_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_utilmt, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_utilmt;
                        break;
                    case DrawableBeamEntity.ColoredAxisUtilMy:
                        ModelResult.DrawColoredAxis_Utilization_My_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_utilmy, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_utilmy;
                        break;
                    case DrawableBeamEntity.ColoredAxisUtilMz:
                        ModelResult.DrawColoredAxis_Utilization_Mz_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_utilmz, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_utilmz;
                        break;
                    case DrawableBeamEntity.ColoredAxisUtilLcInd:
                        ModelResult.DrawColoredAxis_LcInd_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_utillc, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_utillc;
                        break;
                    case DrawableBeamEntity.ColoredAxisSigMax:
                        ModelResult.DrawColoredAxis_SigMax_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_sMax, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_sMax;
                        break;
                    case DrawableBeamEntity.ColoredAxisSigMin:
                        ModelResult.DrawColoredAxis_TauMax_SigMin_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_sMin, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_sMin;
                        break;
                    case DrawableBeamEntity.ColoredAxisTauMax:
                        ModelResult.DrawColoredAxis_TauMax_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_tMax, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_tMax;
                        break;
                    case DrawableBeamEntity.ColoredAxisDisplacement:
                        ModelResult.DrawColoredAxis_Displacements_Element1D(model, model.dp.StateSelectorSet, out IEnumerable<(PolyLine3, Color)> list_disp, out legend_colors, out legend_text);
                        model.dp.beam.ColoredBeamAxes = list_disp;
                        break;
                }
                if (CancellationToken.IsCancellationRequested)
                    return;
                #endregion


                #region cross_section_forces_drawing
                // Runs for every selected entity, including None, and receives both the mesh list
                // and the axis polyline list for the force diagrams.
                ModelResult.CollectCrossSectionForcesOnElements1D(model, beamAndShellMeshes, beam_axes_);
                if (CancellationToken.IsCancellationRequested)
                    return;
                #endregion


                // Settings read from the ini configuration decide whether output meshes are merged
                // and which face color the merged mesh gets.
                ConfigCachedType iniConfig = IniConfigData.IniConfig;
                bool weldBeamMeshesForOutput = iniConfig["weld_beam_meshes_for_output"].Like(true);
                // When welding is on and at least one mesh exists, every mesh is combined into a
                // single Mesh3. The mesh output then holds one item instead of one item per
                // element.
                if (weldBeamMeshesForOutput && beamAndShellMeshes.Count > 0)
                {
                    Color beamFaceColor =
                        iniConfig["beam_cross_section_color"].Like(Color.Blue);

                    Mesh3 weldedMesh = new Mesh3(beamAndShellMeshes, beamFaceColor);
                    beamAndShellMeshes = new List<IMesh> { weldedMesh };
                }

                // Select is deferred, so the GH_Colour and GH_String wrappers are created only
                // when the sequences are enumerated, for example when SetData passes them to
                // SetDataList.
                outGHLegendColors = legend_colors.Select(i => new GH_Colour(i));
                outGHLegendTags = legend_text.Select(i => new GH_String(i));

                if (CancellationToken.IsCancellationRequested)
                    return;

                // The output model wraps the clone, so it carries the preview options and
                // ColoredBeamAxes set above.
                outGHModel = new GH_Model(model);
                outGHMeshes = ToGH.Values(beamAndShellMeshes);
                outGHCurves = ToGH.Values(beam_axes_);
                // Stored on the component for ClippingBox. It is computed from the model, the
                // meshes and the curves together, so all of the drawn output falls inside it.
                TheParent.BoundingBox = GHUtils.GetBoundingBox(outGHModel, outGHMeshes, outGHCurves);
                outGHModel.previewEnabled = true;                

                Done(this);
            }

            /// <summary>
            /// Does nothing in the error state. Otherwise it writes the five outputs at the indices
            /// registered in RegisterOutputParams.
            /// </summary>
            public override void SetData(IGH_DataAccess DA)
            {
                if (Error)
                    return;
                DA.SetData(0, outGHModel);
                DA.SetDataList(1, outGHMeshes);
                DA.SetDataList(2, outGHCurves);
                DA.SetDataList(3, outGHLegendColors);
                DA.SetDataList(4, outGHLegendTags);
            }
        }
    }
}
