/*
 * Takes a list of structural models, copies each one, applies the display settings chosen in four
 * expandable menus, and outputs the deformed copies together with the render meshes and curves
 * that those settings produce. Setup builds the menus and wires each widget to a handler. The
 * handler stores the widget's state in a public field and calls setModelProps, which writes the
 * fields into each model's display properties and expires the solution. SolveInstance first
 * re-reads the widgets through OnComponentLoaded, then clones each model, sets its load-case
 * visibility and factors, rebuilds the load-case drop-down and collects the geometry.
 * setModelProps picks the visible load case as the drop-down index minus one plus an integer
 * offset, and -1 means all load cases superimposed.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Opening;
using Quadaria.Loads;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Grasshopper.GUI;

// ReSharper disable once CheckNamespace

namespace Quadaria.Models.Deprecated
{
    /// <summary>
    /// Display settings exist twice, once in the menu widgets and once in the public fields below.
    /// OnComponentLoaded and the value-changed handlers copy widget state into the fields.
    /// setModelProps is the only place where the fields reach a model.
    /// </summary>
    public class Component_ModelView_3_OBSOLETE : GH_ExtendableComponent
    {
        /// <summary>
        /// Models whose display properties setModelProps() rewrites each time a widget changes.
        /// </summary>
        protected List<Model> models;
        public double loadScale;
        public double supportScale;
        public double localAxisScale;
        /// <summary>
        /// Value of the "Length/Subdivision [m]" slider, which ranges from 0 to 5 and starts at 1.
        /// It is copied to dp.basic.maxSectLength.
        /// </summary>
        public double maxSectLength;
        /// <summary>
        /// Whole number taken from the faces slider, which ranges from 1 to 30 and starts at 15. It
        /// is copied to dp.beam.nCroSecFaces.
        /// </summary>
        public int nCroSecFaces;
        /// <summary>
        /// Percentage from 0 to 100 taken from the colour-margin slider. setModelProps writes it
        /// into resRenderRange.upperLimit.
        /// </summary>
        public double colorMargin;
        public bool displayCroSecForcesNumbers;
        public bool fillCSF;
        public bool displayLoad;
        public bool displaySupport;
        public bool displayLocalAxes;
        public bool displayNodeTags;
        public bool displayElemTags;
        public bool displayElemID;
        public bool displayCSType;
        public bool displayMatType;
        public bool displayEccent;
        public bool displayCrosssection;
        public bool displayStrain;
        public bool displayStress;
        public bool displayUtilization;
        public bool displayResDisp;
        /// <summary>
        /// Drop-down Value minus one. The "---all---" entry at position 0 gives -1, and the entry
        /// "LoadCase k" at position k+1 gives k.
        /// </summary>
        public int visibleLC_dropDown;
        /// <summary>
        /// Offset that setModelProps(Model) adds to visibleLC_dropDown before it checks the result
        /// against the model's load-case count.
        /// </summary>
        public int visibleLC_inputPlug;
        /// <summary>
        /// The static defaults below are applied to the widgets in Setup and are shared by every
        /// instance of the component.
        /// </summary>
        private static bool default_displayNumbersCheck_active = false;
        private static bool default_fillCSFCheck_active = false;
        private static double default_CroSecItemsScale_factor_slider = 0.001;
        /// <summary>
        /// A fresh bool[6] holds only false values, so all six section-force check boxes start
        /// unchecked.
        /// </summary>
        private static bool[] default_CroSecItemsCheck_active = new bool[6];
        private static double default_disp_factor_plug = 1.0;
        /// <summary>
        /// The deformation slider runs from 0 to twice this value and starts at its midpoint, so
        /// the range is 0 to 100 starting at 50.
        /// </summary>
        private static double default_disp_factor_slider = 50.0;
        private static double default_joints_length = 1.0;
        private static int default_faces_per_crossec = 15;
        private static double default_section_length = 1.0;
        /// <summary>
        /// Used by both the reaction slider and the load slider. Each runs from 0 to 1.0 and starts
        /// at 0.2.
        /// </summary>
        private static double default_load_factor = 0.2;
        private static double default_supp_factor = 0.2;
        private static double default_axis_length = 1.0;
        /// <summary>
        /// Default of the LC-Index input. With 0, only the drop-down decides the visible load case.
        /// </summary>
        private static int default_visibleLC_inputPlug = 0;
        private static bool default_dispCheck_active = true;
        private static bool default_loadCheck_active = true;
        private static bool default_suppCheck_active = true;
        private static bool default_axesCheck_active = false;
        private static bool default_jointsCheck_active = true;
        /// <summary>
        /// Default of the Id input.
        /// </summary>
        private static string default_id = "";
        /// <summary>
        /// Initial values only. OnComponentLoaded overwrites them with the slider and check-box
        /// states before every solve.
        /// </summary>
        public double dispScale = 1.0;
        public double reactScale = 1.0;
        public double jointsScale = 1.0;
        public double croSecForcesScale = 1.0;
        public bool displayDisp = true;
        public bool displayReact = true;
        /// <summary>
        /// One flag per section force, indexed as 0 Nx, 1 Vy, 2 Vz, 3 Mx, 4 My, 5 Mz. The check-box
        /// handlers and OnComponentLoaded follow the same mapping.
        /// </summary>
        public bool[] displayCroSecForces = new bool[6];
        public bool displayJoints = true;
        /// <summary>
        /// The widgets are kept as fields so that OnComponentLoaded can read their state later.
        /// Setup creates them, so they are null before Setup has run.
        /// </summary>
        private MenuCheckBox _displayNumbersCheck;
        private MenuCheckBox _fillCSFCheck;
        private MenuSlider _CroSecItemsScaleSlider;
        private MenuCheckBox _MxCheck;
        private MenuCheckBox _MyCheck;
        private MenuCheckBox _MzCheck;
        private MenuCheckBox _NxCheck;
        private MenuCheckBox _VyCheck;
        private MenuCheckBox _VzCheck;
        private MenuCheckBox _dispCheck;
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
        private MenuSlider _secLSlider;
        private MenuSlider _nFacSlider;
        private MenuSlider _coMaSlider;
        /// <summary>
        /// The five render-mode radio buttons belong to one group that allows at most one active
        /// button.
        /// </summary>
        private MenuRadioButton _crossecCheck;
        private MenuRadioButton _strainCheck;
        private MenuRadioButton _stressCheck;
        private MenuRadioButton _utilCheck;
        private MenuRadioButton _resDispCheck;
        private MenuCheckBox _nodeTagCheck;
        private MenuCheckBox _elemTagCheck;
        private MenuCheckBox _elemIDCheck;
        private MenuCheckBox _CSTypeCheck;
        private MenuCheckBox _EccentCheck;
        /// <summary>
        /// Item 0 is "---all---", followed by one item per load case. updateDropDownMenu rebuilds
        /// the list and OnComponentReset empties it.
        /// </summary>
        private MenuDropDown _loadDrop;

        /// <summary>
        /// The arguments are the component's name, nickname, description, category and subcategory,
        /// in that order. No widgets exist until Setup runs.
        /// </summary>
        public Component_ModelView_3_OBSOLETE()
          : base((string)"Model View (quadaria)", (string)"ModelView", (string)"Lets you inspect the current state of the model.", (string)"Quadaria", (string)"Results")
        {
        }

        /// <summary>
        /// SolveInstance reads the inputs by position: 0 is the models, 1 the load-case factors and
        /// 2 LC-Index. Reordering these registrations would shift those indices.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // List access lets SolveInstance receive all models in one call and process each one
            // independently.
            pManager.AddParameter((IGH_Param)new Param_Model(), "Model", "Model", "Model to be viewed", GH_ParamAccess.list);
            // When this input delivers nothing, SolveInstance uses a single factor of 1.0, then
            // stretches the list to the model's load-case count.
            pManager.AddNumberParameter("load case factors for linear superposition", "LC-Factor", "Factors for scaling deformation of one or several load-cases.\nIn case this is a list each factor is applied to the corresponding load-case.Select ---all--- in drop down list for load-cases to superimpose them.", GH_ParamAccess.list, default_disp_factor_plug);
            // The index here is the registration position of the parameter added just above, so it
            // must match the order of the AddParameter calls.
            Params.Input[1].Optional = true;
            // Item access with default 0. The value is added to the drop-down index, so
            // "---all---" (-1) plus 1 selects load case 0.
            pManager.AddIntegerParameter("index-increment of visible loadcase", "LC-Index", "This number is added to the visible load-case index \nselected at the load-case drop-down-list of the \nModelView-component. Setting the drop-down-list to '--all--' and LC-Index \nto 1 results in the first load-case to be visible.", GH_ParamAccess.item, default_visibleLC_inputPlug);
            Params.Input[2].Optional = true;
            // According to its description, the first colour is used below the visible range, the
            // last above it, and at least three colours are needed.
            pManager.AddColourParameter("List of colors for coloring plots", "Colors", "This list of colors is used for rendering colored meshes. \nThe first color is used for values below the current visible range. \nThe last color is used for values above the current visible range. \nAll other colors are evenly distributed in the visible range. \nThe minimum number of colors to be supplied is three.", GH_ParamAccess.list);
            Params.Input[3].Optional = true;
            pManager.AddTextParameter("Element identifier", "Id", "Identifier of elements which shall be displayed. By default all elements are displayed.", GH_ParamAccess.list, default_id);
            Params.Input[4].Optional = true;
        }

        /// <summary>
        /// SolveInstance writes positions 0, 1 and 2, which are the deformed models, the meshes and
        /// the curves, so the registration order must stay as it is.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam((IGH_Param)new Param_Model(), "deformed Model", "def.Model", "deformed Model with nodal displacements as displayed");
            pManager.Register_MeshParam("Mesh of Rendering", "Mesh", "Mesh of rendered structure");
            pManager.Register_CurveParam("deformed structure", "Curves", "Axes of deformed structure (if enabled) and lines of sectional forces (if enabled)");
            pManager.Register_ColourParam("Legend colors", "Legend C", "Colors of legend");
            pManager.Register_StringParam("Legend tags", "Legend T", "Tags of legend");
        }

        /// <summary>
        /// After a reset the drop-down stays empty until the next SolveInstance refills it through
        /// updateDropDownMenu.
        /// </summary>
        protected override void OnComponentReset(GH_ExtendableComponentAttributes attr)
        {
            _loadDrop.clear();
        }

        /// <summary>
        /// Builds four expandable menus: Display Scales, Section Forces, Render Settings and
        /// Load-case Selection. Widget positions are pivots relative to their panel, and panel
        /// heights are sums of row spacings. Every widget with a value subscribes a handler, except
        /// the individual radio buttons, which report through their group. This must run before
        /// OnComponentLoaded, which dereferences every widget field.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            // Pixel offsets used below. num1 + num8 = 18 is the top pivot of each panel. num3 = 15
            // is the gap from a label to its slider, num4 = 14 the gap from a slider to the next
            // label, and num2 = 15 the gap between label rows. num7 separates stacked panels, num6
            // and num5 size the drop-down panel, and x1 = 102 is the x position of check boxes.
            int num1 = 13;
            int num2 = 15;
            int num3 = 15;
            int num4 = 14;
            int x1 = 102;
            int num5 = 20;
            int num6 = 2;
            int num7 = 3;
            int num8 = 5;

            // Display Scale Menu
            GH_MenuPanel menuPanel1 = new GH_MenuPanel();
            menuPanel1.Pivot = new PointF(3f, (float)(num1 + num8));
            // Six label/slider pairs give 6 * 15 + 6 * 14 + 2 * 5 - 2 = 182 pixels.
            menuPanel1.Height = 6 * num3 + 6 * num4 + 2 * num8 - 2;
            menuPanel1.AdjustWidth = true;

            GH_ExtendableMenu extendableMenu1 = new GH_ExtendableMenu();
            extendableMenu1.Name = "Display Scales";
            // The menu is five pixels taller than its panel minus two, 182 + 5 - 2 = 185.
            extendableMenu1.Height = menuPanel1.Height + num8 - 2;
            extendableMenu1.Header = "Widgets to control the display of current model.";

            // CroSec Forces menu
            GH_MenuPanel menuPanel2 = new GH_MenuPanel();
            menuPanel2.Pivot = new PointF(3f, (float)(num1 + num8));
            // Three label rows, the scale slider and the moment and force rows give 15 + 4 * 15 +
            // 14 + 10 - 2 = 97 pixels.
            menuPanel2.Height = num2 + 4 * num3 + num4 + 2 * num8 - 2;
            menuPanel2.AdjustWidth = true;

            GH_ExtendableMenu eMenuCroSec = new GH_ExtendableMenu();
            eMenuCroSec.Name = "Section Forces";
            eMenuCroSec.Height = menuPanel2.Height + num8 - 2;
            eMenuCroSec.Header = "Widgets to control the display of current model.";


            // Define the visual representation of rendering
            GH_MenuPanel menuPanel4 = new GH_MenuPanel();
            menuPanel4.Pivot = new PointF(3.0f, num1 + num8);
            // Ten label rows at 15 pixels each: 10 * 15 + 2 * 5 - 2 = 158.
            menuPanel4.Height = 10 * num2 + 2 * num8 - 2;
            menuPanel4.AdjustWidth = true;
            menuPanel4.Name = "Render what";
            menuPanel4.Header = "Render smthg";

            GH_MenuPanel menuPanel5 = new GH_MenuPanel();
            // Stacks this panel under menuPanel4: Y = 18 + 158 + 3 = 179.
            menuPanel5.Pivot = new PointF(3f, menuPanel4.Pivot.Y + menuPanel4.Height + num7);
            // Three labels and three sliders give 3 * 15 + 3 * 14 + 10 - 2 = 95 pixels.
            menuPanel5.Height = 3 * num2 + 3 * num4 + 2 * num8 - 2;
            menuPanel5.AdjustWidth = true;
            menuPanel5.ShowToolTip = false;

            GH_ExtendableMenu extendableMenu2 = new GH_ExtendableMenu();
            extendableMenu2.Name = "Render Settings";
            extendableMenu2.Header = "Setup rendering";
            // Covers both stacked panels and the gap between them: 95 + 158 + 3 + 10 - 2 = 264.
            extendableMenu2.Height = menuPanel5.Height + menuPanel4.Height + num7 + 2 * num8 - 2;


            // Define the visual representation of current load-cases
            GH_MenuPanel menuPanel6 = new GH_MenuPanel();
            menuPanel6.Pivot = new PointF(3f, num1 + num8);
            // The drop-down panel is 2 * 2 + 20 = 24 high, and its menu becomes 24 + 10 - 2 = 32.
            menuPanel6.Height = 2 * num6 + num5;
            menuPanel6.AdjustWidth = true;

            GH_ExtendableMenu extendableMenu3 = new GH_ExtendableMenu();
            extendableMenu3.Name = "Load-case Selection";
            extendableMenu3.Height = menuPanel6.Height + 2 * num8 - 2;

            // Display scales
            MenuStaticText menuStaticText1 = new MenuStaticText();
            menuStaticText1.Pivot = new PointF(2f, (float)num8);
            menuStaticText1.Text = "Deformation";
            // Each row pattern places the check box at x = 102, one pixel below its label, the
            // slider 15 pixels below the label, and the next label 14 pixels below the slider. For
            // Deformation that gives label y = 5, check box y = 6, slider y = 20 and the next
            // label at 34.
            _dispCheck = new MenuCheckBox(10, 10);
            _dispCheck._valueChanged += new ValueChangeEventHandler(_dispCheck__valueChanged);
            _dispCheck.Pivot = new PointF((float)x1, menuStaticText1.Pivot.Y + 1f);
            _dispCheck.Name = "Deformation";
            _dispCheck.Header = "Toggle deformation display";
            _dispCheck.Active = default_dispCheck_active;
            _dispSlider = new MenuSlider(50f);
            _dispSlider.MinValue = 0.0f;
            // The range is 0 to 100 and the slider starts at 50.
            _dispSlider.MaxValue = default_disp_factor_slider * 2.0;
            _dispSlider.Value = default_disp_factor_slider;
            _dispSlider._valueChanged += new ValueChangeEventHandler(_dispSlider__valueChanged);
            _dispSlider.Pivot = new PointF(2f, menuStaticText1.Pivot.Y + (float)num3);
            // Sliders take the component's width as it is when Setup runs.
            _dispSlider.Width = ((GH_Attributes<IGH_Component>)attr).Bounds.Width;

            MenuStaticText menuStaticText2 = new MenuStaticText();
            menuStaticText2.Pivot = new PointF(2f, _dispSlider.Pivot.Y + (float)num4);
            menuStaticText2.Text = "Reactions";
            _reactCheck = new MenuCheckBox(10, 10);
            _reactCheck._valueChanged += new ValueChangeEventHandler(_reactCheck__valueChanged);
            _reactCheck.Pivot = new PointF((float)x1, menuStaticText2.Pivot.Y + 1f);
            // The reactions check box starts checked, using the same default as the loads check
            // box.
            _reactCheck.Active = default_loadCheck_active;
            _reactSlider = new MenuSlider(50f);
            _reactSlider.MinValue = 0f;
            // The reaction slider uses the load default: 0 to 1.0, starting at 0.2.
            _reactSlider.MaxValue = default_load_factor * 5.0;
            _reactSlider.Value = default_load_factor;
            _reactSlider._valueChanged += new ValueChangeEventHandler(_reactSlider__valueChanged);
            _reactSlider.Pivot = new PointF(2f, menuStaticText2.Pivot.Y + (float)num3);
            _reactSlider.Width = ((GH_Attributes<IGH_Component>)attr).Bounds.Width;

            MenuStaticText menuStaticText3 = new MenuStaticText();
            menuStaticText3.Pivot = new PointF(2f, _reactSlider.Pivot.Y + (float)num4);
            menuStaticText3.Text = "Loads";
            _loadCheck = new MenuCheckBox(10, 10);
            _loadCheck._valueChanged += new ValueChangeEventHandler(_loadCheck__valueChanged);
            _loadCheck.Pivot = new PointF((float)x1, menuStaticText3.Pivot.Y + 1f);
            _loadCheck.Active = default_loadCheck_active;
            _loadSlider = new MenuSlider(50f);
            _loadSlider.MinValue = 0.0f;
            _loadSlider.MaxValue = default_load_factor * 5.0;
            _loadSlider.Value = default_load_factor;
            _loadSlider._valueChanged += new ValueChangeEventHandler(_loadSlider__valueChanged);
            _loadSlider.Pivot = new PointF(2f, menuStaticText3.Pivot.Y + (float)num3);
            _loadSlider.Width = ((GH_Attributes<IGH_Component>)attr).Bounds.Width;

            MenuStaticText menuStaticText4 = new MenuStaticText();
            menuStaticText4.Pivot = new PointF(2f, _loadSlider.Pivot.Y + (float)num4);
            menuStaticText4.Text = "Supports";
            _suppCheck = new MenuCheckBox(10, 10);
            _suppCheck._valueChanged += new ValueChangeEventHandler(_suppCheck__valueChanged);
            _suppCheck.Pivot = new PointF((float)x1, menuStaticText4.Pivot.Y + 1f);
            _suppCheck.Active = default_suppCheck_active;
            _suppSlider = new MenuSlider(50f);
            _suppSlider.MinValue = 0.0f;
            // 0 to 1.0, starting at 0.2.
            _suppSlider.MaxValue = default_supp_factor * 5.0;
            _suppSlider.Value = default_supp_factor;
            _suppSlider._valueChanged += new ValueChangeEventHandler(_suppSlider__valueChanged);
            _suppSlider.Pivot = new PointF(2f, menuStaticText4.Pivot.Y + (float)num3);
            _suppSlider.Width = ((GH_Attributes<IGH_Component>)attr).Bounds.Width;

            MenuStaticText menuStaticText5 = new MenuStaticText();
            menuStaticText5.Pivot = new PointF(2f, _suppSlider.Pivot.Y + (float)num4);
            menuStaticText5.Text = "Local axes";
            _displayLocalAxesCheck = new MenuCheckBox(10, 10);
            _displayLocalAxesCheck._valueChanged += new ValueChangeEventHandler(_displayLocalAxesCheck__valueChanged);
            _displayLocalAxesCheck.Pivot = new PointF((float)x1, menuStaticText5.Pivot.Y + 1f);
            _displayLocalAxesCheck.Active = default_axesCheck_active;
            _axesSlider = new MenuSlider(50f);
            _axesSlider.MinValue = 0.0f;
            // Local-axis length from 0 to 5, starting at 1.
            _axesSlider.MaxValue = default_axis_length * 5.0;
            _axesSlider.Value = default_axis_length;
            _axesSlider._valueChanged += new ValueChangeEventHandler(_axesSlider__valueChanged);
            _axesSlider.Pivot = new PointF(2f, menuStaticText5.Pivot.Y + (float)num3);
            _axesSlider.Width = ((GH_Attributes<IGH_Component>)attr).Bounds.Width;

            MenuStaticText menuStaticText6 = new MenuStaticText();
            menuStaticText6.Pivot = new PointF(2f, _axesSlider.Pivot.Y + (float)num4);
            menuStaticText6.Text = "Joints";
            _displayJointsCheck = new MenuCheckBox(10, 10);
            _displayJointsCheck._valueChanged += new ValueChangeEventHandler(_displayJointsCheck__valueChanged);
            _displayJointsCheck.Pivot = new PointF((float)x1, menuStaticText6.Pivot.Y + 1f);
            _displayJointsCheck.Active = default_jointsCheck_active;
            _jointsSlider = new MenuSlider(50f);
            _jointsSlider.MinValue = 0.0f;
            _jointsSlider.MaxValue = default_joints_length * 5.0;
            // The maximum comes from default_joints_length and the start value from
            // default_axis_length. Both are 1.0, so the slider runs from 0 to 5 and starts at 1.
            _jointsSlider.Value = default_axis_length;
            _jointsSlider._valueChanged += new ValueChangeEventHandler(_jointsSlider__valueChanged);
            _jointsSlider.Pivot = new PointF(2f, menuStaticText6.Pivot.Y + (float)num3);
            _jointsSlider.Width = ((GH_Attributes<IGH_Component>)attr).Bounds.Width;

            menuPanel1.AddControl((IGH_Control)menuStaticText1);
            menuPanel1.AddControl((IGH_Control)_dispCheck);
            menuPanel1.AddControl((IGH_Control)_dispSlider);
            menuPanel1.AddControl((IGH_Control)menuStaticText2);
            menuPanel1.AddControl((IGH_Control)_reactCheck);
            menuPanel1.AddControl((IGH_Control)_reactSlider);
            menuPanel1.AddControl((IGH_Control)menuStaticText3);
            menuPanel1.AddControl((IGH_Control)_loadCheck);
            menuPanel1.AddControl((IGH_Control)_loadSlider);
            menuPanel1.AddControl((IGH_Control)menuStaticText4);
            menuPanel1.AddControl((IGH_Control)_suppCheck);
            menuPanel1.AddControl((IGH_Control)_suppSlider);
            menuPanel1.AddControl((IGH_Control)menuStaticText5);
            menuPanel1.AddControl((IGH_Control)_displayLocalAxesCheck);
            menuPanel1.AddControl((IGH_Control)_axesSlider);
            menuPanel1.AddControl((IGH_Control)menuStaticText6);
            menuPanel1.AddControl((IGH_Control)_displayJointsCheck);
            menuPanel1.AddControl((IGH_Control)_jointsSlider);


            // Cross section forces
            MenuStaticText menuStaticText16 = new MenuStaticText();
            menuStaticText16.Pivot = new PointF(2f, (float)num8);
            menuStaticText16.Text = "Filled";
            _fillCSFCheck = new MenuCheckBox(10, 10);
            _fillCSFCheck._valueChanged += new ValueChangeEventHandler(_fillCSFCheck__valueChanged);
            _fillCSFCheck.Pivot = new PointF((float)x1, menuStaticText16.Pivot.Y + 1f);
            _fillCSFCheck.Name = "fill cross section forces";
            _fillCSFCheck.Header = "Toggle deformation display";
            _fillCSFCheck.Active = default_fillCSFCheck_active;

            MenuStaticText menuStaticText15 = new MenuStaticText();
            menuStaticText15.Pivot = new PointF(2f, menuStaticText16.Pivot.Y + (float)num3);
            menuStaticText15.Text = "Numbers";
            _displayNumbersCheck = new MenuCheckBox(10, 10);
            _displayNumbersCheck._valueChanged += new ValueChangeEventHandler(_displayNumbersCheck__valueChanged);
            _displayNumbersCheck.Pivot = new PointF((float)x1, menuStaticText15.Pivot.Y + 1f);
            _displayNumbersCheck.Name = "fill cross section forces";
            _displayNumbersCheck.Header = "Toggle deformation display";
            _displayNumbersCheck.Active = default_displayNumbersCheck_active;

            MenuStaticText menuStaticText105 = new MenuStaticText();
            menuStaticText105.Pivot = new PointF(2f, _displayNumbersCheck.Pivot.Y + (float)num3);
            menuStaticText105.Text = "Scale";
            _CroSecItemsScaleSlider = new MenuSlider(50f);
            // Four decimals are shown because the range is only 0 to 0.001, and the slider starts
            // at 0.0005.
            _CroSecItemsScaleSlider.numberFormat = "{0:0.0000}";
            _CroSecItemsScaleSlider.MinValue = 0.0f;
            _CroSecItemsScaleSlider.MaxValue = default_CroSecItemsScale_factor_slider;
            _CroSecItemsScaleSlider.Value = default_CroSecItemsScale_factor_slider * 0.5;
            _CroSecItemsScaleSlider._valueChanged += new ValueChangeEventHandler(_CroSecItemsScale__valueChanged);
            _CroSecItemsScaleSlider.Pivot = new PointF(2f, menuStaticText105.Pivot.Y + (float)num3);
            _CroSecItemsScaleSlider.Width = ((GH_Attributes<IGH_Component>)attr).Bounds.Width;

            MenuStaticText menuStaticText6_1 = new MenuStaticText();
            menuStaticText6_1.Pivot = new PointF(2f, _CroSecItemsScaleSlider.Pivot.Y + (float)num4);
            menuStaticText6_1.Text = "Mx";
            _MxCheck = new MenuCheckBox(10, 10);
            _MxCheck._valueChanged += new ValueChangeEventHandler(_MxCheck__valueChanged);
            // In the force rows each check box sits 20 pixels right of its label, and the next
            // label 40 pixels right of the previous one. Mx uses x = 2 and 22, My 42 and 62, Mz 82
            // and 102. The moment row lies at y = 65 and the force row 15 pixels lower at 80.
            _MxCheck.Pivot = new PointF(menuStaticText6_1.Pivot.X + 20f, menuStaticText6_1.Pivot.Y + 1f);
            _MxCheck.Name = "Show bending moment about local X-axis (= torsional moment)";
            _MxCheck.Header = "Toggle deformation display";
            // Index 3 matches the Mx slot of displayCroSecForces, which the handler and
            // OnComponentLoaded also use.
            _MxCheck.Active = default_CroSecItemsCheck_active[3];

            MenuStaticText menuStaticText7 = new MenuStaticText();
            menuStaticText7.Pivot = new PointF((float)((double)menuStaticText6_1.Pivot.X + 20.0 + 20.0), menuStaticText6_1.Pivot.Y);
            menuStaticText7.Text = "My";
            _MyCheck = new MenuCheckBox(10, 10);
            _MyCheck._valueChanged += new ValueChangeEventHandler(_MyCheck__valueChanged);
            _MyCheck.Pivot = new PointF(menuStaticText7.Pivot.X + 20f, menuStaticText7.Pivot.Y + 1f);
            _MyCheck.Name = "Show bending moment about local Y-axis";
            _MyCheck.Header = "Toggle deformation display";
            _MyCheck.Active = default_CroSecItemsCheck_active[4];

            MenuStaticText menuStaticText8 = new MenuStaticText();
            menuStaticText8.Pivot = new PointF((float)((double)menuStaticText7.Pivot.X + 20.0 + 20.0), menuStaticText7.Pivot.Y);
            menuStaticText8.Text = "Mz";
            _MzCheck = new MenuCheckBox(10, 10);
            _MzCheck._valueChanged += new ValueChangeEventHandler(_MzCheck__valueChanged);
            _MzCheck.Pivot = new PointF(menuStaticText8.Pivot.X + 20f, menuStaticText8.Pivot.Y + 1f);
            _MzCheck.Name = "Show bending moment about local Z-axis";
            _MzCheck.Header = "Toggle deformation display";
            _MzCheck.Active = default_CroSecItemsCheck_active[5];

            MenuStaticText menuStaticText9 = new MenuStaticText();
            // The second row holds the forces Nx, Vy and Vz and starts again at x = 2.
            menuStaticText9.Pivot = new PointF(2f, menuStaticText8.Pivot.Y + (float)num2);
            menuStaticText9.Text = "Nx";
            _NxCheck = new MenuCheckBox(10, 10);
            _NxCheck._valueChanged += new ValueChangeEventHandler(_NxCheck__valueChanged);
            _NxCheck.Pivot = new PointF(menuStaticText9.Pivot.X + 20f, menuStaticText9.Pivot.Y + 1f);
            _NxCheck.Name = "Normal force";
            _NxCheck.Header = "Toggle deformation display";
            // Nx uses slot 0, Vy slot 1 and Vz slot 2.
            _NxCheck.Active = default_CroSecItemsCheck_active[0];

            MenuStaticText menuStaticText10 = new MenuStaticText();
            menuStaticText10.Pivot = new PointF((float)((double)menuStaticText9.Pivot.X + 20.0 + 20.0), menuStaticText9.Pivot.Y);
            menuStaticText10.Text = "Vy";
            _VyCheck = new MenuCheckBox(10, 10);
            _VyCheck._valueChanged += new ValueChangeEventHandler(_VyCheck__valueChanged);
            _VyCheck.Pivot = new PointF(menuStaticText10.Pivot.X + 20f, menuStaticText10.Pivot.Y + 1f);
            _VyCheck.Name = "Shear force in local y-direction";
            _VyCheck.Header = "Toggle deformation display";
            _VyCheck.Active = default_CroSecItemsCheck_active[1];

            MenuStaticText menuStaticText11 = new MenuStaticText();
            menuStaticText11.Pivot = new PointF((float)((double)menuStaticText10.Pivot.X + 20.0 + 20.0), menuStaticText10.Pivot.Y);
            menuStaticText11.Text = "Vz";
            _VzCheck = new MenuCheckBox(10, 10);
            _VzCheck._valueChanged += new ValueChangeEventHandler(_VzCheck__valueChanged);
            _VzCheck.Pivot = new PointF(menuStaticText11.Pivot.X + 20f, menuStaticText11.Pivot.Y + 1f);
            _VzCheck.Name = "Shear force in local z-direction";
            _VzCheck.Header = "Toggle deformation display";
            _VzCheck.Active = default_CroSecItemsCheck_active[2];

            menuPanel2.AddControl((IGH_Control)menuStaticText16);
            menuPanel2.AddControl((IGH_Control)_fillCSFCheck);
            menuPanel2.AddControl((IGH_Control)menuStaticText15);
            menuPanel2.AddControl((IGH_Control)_displayNumbersCheck);
            menuPanel2.AddControl((IGH_Control)menuStaticText105);
            menuPanel2.AddControl((IGH_Control)_CroSecItemsScaleSlider);
            menuPanel2.AddControl((IGH_Control)menuStaticText6_1);
            menuPanel2.AddControl((IGH_Control)_MxCheck);
            menuPanel2.AddControl((IGH_Control)menuStaticText7);
            menuPanel2.AddControl((IGH_Control)_MyCheck);
            menuPanel2.AddControl((IGH_Control)menuStaticText8);
            menuPanel2.AddControl((IGH_Control)_MzCheck);
            menuPanel2.AddControl((IGH_Control)menuStaticText9);
            menuPanel2.AddControl((IGH_Control)_NxCheck);
            menuPanel2.AddControl((IGH_Control)menuStaticText10);
            menuPanel2.AddControl((IGH_Control)_VyCheck);
            menuPanel2.AddControl((IGH_Control)menuStaticText11);
            menuPanel2.AddControl((IGH_Control)_VzCheck);


            // Render settings
            MenuStaticText menuStaticText12 = new MenuStaticText();
            menuStaticText12.Pivot = new PointF(2f, (float)num8);
            // The label gives the unit as metres. The value becomes maxSectLength.
            menuStaticText12.Text = "Length/Subdivision [m]";
            _secLSlider = new MenuSlider(50f);
            _secLSlider.MinValue = 0.0f;
            _secLSlider.MaxValue = default_section_length * 5.0;
            _secLSlider.Value = default_section_length;
            _secLSlider._valueChanged += new ValueChangeEventHandler(_secLSlider__valueChanged);
            _secLSlider.Pivot = new PointF(2f, menuStaticText12.Pivot.Y + (float)num2);
            _secLSlider.Width = ((GH_Attributes<IGH_Component>)attr).Bounds.Width;

            MenuStaticText menuStaticText13 = new MenuStaticText();
            menuStaticText13.Pivot = new PointF(2f, _secLSlider.Pivot.Y + (float)num2);
            menuStaticText13.Text = "Faces/Cross section";
            _nFacSlider = new MenuSlider(50f);
            // A minimum of 1 with step 1 keeps the value a positive whole number before it is cast
            // to int.
            _nFacSlider.MinValue = 1.0f;
            _nFacSlider.MaxValue = ((double)default_faces_per_crossec * 2.0);
            _nFacSlider.Step = 1.0;
            _nFacSlider.Value = default_faces_per_crossec;
            _nFacSlider._valueChanged += new ValueChangeEventHandler(_nFacSlider__valueChanged);
            _nFacSlider.Pivot = new PointF(2f, menuStaticText13.Pivot.Y + (float)num2);
            _nFacSlider.Width = ((GH_Attributes<IGH_Component>)attr).Bounds.Width;

            MenuStaticText menuStaticText14 = new MenuStaticText();
            menuStaticText14.Pivot = new PointF(2f, _nFacSlider.Pivot.Y + (float)num4);
            menuStaticText14.Text = "Render Color Margin [%]";
            _coMaSlider = new MenuSlider(50f);
            _coMaSlider.MinValue = 0.0f;
            // Percentage from 0 to 100, starting at 100.
            _coMaSlider.MaxValue = 100.0f;
            _coMaSlider.Value = 100.0f;
            _coMaSlider._valueChanged += new ValueChangeEventHandler(_coMaSlider__valueChanged);
            _coMaSlider.Pivot = new PointF(2f, menuStaticText14.Pivot.Y + (float)num2);
            _coMaSlider.Width = ((GH_Attributes<IGH_Component>)attr).Bounds.Width;

            menuPanel5.AddControl((IGH_Control)menuStaticText12);
            menuPanel5.AddControl((IGH_Control)_secLSlider);
            menuPanel5.AddControl((IGH_Control)menuStaticText13);
            menuPanel5.AddControl((IGH_Control)_nFacSlider);
            menuPanel5.AddControl((IGH_Control)menuStaticText14);
            menuPanel5.AddControl((IGH_Control)_coMaSlider);


            // Static text and radio buttons
            MenuRadioButtonGroup radioButtonGroup = new MenuRadioButtonGroup();
            radioButtonGroup._valueChanged += new ValueChangeEventHandler(_renderGrp__valueChanged);
            // With MaxActive 1 and MinActive 0, at most one render mode is on, and none at all is
            // allowed.
            radioButtonGroup.MaxActive = 1;
            radioButtonGroup.MinActive = 0;

            MenuStaticText menuStaticText17 = new MenuStaticText();
            menuStaticText17.Pivot = new PointF(2f, (float)num8);
            menuStaticText17.Text = "Cross section";
            // The radio buttons have no handlers of their own. Their state reaches the fields
            // through the group pattern and through OnComponentLoaded.
            _crossecCheck = new MenuRadioButton(10, 10);
            _crossecCheck.Pivot = new PointF((float)x1, menuStaticText17.Pivot.Y + 1f);

            MenuStaticText menuStaticText18 = new MenuStaticText();
            menuStaticText18.Pivot = new PointF(2f, menuStaticText17.Pivot.Y + (float)num2);
            menuStaticText18.Text = "Strain";
            _strainCheck = new MenuRadioButton(10, 10);
            _strainCheck.Pivot = new PointF((float)x1, menuStaticText18.Pivot.Y + 1f);

            MenuStaticText menuStaticText19 = new MenuStaticText();
            menuStaticText19.Pivot = new PointF(2f, menuStaticText18.Pivot.Y + (float)num2);
            menuStaticText19.Text = "Stress";
            _stressCheck = new MenuRadioButton(10, 10);
            _stressCheck.Pivot = new PointF((float)x1, menuStaticText19.Pivot.Y + 1f);

            MenuStaticText menuStaticText20 = new MenuStaticText();
            menuStaticText20.Pivot = new PointF(2f, menuStaticText19.Pivot.Y + (float)num2);
            menuStaticText20.Text = "Utilization";
            _utilCheck = new MenuRadioButton(10, 10);
            _utilCheck.Pivot = new PointF((float)x1, menuStaticText20.Pivot.Y + 1f);

            MenuStaticText menuStaticText21 = new MenuStaticText();
            menuStaticText21.Pivot = new PointF(2f, menuStaticText20.Pivot.Y + (float)num2);
            menuStaticText21.Text = "Displacement";
            _resDispCheck = new MenuRadioButton(10, 10);
            _resDispCheck.Pivot = new PointF((float)x1, menuStaticText21.Pivot.Y + 1f);

            MenuStaticText menuStaticText22 = new MenuStaticText();
            menuStaticText22.Pivot = new PointF(2f, menuStaticText21.Pivot.Y + (float)num2);
            menuStaticText22.Text = "Node tags";
            // The tag check boxes are plain check boxes, independent of the radio group. Their
            // starting state comes from the MenuCheckBox constructor, not from a static default.
            _nodeTagCheck = new MenuCheckBox(10, 10);
            _nodeTagCheck.Pivot = new PointF((float)x1, menuStaticText22.Pivot.Y + 1f);
            _nodeTagCheck._valueChanged += new ValueChangeEventHandler(_nodeTagCheck__valueChanged);

            MenuStaticText menuStaticText23 = new MenuStaticText();
            menuStaticText23.Pivot = new PointF(2f, menuStaticText22.Pivot.Y + (float)num2);
            menuStaticText23.Text = "Element tags";
            _elemTagCheck = new MenuCheckBox(10, 10);
            _elemTagCheck.Pivot = new PointF((float)x1, menuStaticText23.Pivot.Y + 1f);
            _elemTagCheck._valueChanged += new ValueChangeEventHandler(_elemTagCheck__valueChanged);

            MenuStaticText menuStaticText24 = new MenuStaticText();
            menuStaticText24.Pivot = new PointF(2f, menuStaticText23.Pivot.Y + (float)num2);
            menuStaticText24.Text = "Element Ids";
            _elemIDCheck = new MenuCheckBox(10, 10);
            _elemIDCheck.Pivot = new PointF((float)x1, menuStaticText24.Pivot.Y + 1f);
            _elemIDCheck._valueChanged += new ValueChangeEventHandler(_elemIDCheck__valueChanged);

            MenuStaticText menuStaticText25 = new MenuStaticText();
            menuStaticText25.Pivot = new PointF(2f, menuStaticText24.Pivot.Y + (float)num2);
            menuStaticText25.Text = "CroSec names";
            _CSTypeCheck = new MenuCheckBox(10, 10);
            _CSTypeCheck.Pivot = new PointF((float)x1, menuStaticText25.Pivot.Y + 1f);
            _CSTypeCheck._valueChanged += new ValueChangeEventHandler(_CSTypeCheck__valueChanged);

            MenuStaticText menuStaticText26 = new MenuStaticText();
            menuStaticText26.Pivot = new PointF(2f, menuStaticText25.Pivot.Y + (float)num2);
            menuStaticText26.Text = "Eccentricities";
            _EccentCheck = new MenuCheckBox(10, 10);
            _EccentCheck.Pivot = new PointF((float)x1, menuStaticText26.Pivot.Y + 1f);
            _EccentCheck._valueChanged += new ValueChangeEventHandler(_EccentCheck__valueChanged);

            // The order of AddButton calls sets the pattern indices 0 to 4 read in
            // _renderGrp__valueChanged. Reordering them would change which flag each button sets.
            radioButtonGroup.AddButton(_crossecCheck);
            radioButtonGroup.AddButton(_strainCheck);
            radioButtonGroup.AddButton(_stressCheck);
            radioButtonGroup.AddButton(_utilCheck);
            radioButtonGroup.AddButton(_resDispCheck);

            // Only the labels, the tag check boxes and the group are added to this panel. The five
            // radio buttons are added to the group instead.
            menuPanel4.AddControl((IGH_Control)menuStaticText17);
            menuPanel4.AddControl((IGH_Control)menuStaticText18);
            menuPanel4.AddControl((IGH_Control)menuStaticText19);
            menuPanel4.AddControl((IGH_Control)menuStaticText20);
            menuPanel4.AddControl((IGH_Control)menuStaticText21);
            menuPanel4.AddControl((IGH_Control)menuStaticText22);
            menuPanel4.AddControl((IGH_Control)_nodeTagCheck);
            menuPanel4.AddControl((IGH_Control)menuStaticText23);
            menuPanel4.AddControl((IGH_Control)_elemTagCheck);
            menuPanel4.AddControl((IGH_Control)menuStaticText24);
            menuPanel4.AddControl((IGH_Control)_elemIDCheck);
            menuPanel4.AddControl((IGH_Control)menuStaticText25);
            menuPanel4.AddControl((IGH_Control)_CSTypeCheck);
            menuPanel4.AddControl((IGH_Control)menuStaticText26);
            menuPanel4.AddControl((IGH_Control)_EccentCheck);
            menuPanel4.AddControl((IGH_Control)radioButtonGroup);


            // Load controlling menu
            _loadDrop = new MenuDropDown("loads");
            _loadDrop.VisibleItemCount = 20;
            _loadDrop.Pivot = new PointF(3f, (float)num6);
            _loadDrop._valueChanged += new ValueChangeEventHandler(_loadDrop__valueChanged);
            menuPanel6.AddControl((IGH_Control)_loadDrop);

            // Assemble all the stuff into the GHComponent
            extendableMenu1.AddControl((IGH_Control)menuPanel1);
            eMenuCroSec.AddControl((IGH_Control)menuPanel2);
            extendableMenu2.AddControl((IGH_Control)menuPanel5);
            extendableMenu2.AddControl((IGH_Control)menuPanel4);
            extendableMenu3.AddControl((IGH_Control)menuPanel6);

            attr.AddMenu(extendableMenu1);
            attr.AddMenu(eMenuCroSec);
            attr.AddMenu(extendableMenu2);
            attr.AddMenu(extendableMenu3);

        }

        /// <summary>
        /// Copies every widget state into its field. SolveInstance also calls it at the start of
        /// each solve, so the fields match the menus then. It needs Setup to have created the
        /// widgets, and it does not push anything to the models.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            this.displayCrosssection = this._crossecCheck.Active;
            this.displayNodeTags = this._nodeTagCheck.Active;
            this.displayElemTags = this._elemTagCheck.Active;
            this.displayElemID = this._elemIDCheck.Active;
            this.displayCSType = this._CSTypeCheck.Active;
            this.displayEccent = this._EccentCheck.Active;
            this.displayStrain = this._strainCheck.Active;
            this.displayStress = this._stressCheck.Active;
            this.displayUtilization = this._utilCheck.Active;
            this.displayResDisp = this._resDispCheck.Active;
            this.dispScale = this._dispSlider.Value;
            this.displayDisp = this._dispCheck.Active;
            this.displayReact = this._reactCheck.Active;
            this.displayLocalAxes = this._displayLocalAxesCheck.Active;
            this.displayJoints = this._displayJointsCheck.Active;

            // Section-force flags follow the slot order of displayCroSecForces, with Mx, My and Mz
            // in slots 3 to 5.
            this.croSecForcesScale = this._CroSecItemsScaleSlider.Value;
            this.displayCroSecForces[3] = this._MxCheck.Active;
            this.displayCroSecForces[4] = this._MyCheck.Active;
            this.displayCroSecForces[5] = this._MzCheck.Active;
            this.displayCroSecForces[0] = this._NxCheck.Active;
            this.displayCroSecForces[1] = this._VyCheck.Active;
            this.displayCroSecForces[2] = this._VzCheck.Active;
            this.displayCroSecForcesNumbers = this._displayNumbersCheck.Active;
            this.fillCSF = this._fillCSFCheck.Active;

            this.loadScale = this._loadSlider.Value;
            this.reactScale = this._reactSlider.Value;
            this.displayLoad = this._loadCheck.Active;
            this.supportScale = this._suppSlider.Value;
            this.displaySupport = this._suppCheck.Active;

            this.maxSectLength = this._secLSlider.Value;
            // The slider step is 1, so the cast drops only floating-point residue.
            this.nCroSecFaces = (int)this._nFacSlider.Value;
            this.colorMargin = this._coMaSlider.Value;

            this.localAxisScale = this._axesSlider.Value;
            this.jointsScale = this._jointsSlider.Value;

            // "---all---" gives -1.
            this.visibleLC_dropDown = this._loadDrop.Value - 1;
        }

        /// <summary>
        /// Stores the newly selected position minus one, then pushes the settings and requests a
        /// new solve.
        /// </summary>
        private void _loadDrop__valueChanged(object sender, EventArgs e)
        {
            MenuDropDown listItemCollection = (MenuDropDown)sender;
            this.visibleLC_dropDown = listItemCollection.Value - 1;
            this.setModelProps();
        }

        /// <summary>
        /// The pattern lists the buttons in AddButton order, so the indices 0 to 4 map to cross
        /// section, strain, stress, utilization and displacement.
        /// </summary>
        private void _renderGrp__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup mbg = (MenuRadioButtonGroup)sender;
            List<bool> pattern = mbg.GetPattern();
            this.displayCrosssection = pattern[0];
            this.displayStrain = pattern[1];
            this.displayStress = pattern[2];
            this.displayUtilization = pattern[3];
            this.displayResDisp = pattern[4];
            this.setModelProps();
        }

        /// <summary>
        /// The tag and label handlers below each mirror one check box into its field and then push
        /// all settings through setModelProps.
        /// </summary>
        private void _nodeTagCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayNodeTags = mcb.Active;
            this.setModelProps();
        }

        private void _elemTagCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayElemTags = mcb.Active;
            this.setModelProps();
        }

        private void _elemIDCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayElemID = mcb.Active;
            this.setModelProps();
        }

        private void _CSTypeCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayCSType = mcb.Active;
            this.setModelProps();
        }

        private void _EccentCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayEccent = mcb.Active;
            this.setModelProps();
        }

        /// <summary>
        /// The slider value is kept even while deformation is unchecked. setModelProps substitutes
        /// 0 in that case.
        /// </summary>
        private void _dispSlider__valueChanged(object sender, EventArgs e)
        {
            MenuSlider mb = (MenuSlider)sender;
            this.dispScale = mb.Value;
            this.setModelProps();
        }

        /// <summary>
        /// Unchecking does not remove anything. It only makes setModelProps write a deformation
        /// scale of 0.
        /// </summary>
        private void _dispCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayDisp = mcb.Active;
            this.setModelProps();
        }

        /// <summary>
        /// Tiny values from 0 to 0.001 that scale the drawn section-force diagrams.
        /// </summary>
        private void _CroSecItemsScale__valueChanged(object sender, EventArgs e)
        {
            MenuSlider mb = (MenuSlider)sender;
            this.croSecForcesScale = mb.Value;
            this.setModelProps();
        }

        /// <summary>
        /// Toggles the printed values of the section forces.
        /// </summary>
        private void _displayNumbersCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayCroSecForcesNumbers = mcb.Active;
            this.setModelProps();
        }

        /// <summary>
        /// The six force handlers each set one slot of the shared array and then push the whole
        /// array.
        /// </summary>
        private void _MxCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayCroSecForces[3] = mcb.Active;
            this.setModelProps();
        }

        private void _MyCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayCroSecForces[4] = mcb.Active;
            this.setModelProps();
        }

        private void _MzCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayCroSecForces[5] = mcb.Active;
            this.setModelProps();
        }

        private void _NxCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayCroSecForces[0] = mcb.Active;
            this.setModelProps();
        }

        private void _VyCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayCroSecForces[1] = mcb.Active;
            this.setModelProps();
        }

        private void _VzCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayCroSecForces[2] = mcb.Active;
            this.setModelProps();
        }

        /// <summary>
        /// Toggles whether section-force diagrams are filled.
        /// </summary>
        private void _fillCSFCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.fillCSF = mcb.Active;
            this.setModelProps();
        }

        /// <summary>
        /// Load arrow scale, from 0 to 1.0.
        /// </summary>
        private void _loadSlider__valueChanged(object sender, EventArgs e)
        {
            MenuSlider mb = (MenuSlider)sender;
            this.loadScale = mb.Value;
            this.setModelProps();
        }

        private void _loadCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayLoad = mcb.Active;
            this.setModelProps();
        }

        /// <summary>
        /// Reaction scale, from 0 to 1.0.
        /// </summary>
        private void _reactSlider__valueChanged(object sender, EventArgs e)
        {
            MenuSlider mb = (MenuSlider)sender;
            this.reactScale = mb.Value;
            this.setModelProps();
        }

        private void _reactCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayReact = mcb.Active;
            this.setModelProps();
        }

        /// <summary>
        /// Support symbol scale, from 0 to 1.0.
        /// </summary>
        private void _suppSlider__valueChanged(object sender, EventArgs e)
        {
            MenuSlider mb = (MenuSlider)sender;
            this.supportScale = mb.Value;
            this.setModelProps();
        }

        private void _suppCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displaySupport = mcb.Active;
            this.setModelProps();
        }

        /// <summary>
        /// Local-axis length, from 0 to 5.
        /// </summary>
        private void _axesSlider__valueChanged(object sender, EventArgs e)
        {
            MenuSlider mb = (MenuSlider)sender;
            this.localAxisScale = mb.Value;
            this.setModelProps();
        }

        private void _displayLocalAxesCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayLocalAxes = mcb.Active;
            this.setModelProps();
        }

        /// <summary>
        /// Joint symbol scale, from 0 to 5.
        /// </summary>
        private void _jointsSlider__valueChanged(object sender, EventArgs e)
        {
            MenuSlider mb = (MenuSlider)sender;
            this.jointsScale = mb.Value;
            this.setModelProps();
        }

        private void _displayJointsCheck__valueChanged(object sender, EventArgs e)
        {
            MenuCheckBox mcb = (MenuCheckBox)sender;
            this.displayJoints = mcb.Active;
            this.setModelProps();
        }

        /// <summary>
        /// Subdivision length, from 0 to 5.
        /// </summary>
        private void _secLSlider__valueChanged(object sender, EventArgs e)
        {
            MenuSlider mb = (MenuSlider)sender;
            this.maxSectLength = mb.Value;
            this.setModelProps();
        }

        /// <summary>
        /// Truncates toward zero. With step 1 the slider already holds whole numbers.
        /// </summary>
        private void _nFacSlider__valueChanged(object sender, EventArgs e)
        {
            MenuSlider mb = (MenuSlider)sender;
            this.nCroSecFaces = (int)mb.Value;
            this.setModelProps();
        }

        /// <summary>
        /// Passed on later as the upper limit of the result render range.
        /// </summary>
        private void _coMaSlider__valueChanged(object sender, EventArgs e)
        {
            MenuSlider mb = (MenuSlider)sender;
            this.colorMargin = mb.Value;
            this.setModelProps();
        }

        /// <summary>
        /// Rebuilds the load-case list while keeping the previous selection if it still fits. For
        /// two load cases the items are "---all---", "LoadCase 0" and "LoadCase 1". A previous
        /// Value of 2 is kept, but a previous Value of 3 is not, because 3 is not below the item
        /// count of 3.
        /// </summary>
        private void updateDropDownMenu(List<string> _lcs)
        {
            // The old position is saved before clear() discards the items.
            int num = this._loadDrop.Value;
            this._loadDrop.clear();
            int count = _lcs.Count;
            switch (count)
            {
                // An empty list leaves the drop-down with no items, not even "---all---".
                case 0:
                    break;
                default:
                    this._loadDrop.addItem("---all---");
                    for (int index = 0; index < _lcs.Count; ++index)
                        this._loadDrop.addItem(_lcs[index]);
                    // Restores the old position only while it is still a valid item index.
                    // Otherwise Value stays as clear() and addItem left it.
                    if (this._loadDrop.Items.Count > num)
                    {
                        this._loadDrop.Value = num;
                        break;
                    }
                    break;
            }
            // Recomputed in both branches, so the field always follows the current drop-down
            // Value.
            this.visibleLC_dropDown = this._loadDrop.Value - 1;
        }

        /// <summary>
        /// Called by every widget handler. ExpireSolution(true) schedules a new solve, so
        /// SolveInstance runs again with the updated fields.
        /// </summary>
        protected void setModelProps()
        {
            // The models field is not assigned in the code shown. While it is null, only a new
            // solve is requested.
            if (this.models != null)
                foreach (Model model in this.models)
                    this.setModelProps(model);
            this.ExpireSolution(true);
        }

        /// <summary>
        /// Copies every display field into the model's dp.basic and dp.beam settings, marks the
        /// view as a model view, then sets the visible load case if it is in range.
        /// </summary>
        protected void setModelProps(Model model)
        {
            // An unchecked deformation box shows up as a scale of 0, while the slider keeps its
            // value.
            if (this.displayDisp)
                model.dp.basic.dispScale_sliderSetting = this.dispScale;
            else
                model.dp.basic.dispScale_sliderSetting = 0.0;
            model.dp.basic.loadScale = this.loadScale;
            model.dp.basic.reactScale = this.reactScale;
            model.dp.basic.supportScale = this.supportScale;
            model.dp.beam.croSecForcesScale = this.croSecForcesScale;
            model.dp.beam.displayCroSecForces = this.displayCroSecForces;
            model.dp.basic.displayLocalAxes = this.displayLocalAxes;
            model.dp.basic.localAxisScale = this.localAxisScale;
            model.dp.basic.displayJoints = this.displayJoints;
            model.dp.basic.jointsScale = this.jointsScale;
            model.dp.basic.displayNodeTags = this.displayNodeTags;
            model.dp.basic.displayElemTags = this.displayElemTags;
            model.dp.basic.displayElemID = this.displayElemID;
            model.dp.basic.displayEccent = this.displayEccent;
            model.dp.basic.displayCSType = this.displayCSType;
            model.dp.basic.displayMatType = this.displayMatType;
            model.dp.basic.displayLoad = this.displayLoad;
            model.dp.basic.displayReact = this.displayReact;
            model.dp.basic.displaySupport = this.displaySupport;
            model.dp.beam.displayCrosssection = this.displayCrosssection;
            model.dp.basic.displayStrain = this.displayStrain;
            model.dp.beam.displayStress = this.displayStress;
            model.dp.beam.displayUtilization = this.displayUtilization;
            model.dp.beam.displayResDisp = this.displayResDisp;
            model.dp.beam.displayCroSecForcesNumbers = this.displayCroSecForcesNumbers;
            model.dp.beam.fillCSF = this.fillCSF;
            model.dp.basic.maxSectLength = this.maxSectLength;
            model.dp.beam.nCroSecFaces = this.nCroSecFaces;
            // The colour margin percentage becomes the upper limit of the result render range.
            model.dp.basic.resRenderRange.upperLimit = this.colorMargin;
            model.dp.modelView = true;
            // Math.Max stops at -1. For example, "---all---" (-1) plus LC-Index 1 gives 0, the
            // first load case, and -1 plus -3 gives -1, which superimposes all load cases.
            int num = Math.Max(-1, this.visibleLC_dropDown + this.visibleLC_inputPlug);
            // Any index above numLC - 1 is rejected. With two load cases, selecting "LoadCase 1"
            // (1) with LC-Index 1 gives 2, which is greater than 1 and triggers the error.
            if (num > model.numLC - 1)
            {
                // On error, _visibleLoadCase keeps its previous value. The message shows both
                // summands and their sum so the user can see which one to change.
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Index of visible load-case is out of range. \nMust be < number of load-cases minus 1, \nbecause load-case index starts at 0 (-1 means superimpose all load-cases).\nBe aware of the fact that the load-case index results from adding \n'LC-Index' (which is " + (object)this.visibleLC_inputPlug + ") and the index selected via \nthe Load-Case-Selection drop down menu (which is " + (object)this.visibleLC_dropDown + "). \nThis sums up to a resulting load-case index of " + (object)num);
            }
            else
            {
                model.dp.basic._visibleLoadCase = num;
            }
        }

        /// <summary>
        /// Clones and configures each input model, outputs the deformed copies, and collects meshes
        /// and curves from all models into flat lists. If no model arrives, no output is set.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // This warning is added on every solve.
            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");

            // Re-reads all widgets so that the fields match the menus before any model is
            // processed.
            this.OnComponentLoaded();

            int visibleLC_inputPlug = 0;
            // A local variable, separate from the field of the same name. If the input supplies
            // nothing it stays 0.
            DA.GetData<int>(2, ref visibleLC_inputPlug);

            // Read before updateDropDownMenu rebuilds the list below, so the first model uses the
            // selection from before this solve.
            int num2 = this._loadDrop.Value - 1;
            List<GH_Model> ghmodelist0 = new List<GH_Model>();
            // Fill Model List
            if (DA.GetDataList(0, ghmodelist0))
            {
                // ghmodelist1 and ghmodelist2 are collected per model, and the meshes and curves
                // of all models go into single lists.
                List<GH_Model> ghmodelist1 = new List<GH_Model>();
                List<GH_Model> ghmodelist2 = new List<GH_Model>();
                List<GH_Mesh> ghmesh = new List<GH_Mesh>();
                List<GH_Curve> ghsegment = new List<GH_Curve>();
                for (int index = 0; index < ghmodelist0.Count; ++index)
                {
                    // Geometry Input Stuff
                    Model model = ghmodelist0[index].Value;
                    // The steps that follow set up the clone and a cloned dp for display.
                    model = (Model)model.Clone();
                    // fe2model is called right after cloning, before the display properties are
                    // cloned and configured.
                    model.fe2model();
                    model.dp = (ModelDisp)model.dp.Clone();
                    model.dp.modelView = true;
                    // Passes the drop-down index and the LC-Index value so the cloned display
                    // settings know which load case to show.
                    model.dp.setVisibleLoadCase(num2, visibleLC_inputPlug, model);

                    List<double> list = new List<double>();
                    // If the LC-Factor input yields nothing, a single factor of 1.0 is used.
                    if (!DA.GetDataList(1, list))
                        list.Add(Component_ModelView_3_OBSOLETE.default_disp_factor_plug);
                    // The list is passed to blowUp together with model.numLC before it becomes the
                    // model's load-case factors.
                    Utils<double>.blowUp(list, model.numLC);
                    model.setLoadCaseFactors(list);
                    // Names "LoadCase 0" and up, so drop-down position k + 1 shows load case k.
                    List<string> _lcs = new List<string>();
                    for (int index2 = 0; index2 < model.numLC; ++index2)
                        _lcs.Add("LoadCase " + (object)index2);
                    // Runs once per model, so after the loop the drop-down lists the load cases of
                    // the last model.
                    this.updateDropDownMenu(_lcs);
                    try
                    {
                        // If this throws a ModelException, the return below ends the whole solve
                        // before any output is set, which also discards the models already
                        // processed.
                        model.dp.setVisibility(model);
                    }
                    catch (ModelException ex)
                    {
                        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                        return;
                    }
                    // set undeformed model
                    if (model.febmodel == null)
                        model.buildFEModel();

                    ghmodelist1.Add(new GH_Model(model));

                    // set deformed model
                    Model deformedModel = (Model)model.Clone();
                    // Only when displacements are ready does the deformed copy get its own deep
                    // copy of the finite-element model and have updateDeformation applied.
                    // Otherwise the copy is output as Clone returned it.
                    if (deformedModel.displacementsReady())
                    {
                        deformedModel.febmodel = (feb.Model)model.febmodel.deepclone();
                        // Under the SWIG convention, setting swigCMemOwn makes this wrapper
                        // responsible for releasing the native object created by deepclone.
                        deformedModel.febmodel.swigCMemOwn = true;
                        model.updateDeformation(deformedModel);
                    }
                    // ghmodelist2 is written to output 0. ghmodelist1 holds the undeformed
                    // clones.
                    ghmodelist2.Add(new GH_Model(deformedModel));

                    // generate Geometry
                    List<Curve> lins = new List<Curve>();
                    List<Mesh> tris = new List<Mesh>();
                    // collectGeometry fills both lists, and collectCroSecForceOutput then adds
                    // section-force output to the same lists. Note that its argument order is the
                    // meshes first, then the curves.
                    model.dp.collectGeometry(model, lins, tris);
                    // collect internal forces output
                    model.dp.collectCroSecForceOutput(model, tris, lins);

                    // Each mesh and curve is wrapped in its Grasshopper goo type so it can be set
                    // on the outputs.
                    foreach (Mesh t in tris)
                    {
                        GH_Mesh o = new GH_Mesh(t);
                        ghmesh.Add(o);
                    }
                    foreach (Curve curve in lins)
                    {
                        GH_Curve l = new GH_Curve(curve);
                        ghsegment.Add(l);
                    }
                }
                // The meshes and curves of all models are merged into one list each, so which
                // model produced an item is not kept.
                DA.SetDataList(0, ghmodelist2);
                DA.SetDataList(1, ghmesh);
                DA.SetDataList(2, ghsegment);
            }
        }

        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this GUID, so changing it
        /// would stop existing files from finding the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{A3A923B6-8471-4588-AA7E-9BA6089E1CF1}");

	    /// <summary>
	    /// Icon shown on the component.
	    /// </summary>
	    protected override Bitmap Internal_Icon_24x24 => Quadaria.Properties.Resources.QuadariaIcon_ModelViewer;

        /// <summary>
        /// Hidden exposure keeps the component out of the toolbar, while definitions that already
        /// contain it still load.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
    }

}
