/*
 * Shows the shells of an analysed structural model in Grasshopper as meshes coloured by a chosen
 * property, with legend colours and tags. Menu controls built in Setup write into a shared
 * preferences object and force a new solve. On each solve the nested worker pulls all control
 * states into those preferences in GetData, then DoWork clones the model, applies the preview
 * settings, draws the selected shell entity and converts the meshes. SetData writes the results to
 * the four outputs. The component keeps the worker's last bounding box for viewport clipping and
 * saves the colour-gradient choice with the document.
 */
namespace Quadaria.GHopper.Models
{
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Types;
    using Quadaria.GHopper.Geometry;
    using Quadaria.GHopper.Utilities;
    using Quadaria.GHopper.Utilities.UIWidgets;
    using Quadaria.Models;
    using Quadaria.Utilities;
    using Quadaria.Properties;
    using Rhino.Geometry;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using GH_IO.Serialization;
    using Quadaria.Geometry;

    /// <summary>
    /// Asynchronous extendable component. UI event handlers and the worker talk only through
    /// _preferences, and the worker reports its geometry extent back through BoundingBox.
    /// </summary>
    public class Component_ShellView : GH_AsyncExtendableComponent
    {
        #region FIELDS

        /// <summary>
        /// Its gradientIndex is stored under the "GradientIndex" key by Write and restored by Read.
        /// The worker uses its PlotColors only when isSet is true.
        /// </summary>
        private readonly ColorGradientMenu _colorGradientMenu;
        /// <summary>
        /// State shared between the menu handlers, which write it, and the worker, which reads it
        /// through Preferences and SetPreviewOptions.
        /// </summary>
        private readonly Component_ShellViewPreferences _preferences = new Component_ShellViewPreferences();

        /// <summary>
        /// These control fields are assigned only in Setup. OnComponentLoaded dereferences all of
        /// them, so it depends on Setup having run first.
        /// </summary>
        private MenuCheckBox _displayLocalAxesCheck;
        private MenuCheckBox _displayResultDeformationCheck;
        private MenuCheckBox _displayPrincipalStressesCheckBox;
        private MenuRadioButton _displaySigma1Button;
        private MenuRadioButton _displaySigma2Button;
        private MenuRadioButton _displaySigmaVButton;
        private MenuRadioButton _displayCrossSectionButton;
        private MenuRadioButton _displayThicknessButton;
        private MenuRadioButton _displayUtilizationButton;
        private MenuRadioButton _displayDisplacementButton;
        private MenuSlider _scalingFactorLocalAxesSlider;
        private MenuSlider _scalingFactorResultDeformationScaleSlider;
        private MenuSlider _fiberPositionSlider;
        private MenuSlider _scalingFactorPrincipalDirectionsSlider;

        /// <summary>
        /// Written by the worker at the end of DoWork. It starts Empty, so ClippingBox adds nothing
        /// until the first solve completes.
        /// </summary>
        private BoundingBox _boundingBox = BoundingBox.Empty;

        #endregion

        /// <summary>
        /// The gradient menu is created before the worker. BaseWorker gets a ShellViewWorker bound
        /// to this component, and its Duplicate makes further workers with the same parent.
        /// </summary>
        public Component_ShellView()
          : base(
              ' ' + Resources._ShellView_Quadaria3D_, Resources._ShellView,
              Resources._LetsYouInspectTheCurrentStateOfTheShellsInAModelPlugItIntoTheDefinitionAfterAModelView_minus_Compone,
              CategoryName.name(), SubCategoryName.results())
        {
            _colorGradientMenu = new ColorGradientMenu(this);
            BaseWorker = new ShellViewWorker(this);
        }

        public Component_ShellViewPreferences Preferences => _preferences;

        /// <summary>
        /// The setter assigns the box and does nothing else. It triggers no redraw, so the box only
        /// takes effect when Grasshopper next queries ClippingBox.
        /// </summary>
        public BoundingBox BoundingBox
        {
            get { return _boundingBox; }
            set
            {
                _boundingBox = value;
            }
        }

        public ColorGradientMenu ColorGradientMenu => _colorGradientMenu;

        /// <summary>
        /// Grasshopper uses the clipping box to set the viewport clipping planes. Merging in the
        /// worker's box keeps the drawn shell meshes from being clipped. While _boundingBox is
        /// still Empty, the union leaves the base box unchanged.
        /// </summary>
        public override BoundingBox ClippingBox
        {
            get
            {
                var box = base.ClippingBox;
                box.Union(_boundingBox);
                return box;
            }
        }

        /// <summary>
        /// Grasshopper identifies this component type in saved definitions by this GUID, so
        /// changing it stops existing files from resolving the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("383906C7-1368-468A-9BAF-043128B7EB41");

		public override GH_Exposure Exposure => GH_Exposure.tertiary;

        protected override System.Drawing.Bitmap Icon => Resources.ShellViewer;

		/// <summary>
		/// The gradient index is restored before the base data is read. If the key is absent, the
		/// menu keeps its current index instead of failing.
		/// </summary>
		public override bool Read(GH_IReader reader)
        {
            if (reader.ItemExists("GradientIndex"))
            {
                _colorGradientMenu.gradientIndex = reader.GetInt32("GradientIndex");
            }

            return base.Read(reader);
        }

        /// <summary>
        /// Base data is written first and the gradient index is appended. The result reflects only
        /// the base write.
        /// </summary>
        public override bool Write(GH_IWriter writer)
        {
            var isOk = base.Write(writer);
            writer.SetInt32("GradientIndex", _colorGradientMenu.gradientIndex);
            return isOk;
        }

        /// <summary>
        /// Resets the model's display settings with PreviewDisabled and then copies the relevant
        /// preferences in. DoWork calls this before setting layerInd and plot colours, because
        /// replacing model.dp would discard anything set earlier.
        /// </summary>
        public void SetPreviewOptions(Model model, Component_ShellViewPreferences preferences)
        {
            // initialize display options
            model.dp = model.dp.PreviewDisabled();

            var bda = model.dp.basic;
            var shda = model.dp.shell;

            // update from locally available preferences
            // Princ. stresses overrides Local axes
            shda.DisplayPrincipalStresses = preferences.DisplayPrincipalStresses;
            if (shda.DisplayPrincipalStresses)
            {
                bda.LocalAxesScale = preferences.ScalingFactorPrincipalDirections;
            }
            shda.DisplayLocalAxes = preferences.DisplayLocalAxes;
            if (shda.DisplayLocalAxes)
            {
                bda.LocalAxesScale = preferences.ScalingFactorLocalAxes;
            }

            // The fiber position comes from a slider limited to -1..1. Per the UI text, +1 is the
            // upper surface and -1 the lower surface of the current layer.
            shda.fiberPosition = preferences.FiberPosition;

            shda.DisplayResultDeformation = preferences.DisplayResultDeformation;
            shda.FactorResultDeformationScale = preferences.ScalingFactorResultDeformation;
        }

        /// <summary>
        /// The worker's GetData reads these inputs by position: 0 is the model and 1 is the layer
        /// index. Reordering them here would break that. The layer index defaults to 0 when nothing
        /// is connected.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(
              new Param_Model(), Resources._Model, Resources._Model,
              Resources._ModelToBeDisplayed,
              GH_ParamAccess.item);
            pManager.AddIntegerParameter(
                Resources._IndexOfLayer, Resources._LayerInd, Resources._IndexOfTheLayerToBeDisplayed0IsTheDefault, 
                GH_ParamAccess.item, 0);
            
        }
        

        /// <summary>
        /// SetData fills these outputs by position: 0 model, 1 meshes, 2 legend colours, 3 legend
        /// tags. The registration order must stay in step with it.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
              new Param_Model(), Resources._Model, Resources._Model,
              Resources._ViewedModel);
            pManager.Register_MeshParam(
            Resources._MeshesOfRenderedShells, Resources._Mesh,
            Resources._MeshOfRenderedStructureOneMeshPerShellOrBeamToKeepTheListOrderThePlaceholderMeshesForBeamsAreNullMes);
            pManager.Register_ColourParam(
              Resources._LegendColors, Resources._LegendC,
              Resources._ColorsOfLegend);
            pManager.Register_StringParam(
              Resources._LegendTags, Resources._LegendT,
              Resources._TagsOfLegend);
        }

        /// <summary>
        /// Builds two expandable menus: display scales and render settings. The handlers are
        /// attached before each control's initial Active is set.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            var unitsFactory = UnitsConversionFactory.Conv();
            UnitConversion MaterialUc = unitsFactory.MaterialStress();
            UnitConversion LengthUc = unitsFactory.m();

            attr.MinWidth = 130.0f;

            // This text is appended to slider tooltips that support editing the range by
            // double-click.
            string sMouseCommand = "\nDouble-click on the knob to set the value range.";

            var displayPanel = new MenuPanel(0, "panel_display")
            {
                Name = "Scales the display of structure symbols or results.",
                Header = "Scale here the display of structure symbols or results."
            };

            var displayMenu = new GH_ExtendableMenu(1, "menu_display")
            {
                Name = "Display Scales",
                Header = "Widgets to control the display of model properties.",
            };
            displayMenu.AddControl(displayPanel);
            attr.AddMenu(displayMenu);

            string sLayerColoring = "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.";

            _displayLocalAxesCheck = new MenuCheckBox(2, "check_local_layer", "Local layer axes");
            _displayLocalAxesCheck.ValueChanged += DisplayLocalAxesCheckValueChanged;
            _displayLocalAxesCheck.Active = _preferences.DisplayLocalAxes;
            _displayLocalAxesCheck.Header =
              "Activates/deactivates the display of local element coordinate systems.\n" +
              sLayerColoring;
            // The slider runs from 0 to five times the stored preference and starts at that
            // preference. For example, a preference of 1.0 gives a range of 0..5 starting at 1.0.
            // A stored value of 0 would collapse the range to 0..0.
            _scalingFactorLocalAxesSlider = new MenuSlider(
              4, "slider_axes", 0, _preferences.ScalingFactorLocalAxes * 5,
              _preferences.ScalingFactorLocalAxes, 2);
            _scalingFactorLocalAxesSlider.ValueChanged += ScalingFactorLocalAxesSliderValueChanged;
            _scalingFactorLocalAxesSlider.Header =
              "Scales the local layer element coordinate system symbols.\n" +
              sLayerColoring +
              sMouseCommand;

            displayPanel.AddControl(_displayLocalAxesCheck);
            displayPanel.AddControl(_scalingFactorLocalAxesSlider);

            string deformDescSufix = " mesh deformation along normal directions as determined by the selected results. Applicable to stress results only.";

            // The label uses the unit strings of the material-stress and metre conversions, naming
            // which stress unit is mapped onto which length unit for the deformation.
            _displayResultDeformationCheck = new MenuCheckBox(
              15, "check_result_deform", "Scale " + MaterialUc.unitB + " to " + LengthUc.unitB);
            _displayResultDeformationCheck.ValueChanged += DisplayResultDeformationCheckValueChanged;
            _displayResultDeformationCheck.Active = _preferences.DisplayResultDeformation;
            _displayResultDeformationCheck.Header = "Activates/deactivates the deformation of local element according to selected results.";

            var deformDessript = "Controls" + deformDescSufix;

            // This range runs from 0 to ten times the stored deformation factor and starts at that
            // factor. For example, a factor of 0.2 gives a range of 0..2.
            _scalingFactorResultDeformationScaleSlider = new MenuSlider(
              16,
              "slider_result_scale",
              0,
              _preferences.ScalingFactorResultDeformation * 10,
              _preferences.ScalingFactorResultDeformation,
              2);
            _scalingFactorResultDeformationScaleSlider.ValueChanged += ScalingFactorResultDeformationScaleSliderValueChanged;
            _scalingFactorResultDeformationScaleSlider.Header = deformDessript + sMouseCommand;

            displayPanel.AddControl(_displayResultDeformationCheck);
            displayPanel.AddControl(_scalingFactorResultDeformationScaleSlider);

            var renderPanel = new MenuPanel(0, "panel_render")
            {
                ShowToolTip = true,
                Header = "Select result properties for display",
            };

            var menuRender = new GH_ExtendableMenu(0, "menu_render")
            {
                Name = "Render Settings",
                Header = "Set properties to be rendered on the shells.",
            };

            // MaxActive 1 with MinActive 0 allows at most one active button but also allows none.
            // RenderGroupValueChanged maps the all-off case to DrawableShellEntity.None.
            var renderGroup = new MenuRadioButtonGroup(8, "radio_grp_render") { Direction = MenuRadioButtonGroup.LayoutDirection.Vertical };
            renderGroup.ValueChanged += RenderGroupValueChanged;
            renderGroup.MaxActive = 1;
            renderGroup.MinActive = 0;

			var desc = " the display of upper and lower shell surface.";
            _displayCrossSectionButton = new MenuRadioButton(
              0, "radio_cross_section", "Cross section", MenuRadioButton.Alignment.Horizontal);
            // Cross section is the initial selection, so a fresh component draws plain cross
            // sections until the user picks another mode.
            _displayCrossSectionButton.Active = true;
            _displayCrossSectionButton.Header = "Enables/disables" + desc;

            desc = " the display of the shell thickness.";
            _displayThicknessButton = new MenuRadioButton(
              1, "radio_thick", "Thickness", MenuRadioButton.Alignment.Horizontal);
            _displayThicknessButton.Header = "Enables/disables" + desc;

			desc = " the rendering of resultant displacements on shells.";
			_displayDisplacementButton = new MenuRadioButton(
				2, "radio_res_displacement", "Displacement", MenuRadioButton.Alignment.Horizontal);
			_displayDisplacementButton.Header = "Enables/disables" + desc;

			desc = " the rendering of the stress to strength ratio. It is calculated as the ratio between the strength of the material and the maximum equivalent stress along the shells cross section height.";
            _displayUtilizationButton = new MenuRadioButton(
              3, "radio_util", "Stress/Strength Ratio", MenuRadioButton.Alignment.Horizontal);
            _displayUtilizationButton.Header = "Enables/disables" + desc;

            desc = " the rendering of the first principal stress on shells. Set the fiber of interest with the 'Fiber of results'-slider.";
            _displaySigma1Button = new MenuRadioButton(
              4, "radio_stress1", "Princ. Stress 1", MenuRadioButton.Alignment.Horizontal);
            _displaySigma1Button.Header = "Enables/disables" + desc;

            desc = " the rendering of the second principal stress on shells. Set the fiber of interest with the 'Fiber of results'-slider.";
            _displaySigma2Button = new MenuRadioButton(
              5, "radio_stress2", "Princ. Stress 2", MenuRadioButton.Alignment.Horizontal);
            _displaySigma2Button.Header = "Enables/disables" + desc;

            desc = " the rendering of the material's equivalent stress.";
            _displaySigmaVButton = new MenuRadioButton(
              6, "radio_equivalentStress", "Equivalent Stress", MenuRadioButton.Alignment.Horizontal);
            _displaySigmaVButton.Header = "Enables/disables" + desc;

			desc = " the position within the current layer on which results are calculated. A value of +1 corresponds to the upper, -1 to the lower surface of the current layer.";
            var txt = "Controls" + desc;
            var fiberPositionText = new MenuStaticText { Text = "Position of Results", Header = txt };

            // This slider has a fixed range of -1..1 and starts at 0, midway between the lower and
            // upper surface of the layer.
            _fiberPositionSlider = new MenuSlider(9, "slider_position", -1, 1, 0, 2);
            _fiberPositionSlider.ValueChanged += FiberPositionSliderValueChanged;
            _fiberPositionSlider.Header =
              "Sets" + desc +

              " Double-click on the knob to set the value range.";

            desc = " the vector display of principal stresses in the element centers. Use the 'Result Threshold' slider in the 'Display Scales'-menu of the ModelView to thin them out if necessary.";
            _displayPrincipalStressesCheckBox = 
				new MenuCheckBox(10, "check_stress12", "Princ. Stress 1-2")
								{
				                	Name = "Stress 1/2",
					            };
            _displayPrincipalStressesCheckBox.ValueChanged += DisplayPrincipalStressesCheckBoxValueChanged;
            _displayPrincipalStressesCheckBox.Active = _preferences.DisplayPrincipalStresses;
            _displayPrincipalStressesCheckBox.Header = "Enables/disables" + desc;

            // The range runs from 0 to five times the stored principal-direction factor, the same
            // pattern as the local-axes slider.
            _scalingFactorPrincipalDirectionsSlider = new MenuSlider(
              12, "slider_stress", 0, _preferences.ScalingFactorPrincipalDirections * 5, _preferences.ScalingFactorPrincipalDirections, 2);
            _scalingFactorPrincipalDirectionsSlider.ValueChanged += ScalingFactorPrincipalDirectionsSliderValueChanged;
            _scalingFactorPrincipalDirectionsSlider.Header = "Scales" + desc;

            // RenderGroupValueChanged maps pattern[2] to utilization and pattern[3] to
            // displacement, matching this add order rather than the numbers passed to the button
            // constructors. Reordering these calls must be mirrored in that handler.
            renderGroup.AddButton(_displayCrossSectionButton);
            renderGroup.AddButton(_displayThicknessButton);
			renderGroup.AddButton(_displayUtilizationButton);
			renderGroup.AddButton(_displayDisplacementButton);
			renderGroup.AddButton(_displaySigma1Button);
			renderGroup.AddButton(_displaySigma2Button);
			renderGroup.AddButton(_displaySigmaVButton);

            renderPanel.AddControl(renderGroup);
            renderPanel.AddControl(fiberPositionText);
            renderPanel.AddControl(_fiberPositionSlider);
            renderPanel.AddControl(_displayPrincipalStressesCheckBox);
            renderPanel.AddControl(_scalingFactorPrincipalDirectionsSlider);

            menuRender.AddControl(renderPanel);
            attr.AddMenu(menuRender);
        }

        /// <summary>
        /// Adds the colour-gradient choices to the component's right-click menu after the base
        /// items.
        /// </summary>
        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);

            _colorGradientMenu.AppendColorGradientMenu(menu);
        }

        #region UI_workflow

        /// <summary>
        /// Copies every control's current state into _preferences. The worker calls this at the
        /// start of each GetData, so the widgets rather than earlier handler writes are what a
        /// solve uses.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            _preferences.DisplayLocalAxes = _displayLocalAxesCheck.Active;
            _preferences.ScalingFactorLocalAxes = _scalingFactorLocalAxesSlider.Value;

            _preferences.DisplayResultDeformation = _displayResultDeformationCheck.Active;
            _preferences.ScalingFactorResultDeformation = _scalingFactorResultDeformationScaleSlider.Value;

            _preferences.FiberPosition = _fiberPositionSlider.Value;
            _preferences.DisplayPrincipalStresses = _displayPrincipalStressesCheckBox.Active;
            _preferences.ScalingFactorPrincipalDirections = _scalingFactorPrincipalDirectionsSlider.Value;

            // These are separate ifs rather than else-ifs, so if several buttons were active the
            // last matching one, equivalent stress, would win. If none is active,
            // ShellEntityToDraw keeps its previous value instead of becoming None.
            if (_displayCrossSectionButton.Active)
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.CrossSection;
            }
            if (_displayThicknessButton.Active)
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.CrossSectionThicknessColored;
            }
            if (_displayDisplacementButton.Active)
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsDisplacementColored;
            }
            if (_displayUtilizationButton.Active)
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsUtilizationColored;
            }
            if (_displaySigma1Button.Active)
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsMaxPrincipalStressColored;
            }
            if (_displaySigma2Button.Active)
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsMinPrincipalStressColored;
            }
            if (_displaySigmaVButton.Active)
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsVonMisesStressColored;
            }
        }

        /// <summary>
        /// ExpireSolution(true) marks the component expired and schedules a new solve. Each handler
        /// below therefore leads to a fresh GetData/DoWork pass.
        /// </summary>
        protected void SetModelProps()
        {
            this.ExpireSolution(true);
        }

        /// <summary>
        /// The first true entry in the pattern decides the entity. With every button off, None is
        /// chosen, which neither switch in DoWork handles, so the solve outputs no meshes and empty
        /// legends.
        /// </summary>
        private void RenderGroupValueChanged(object sender, EventArgs e)
        {
            var pattern = (sender as MenuRadioButtonGroup).GetPattern();
            if (pattern[0])
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.CrossSection;
            }
            else if (pattern[1])
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.CrossSectionThicknessColored;
            }
            else if (pattern[2])
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsUtilizationColored;
            }
			else if (pattern[3])
			{
				_preferences.ShellEntityToDraw = DrawableShellEntity.ElementsDisplacementColored;
			}
			else if (pattern[4])
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsMaxPrincipalStressColored;
            }
            else if (pattern[5])
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsMinPrincipalStressColored;
            }
            else if (pattern[6])
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsVonMisesStressColored;
            }
            else
            {
                _preferences.ShellEntityToDraw = DrawableShellEntity.None;
            }

            SetModelProps();
        }

        /// <summary>
        /// Each handler below stores one control value in _preferences and then re-solves.
        /// OnComponentLoaded overwrites the same fields from the widgets on that next solve anyway.
        /// </summary>
        private void FiberPositionSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.FiberPosition = (sender as MenuSlider).Value;
            SetModelProps();
        }

        private void ScalingFactorPrincipalDirectionsSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.ScalingFactorPrincipalDirections = (sender as MenuSlider).Value;
            SetModelProps();
        }

        private void DisplayPrincipalStressesCheckBoxValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayPrincipalStresses = (sender as MenuCheckBox).Active;
            SetModelProps();
        }

        private void DisplayLocalAxesCheckValueChanged(object sender, EventArgs e)
        {
			_preferences.DisplayLocalAxes = (sender as MenuCheckBox).Active;
			SetModelProps();
        }

        private void ScalingFactorLocalAxesSliderValueChanged(object sender, EventArgs e)
        {
            _preferences.ScalingFactorLocalAxes = (sender as MenuSlider).Value;
            SetModelProps();
        }

        private void DisplayResultDeformationCheckValueChanged(object sender, EventArgs e)
        {
            _preferences.DisplayResultDeformation = (sender as MenuCheckBox).Active;
            SetModelProps();
        }

        private void ScalingFactorResultDeformationScaleSliderValueChanged(object sender, EventArgs e)
        {
			_preferences.ScalingFactorResultDeformation = (sender as MenuSlider).Value;
			SetModelProps();
        }

        #endregion

        /// <summary>
        /// Holds one solve's inputs, captured in GetData, and its outputs, produced in DoWork and
        /// emitted in SetData. Each instance owns its own copies of these fields.
        /// </summary>
        class ShellViewWorker : WorkerInstance
        {

            private Model model;
            private int layerIndex;

            private IEnumerable<GH_Colour> outGHLegendColors;
            private IEnumerable<GH_String> outGHLegendTags;
            private GH_Model outGHModel;
            private List<GH_Mesh> outGHMeshes;

            public ShellViewWorker(Component_ShellView parent) : base(parent)
            {
            }

            /// <summary>
            /// Parent is assumed to be the Component_ShellView passed to the constructor. The cast
            /// fails for any other parent type.
            /// </summary>
            private Component_ShellView TheParent => (Component_ShellView)Parent;

            /// <summary>
            /// Creates a new worker for the same parent without copying any state. All inputs are
            /// re-read in GetData.
            /// </summary>
            public override WorkerInstance Duplicate()
            {
                return new ShellViewWorker(TheParent);
            }

            /// <summary>
            /// Runs before DoWork. It refreshes preferences from the menu widgets and then reads
            /// the inputs by the positions registered in RegisterInputParams.
            /// </summary>
            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {

                TheParent.OnComponentLoaded();
                GH_Model ghModel = null;
                // Without a model the method returns before assigning model. DoWork relies on the
                // Error flag to skip work in this case.
                if (!DA.GetData(0, ref ghModel))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
                    return;
                }

                model = ghModel.Value;
                layerIndex = 0;
                // The layer preference is updated only when the input is read successfully.
                // Otherwise layerIndex stays 0 for this solve while the preference keeps its old
                // value.
                if (DA.GetData(1, ref layerIndex))
                {
                    TheParent.Preferences.ShellLayerIndex = layerIndex;
                }
            }

            /// <summary>
            /// Returning on cancellation without calling Done means no result from that run is
            /// delivered. Done is called only on the error path and at the normal end.
            /// </summary>
            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                ReportProgress(Id, 0);

                if (Error)
                {
                    Done(this);
                    return;
                }

                // do all Quadaria3D online computations in a clone
                model = model.Clone();

                model.fe2model();

                // The FE model is built only when the clone has none, so a model that already
                // carries one is not rebuilt.
                if (model.febmodel == null)
                {
                    model.buildFEModel(true);
                }

                if (CancellationToken.IsCancellationRequested)
                {
                    return;
                }

                TheParent.SetPreviewOptions(model, TheParent.Preferences);

                // This is set after SetPreviewOptions because that call replaces model.dp and
                // would drop an earlier assignment.
                model.dp.shell.layerInd = layerIndex;

                // Custom plot colours from the gradient menu are applied only when the user has
                // set one. Otherwise the colours from the reset display settings stay in place.
                if (TheParent.ColorGradientMenu.isSet)
                {
                    model.dp.basic.plotColors = TheParent.ColorGradientMenu.PlotColors();
                }

                // These start empty so that modes producing no legend, such as plain cross
                // section, or results that are not ready still give empty lists to SetData.
                List<IMesh> outMs = new List<IMesh>();
                IEnumerable<string> outLegS = new List<string>();
                IEnumerable<Color> outLegC = new List<Color>();

                #region QUADARIA_MODEL_CONTENT_MEANING_INTERPRETATION

                // This switch covers the modes that need only geometry and section data. Plain
                // cross section adds meshes but leaves the legend lists empty.
                switch (TheParent.Preferences.ShellEntityToDraw)
                {
                    case DrawableShellEntity.CrossSection:
                        ModelResult.DrawCrossSectionForElements2D(
                          model, model.dp.StateSelectorSet, layerIndex, outMs);
                        break;
                    case DrawableShellEntity.CrossSectionThicknessColored:
                        ModelResult.DrawColoredCrossSectionThicknessBasedForElements2D(
                          model, model.dp.StateSelectorSet, layerIndex, outMs, out outLegC, out outLegS);
                        break;
                };

                // Result-coloured modes run only when displacements are available. Otherwise outMs
                // stays empty for those modes and the mesh output is an empty list.
                if (model.displacementsReady())
                {
                    switch (TheParent.Preferences.ShellEntityToDraw)
                    {
	                    case DrawableShellEntity.ElementsDisplacementColored:
		                    ModelResult.DrawDisplacementBasedColoredElements2D(
			                    model, model.dp.StateSelectorSet, layerIndex, outMs, out outLegC, out outLegS);
		                    break;
						case DrawableShellEntity.ElementsUtilizationColored:
                            ModelResult.DrawUtilizationBasedColoredElements2D(
                              model, model.dp.StateSelectorSet, layerIndex, outMs, out outLegC, out outLegS);
                            break;
                        case DrawableShellEntity.ElementsVonMisesStressColored:
                            ModelResult.DrawVonMisesBasedColoredElements2D(
                              model, model.dp.StateSelectorSet, layerIndex, outMs, out outLegC, out outLegS);
                            break;
                        case DrawableShellEntity.ElementsMinPrincipalStressColored:
                            ModelResult.DrawMinPrincipalStressBasedColoredElements2D(
                              model, model.dp.StateSelectorSet, layerIndex, outMs, out outLegC, out outLegS);
                            break;
                        case DrawableShellEntity.ElementsMaxPrincipalStressColored:
                            ModelResult.DrawMaxPrincipalStressBasedColoredElements2D(
                              model, model.dp.StateSelectorSet, layerIndex, outMs, out outLegC, out outLegS);
                            break;
                    };
                }

                #endregion

                if (CancellationToken.IsCancellationRequested)
                {
                    return;
                }

                #region USER_OBJECT_MANUFACTURING

                // When the config flag is on and there is at least one mesh, all meshes are
                // replaced by a single Mesh3 built from them with the configured cross-section
                // colour. The mesh output then has one item instead of one per shell.
                var config = IniConfigData.IniConfig;
                if (config["weld_shell_meshes_for_output"].Like(true) && outMs.Count > 0)
                {
                    Color c = config["shell_cross_section_color"].Like(Color.LightBlue);
                    outMs = new List<IMesh> { new Mesh3(outMs, c) };
                }

                #endregion

                if (CancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // Select is deferred, so the GH_Colour and GH_String wrappers are created only
                // when SetData enumerates these sequences.
                outGHLegendColors = outLegC.Select(i => new GH_Colour(i));
                outGHLegendTags = outLegS.Select(i => new GH_String(i));
                // Each IMesh is converted to a Rhino mesh and wrapped in GH_Mesh, so the output
                // keeps the order in which the draw calls added the meshes.
                outGHMeshes = new List<GH_Mesh>(outMs.Count);

                foreach (var m in outMs)
                {
                    var mesh = new GH_Mesh(ToRhino.Convert(m));
                    outGHMeshes.Add(mesh);
                }
                if (CancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // Preview is on, Quadaria computations are off
                outGHModel = new GH_Model(model) { previewEnabled = true };

                // Stored on the parent so that ClippingBox includes both the model and the
                // produced meshes in the next viewport redraw.
                TheParent.BoundingBox = GHUtils.GetBoundingBox(outGHModel, outGHMeshes);

                Done(this);
            }

            /// <summary>
            /// Writes nothing when Error is set. Otherwise the output indices match the order in
            /// RegisterOutputParams.
            /// </summary>
            public override void SetData(IGH_DataAccess DA)
            {
                if (Error)
                {
                    return;
                }
                DA.SetData(0, outGHModel);
                DA.SetDataList(1, outGHMeshes);
                DA.SetDataList(2, outGHLegendColors);
                DA.SetDataList(3, outGHLegendTags);
            }
        }
    }
}
