/*
 * Hidden Grasshopper component that takes a structural model and a layer index and outputs the
 * model, shell meshes, and legend colours and tags. Its menu widgets write into a shared
 * preferences object and expire the solution. The background worker reads those preferences
 * through its parent, prepares the model's display data, and draws meshes for the selected render
 * mode. The worker then stores a bounding box that ClippingBox merges into the viewport clipping.
 * The chosen colour gradient index is saved with the document and restored on read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using Rhino.Geometry;
using GH_IO.Serialization;

namespace Quadaria.GHopper.Models
{
    public class Component_ShellView_3_OBSOLETE : GH_AsyncExtendableComponent, IObsoleteComponent
    {
        /// <summary>
        /// Holds the inputs read in GetData and the outputs built in DoWork until SetData hands
        /// them to the output parameters.
        /// </summary>
        private class ShellViewWorker : WorkerInstance
        {
            /// <summary>
            /// Replaced in DoWork by the result of Clone before any processing, so later calls act
            /// on the value Clone returns.
            /// </summary>
            private Model model;
            private int layerIndex;
            /// <summary>
            /// Built with lazy Select calls, so the GH_Colour and GH_String wrappers are only
            /// created when SetData enumerates them.
            /// </summary>
            IEnumerable<GH_Colour> outGHLegendColors;
            IEnumerable<GH_String> outGHLegendTags;
            GH_Model outGHModel;
            List<GH_Mesh> outGHMeshes;

            private Component_ShellView_3_OBSOLETE TheParent => (Component_ShellView_3_OBSOLETE)Parent;

            public ShellViewWorker(Component_ShellView_3_OBSOLETE parent): base(parent) {}

            /// <summary>
            /// Returns a new worker bound to the same parent; no inputs or outputs are carried
            /// over, so each run starts with unset fields.
            /// </summary>
            public override WorkerInstance Duplicate() => new ShellViewWorker(TheParent);

            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                // Copies the current widget states into Preferences before the inputs are read, so
                // DoWork sees the menu state even on the first solve after loading.
                TheParent.OnComponentLoaded();

                GH_Model newModel = null;
                // Without a model the worker records an error and returns, leaving model unset.
                if (!DA.GetData<GH_Model>(0, ref newModel))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
                    return;
                }

                model = newModel.Value;

                // The field is reset to 0 first so a failed read leaves the default layer. Only a
                // successful read is also copied into Preferences.ShellLayerIndex. DoWork itself
                // uses this field.
                layerIndex = 0;
                if (DA.GetData(1, ref layerIndex)) TheParent.Preferences.ShellLayerIndex = layerIndex;
            }

            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                ReportProgress(Id, 0.0);
                // An error from GetData ends the run at once and still signals completion through
                // Done.
                if (Error) { Done(this); return; }

                // fe2model runs on the returned model. The FE model is built only when febmodel is
                // still null, so an existing one is reused.
                model = model.Clone();
                model.fe2model();
                if (model.febmodel == null) model.buildFEModel(true);
                // On cancellation the method returns without calling Done; every cancellation
                // check below does the same.
                if (CancellationToken.IsCancellationRequested) return;

                //variables required to determine the scale factor
                TheParent.SetPreviewOptions(model, TheParent.Preferences);
                // Set after SetPreviewOptions, because that call assigns a new object to model.dp
                // via PreviewDisabled.
                model.dp.shell.layerInd = layerIndex;

                // A gradient picked in the context menu overrides the plot colours; otherwise
                // those on the model's display data stay as they are.
                if (TheParent.ColorGradientMenu.isSet)
                    model.dp.basic.plotColors = TheParent.ColorGradientMenu.PlotColors();

                // These start empty, so a mode that yields no legend, or no meshes, produces empty
                // output lists rather than null.
                List<IMesh> meshes = new List<IMesh>();
                IEnumerable<string> tags = new List<string>();
                IEnumerable<Color> colors = new List<Color>();
                // The first switch covers modes that need no analysis results. Result modes are
                // handled below, and the None mode falls through both switches and draws nothing.
                switch (TheParent.Preferences.ShellEntityToDraw)
                {
                    case DrawableShellEntity.CrossSection:
                        ModelResult.DrawCrossSectionForElements2D(model, model.dp.StateSelectorSet,layerIndex, meshes);
                        break;

                    case DrawableShellEntity.CrossSectionThicknessColored:
                        ModelResult.DrawColoredCrossSectionThicknessBasedForElements2D(model, model.dp.StateSelectorSet,layerIndex, meshes, out colors, out tags);
                        break;
                }

                // Result-coloured modes draw only when displacements are ready. Otherwise meshes
                // stays empty and no message is added.
                if (model.displacementsReady())
                switch (TheParent.Preferences.ShellEntityToDraw)
                {
                    case DrawableShellEntity.ElementsDisplacementColored:
                        ModelResult.DrawDisplacementBasedColoredElements2D(model, model.dp.StateSelectorSet, layerIndex, meshes, out colors, out tags);
                        break;

                    case DrawableShellEntity.ElementsUtilizationColored:
                        ModelResult.DrawUtilizationBasedColoredElements2D(model, model.dp.StateSelectorSet, layerIndex, meshes, out colors, out tags);
                        break;

                    case DrawableShellEntity.ElementsVonMisesStressColored:
                        ModelResult.DrawVonMisesBasedColoredElements2D(model, model.dp.StateSelectorSet,layerIndex, meshes, out colors, out tags);
                        break;

                    case DrawableShellEntity.ElementsMinPrincipalStressColored:
                        ModelResult.DrawMinPrincipalStressBasedColoredElements2D(model, model.dp.StateSelectorSet,layerIndex, meshes, out colors, out tags);
                        break;

                    case DrawableShellEntity.ElementsMaxPrincipalStressColored:
                        ModelResult.DrawMaxPrincipalStressBasedColoredElements2D(model, model.dp.StateSelectorSet, layerIndex, meshes, out colors, out tags);
                        break;
                }

                if (CancellationToken.IsCancellationRequested) return;

                ConfigCachedType cc = IniConfigData.IniConfig;
                // Welding is on unless the config entry says otherwise. The check for an empty
                // list skips building a merged Mesh3 from nothing. When it applies, the output
                // holds one mesh instead of one per drawn item.
                if (cc["weld_shell_meshes_for_output"].Like<bool>(true) && meshes.Count != 0) 
                {
                    // The colour comes from the config entry, with LightBlue as the fallback.
                    Color col = cc["shell_cross_section_color"].Like(Color.LightBlue);
                    meshes = new List<IMesh>() { new Mesh3(meshes, col) };
                }

                if (CancellationToken.IsCancellationRequested) return;

                // retrieved colors and tags into the outGHs
                outGHLegendColors = colors.Select(i => new GH_Colour(i));
                outGHLegendTags = tags.Select(i => new GH_String(i));

                // retrieved meshes
                outGHMeshes = new List<GH_Mesh>(meshes.Count);
                foreach (IMesh m in meshes)
                {
                    GH_Mesh ghm = new GH_Mesh(ToRhino.Convert(m));
                    outGHMeshes.Add(ghm);
                }
                if (CancellationToken.IsCancellationRequested) return;

                // retrieved model
                outGHModel = new GH_Model(model) {previewEnabled = true};

                // Stored on the parent so ClippingBox can include both the model and the drawn
                // meshes in the clipping region.
                TheParent.BoundingBox = GHUtils.GetBoundingBox(outGHModel, outGHMeshes, null);

                Done(this);
            }

            public override void SetData(IGH_DataAccess DA)
            {
                // After an error no output is written, so downstream components receive no data
                // from this run.
                if (Error)
                    return;

                DA.SetData(0, outGHModel);
                DA.SetDataList(1, outGHMeshes);
                DA.SetDataList(2, outGHLegendColors);
                DA.SetDataList(3, outGHLegendTags);
            }
        }

        /// <summary>
        /// Shared state between the UI handlers, which write it, and the worker, which reads it
        /// through TheParent during a solve.
        /// </summary>
        private readonly Component_ShellViewPreferences _preferences = new Component_ShellViewPreferences();
        /// <summary>
        /// Starts empty, so until a run completes ClippingBox yields just the base box.
        /// </summary>
        private BoundingBox _boundingBox = BoundingBox.Empty;
        private readonly ColorGradientMenu _colorGradientMenu;
        private MenuCheckBox _displayLocalAxesCheck;
        private MenuCheckBox _displayPrincipalStressesCheckBox;
        private MenuRadioButton _displaySigma1Button;
        private MenuRadioButton _displaySigma2Button;
        private MenuRadioButton _displaySigmaVButton;
        private MenuRadioButton _displayCrossSectionButton;
        private MenuRadioButton _displayThicknessButton;
        private MenuRadioButton _displayUtilizationButton;
        private MenuRadioButton _displayDisplacementButton;
        private MenuSlider _scalingFactorLocalAxesSlider;
        private MenuSlider _fiberPositionSlider;
        private MenuSlider _scalingFactorPrincipalDirectionsSlider;
        /// <summary>
        /// Not readonly because SetNewGuid swaps it for the GUID of Component_ShellView.
        /// </summary>
        private Guid _guid = new Guid("C69EB812-871D-4131-BF6C-02986E9823F4");

        public Component_ShellViewPreferences Preferences => _preferences;

        public BoundingBox BoundingBox
        {
            get => _boundingBox;
            set => _boundingBox = value;
        }

        public ColorGradientMenu ColorGradientMenu => _colorGradientMenu;
        public Component_ShellView_3_OBSOLETE()
            : base(" " + Properties.Resources._ShellView_Quadaria3D_,
                Properties.Resources._ShellView,
                Properties.Resources._LetsYouInspectTheCurrentStateOfTheShellsInAModelPlugItIntoTheDefinitionAfterAModelView_minus_Compone, CategoryName.name(), SubCategoryName.results())
        {
            // The gradient menu is created here, before any menu, Read, or Write call that uses
            // it.
            _colorGradientMenu = new ColorGradientMenu(this);
            // The base worker is duplicated for each solve; see Duplicate.
            BaseWorker = new ShellViewWorker(this);
        }

        public override BoundingBox ClippingBox
        {
            get
            {
                // The union grows the base clipping box to cover the last bounding box computed by
                // the worker. With BoundingBox.Empty the base box is kept.
                BoundingBox bb = base.ClippingBox;
                bb.Union(_boundingBox);
                return bb;
            }
        }

        public void SetNewGuid()
        {
            // Builds a throwaway Component_ShellView only to read its ComponentGuid. From then on
            // this component reports that GUID.
            _guid = new Component_ShellView().ComponentGuid;
        }

        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
        {
        }

        public override Guid ComponentGuid => _guid;
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resources.ShellViewer;

        #region IO
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            // The key is optional, so files saved without it keep the gradient index set by the
            // ColorGradientMenu constructor.
            if (reader.ItemExists("GradientIndex"))
                _colorGradientMenu.gradientIndex = reader.GetInt32("GradientIndex");

            return base.Read(reader);
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            // The base state is written first. The gradient index is then added regardless, and
            // only the base result decides success.
            bool base_write_success = base.Write(writer);
            writer.SetInt32("GradientIndex", _colorGradientMenu.gradientIndex);
            return base_write_success;
        }
        #endregion

        public void SetPreviewOptions(Model model, Component_ShellViewPreferences preferences)
        {
            // Previews are disabled on a new display-data object before the shell options are
            // copied into it.
            model.dp = model.dp.PreviewDisabled();

            Quadaria.Models.BasicDisplay basD = model.dp.basic;
            Quadaria.Models.ShellDisplay shellD = model.dp.shell;

            shellD.DisplayPrincipalStresses = preferences.DisplayPrincipalStresses;
            // Principal-stress and local-axes display share LocalAxesScale. With both on, the
            // local-axes scale is assigned last and wins. For example, principal directions 2 and
            // local axes 0.5 give 0.5.
            if (shellD.DisplayPrincipalStresses)
                basD.LocalAxesScale = preferences.ScalingFactorPrincipalDirections;
            
            shellD.DisplayLocalAxes = preferences.DisplayLocalAxes;
            if (shellD.DisplayLocalAxes)
                basD.LocalAxesScale = preferences.ScalingFactorLocalAxes;
            
            // FiberPosition comes from the slider range of -1 to 1, where +1 is the upper and -1
            // the lower surface of the layer.
            shellD.fiberPosition = preferences.FiberPosition;
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model, Properties.Resources._ModelToBeDisplayed, GH_ParamAccess.item);
            // The default of 0 means an unconnected input still succeeds in GetData with layer 0.
            pManager.AddIntegerParameter(Properties.Resources._IndexOfLayer, Properties.Resources._LayerInd, Properties.Resources._IndexOfTheLayerToBeDisplayed0IsTheDefault, GH_ParamAccess.item, 0);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model, Properties.Resources._ViewedModel);
            pManager.Register_MeshParam(Properties.Resources._MeshesOfRenderedShells, Properties.Resources._Mesh, Properties.Resources._MeshOfRenderedStructureOneMeshPerShellOrBeamToKeepTheListOrderThePlaceholderMeshesForBeamsAreNullMes);
            pManager.Register_ColourParam(Properties.Resources._LegendColors, Properties.Resources._LegendC, Properties.Resources._ColorsOfLegend);
            pManager.Register_StringParam(Properties.Resources._LegendTags, Properties.Resources._LegendT, Properties.Resources._TagsOfLegend);
        }

        #region Menu
        /// <summary>
        /// Builds two menus: the "Display Scales" menu, with local-axes toggles, and the "Render
        /// Settings" menu, with render-mode buttons, fiber position, and principal-stress controls.
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            attr.MinWidth = 130f;
            string doubleClickRadioBttn = "\nDouble-click on the knob to set the value range.";

            // controls to scale the display
            MenuPanel panelSpecial = new MenuPanel(0, "panel_display") { Name = "Scales the display of structure symbols or results.", Header = "Scale here the display of structure symbols or results." };

            // Display Scaling Menu
            GH_ExtendableMenu meshExtendableMenu = new GH_ExtendableMenu(1, "menu_display")
                                                  { Name = "Display Scales", Header = "Widgets to control the display of model properties." };
            meshExtendableMenu.AddControl(panelSpecial);
            attr.AddMenu(meshExtendableMenu);

            string theTag = "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.";
            // Display local axes
            _displayLocalAxesCheck = new MenuCheckBox(2, "check_local_layer", "Local layer axes");
            _displayLocalAxesCheck.ValueChanged += DisplayLocalAxesCheckValueChanged;
            _displayLocalAxesCheck.Active = _preferences.DisplayLocalAxes;
            _displayLocalAxesCheck.Header = "Activates/deactivates the display of local element coordinate systems.\n" + theTag;

            // Size of local layer element coordinate system symbols
            _scalingFactorLocalAxesSlider = new MenuSlider(4, "slider_axes", 0, _preferences.ScalingFactorLocalAxes*5,
                                                          _preferences.ScalingFactorLocalAxes, 2);
            _scalingFactorLocalAxesSlider.ValueChanged += ScalingFactorLocalAxesSliderValueChanged;
            _scalingFactorLocalAxesSlider.Header = "Scales the local layer element coordinate system symbols.\n" + theTag + doubleClickRadioBttn;

            panelSpecial.AddControl(_displayLocalAxesCheck);
            panelSpecial.AddControl(_scalingFactorLocalAxesSlider);

            //controls to render the model
            MenuPanel panel = new MenuPanel(0, "panel_render") { ShowToolTip = true, Header = "Select result properties for display" };

            // Render Settings Menu
            GH_ExtendableMenu renderMenu = new GH_ExtendableMenu(0, "menu_render")
                                          { Name = "Render Settings", Header = "Set properties to be rendered on the shells." };
            // MinActive 0 lets the user turn every mode off, which the handler maps to
            // DrawableShellEntity.None. MaxActive 1 keeps at most one mode on.
            MenuRadioButtonGroup radioGrp = new MenuRadioButtonGroup(8, "radio_grp_render") { Direction = MenuRadioButtonGroup.LayoutDirection.Vertical };
            radioGrp.ValueChanged += RenderGroupValueChanged;
            radioGrp.MaxActive = 1;
            radioGrp.MinActive = 0;

            theTag = " the display of upper and lower shell surface.";
            // Cross section is the initially active mode, matching the first branch of
            // OnComponentLoaded.
            _displayCrossSectionButton = new MenuRadioButton(0, "radio_cross_section", "Cross section",
                MenuRadioButton.Alignment.Horizontal)
                                            {
                                                Active = true, Header = "Enables/disables" + theTag
                                            };

            theTag = " the display of the shell thickness.";
            _displayThicknessButton = new MenuRadioButton(1, "radio_thick", "Thickness",
                MenuRadioButton.Alignment.Horizontal)
                                         { Header = "Enables/disables" + theTag };

            theTag = " the rendering of resultant displacements on shells.";
            _displayDisplacementButton = new MenuRadioButton(2, "radio_res_displacement", "Displacement",
                MenuRadioButton.Alignment.Horizontal)
                                            { Header = "Enables/disables" + theTag };

            theTag = " the rendering of the stress to strength ratio. It is calculated as the ratio between the strength of the material" +
                     " and the maximum equivalent stress along the shells cross section height.";
            _displayUtilizationButton = new MenuRadioButton(3, "radio_util", "Stress/Strength Ratio",
                MenuRadioButton.Alignment.Horizontal)
                                           { Header = "Enables/disables" + theTag };

            theTag = " the rendering of the first principal stress on shells. Set the fiber of interest with the "
                     + "'Fiber of results'-slider.";
            _displaySigma1Button = new MenuRadioButton(4, "radio_stress1", "Princ. Stress 1",
                MenuRadioButton.Alignment.Horizontal)
                                      { Header = "Enables/disables" + theTag };

            theTag = " the rendering of the second principal stress on shells. Set the fiber of interest with the "
                     + "'Fiber of results'-slider.";
            _displaySigma2Button = new MenuRadioButton(5, "radio_stress2", "Princ. Stress 2",
                MenuRadioButton.Alignment.Horizontal)
                                      { Header = "Enables/disables" + theTag };

            theTag = " the rendering of the material's equivalent stress.";
            _displaySigmaVButton = new MenuRadioButton(6, "radio_equivalentStress", "Equivalent Stress",
                MenuRadioButton.Alignment.Horizontal)
                                      { Header = "Enables/disables" + theTag };

            //render the results of the element at this relative position through its layers' cross-section
            theTag = " the position within the current layer on which results are calculated."+
                " A value of +1 corresponds to the upper, -1 to the lower surface of the current layer.";
            MenuStaticText staticText = new MenuStaticText
            {
                Text = "Position of Results",
                Header = "Controls" + theTag
            };
            // Starts at 0, the mid-surface of the layer, within the -1 to 1 range.
            _fiberPositionSlider = new MenuSlider(9, "slider_position", -1.0, 1.0, 0.0, 2);
            _fiberPositionSlider.ValueChanged += FiberPositionSliderValueChanged;
            _fiberPositionSlider.Header = "Sets" + theTag + " Double-click on the knob to set the value range.";

            theTag = " the vector display of principal stresses in the element centers."+
                " Use the 'Result Threshold' slider in the 'Display Scales'-menu of the ModelView to thin them out if necessary.";
            _displayPrincipalStressesCheckBox = new MenuCheckBox(10, "check_stress12", "Princ. Stress 1-2")
                                                       { Name = "Stress 1/2" };
            _displayPrincipalStressesCheckBox.ValueChanged += DisplayPrincipalStressesCheckBoxValueChanged;
            _displayPrincipalStressesCheckBox.Active = _preferences.DisplayPrincipalStresses;
            _displayPrincipalStressesCheckBox.Header = "Enables/disables" + theTag;

            // Uses the same five-times rule as the local-axes slider, based on the stored
            // principal-direction scale.
            _scalingFactorPrincipalDirectionsSlider = new MenuSlider(12, "slider_stress", 0, _preferences.ScalingFactorPrincipalDirections*5,
                                                              _preferences.ScalingFactorPrincipalDirections, 2);
            _scalingFactorPrincipalDirectionsSlider.ValueChanged += ScalingFactorPrincipalDirectionsSliderValueChanged;
            _scalingFactorPrincipalDirectionsSlider.Header = "Scales" + theTag;

            // RenderGroupValueChanged reads pattern positions 0 to 6 in this add order:
            // utilization at 2 and displacement at 3, unlike the ids given to the buttons.
            radioGrp.AddButton(_displayCrossSectionButton);
            radioGrp.AddButton(_displayThicknessButton);
            radioGrp.AddButton(_displayUtilizationButton);
            radioGrp.AddButton(_displayDisplacementButton);
            radioGrp.AddButton(_displaySigma1Button);
            radioGrp.AddButton(_displaySigma2Button);
            radioGrp.AddButton(_displaySigmaVButton);

            panel.AddControl(radioGrp);
            panel.AddControl(staticText);
            panel.AddControl(_fiberPositionSlider);
            panel.AddControl(_displayPrincipalStressesCheckBox);
            panel.AddControl(_scalingFactorPrincipalDirectionsSlider);

            renderMenu.AddControl(panel);
            attr.AddMenu(renderMenu);
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            // Adds the colour gradient choices to the component's right-click menu after the base
            // items.
            _colorGradientMenu.AppendColorGradientMenu(menu);
        }

        /// <summary>
        /// Takes over the current state of the GUI elements into the preferences
        /// </summary>
        #region UI_defaults
        protected override void OnComponentLoaded()
        {
            // Each active button overwrites ShellEntityToDraw in turn, so if several were active
            // the last one checked would win. If none is active the previous value is kept,
            // whereas RenderGroupValueChanged sets None in that case.
            base.OnComponentLoaded();
            _preferences.DisplayLocalAxes = _displayLocalAxesCheck.Active;
            _preferences.ScalingFactorLocalAxes = _scalingFactorLocalAxesSlider.Value;
            _preferences.FiberPosition = _fiberPositionSlider.Value;
            _preferences.DisplayPrincipalStresses = _displayPrincipalStressesCheckBox.Active;
            _preferences.ScalingFactorPrincipalDirections = _scalingFactorPrincipalDirectionsSlider.Value;

            if (_displayCrossSectionButton.Active) _preferences.ShellEntityToDraw = DrawableShellEntity.CrossSection;
            if (_displayThicknessButton.Active) _preferences.ShellEntityToDraw = DrawableShellEntity.CrossSectionThicknessColored;
            if (_displayDisplacementButton.Active) _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsDisplacementColored;
            if (_displayUtilizationButton.Active) _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsUtilizationColored;
            if (_displaySigma1Button.Active) _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsMaxPrincipalStressColored;
            if (_displaySigma2Button.Active) _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsMinPrincipalStressColored;
            if (_displaySigmaVButton.Active) _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsVonMisesStressColored;
        }
        #endregion

        protected void SetModelProps() {

            // Expiring the solution makes Grasshopper recompute, so a new worker run picks up the
            // changed preferences.
            ExpireSolution(true);
        }

        #region Control changed handlers
        #region Render_Control
        private void RenderGroupValueChanged(object sender, EventArgs e)
        {
            // The first true entry decides the mode. An all-false pattern selects None, and the
            // expired solution then outputs no meshes.
            List<bool>  currentRadioOption = ((MenuRadioButtonGroup)sender).GetPattern();

            if (currentRadioOption[0])
                _preferences.ShellEntityToDraw = DrawableShellEntity.CrossSection;
            else if (currentRadioOption[1])
                _preferences.ShellEntityToDraw = DrawableShellEntity.CrossSectionThicknessColored;
            else if (currentRadioOption[2])
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsUtilizationColored;
            else if (currentRadioOption[3])
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsDisplacementColored;
            else if (currentRadioOption[4])
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsMaxPrincipalStressColored;
            else if (currentRadioOption[5])
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsMinPrincipalStressColored;
            else if (currentRadioOption[6])
                _preferences.ShellEntityToDraw = DrawableShellEntity.ElementsVonMisesStressColored;
            else
                _preferences.ShellEntityToDraw = DrawableShellEntity.None;

            SetModelProps();
        }

        private void FiberPositionSliderValueChanged(object sender, EventArgs e)
        {
            // The slider value is stored unchanged; SetPreviewOptions later copies it to the shell
            // display's fiberPosition.
            _preferences.FiberPosition = ((MenuSlider)sender).Value;
            SetModelProps();
        }

        private void ScalingFactorPrincipalDirectionsSliderValueChanged(object sender, EventArgs e)
        {
            // Only takes effect while principal-stress display is on, because SetPreviewOptions
            // applies it under that condition.
            _preferences.ScalingFactorPrincipalDirections = ((MenuSlider)sender).Value;
            SetModelProps();
        }

        private void DisplayPrincipalStressesCheckBoxValueChanged(object sender, EventArgs e)
        {
            // Turning this on makes SetPreviewOptions use the principal-direction scale, unless
            // local axes are also on.
            _preferences.DisplayPrincipalStresses = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }
        #endregion Render_Control

        #region Display_Control
        private void DisplayLocalAxesCheckValueChanged(object sender, EventArgs e)
        {
            // Toggles whether SetPreviewOptions applies the local-axes scale and shows local
            // coordinate systems.
            _preferences.DisplayLocalAxes = ((MenuCheckBox)sender).Active;
            SetModelProps();
        }

        private void ScalingFactorLocalAxesSliderValueChanged(object sender, EventArgs e)
        {
            // The new scale is used only while local axes are shown.
            _preferences.ScalingFactorLocalAxes = ((MenuSlider) sender).Value;
            SetModelProps();
        }
        #endregion Display_Control
        #endregion Control changed handlers
        #endregion Menu
    }
}
