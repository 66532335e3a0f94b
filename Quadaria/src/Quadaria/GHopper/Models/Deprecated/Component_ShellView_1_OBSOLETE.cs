/*
 * Previews the shells of a structural model in Grasshopper. It clones the incoming model, builds
 * its finite-element data if that is missing, and draws either cross-section meshes or
 * result-coloured meshes for one shell layer, returning the meshes together with legend colours
 * and tags. Setup builds menu widgets whose handlers write into a shared preferences object and
 * expire the solution. Each solve first copies the widget states into the preferences through
 * OnComponentLoaded, then SetPreviewOptions pushes them into the cloned model's display settings
 * before any drawing. The model's bounding box is kept between solves so that ClippingBox can
 * widen the viewport clipping region around it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Rhino.Geometry;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Models.Deprecated
{
    public class Component_ShellView_1_OBSOLETE : GH_ExtendableComponent
    {
        /// <summary>
        /// Joins the base box with the model box from the last solve, then scales it by 100 about
        /// its centre, so a diagonal of 2 becomes 200. If the diagonal is still under 0.00001 after
        /// scaling, as for a single point, the box is inflated by 100 in each direction instead.
        /// </summary>
        public override BoundingBox ClippingBox { 
            get {
                var tannedBB = base.ClippingBox;
                tannedBB.Union(_boundingBox);
                tannedBB.Transform(Transform.Scale(tannedBB.Center, 100.0));
                if (tannedBB.Diagonal.Length < 0.00001) tannedBB.Inflate(100.0);
                return tannedBB;
            } }

        /// <summary>
        /// Widget references are kept so that OnComponentLoaded can read their states back on every
        /// solve.
        /// </summary>
        MenuCheckBox _displayLocalAxesCheck;
        MenuCheckBox _displayPrincipalStressesCheckBox;
        MenuRadioButton _displaySigma1Button;
        MenuRadioButton _displaySigma2Button;
        MenuRadioButton _displaySigmaVButton;
        MenuRadioButton _displayCrossSectionButton;
        MenuRadioButton _displayUtilizationButton;
        MenuRadioButton _displayDisplacementButton;
        MenuSlider _scalingFactorLocalAxesSlider;
        MenuSlider _fiberPositionSlider;
        MenuSlider _scalingFactorPrincipalDirectionsSlider;
        /// <summary>
        /// _preferences is where every widget value ends up; SetPreviewOptions and the drawing
        /// switch in SolveInstance read only from it, never from the widgets.
        /// </summary>
        readonly Component_ShellViewPreferences _preferences = new Component_ShellViewPreferences();
        /// <summary>
        /// Starts empty and is replaced with the cloned model's box on each solve; ClippingBox
        /// reads it between solves.
        /// </summary>
        private BoundingBox _boundingBox = BoundingBox.Empty;

        public override Guid ComponentGuid => new Guid("{70770D09-69ED-4AC7-9E83-A7FD89DFFD07}");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Properties.Resources.ShellViewer;

        /// <summary>
        /// Applies the display preferences of this component to the preview settings of the model.
        /// </summary>
        /// <param name="model">Model whose display settings get adapted.</param>
        public void SetPreviewOptions(Model model)
        {
            // The display object is replaced by the result of PreviewDisabled before anything is
            // set, so every later write in this method goes to that returned object.
            model.dp = model.dp.PreviewDisabled();

            var basicDisplay = model.dp.basic;
            var shellDisplay = model.dp.shell;
            shellDisplay.DisplayPrincipalStresses = _preferences.DisplayPrincipalStresses;            
            shellDisplay.DisplayLocalAxes = _preferences.DisplayLocalAxes;

            // Both branches write the same LocalAxesScale. When principal stresses and local axes
            // are both shown, the local-axes factor is written last and is the one kept: stresses
            // at 1.5 and axes at 0.4 leave 0.4.
            if (shellDisplay.DisplayPrincipalStresses)
            {
                basicDisplay.LocalAxesScale = _preferences.ScalingFactorPrincipalDirections;
            }

            if (shellDisplay.DisplayLocalAxes)
            {
                basicDisplay.LocalAxesScale = _preferences.ScalingFactorLocalAxes;
            }

            // The fibre position lies within -1 to +1, the range of the slider built in Setup,
            // where -1 is the lower and +1 the upper surface of the layer.
            shellDisplay.fiberPosition = _preferences.FiberPosition;
        }

        public Component_ShellView_1_OBSOLETE() 
            : base(" Shell View (Quadaria3D)", "ShellView", 
                 "Lets you inspect the current state of the shells in a model. Plug it into the "+
                 "definition after a ModelView-component so that you can fine-tune the model display with it.",
                 CategoryName.name(), 
                 SubCategoryName.results())
        {}

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), "Model", "Model", "Model to be displayed",
                GH_ParamAccess.item);
            // Defaults to 0 when unconnected. SolveInstance writes the value into both the shell
            // display settings and the preferences, and no range check is made here.
            pManager.AddIntegerParameter(
                "Index of Layer", "LayerInd",
                "Index of the layer to be displayed. '0' is the default.",
                GH_ParamAccess.item, 0
            );
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), "Model", "Model", "Structural model");
            pManager.Register_MeshParam("Meshes of rendered shells", "Mesh",
                "Mesh of rendered structure: one mesh per shell or beam to keep the list order. " +
                "The placeholder meshes for beams are 'Null Meshes'. " +
                "The exception is the display of shell cross sections: here beams are not included and " +
                "there are two meshes per shell (top- and bottom-fiber).");
            pManager.Register_ColourParam("Legend colors", "Legend C", "Colors of legend");
            pManager.Register_StringParam("Legend tags", "Legend T", "Tags of legend");
        }

        /// <summary>
        /// Builds two menus. 'Display Scales' holds the local-axes check box and its scale slider.
        /// 'Render Settings' holds the radio group that picks the drawn entity, the fibre-position
        /// slider, and the principal-stress check box with its scale slider. Widgets are seeded
        /// from _preferences, and every handler ends by expiring the solution.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attributes)
        {
            attributes.MinWidth = 130.0f;

            string doubleClick = "\nDouble-click on the knob to set the value range.";

            var basicDisplayPanel = new MenuPanel(0, "panel_display")
            {
                Name = "Scales the display of structure symbols or results.",
                Header = "Scale here the display of structure symbols or results."
            };

            var basicDisplayMenu = new GH_ExtendableMenu(1, "menu_display")
            {
                Name = "Display Scales",
                Header = "Widgets to control the display of model properties."
            };
            basicDisplayMenu.AddControl(basicDisplayPanel);
            attributes.AddMenu(basicDisplayMenu);

            string axesHeaderAddition = "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.";

            this._displayLocalAxesCheck =
                new MenuCheckBox(2, "check_locallayer", "Local layer axes");
            _displayLocalAxesCheck.ValueChanged += _displayLocalAxesCheck__valueChanged;
            _displayLocalAxesCheck.Active = this._preferences.DisplayLocalAxes;
            _displayLocalAxesCheck.Header = "Activates/deactivates the display of local element coordinate systems." +
                "\n" + axesHeaderAddition;

            // The slider range runs from 0 to five times the starting factor and starts at that
            // factor; a factor of 0.5 gives a range of 0 to 2.5.
            this._scalingFactorLocalAxesSlider = new MenuSlider(4, "slider_axes",
                0.0, this._preferences.ScalingFactorLocalAxes * 5.0,
                this._preferences.ScalingFactorLocalAxes, 2);
            _scalingFactorLocalAxesSlider.ValueChanged += _axesSlider__valueChanged;
            _scalingFactorLocalAxesSlider.Header =
                "Scales the local layer element coordinate system symbols.\n" + axesHeaderAddition +
                doubleClick;

            basicDisplayPanel.AddControl(this._displayLocalAxesCheck);
            basicDisplayPanel.AddControl(this._scalingFactorLocalAxesSlider);

            var shellDisplayPanel = new MenuPanel(0, "panel_render")
            {
                ShowToolTip = true,
                Header = "Select result properties for display"
            };

            var shellDisplayMenu = new GH_ExtendableMenu(0, "menu_render")
            {
                Name = "Render Settings",
                Header = "Set properties to be rendered on the shells."
            };

            var radiogrp = new MenuRadioButtonGroup(7, "radiogrp_render")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
            };
            radiogrp.ValueChanged += _renderGrp__valueChanged;
            // At most one button can be active and none is allowed. With none active,
            // OnComponentLoaded leaves the previously stored entity unchanged.
            radiogrp.MaxActive = 1; radiogrp.MinActive = 0;

            string headerAddition = " the display of upper and lower shell surface.";
            // Cross section is the only button active at start, so a new component draws
            // cross-section meshes until another button is chosen.
            this._displayCrossSectionButton = new MenuRadioButton(
                0, "radio_crosssection", "Cross section", MenuRadioButton.Alignment.Horizontal)
            {
                Active = true,
                Header = "Enables/disables" + headerAddition
            };

            headerAddition = " the rendering of resultant displacements on shells.";
            _displayDisplacementButton = new MenuRadioButton(
                1, "radio_resdisp", "Displacement", MenuRadioButton.Alignment.Horizontal)
            {
                Header = "Enables/disables" + headerAddition
            };

            headerAddition = " the rendering of the material utilization on shells. " +
                "The utilization is calculated as the ratio between yield stress of the " +
                "material and maximum Van Mises Stress along the shells cross section hight. " +
                "The Van Mises Yield criterion is not applicable to brittle materials like concrete.";
            _displayUtilizationButton = new MenuRadioButton(
                2, "radio_util", "Utilization", MenuRadioButton.Alignment.Horizontal)
            {
                Header = "Enables/disables" + headerAddition
            };

            headerAddition = " the rendering of the first principal stress on shells. Set the fiber of interest with the 'Fiber of results'-slider.";
            _displaySigma1Button = new MenuRadioButton(
                3, "radio_stress1", "Princ. Stress 1", MenuRadioButton.Alignment.Horizontal)
            {
                Header = "Enables/disables" + headerAddition
            };

            headerAddition = " the rendering of the second principal stress on shells. Set the fiber of interest with the 'Fiber of results'-slider.";
            this._displaySigma2Button = new MenuRadioButton(
                4, "radio_stress2", "Princ. Stress 2", MenuRadioButton.Alignment.Horizontal)
            {
                Header = "Enables/disables" + headerAddition
            };

            headerAddition = " the rendering of the Van Mises Stress. " +
                "For materials that start to yield at a certain stress level (like steel) this is a useful criteria to judge when it will start to flow under biaxial stress. " +
                "Van Mises Stresses can be compared with the uni-axial yield stress fy. This criteria is not applicable to brittle materials (like e.g. concrete).";
            this._displaySigmaVButton = new MenuRadioButton(
                5, "radio_vanmises", "Van Mises Stress", MenuRadioButton.Alignment.Horizontal)
            {
                Header = "Enables/disables" + headerAddition
            };

            headerAddition = " the position within the current layer on which results are calculated. " +
                "A value of +1 corresponds to the upper, -1 to the lower surface of the current layer.";
            MenuStaticText text = new MenuStaticText() { 
                Text = "Position of results",
                Header = "Controls" + headerAddition
            };

            // The fibre slider spans -1 to +1 and starts at 0, midway between the lower and upper
            // layer surfaces described in the header.
            _fiberPositionSlider = new MenuSlider(
                9, "slider_position", -1.0, 1.0, 0.0, 2);
            _fiberPositionSlider.ValueChanged += _positionSlider__valueChanged;
            _fiberPositionSlider.Header =
                "Sets" + headerAddition + " Double-click on the knob to set the value range.";

            headerAddition = " the vector display of principal stresses in the element centers. Use the 'Result Threshold' slider in the 'Display Scales'-menu of the ModelView to thin them out if necessary.";
            _displayPrincipalStressesCheckBox = new MenuCheckBox(
                10, "check_stress12", "Princ. Stress 1-2") {Name = "Stress 1/2"};
            _displayPrincipalStressesCheckBox.ValueChanged += _sigPrincCheck__valueChanged;
            _displayPrincipalStressesCheckBox.Active = this._preferences.DisplayPrincipalStresses;
            _displayPrincipalStressesCheckBox.Header = "Enables/disables" + headerAddition;

            // Like the local-axes slider, this range runs from 0 to five times the starting
            // factor.
            this._scalingFactorPrincipalDirectionsSlider = new MenuSlider(12, "slider_stress",
                0.0, this._preferences.ScalingFactorPrincipalDirections * 5.0,
                this._preferences.ScalingFactorPrincipalDirections, 2);
            _scalingFactorPrincipalDirectionsSlider.ValueChanged += _sigPrincDirScaleSlider__valueChanged;
            _scalingFactorPrincipalDirectionsSlider.Header = "Scales" + headerAddition;

            radiogrp.AddButton(_displayCrossSectionButton);
            radiogrp.AddButton(_displayUtilizationButton);
            radiogrp.AddButton(_displayDisplacementButton);
            radiogrp.AddButton(_displaySigma1Button);
            radiogrp.AddButton(_displaySigma2Button);
            radiogrp.AddButton(_displaySigmaVButton);
            shellDisplayPanel.AddControl(radiogrp);
            shellDisplayPanel.AddControl(text);
            shellDisplayPanel.AddControl(this._fiberPositionSlider);
            shellDisplayPanel.AddControl(this._displayPrincipalStressesCheckBox);
            shellDisplayPanel.AddControl(this._scalingFactorPrincipalDirectionsSlider);
            
            shellDisplayMenu.AddControl(shellDisplayPanel);
            attributes.AddMenu(shellDisplayMenu);
        }

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            // Copies every widget state into _preferences. The radio buttons are then tested in
            // sequence, and each active one overwrites ShellEntityToDraw; with MaxActive set to 1,
            // at most one of them applies. If none is active, the earlier value stays.
            this._preferences.DisplayLocalAxes = this._displayLocalAxesCheck.Active;
            this._preferences.ScalingFactorLocalAxes = this._scalingFactorLocalAxesSlider.Value;
            this._preferences.FiberPosition = this._fiberPositionSlider.Value;
            this._preferences.DisplayPrincipalStresses = this._displayPrincipalStressesCheckBox.Active;
            this._preferences.ScalingFactorPrincipalDirections =
                this._scalingFactorPrincipalDirectionsSlider.Value;

            if (_displayCrossSectionButton.Active)
                this._preferences.ShellEntityToDraw = DrawableShellEntity.CrossSection;
            if(_displayDisplacementButton.Active)
                this._preferences.ShellEntityToDraw = DrawableShellEntity.ElementsDisplacementColored;
            if (_displayUtilizationButton.Active)
                this._preferences.ShellEntityToDraw = DrawableShellEntity.ElementsUtilizationColored;
            if (_displaySigma1Button.Active)
                this._preferences.ShellEntityToDraw = DrawableShellEntity.ElementsMaxPrincipalStressColored;
            if (_displaySigma2Button.Active)
                this._preferences.ShellEntityToDraw = DrawableShellEntity.ElementsMinPrincipalStressColored;
            if (_displaySigmaVButton.Active)
                this._preferences.ShellEntityToDraw = DrawableShellEntity.ElementsVonMisesStressColored;
            
        }

        /// <summary>
        /// Expiring with recompute set to true makes Grasshopper run SolveInstance again, which is
        /// how every menu change reaches the outputs.
        /// </summary>
        protected void setModelProps()
        { ExpireSolution(true); }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Reading the widgets first keeps _preferences in step with the menu, including on
            // solves triggered by input changes rather than by a widget.
            OnComponentLoaded();

            GH_Model ghModel = null;
            DA.GetData(0, ref ghModel);
            // With no model on input 0, the solve returns and all outputs stay empty.
            if (ghModel == null) { return; }

            // fe2model and every later change act on this clone, not on the model object held by
            // the input wrapper.
            Model previewModel = ghModel.Value.Clone();
            previewModel.fe2model();
            // Stored for ClippingBox, which the viewport asks for after the solve.
            this._boundingBox = previewModel.BoundingBox.Convert();

            // make sure we don't destroy the global display settings
            previewModel.dp = previewModel.dp.Clone() as ModelDisplay;
            // The shell settings get their own clone as well, because layerInd and the preview
            // options are written into them below.
            var shellDisplay = previewModel.dp.shell.Clone() as ShellDisplay;           
            previewModel.dp.shell = shellDisplay;
                        
            int layInd = 0;
            DA.GetData(1, ref layInd);
            // The same index goes to the display settings and to _preferences, and the drawing
            // calls below take it from the preferences.
            shellDisplay.layerInd = layInd;
            this._preferences.ShellLayerIndex = layInd;

            // The FE model is built only when the clone has none yet, so an already-built model is
            // reused as is.
            if (previewModel.febmodel == null) { previewModel.buildFEModel(true); }

            // Before drawing, which reads the fibre position from the display settings.
            SetPreviewOptions(previewModel);

            // Tags and colours start as empty lists, so the plain cross-section drawing, which
            // fills no legend, outputs empty legend lists.
            var meshes = new List<IMesh>();
            IEnumerable<string> tags = new List<string>();
            IEnumerable<Color> colors = new List<Color>();

            DrawableShellEntity entityToDraw = this._preferences.ShellEntityToDraw;
            // The first switch handles the two geometry entities, which need no results. Result
            // entities match no case here and are drawn only by the second switch.
            switch (entityToDraw)
            {
                case DrawableShellEntity.CrossSection:
                    ModelResult.DrawCrossSectionForElements2D(previewModel,
                        previewModel.dp.StateSelectorSet, this._preferences.ShellLayerIndex, meshes);
                    break;
                case DrawableShellEntity.CrossSectionThicknessColored:
                    ModelResult.DrawColoredCrossSectionThicknessBasedForElements2D(previewModel,
                        previewModel.dp.StateSelectorSet,
                        this._preferences.ShellLayerIndex, meshes, out colors, out tags);
                    break;
            }

            // Result-coloured entities are drawn only when displacements are available. Otherwise
            // a result entity leaves the meshes, colours and tags empty.
            if (previewModel.displacementsReady())
            {
                entityToDraw = this._preferences.ShellEntityToDraw;
                switch (entityToDraw)
                {

                    case DrawableShellEntity.ElementsDisplacementColored:
                        ModelResult.DrawDisplacementBasedColoredElements2D(previewModel,
                            previewModel.dp.StateSelectorSet, this._preferences.ShellLayerIndex,
                            meshes, out colors, out tags);
                        break;
                    case DrawableShellEntity.ElementsUtilizationColored:
                        ModelResult.DrawUtilizationBasedColoredElements2D(previewModel,
                            previewModel.dp.StateSelectorSet, this._preferences.ShellLayerIndex,
                            meshes, out colors, out tags);
                        break;
                    case DrawableShellEntity.ElementsVonMisesStressColored:
                        ModelResult.DrawVonMisesBasedColoredElements2D(previewModel,
                        previewModel.dp.StateSelectorSet, this._preferences.ShellLayerIndex,
                        meshes, out colors, out tags);
                        break;
                    case DrawableShellEntity.ElementsMinPrincipalStressColored:
                        ModelResult.DrawMinPrincipalStressBasedColoredElements2D(previewModel,
                        previewModel.dp.StateSelectorSet, this._preferences.ShellLayerIndex,
                        meshes, out colors, out tags);
                        break;
                    case DrawableShellEntity.ElementsMaxPrincipalStressColored:
                        ModelResult.DrawMaxPrincipalStressBasedColoredElements2D(previewModel,
                        previewModel.dp.StateSelectorSet, this._preferences.ShellLayerIndex,
                        meshes, out colors, out tags);
                        break;
                }
            }


            // weld output meshes if switch on:
            var config = IniConfigData.IniConfig;
            // When the ini flag is on and there is at least one mesh, all meshes are merged into
            // one Mesh3. Its colour is the configured cross-section colour, with Color.LightBlue
            // passed as the default. The output then holds one mesh instead of one per shell.
            if (config["weld_shell_meshes_for_output"].Like(true) && meshes.Count > 0) {
                var color = config["shell_cross_section_color"].Like(Color.LightBlue);
                meshes = new List<IMesh>() { new Mesh3(meshes, color) }; 
            }


            // Select is lazy, so the GH_Colour and GH_String wrappers are created when SetDataList
            // enumerates them.
            var clrs = colors.Select(i => new GH_Colour(i));
            var tgs = tags.Select(i => new GH_String(i));

            var outMesh = new List<GH_Mesh>(meshes.Count);
            foreach (IMesh m in meshes)
            {
                // Each IMesh is converted to a Rhino mesh and wrapped, in the same order as
                // meshes.
                var m4 = new GH_Mesh(Quadaria.GHopper.Geometry.ToRhino.Convert(m));
                outMesh.Add(m4);
            }

            // The clone with its adjusted display settings is passed on, with previewEnabled set
            // on the new wrapper.
            DA.SetData(0, new GH_Model(previewModel) { previewEnabled = true });
            DA.SetDataList(1, outMesh);
            DA.SetDataList(2, clrs);
            DA.SetDataList(3, tgs);
        }

        /// <summary>
        /// Runs when a radio button changes. It ends by expiring the solution, and at the start of
        /// the next solve OnComponentLoaded reads which button is active into the preferences.
        /// </summary>
        private void _renderGrp__valueChanged(object sender, EventArgs e)
        {
            List<bool> pattern = ((MenuRadioButtonGroup)sender).GetPattern();
            pattern = System.Linq.Enumerable.Repeat(false, 7).ToList();

            switch (this._preferences.ShellEntityToDraw)
            {
                case DrawableShellEntity.CrossSection:
                    pattern[0] = true;
                    break;
                case DrawableShellEntity.CrossSectionThicknessColored:
                    pattern[1] = true;
                    break;
                case DrawableShellEntity.ElementsUtilizationColored:
                    pattern[2] = true;
                    break;
                case DrawableShellEntity.ElementsDisplacementColored:
                    pattern[3] = true;
                    break;
                case DrawableShellEntity.ElementsMaxPrincipalStressColored:
                    pattern[4] = true;
                    break;
                case DrawableShellEntity.ElementsMinPrincipalStressColored:
                    pattern[5] = true;
                    break;
                case DrawableShellEntity.ElementsVonMisesStressColored:
                    pattern[6] = true;
                    break;
                case DrawableShellEntity.None:
                    break;
            }

            this.setModelProps();
        }

        /// <summary>
        /// The slider and check-box handlers each store one widget value in _preferences and
        /// re-solve; SetPreviewOptions applies the new value to the cloned model on the next run.
        /// </summary>
        private void _positionSlider__valueChanged(object sender, EventArgs e)
        { 
            this._preferences.FiberPosition = ((MenuSlider)sender).Value;
            this.setModelProps();
        }

        private void _sigPrincDirScaleSlider__valueChanged(object sender, EventArgs e)
        { 
            this._preferences.ScalingFactorPrincipalDirections = ((MenuSlider)sender).Value;
            this.setModelProps();
        }
        
        private void _sigPrincCheck__valueChanged(object sender, EventArgs e)
        { 
            this._preferences.DisplayPrincipalStresses = ((MenuCheckBox)sender).Active;
            this.setModelProps();
        }

        private void _displayLocalAxesCheck__valueChanged(object sender, EventArgs e)
        { 
            this._preferences.DisplayLocalAxes = ((MenuCheckBox)sender).Active;
            this.setModelProps();
        }

        private void _axesSlider__valueChanged(object sender, EventArgs e)
        {
            this._preferences.ScalingFactorLocalAxes = ((MenuSlider)sender).Value;
            this.setModelProps();
        }
    }
}
