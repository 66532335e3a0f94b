/*
 * Provides a Grasshopper component that outputs a copy of its input model with beam-specific
 * display settings applied, plus the rendered beam meshes, section-force curves and legend. Setup
 * builds two extendable menus of check boxes, radio buttons and sliders. Each widget's change
 * handler writes its state into the shared displayProperties object and calls setModelProps, which
 * expires the solution. SolveInstance first copies every widget state back into displayProperties
 * through OnComponentLoaded, then clones the input model, attaches displayProperties to the
 * clone's display settings and collects the outputs. OnComponentLoaded reads widget fields that
 * only Setup creates, so Setup has to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.Models.GUI
{
    public class Component_BeamView : GH_ExtendableComponent
    {
        /// <summary>
        /// Widgets of the section-forces menu; the six force check boxes map to displayCroSecForces
        /// slots 0 Nx, 1 Vy, 2 Vz, 3 Mx, 4 My, 5 Mz, both in their handlers and in
        /// OnComponentLoaded.
        /// </summary>
        MenuCheckBox _displayNumbersCheck;
        MenuCheckBox _fillCSFCheck;
        MenuSlider _CroSecItemsScaleSlider;
        MenuCheckBox _MxCheck;
        MenuCheckBox _MyCheck;
        MenuCheckBox _MzCheck;
        MenuCheckBox _NxCheck;
        MenuCheckBox _VyCheck;
        MenuCheckBox _VzCheck;

        /// <summary>
        /// Rendering-mode radio buttons, read back through the group pattern by the position in
        /// which they are added to renderGrp.
        /// </summary>
        MenuRadioButton _crossecCheck;
        MenuRadioButton _stressCheck;
        MenuRadioButton _utilCheck;
        MenuRadioButton _resDispCheck;
        MenuSlider _nFacSlider;

        /// <summary>
        /// Display settings written by every widget handler and assigned to each solved model as
        /// model.dp.beam; OnComponentLoaded overwrites its fields from the widgets at the start of
        /// every solve.
        /// </summary>
        public BeamDisplay displayProperties = new BeamDisplay();

        public Component_BeamView()
            : base("Beam View (quadaria)", "BeamView",
            "Lets you set the display properties of beams and trusses. " +
            "Plug it into the definition after a ModelView-component so " +
            "that you can fine-tune the model display with it.",
            "Quadaria", "Results")
        {

        }


        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Item access, so each solve handles exactly one model.
            pManager.AddParameter(new Param_Model(), "Model", "Model", "Model to be viewed", GH_ParamAccess.item);
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The registration order here fixes the indices used by DA.SetData in SolveInstance: 0
            // model, 1 meshes, 2 curves, 3 legend colours, 4 legend tags.
            pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model");
            pManager.Register_MeshParam
            (
                "Meshes of rendered beams",
                "Mesh",
                "Mesh of rendered structure: one mesh per shell or beam to keep the list order. The placeholder meshes for shells are 'Null Meshes'."
            );
            pManager.Register_CurveParam("Deformed beam axes", "Curves", "Lines of sectional forces distribution (if enabled)");
            pManager.Register_ColourParam("Legend colors", "Legend C", "Colors of legend");
            pManager.Register_StringParam("Legend tags", "Legend T", "Tags of legend");
        }


        protected override void
        Setup(GH_ExtendableComponentAttributes attr)
        {
            // internal layout numbers
            int lineH = 13;
            // Pixel sizes for stacking widgets: each widget's Y pivot is derived from the one
            // above it plus one of these heights.
            int butH = 15;
            int chkH = 15;
            int sldH = 14;
            int butX = 102;
            int lilSpc = 3; // space from top of slider and panel
            int bigSpc = 5; // space from top to panel and between panels

            // Appended to the tooltip of each slider.
            string s_sldOp = "\nDouble-click on the knob to set the value range.";

            // set width of widget
            attr.MinWidth = 130;

            #region cross section forces

            // panel for controls of displaying cross section forces
            GH_MenuPanel panelCroSecForces = new GH_MenuPanel();
            panelCroSecForces.Pivot = new PointF(lilSpc, lineH + bigSpc);
            // One button row, four check-box rows, one slider row and two gaps, minus 2: 15 + 4*15
            // + 14 + 2*5 - 2 = 97 pixels.
            panelCroSecForces.Height = butH + 4 * chkH + sldH + 2 * bigSpc - 2;
            panelCroSecForces.AdjustWidth = true;

            // main menu for displaying secftionforces
            GH_ExtendableMenu menuCroSecForces = new GH_ExtendableMenu();
            menuCroSecForces.Name = "Section Forces";
            // The menu is taller than its panel by the gap above the panel and the small margin:
            // 97 + 5 + 3 = 105 pixels.
            menuCroSecForces.Height = panelCroSecForces.Height + bigSpc + lilSpc;
            menuCroSecForces.Header = "Widgets to control the display of cross section forces distributions along beams.";

            #region filled

            // display pannel for filled cross section forces
            string propTxt = " the output of cross section forces distributions as meshes. " +
                "Use the 'Length/Segment'-slider of the 'Display Scales'-section of the ModelView-component to refine the display.";
            MenuStaticText txtFill = new MenuStaticText();
            // The first row sits bigSpc (5) below the panel top; the next row steps down by chkH,
            // so Filled is at Y 5 and Numbers at Y 20.
            txtFill.Pivot = new PointF(2, bigSpc);
            txtFill.Text = "Filled";
            txtFill.Header = "Controls" + propTxt;
            _fillCSFCheck = new MenuCheckBox(10, 10);
            _fillCSFCheck._valueChanged += new ValueChangeEventHandler(_fillCSFCheck__valueChanged);
            // Check boxes share the fixed column butX and sit one pixel below their label's Y so
            // the two line up.
            _fillCSFCheck.Pivot = new PointF(butX, txtFill.Pivot.Y + 1);
            _fillCSFCheck.Name = "fill cross section forces";
            _fillCSFCheck.Header = "Toggle deformation display";
            // Starts from the default in displayProperties; OnComponentLoaded later copies the box
            // state back, so the widget becomes the source of the value.
            _fillCSFCheck.Active = displayProperties.fillCSF;
            _fillCSFCheck.Header = "Enables/disables" + propTxt;

            #endregion

            #region numbers

            // display pannel for numbers of cross section forces
            propTxt = " the numeric display of cross section forces along beams. " +
                "Use the 'Length/Segment'-slider of the 'Display Scales'-section of the ModelView-component to refine the display.";
            MenuStaticText txtNumbers = new MenuStaticText();
            txtNumbers.Pivot = new PointF(2, txtFill.Pivot.Y + chkH);
            txtNumbers.Text = "Numbers";
            txtNumbers.Header = "Controls" + propTxt;
            _displayNumbersCheck = new MenuCheckBox(10, 10);
            _displayNumbersCheck._valueChanged += new ValueChangeEventHandler(_displayNumbersCheck__valueChanged);
            _displayNumbersCheck.Pivot = new PointF(butX, txtNumbers.Pivot.Y + 1);
            _displayNumbersCheck.Name = "fill cross section forces";
            _displayNumbersCheck.Active = displayProperties.displayCroSecForcesNumbers;
            _displayNumbersCheck.Header = "Enables/disables" + propTxt;

            #endregion

            #region scale

            // display pannel for scale of cross section forces
            propTxt = " the distance between beam axis and the line describing the cross section forces distribution.";
            MenuStaticText txtScale = new MenuStaticText();
            // Placed relative to the Numbers check box (Y 21) rather than its label, so Scale
            // lands at Y 36 and the slider below it at Y 51.
            txtScale.Pivot = new PointF(2, _displayNumbersCheck.Pivot.Y + chkH);
            txtScale.Text = "Scale";
            txtScale.Header = "Controls" + propTxt;
            _CroSecItemsScaleSlider = new MenuSlider(50);
            _CroSecItemsScaleSlider.numberFormat = "{0:0.0}";
            _CroSecItemsScaleSlider.MinValue = 0.0;
            // The range runs from 0 up to the default scale with the knob at half of it; since
            // OnComponentLoaded copies the slider value into croSecForcesScale, the scale in use
            // becomes half the default, e.g. a default of 2 gives a range of 0 to 2 and a scale of
            // 1.
            _CroSecItemsScaleSlider.MaxValue = displayProperties.croSecForcesScale;
            _CroSecItemsScaleSlider.Value = displayProperties.croSecForcesScale * 0.5;
            _CroSecItemsScaleSlider._valueChanged += new ValueChangeEventHandler(_CroSecItemsScale__valueChanged);
            _CroSecItemsScaleSlider.Pivot = new PointF(2, txtScale.Pivot.Y + chkH);
            // Width is taken from the component bounds at the time Setup runs.
            _CroSecItemsScaleSlider.Width = attr.Bounds.Width;
            _CroSecItemsScaleSlider.Header = "Sets" + propTxt + s_sldOp;

            #endregion


            #region torsional moments

            // The conversion objects supply the unit text appended to the moment and force
            // tooltips.
            UnitsConversionFactory u = UnitsConversionFactories.Conv();
            UnitConversion uc = u.kNm();

            // display pannel for torsional moments
            propTxt = " the display of torsional moments " + uc.unitB + ".";
            MenuStaticText txtMx = new MenuStaticText();
            // The moment row sits one slider height below the slider (51 + 14 = 65); the Mx, My
            // and Mz labels step 40 pixels to the right (X 2, 42, 82), with each check box 20
            // pixels right of its label.
            txtMx.Pivot = new PointF(2, _CroSecItemsScaleSlider.Pivot.Y + sldH);
            txtMx.Text = "Mx";
            txtMx.Header = "Controls" + propTxt;
            _MxCheck = new MenuCheckBox(10, 10);
            _MxCheck._valueChanged += new ValueChangeEventHandler(_MxCheck__valueChanged);
            _MxCheck.Pivot = new PointF(txtMx.Pivot.X + 20, txtMx.Pivot.Y + 1);
            _MxCheck.Name = "Show bending moment about local X-axis (= torsional moment)";
            // Slot 3 of displayCroSecForces, the same slot _MxCheck__valueChanged writes.
            _MxCheck.Active = displayProperties.displayCroSecForces[3];
            _MxCheck.Header = "Enables/disables" + propTxt;

            propTxt = " the display of moments about the local Y-axis " + uc.unitB +
                ". Turn on the 'Local axes' in the 'Display Scales'-section of the ModelView-component to check its direction." +
                " The Y-axis is symbolized by the green arrow.";
            MenuStaticText txtMy = new MenuStaticText();
            txtMy.Pivot = new PointF(txtMx.Pivot.X + 40, txtMx.Pivot.Y);
            txtMy.Text = "My";
            txtMy.Header = "Controls" + propTxt;
            _MyCheck = new MenuCheckBox(10, 10);
            _MyCheck._valueChanged += new ValueChangeEventHandler(_MyCheck__valueChanged);
            _MyCheck.Pivot = new PointF(txtMy.Pivot.X + 20, txtMy.Pivot.Y + 1);
            _MyCheck.Name = "Show bending moment about local Y-axis";
            _MyCheck.Active = displayProperties.displayCroSecForces[4];
            _MyCheck.Header = "Enables/disables" + propTxt;

            propTxt = " the display of moments about the local Z-axis " + uc.unitB +
                ". Turn on the 'Local axes' in the 'Display Scales'-section of the ModelView-component to check its direction." +
                " The Z-axis is symbolized by the blue arrow.";
            MenuStaticText txtMz = new MenuStaticText();
            txtMz.Pivot = new PointF(txtMy.Pivot.X + 40, txtMy.Pivot.Y);
            txtMz.Text = "Mz";
            txtMz.Header = "Controls" + propTxt;
            _MzCheck = new MenuCheckBox(10, 10);
            _MzCheck._valueChanged += new ValueChangeEventHandler(_MzCheck__valueChanged);
            _MzCheck.Pivot = new PointF(txtMz.Pivot.X + 20, txtMz.Pivot.Y + 1);
            _MzCheck.Name = "Show bending moment about local Z-axis";
            _MzCheck.Active = displayProperties.displayCroSecForces[5];
            _MzCheck.Header = "Enables/disables" + propTxt;

            #endregion

            #region forces

            UnitConversion uNx = u.kN();
            UnitConversion uVy = u.kN();
            UnitConversion uVz = u.kN();

            propTxt = " the display of the normal fore " + uNx.unitB + ".";
            MenuStaticText txtNx = new MenuStaticText();
            // The force row is one check-box height below the moment row (65 + 15 = 80) and
            // repeats the same 40-pixel column spacing.
            txtNx.Pivot = new PointF(2, txtMz.Pivot.Y + 1 * chkH);
            txtNx.Text = "Nx";
            txtNx.Header = "Controls" + propTxt;
            _NxCheck = new MenuCheckBox(10, 10);
            _NxCheck._valueChanged += new ValueChangeEventHandler(_NxCheck__valueChanged);
            _NxCheck.Pivot = new PointF(txtNx.Pivot.X + 20, txtNx.Pivot.Y + 1);
            _NxCheck.Name = "Normal force";
            _NxCheck.Active = displayProperties.displayCroSecForces[0];
            _NxCheck.Header = "Enables/disables" + propTxt;

            propTxt = " the display of shear forces in local Y-direction " + uVy.unitB +
               ". Turn on the 'Local axes' in the 'Display Scales'-section of the ModelView-component to check its direction." +
               " The Y-axis is symbolized by the green arrow.";
            MenuStaticText txtVy = new MenuStaticText();
            txtVy.Pivot = new PointF(txtNx.Pivot.X + 40, txtNx.Pivot.Y);
            txtVy.Text = "Vy";
            txtVy.Header = "Controls" + propTxt;
            _VyCheck = new MenuCheckBox(10, 10);
            _VyCheck._valueChanged += new ValueChangeEventHandler(_VyCheck__valueChanged);
            _VyCheck.Pivot = new PointF(txtVy.Pivot.X + 20, txtVy.Pivot.Y + 1);
            _VyCheck.Name = "Shear force in local y-direction";
            _VyCheck.Active = displayProperties.displayCroSecForces[1];
            _VyCheck.Header = "Enables/disables" + propTxt;

            propTxt = " the display of shear forces in local Z-direction " + uVz.unitB +
               ". Turn on the 'Local axes' in the 'Display Scales'-section of the ModelView-component to check its direction." +
               " The Z-axis is symbolized by the blue arrow.";
            MenuStaticText txtVz = new MenuStaticText();
            txtVz.Pivot = new PointF(txtVy.Pivot.X + 40, txtVy.Pivot.Y);
            txtVz.Text = "Vz";
            txtVz.Header = "Controls" + propTxt;
            _VzCheck = new MenuCheckBox(10, 10);
            _VzCheck._valueChanged += new ValueChangeEventHandler(_VzCheck__valueChanged);
            _VzCheck.Pivot = new PointF(txtVz.Pivot.X + 20, txtVz.Pivot.Y + 1);
            _VzCheck.Name = "Shear force in local z-direction";
            _VzCheck.Active = displayProperties.displayCroSecForces[2];
            _VzCheck.Header = "Enables/disables" + propTxt;

            #endregion

            #region add to menu

            // add widgets to menus
            panelCroSecForces.AddControl(txtFill);
            // Labels and check boxes are separate controls; only the check boxes carry change
            // handlers.
            panelCroSecForces.AddControl(_fillCSFCheck);
            panelCroSecForces.AddControl(txtNumbers);
            panelCroSecForces.AddControl(_displayNumbersCheck);
            panelCroSecForces.AddControl(txtScale);
            panelCroSecForces.AddControl(_CroSecItemsScaleSlider);
            panelCroSecForces.AddControl(txtMx);
            panelCroSecForces.AddControl(_MxCheck);
            panelCroSecForces.AddControl(txtMy);
            panelCroSecForces.AddControl(_MyCheck);
            panelCroSecForces.AddControl(txtMz);
            panelCroSecForces.AddControl(_MzCheck);
            panelCroSecForces.AddControl(txtNx);
            panelCroSecForces.AddControl(_NxCheck);
            panelCroSecForces.AddControl(txtVy);
            panelCroSecForces.AddControl(_VyCheck);
            panelCroSecForces.AddControl(txtVz);
            panelCroSecForces.AddControl(_VzCheck);
            // The whole section is one panel inside one extendable menu.
            menuCroSecForces.AddControl(panelCroSecForces);

            #endregion

            #endregion

            #region render settings

            // menu for rendering
            GH_MenuPanel panelRenderSettings = new GH_MenuPanel();
            panelRenderSettings.Pivot = new PointF(lilSpc, lineH + bigSpc);
            // Four button rows, two slider rows, three gaps and 2 extra: 4*15 + 2*14 + 3*5 + 2 =
            // 105 pixels; the menu adds 3 + 5 for 113.
            panelRenderSettings.Height = 4 * butH + 2 * sldH + 3 * bigSpc + 2;
            panelRenderSettings.AdjustWidth = true;
            panelRenderSettings.ShowToolTip = false;

            // main menu for render settings
            GH_ExtendableMenu menuRenderSettings = new GH_ExtendableMenu();
            menuRenderSettings.Name = "Render Settings";
            menuRenderSettings.Header = "Set properties to be rendered on the beams.";
            menuRenderSettings.Height = panelRenderSettings.Height + lilSpc + bigSpc;

            // buttons and radio group
            MenuRadioButtonGroup renderGrp = new MenuRadioButtonGroup();
            // The group raises a single change event for all four buttons, so one handler updates
            // all four display flags together.
            renderGrp._valueChanged += new ValueChangeEventHandler(_renderGrp__valueChanged);
            // At most one rendering mode can be on and none is required, so all four flags may be
            // false.
            renderGrp.MaxActive = 1;
            renderGrp.MinActive = 0;

            propTxt = " the display of rendered beam cross sections. Use the 'Faces/Cross section'-slider below" +
                " and the 'Length/Segment' slider of the 'Display Scales'-section of the ModelView-component to refine the display.";
            MenuStaticText txtDspCrossSec = new MenuStaticText();
            txtDspCrossSec.Pivot = new PointF(2, bigSpc);
            txtDspCrossSec.Text = "Cross section";
            txtDspCrossSec.Header = "Controls" + propTxt;
            _crossecCheck = new MenuRadioButton(10, 10);
            // Radio buttons sit in a fixed column at X 90, one pixel below their label.
            _crossecCheck.Pivot = new PointF(90, txtDspCrossSec.Pivot.Y + 1);
            // Cross-section rendering is the initial mode.
            _crossecCheck.Active = true;
            _crossecCheck.Header = "Enables/disables" + propTxt;

            propTxt = " the rendering of resultant displacements on beam cross sections.";
            MenuStaticText txtDspResDisp = new MenuStaticText();
            // Rows step by butH: cross section at Y 5, displacement at Y 20, utilization at Y 35;
            // stress adds an extra bigSpc gap (Y 55) and the faces label another (Y 75), with its
            // slider at Y 90.
            txtDspResDisp.Pivot = new PointF(2, txtDspCrossSec.Pivot.Y + butH);
            txtDspResDisp.Text = "Displacement";
            txtDspResDisp.Header = "Controls" + propTxt;
            _resDispCheck = new MenuRadioButton(10, 10);
            _resDispCheck.Pivot = new PointF(90, txtDspResDisp.Pivot.Y + 1);
            _resDispCheck.Header = "Enables/disables" + propTxt;

            propTxt = " the rendering of the approximate utilization of the beam material. It is calculated" +
                " as the ratio between axial stress in the beam and yield stress of the material. Shear stresses and" +
                " buckling are not taken into account." +
                " Use the 'Utilization of Elements'-component to get values based" +
                " on Eurocode 3 for steel structures.";
            MenuStaticText txtDspUtil = new MenuStaticText();
            txtDspUtil.Pivot = new PointF(2, txtDspResDisp.Pivot.Y + butH);
            txtDspUtil.Text = "Utilization";
            txtDspUtil.Header = "Controls" + propTxt;
            _utilCheck = new MenuRadioButton(10, 10);
            _utilCheck.Pivot = new PointF(90, txtDspUtil.Pivot.Y + 1);
            _utilCheck.Header = "Enables/disables" + propTxt;

            propTxt = " the rendering of axial stress [kN/cm2] in the beam material.";
            MenuStaticText txtDspStress = new MenuStaticText();
            txtDspStress.Pivot = new PointF(2, txtDspUtil.Pivot.Y + butH + bigSpc);
            txtDspStress.Text = "Axial Stress";
            txtDspStress.Header = "Controls" + propTxt;
            _stressCheck = new MenuRadioButton(10, 10);
            _stressCheck.Pivot = new PointF(90, txtDspStress.Pivot.Y + 1);
            _stressCheck.Header = "Enables/disables" + propTxt;

            propTxt = " the number of mesh faces over a beams cross section that are used for rendering.";
            MenuStaticText txtDspN = new MenuStaticText();
            txtDspN.Pivot = new PointF(2, txtDspStress.Pivot.Y + butH + bigSpc);
            txtDspN.Text = "Faces/Cross section";
            txtDspN.Header = "Controls" + propTxt;
            _nFacSlider = new MenuSlider(50);
            _nFacSlider.MinValue = 1.0;
            // The range runs from 1 to 15 times the default face count in steps of 1, e.g. a
            // default of 4 allows 1 to 60; the knob starts at the default.
            _nFacSlider.MaxValue = displayProperties.nCroSecFaces * 15;
            _nFacSlider.Step = 1.0;
            _nFacSlider.Value = displayProperties.nCroSecFaces;
            _nFacSlider._valueChanged += new ValueChangeEventHandler(_nFacSlider__valueChanged);
            _nFacSlider.Pivot = new PointF(2, txtDspN.Pivot.Y + butH);
            _nFacSlider.Width = attr.Bounds.Width;
            _nFacSlider.Header = "Sets" + propTxt + s_sldOp;

            // This instance is the one added to renderGrp and read by OnComponentLoaded.
            _stressCheck = new MenuRadioButton(10, 10);
            _stressCheck.Pivot = new PointF(90, txtDspStress.Pivot.Y + 1);

            // _renderGrp__valueChanged reads the pattern by these positions (0 cross section, 1
            // stress, 2 utilization, 3 displacement), so this add order must stay in step with
            // that handler.
            renderGrp.AddButton(_crossecCheck);
            renderGrp.AddButton(_stressCheck);
            renderGrp.AddButton(_utilCheck);
            renderGrp.AddButton(_resDispCheck);

            panelRenderSettings.AddControl(txtDspUtil);
            panelRenderSettings.AddControl(txtDspResDisp);
            panelRenderSettings.AddControl(txtDspCrossSec);
            panelRenderSettings.AddControl(txtDspStress);
            // The radio buttons reach the panel through their group rather than one by one.
            panelRenderSettings.AddControl(renderGrp);
            panelRenderSettings.AddControl(txtDspN);
            panelRenderSettings.AddControl(_nFacSlider);

            menuRenderSettings.AddControl(panelRenderSettings);

            #endregion

            // add menus to attributes
            attr.AddMenu(menuCroSecForces);
            // Menus appear in the order they are added: section forces first, then render
            // settings.
            attr.AddMenu(menuRenderSettings);
        }

        void _nFacSlider__valueChanged(object sender, EventArgs e)
        {
            // The cast truncates the slider's double toward zero, e.g. 7.0 gives 7.
            displayProperties.nCroSecFaces = (int)((MenuSlider)sender).Value;
            setModelProps();
        }

        void _renderGrp__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup grp = (MenuRadioButtonGroup)sender;
            // The pattern holds one flag per button, in the order the buttons were added to the
            // group.
            List<bool> p = grp.GetPattern();

            // With MaxActive 1, at most one of these four flags is true.
            displayProperties.displayCrosssection = p[0];
            displayProperties.displayStress = p[1];
            displayProperties.displayUtilization = p[2];
            displayProperties.displayResDisp = p[3];

            // Each handler ends with the same call so any widget change triggers a new solution.
            setModelProps();
        }

        void _CroSecItemsScale__valueChanged(object sender, EventArgs e)
        {
            // Stored unscaled; the slider value is used directly as the section-force scale.
            displayProperties.croSecForcesScale = ((MenuSlider)sender).Value;
            setModelProps();
        }

        void _displayNumbersCheck__valueChanged(object sender, EventArgs e)
        {
            // Toggles the numeric labels along beams independently of the force check boxes.
            displayProperties.displayCroSecForcesNumbers = ((MenuCheckBox)sender).Active;
            setModelProps();
        }

        void _MxCheck__valueChanged(object sender, EventArgs e)
        {
            // Slot 3 is Mx; slots 4 and 5 below are My and Mz.
            displayProperties.displayCroSecForces[3] = ((MenuCheckBox)sender).Active;
            setModelProps();
        }

        void _MyCheck__valueChanged(object sender, EventArgs e)
        {
            displayProperties.displayCroSecForces[4] = ((MenuCheckBox)sender).Active;
            setModelProps();
        }

        void _MzCheck__valueChanged(object sender, EventArgs e)
        {
            displayProperties.displayCroSecForces[5] = ((MenuCheckBox)sender).Active;
            setModelProps();
        }

        void _NxCheck__valueChanged(object sender, EventArgs e)
        {
            // Slot 0 is Nx; slots 1 and 2 below are Vy and Vz.
            displayProperties.displayCroSecForces[0] = ((MenuCheckBox)sender).Active;
            setModelProps();
        }

        void _VyCheck__valueChanged(object sender, EventArgs e)
        {
            displayProperties.displayCroSecForces[1] = ((MenuCheckBox)sender).Active;
            setModelProps();
        }
        void _VzCheck__valueChanged(object sender, EventArgs e)
        {
            displayProperties.displayCroSecForces[2] = ((MenuCheckBox)sender).Active;
            setModelProps();
        }
        void _fillCSFCheck__valueChanged(object sender, EventArgs e)
        {
            // Switches section forces between filled meshes and lines.
            displayProperties.fillCSF = ((MenuCheckBox)sender).Active;
            setModelProps();
        }

        protected override void OnComponentLoaded()
        {
            // Base behaviour runs first; the widget states are copied afterwards.
            base.OnComponentLoaded();

            // initial setup of for display of secondary results

            displayProperties.displayCroSecForces[3] = _MxCheck.Active;
            // Uses the same slot mapping as the check-box handlers, so a solve sees the same flags
            // the handlers would have set.
            displayProperties.displayCroSecForces[4] = _MyCheck.Active;
            displayProperties.displayCroSecForces[5] = _MzCheck.Active;
            displayProperties.displayCroSecForces[0] = _NxCheck.Active;
            displayProperties.displayCroSecForces[1] = _VyCheck.Active;
            displayProperties.displayCroSecForces[2] = _VzCheck.Active;
            displayProperties.displayCroSecForcesNumbers = _displayNumbersCheck.Active;
            displayProperties.fillCSF = _fillCSFCheck.Active;
            displayProperties.croSecForcesScale = _CroSecItemsScaleSlider.Value;

            // Reads the radio buttons individually rather than through the group pattern, with the
            // same flag-to-button pairing.
            displayProperties.displayCrosssection = _crossecCheck.Active;
            displayProperties.displayStress = _stressCheck.Active;
            displayProperties.displayUtilization = _utilCheck.Active;
            displayProperties.displayResDisp = _resDispCheck.Active;
            // Truncated to int as in the slider handler.
            displayProperties.nCroSecFaces = (int)_nFacSlider.Value;
        }

        /// <summary>
        /// Called by every widget handler; ExpireSolution(true) expires the component and asks
        /// Grasshopper to recompute, so SolveInstance runs again with the new settings.
        /// </summary>
        protected void setModelProps()
        {
            // Force new calucation
            ExpireSolution(true);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Re-reads all widget states before solving, so the menus decide the settings used
            // even if displayProperties was changed from elsewhere.
            OnComponentLoaded();

            GH_Model ghModel = null;
            // When no model arrives, the method returns before any output is set.
            DA.GetData(0, ref ghModel);
            if (ghModel == null)
                return;

            // copy model
            Model model = ghModel.Value;
            // fe2model and the display changes below act on the object returned by Clone rather
            // than on the input's Value.
            model = (Model)model.Clone();

            // transform into fe-model if not allready been done
            model.fe2model();

            // copy ModelDisplay and apply local settings
            model.dp = (ModelDisp)model.dp.Clone();
            // The display settings are cloned as well, then their beam part is replaced by this
            // component's settings; every other display setting comes from the cloned upstream
            // settings.
            model.dp.beam = displayProperties;

            // for reduced calculation time
            model.dp.beamView = true;

            // if no fe-model then recalculate
            if (model.febmodel == null)
                model.buildFEModel();

            // collect results
            List<Rhino.Geometry.Curve> perimeterCrvs = new List<Rhino.Geometry.Curve>();
            // Filled by the collectors below; the legend lists are passed by ref, so the
            // collectors may replace them.
            List<Rhino.Geometry.Mesh> meshes = new List<Rhino.Geometry.Mesh>();
            List<string> legendText = new List<string>();
            List<Color> legendColors = new List<Color>();

            // Both collectors receive the same mesh list, the rendered-beam call first and the
            // section-force call second; the second also receives the curve list.
            model.dp.collectRenderedBeamMesh(model, meshes, ref legendText, ref legendColors);
            model.dp.collectCroSecForceOutput(model, meshes, perimeterCrvs);

            // create legend text and color lists for output
            List<GH_Colour> ghColors = new List<GH_Colour>(legendText.Count);
            // The loop runs over legendText and reads legendColors by the same index, so the
            // colour list needs at least as many entries as the tag list.
            List<GH_String> ghTags = new List<GH_String>(legendText.Count);
            for (int i = 0; i < legendText.Count; i++)
            {
                ghColors.Add(new GH_Colour(legendColors[i]));
                ghTags.Add(new GH_String(legendText[i]));
            }

            // create output list
            var meshes_out = ToGH.Values(meshes);
            // Both lists are converted to Grasshopper goo for the list outputs.
            var displ_out = ToGH.Values(perimeterCrvs);

            // The indices match the order in RegisterOutputParams.
            DA.SetData(0, new GH_Model(model));
            DA.SetDataList(1, meshes_out);
            DA.SetDataList(2, displ_out);
            DA.SetDataList(3, ghColors);
            DA.SetDataList(4, ghTags);
        }

        /// <summary>
        /// Fixed identifier of the component type; Grasshopper uses it to match components in saved
        /// definitions, so it must not change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{C607D74D-9857-468A-B61D-B4A12C49FC33}"); }
        }
        /// <summary>
        /// Places the component in the secondary section of its toolbar panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        /// <summary>
        /// Toolbar and canvas icon taken from the project's embedded resources.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.BeamViewer;
            }
        }
    }
}
