/*
 * A hidden, obsolete Grasshopper component that takes a structural model and returns beam render
 * meshes, section-force curves, legend colours and legend tags, along with a copy of the model
 * that has preview turned on. Menu widgets built in Setup write into a shared
 * Component_BeamViewPreferences object, and each change expires the solution. The worker's GetData
 * first calls OnComponentLoaded to copy the current widget state into those preferences. DoWork
 * then builds geometry from them and fills the worker fields that SetData publishes, so DoWork
 * must finish before SetData. Only the colour gradient index is written to and read back from the
 * file by this class.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quadaria.GHopper.Models.Deprecated
{
	public class Component_BeamView_1_OBSOLETE : GH_AsyncExtendableComponent, IObsoleteComponent
	{
		/// <summary>
		/// Adds the colour gradient items to the context menu; when its isSet is true, its
		/// PlotColors() replace the model's plot colours in DoWork.
		/// </summary>
		private readonly ColorGradientMenu _colorGradientMenu;

		/// <summary>
		/// Shared state between the menu handlers, which write it, and the worker, which reads it
		/// through the Preferences property.
		/// </summary>
		private readonly Component_BeamViewPreferences _preferences = new Component_BeamViewPreferences();

		private MenuCheckBox _displayNumbersCheckBox;

		private MenuCheckBox _displayCrossSectionForcesAsMeshCheckBox;

		private MenuCheckBox _displayMxCheckBox;

		private MenuCheckBox _displayMyCheckBox;

		private MenuCheckBox _displayMzCheckBox;

		private MenuCheckBox _displayNxCheckBox;

		private MenuCheckBox _displayVyCheckBox;

		private MenuCheckBox _displayVzCheckBox;

		private MenuRadioButton _drawCrossSectionButton;

		private MenuRadioButton _drawColouredCrossSectionStressBasedButton;

		private MenuRadioButton _drawColouredCrossSectionUtilBasedButton;

		private MenuRadioButton _drawColouredCrossSectionDisplacementBasedButton;

		private MenuSlider _scalingFactorForceSlider;

		private MenuSlider _scalingFactorMomentSlider;

		private MenuSlider _crossSectionMeshFaceCountSlider;

		/// <summary>
		/// Written by the worker after each completed run and merged into ClippingBox, so the
		/// preview clipping includes the generated meshes and curves.
		/// </summary>
		private BoundingBox _boundingBox = BoundingBox.Empty;

		/// <summary>
		/// Kept in a field instead of a constant so that SetNewGuid can swap in the replacement
		/// component's id.
		/// </summary>
		private Guid _guid = new Guid("{023EA400-E561-4408-A4F1-0255F3E31DF2}");

		public Component_BeamViewPreferences Preferences => _preferences;

		public BoundingBox BoundingBox
		{
			get
			{
				return _boundingBox;
			}
			set
			{
				_boundingBox = value;
			}
		}

		public ColorGradientMenu ColorGradientMenu => _colorGradientMenu;

		public override BoundingBox ClippingBox
		{
			get
			{
				BoundingBox clippingBox = base.ClippingBox;
				// Union grows the base clipping box to also enclose the geometry box stored by the
				// worker.
				clippingBox.Union(_boundingBox);
				return clippingBox;
			}
		}

		public override Guid ComponentGuid => _guid;

		protected override Bitmap Icon => Resources.BeamView;

		public override GH_Exposure Exposure => GH_Exposure.hidden;

		/// <summary>
		/// Async worker: GetData reads the input model, DoWork builds the geometry, and SetData
		/// writes the results that DoWork stored in these fields.
		/// </summary>
		private class BeamViewWorker_Depr1 : WorkerInstance
		{
			private Model model;

			private IEnumerable<GH_Colour> outGHLegendColors;

			private IEnumerable<GH_String> outGHLegendTags;

			private GH_Model outGHModel;

			private List<GH_Mesh> outGHMeshes;

			private List<GH_Curve> outGHCurves;

			private Component_BeamView_1_OBSOLETE TheParent => (Component_BeamView_1_OBSOLETE)base.Parent;

			public BeamViewWorker_Depr1(Component_BeamView_1_OBSOLETE parent)
				: base(parent)
			{
			}

			/// <summary>
			/// The copy shares the parent but carries none of this worker's model or output fields.
			/// </summary>
			public override WorkerInstance Duplicate()
			{
				return new BeamViewWorker_Depr1(TheParent);
			}

			public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
			{
				// Refreshes the parent's preferences from the widgets before every run, so DoWork
				// sees the menu state even if no ValueChanged event has fired yet.
				TheParent.OnComponentLoaded();
				GH_Model input = null;
				// Without an input model the worker records an error and returns with model left
				// unassigned.
				if (!DA.GetData(0, ref input))
				{
					AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
					return;
				}
				model = input.Value;
			}

			public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
			{
				// Reports zero progress for this worker's Id when the work starts.
				ReportProgress.Invoke(Id, 0.0);
				if (Error)
				{
					Done(this);
					return;
				}
				// The worker continues with the result of Clone instead of the input instance, and
				// passes that result on as the output model.
				model = model.Clone();
				// The call to fe2model always comes first; buildFEModel follows only when febmodel
				// is still null afterwards.
				model.fe2model();
				if (model.febmodel == null)
				{
					model.buildFEModel();
				}
				// Every cancellation check below ends the method without calling Done, so outputs
				// from a cancelled run are never stored.
				if (!CancellationToken.IsCancellationRequested)
				{
					TheParent.Preferences.SetPreviewOptions(model);
					// This assignment comes after SetPreviewOptions, so within this method the
					// gradient chosen in the context menu is the last thing written to plotColors.
					if (TheParent.ColorGradientMenu.isSet)
					{
						model.dp.basic.plotColors = TheParent.ColorGradientMenu.PlotColors();
					}
					List<PolyLine3> crossSectionForceLines = new List<PolyLine3>();
					List<IMesh> meshes = new List<IMesh>();
					// The legend lists start out empty. The CrossSection and None cases do not
					// reassign them, so those modes output empty legend colour and tag lists.
					IEnumerable<string> legendTagList = new List<string>();
					IEnumerable<Color> legendColorList = new List<Color>();
					// Chooses one rendering from the radio-button selection stored in preferences.
					// None adds no render meshes, but the section-force step below still runs.
					switch (TheParent.Preferences.BeamEntityToDraw)
					{
					case DrawableBeamEntity.CrossSection:
						ModelResult.DrawCrossSectionForElements1D(model, meshes);
						break;
					case DrawableBeamEntity.ColoredCrossSectionStress:
						ModelResult.DrawColoredCrossSectionStressesBasedForElements1D(model, meshes, out legendColorList, out legendTagList);
						break;
					case DrawableBeamEntity.ColoredCrossSectionUtilization:
						ModelResult.DrawColoredCrossSectionUtilizationBasedForElements1D(model, meshes, out legendColorList, out legendTagList);
						break;
					case DrawableBeamEntity.ColoredCrossSectionDisplacement:
						ModelResult.DrawColoredCrossSectionDisplacementBasedForElements1D(model, meshes, out legendColorList, out legendTagList);
						break;
					case DrawableBeamEntity.None:
						break;
					}
					if (!CancellationToken.IsCancellationRequested)
					{
						// Runs for every draw mode and gets the same meshes list that the chosen
						// rendering has already filled, together with the list for the force
						// polylines.
						ModelResult.CollectCrossSectionForcesOnElements1D(model, meshes, crossSectionForceLines);
						if (!CancellationToken.IsCancellationRequested)
						{
							ConfigCachedType iniConfig = IniConfigData.IniConfig;
							// When the weld_beam_meshes_for_output ini flag matches true and there
							// is at least one mesh, every mesh is merged into a single Mesh3 in
							// beam_cross_section_color (default blue). For example, 12 beam meshes
							// become a one-element output list, and per-element order is lost.
							if (((SimpleIniFile)iniConfig)["weld_beam_meshes_for_output"].Like(true) && meshes.Count != 0)
							{
								Color color = ((SimpleIniFile)iniConfig)["beam_cross_section_color"].Like(Color.Blue);
								IMesh mesh = new Mesh3(meshes, color);
								meshes = new List<IMesh> { mesh };
							}
							// Select is lazy, so the GH_Colour and GH_String wrappers are only
							// created when SetData enumerates these sequences.
							outGHLegendColors = legendColorList.Select((Color i) => new GH_Colour(i));
							outGHLegendTags = legendTagList.Select((string i) => new GH_String(i));
							if (!CancellationToken.IsCancellationRequested)
							{
								outGHModel = new GH_Model(model);
								outGHMeshes = ToGH.Values(meshes);
								outGHCurves = ToGH.Values(crossSectionForceLines);
								// The box is stored on the parent so that ClippingBox includes
								// this output the next time the preview is clipped.
								TheParent.BoundingBox = GHUtils.GetBoundingBox(outGHModel, outGHMeshes, outGHCurves);
								outGHModel.previewEnabled = true;
								Done.Invoke(this);
							}
						}
					}
				}
			}

			/// <summary>
			/// Output indices follow the order in RegisterOutputParams: 0 model, 1 meshes, 2
			/// curves, 3 legend colours, 4 legend tags.
			/// </summary>
			public override void SetData(IGH_DataAccess DA)
			{
				if (!Error)
				{
					DA.SetData(0, outGHModel);
					DA.SetDataList(1, outGHMeshes);
					DA.SetDataList(2, outGHCurves);
					DA.SetDataList(3, outGHLegendColors);
					DA.SetDataList(4, outGHLegendTags);
				}
			}
		}

		public Component_BeamView_1_OBSOLETE()
			: base(" " + Resources._BeamView_Quadaria3D_, Resources._BeamView, Resources._LetsYouSetTheDisplayPropertiesOfBeamsAndTrussesPlugItIntoTheDefinitionAfterAModelView_minus_Componen, CategoryName.name(), SubCategoryName.results())
		{
			// The gradient menu is created before the worker because the worker reads it through
			// the ColorGradientMenu property.
			_colorGradientMenu = new ColorGradientMenu(this);
			BaseWorker = new BeamViewWorker_Depr1(this);
		}

		public void SetNewGuid()
		{
			// Takes on the GUID of a new Component_BeamView instance, so after this call the
			// component reports the replacement component's id.
			_guid = new Component_BeamView().ComponentGuid;
		}

		public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
		{
		}

		public override bool Read(GH_IO.Serialization.GH_IReader reader)
		{
			// The index is read only when the item is present, so files saved without it keep the
			// gradient menu's current index.
			if (reader.ItemExists("GradientIndex"))
			{
				_colorGradientMenu.gradientIndex = reader.GetInt32("GradientIndex");
			}
			return base.Read(reader);
		}

		public override bool Write(GH_IO.Serialization.GH_IWriter writer)
		{
			bool result = base.Write(writer);
			// The gradient index is written after the base data; Read looks it up by name, so the
			// order of writes does not matter.
			writer.SetInt32("GradientIndex", _colorGradientMenu.gradientIndex);
			return result;
		}

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddParameter(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelToBeViewed, GH_ParamAccess.item);
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			// The registration order here fixes the indices that SetData writes to.
			pManager.RegisterParam(new Param_Model(), Resources._Model, Resources._Model, Resources._ViewedModel);
			pManager.Register_MeshParam(Resources._MeshesOfRenderedBeams, Resources._Mesh, Resources._MeshOfRenderedStructureOneMeshPerShellOrBeamToKeepTheListOrderThePlaceholderMeshesForShellsAreNullMe);
			pManager.Register_CurveParam(Resources._DeformedBeamAxes, Resources._Curves, Resources._LinesOfSectionalForcesDistribution_IfEnabled_);
			pManager.Register_ColourParam(Resources._LegendColors, Resources._LegendC, Resources._ColorsOfLegend);
			pManager.Register_StringParam(Resources._LegendTags, Resources._LegendT, Resources._TagsOfLegend);
		}

		/// <summary>
		/// Builds two extendable menus: one for section-force display (fill, numbers, two scale
		/// sliders and six component checkboxes) and one for render mode plus cross-section face
		/// count. Each widget starts from _preferences and is wired to a handler that writes back
		/// to it.
		/// </summary>
		protected override void Setup(GH_ExtendableComponentAttributes attr)
		{
			// Appended to every slider header.
			string knobHint = "\nDouble-click on the knob to set the value range.";
			UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
			UnitConversion forceUnit = unitsConversionFactory.kN();
			UnitConversion momentUnit = unitsConversionFactory.kNm();
			UnitConversion lengthUnit = unitsConversionFactory.m();
			MenuPanel forcePanel = new MenuPanel(0, "force_panel");
			GH_ExtendableMenu forceMenu = new GH_ExtendableMenu(0, "force_menu")
			{
				Name = "Section Forces",
				Header = "Widgets to control the display of cross section forces distributions along beams."
			};
			MenuPanel renderPanel = new MenuPanel(0, "render_panel")
			{
				ShowToolTip = false
			};
			GH_ExtendableMenu renderMenu = new GH_ExtendableMenu(1, "render_menu")
			{
				Name = "Render Settings",
				Header = "Set properties to be rendered on the beams."
			};
			// headerTail is reused: each reassignment describes the widget built right after it,
			// and the two scale texts share one tail.
			string headerTail = " the output of cross section forces distributions as meshes. Use the 'Length/Segment'-slider of the 'Display Scales'-section of the ModelView-component to refine the display.";
			_displayCrossSectionForcesAsMeshCheckBox = new MenuCheckBox(2, "checkbox_fill", "Filled");
			_displayCrossSectionForcesAsMeshCheckBox.ValueChanged += DisplayCrossSectionForcesAsMeshCheckBoxValueChanged;
			_displayCrossSectionForcesAsMeshCheckBox.Name = "fill cross section forces";
			_displayCrossSectionForcesAsMeshCheckBox.Active = _preferences.DisplayCrossSectionForcesAsMeshes;
			_displayCrossSectionForcesAsMeshCheckBox.Header = "Enables/disables" + headerTail;
			headerTail = " the numeric display of cross section forces along beams. Use the 'Length/Segment'-slider of the 'Display Scales'-section of the ModelView-component to refine the display.";
			_displayNumbersCheckBox = new MenuCheckBox(4, "checkbox_display_numbers", "Numbers");
			_displayNumbersCheckBox.ValueChanged += DisplayNumbersCheckBoxValueChanged;
			_displayNumbersCheckBox.Name = "fill cross section forces";
			_displayNumbersCheckBox.Active = _preferences.DisplayCrossSectionForceNumbers;
			_displayNumbersCheckBox.Header = "Enables/disables" + headerTail;
			headerTail = " the distance between beam axis and the line describing the cross section forces distribution.";
			MenuStaticText forceScaleText = new MenuStaticText
			{
				Text = "Scale " + forceUnit.unitB + " to " + lengthUnit.unitB,
				Header = "Controls" + headerTail
			};
			// The slider is built from 0, the current force scaling preference and half of it,
			// with 2 as the last argument. For example, a preference of 10 gives 0, 10 and 5. It
			// shows one decimal place.
			_scalingFactorForceSlider = new MenuSlider(6, "slider_kn_scale", 0.0, _preferences.ScalingFactorForce, _preferences.ScalingFactorForce * 0.5, 2)
			{
				NumberFormat = "{0:0.0}"
			};
			_scalingFactorForceSlider.ValueChanged += ScalingFactorForceValueChanged;
			_scalingFactorForceSlider.Header = "Sets" + headerTail + knobHint;
			MenuStaticText momentScaleText = new MenuStaticText
			{
				Text = "Scale " + momentUnit.unitB + " to " + lengthUnit.unitB,
				Header = "Controls" + headerTail
			};
			// Built in the same way as the force slider, but from the moment scaling preference.
			_scalingFactorMomentSlider = new MenuSlider(7, "slider_knm_scale", 0.0, _preferences.ScalingFactorMoment, _preferences.ScalingFactorMoment * 0.5, 2)
			{
				NumberFormat = "{0:0.0}"
			};
			_scalingFactorMomentSlider.ValueChanged += ScalingFactorMomentKNmValueChanged;
			_scalingFactorMomentSlider.Header = "Sets" + headerTail + knobHint;
			headerTail = " the display of torsional moments " + momentUnit.unitB + ".";
			_displayMxCheckBox = new MenuCheckBox(8, "checkbox_mx", "Mx");
			_displayMxCheckBox.ValueChanged += DisplayMxCheckBoxValueChanged;
			_displayMxCheckBox.Name = "Show bending moment about local X-axis (= torsional moment)";
			// DisplayCrossSectionForces is indexed 0 Nx, 1 Vy, 2 Vz, 3 Mx, 4 My, 5 Mz. Setup,
			// OnComponentLoaded and the six checkbox handlers must all keep this mapping.
			_displayMxCheckBox.Active = _preferences.DisplayCrossSectionForces[3];
			_displayMxCheckBox.Header = "Enables/disables" + headerTail;
			headerTail = " the display of moments about the local Y-axis " + momentUnit.unitB + ". Turn on the 'Local axes' in the 'Display Scales'-section of the ModelView-component to check its direction. The Y-axis is symbolized by the green arrow.";
			_displayMyCheckBox = new MenuCheckBox(10, "checkbox_my", "My");
			_displayMyCheckBox.ValueChanged += DisplayMyCheckBoxValueChanged;
			_displayMyCheckBox.Name = "Show bending moment about local Y-axis";
			_displayMyCheckBox.Active = _preferences.DisplayCrossSectionForces[4];
			_displayMyCheckBox.Header = "Enables/disables" + headerTail;
			headerTail = " the display of moments about the local Z-axis " + momentUnit.unitB + ". Turn on the 'Local axes' in the 'Display Scales'-section of the ModelView-component to check its direction. The Z-axis is symbolized by the blue arrow.";
			_displayMzCheckBox = new MenuCheckBox(12, "checkbox_mz", "Mz");
			_displayMzCheckBox.ValueChanged += DisplayMzCheckBoxValueChanged;
			_displayMzCheckBox.Name = "Show bending moment about local Z-axis";
			_displayMzCheckBox.Active = _preferences.DisplayCrossSectionForces[5];
			_displayMzCheckBox.Header = "Enables/disables" + headerTail;
			headerTail = " the display of the normal fore " + forceUnit.unitB + ".";
			_displayNxCheckBox = new MenuCheckBox(14, "checkbox_nx", "Nx");
			_displayNxCheckBox.ValueChanged += DisplayNxCheckBoxValueChanged;
			_displayNxCheckBox.Name = "Normal force";
			_displayNxCheckBox.Active = _preferences.DisplayCrossSectionForces[0];
			_displayNxCheckBox.Header = "Enables/disables" + headerTail;
			headerTail = " the display of shear forces in local Y-direction " + forceUnit.unitB + ". Turn on the 'Local axes' in the 'Display Scales'-section of the ModelView-component to check its direction. The Y-axis is symbolized by the green arrow.";
			_displayVyCheckBox = new MenuCheckBox(16, "checkbox_vy", "Vy");
			_displayVyCheckBox.ValueChanged += DisplayVyCheckBoxValueChanged;
			_displayVyCheckBox.Name = "Shear force in local y-direction";
			_displayVyCheckBox.Active = _preferences.DisplayCrossSectionForces[1];
			_displayVyCheckBox.Header = "Enables/disables" + headerTail;
			headerTail = " the display of shear forces in local Z-direction " + forceUnit.unitB + ". Turn on the 'Local axes' in the 'Display Scales'-section of the ModelView-component to check its direction. The Z-axis is symbolized by the blue arrow.";
			_displayVzCheckBox = new MenuCheckBox(18, "checkbox_vz", "Vz");
			_displayVzCheckBox.ValueChanged += DisplayVzCheckBoxValueChanged;
			_displayVzCheckBox.Name = "Shear force in local z-direction";
			_displayVzCheckBox.Active = _preferences.DisplayCrossSectionForces[2];
			_displayVzCheckBox.Header = "Enables/disables" + headerTail;
			// Controls are added to the panel in this order, which sets their order in the menu.
			forcePanel.AddControl(_displayCrossSectionForcesAsMeshCheckBox);
			forcePanel.AddControl(_displayNumbersCheckBox);
			forcePanel.AddControl(forceScaleText);
			forcePanel.AddControl(_scalingFactorForceSlider);
			forcePanel.AddControl(momentScaleText);
			forcePanel.AddControl(_scalingFactorMomentSlider);
			forcePanel.AddControl(_displayMxCheckBox);
			forcePanel.AddControl(_displayMyCheckBox);
			forcePanel.AddControl(_displayMzCheckBox);
			forcePanel.AddControl(_displayNxCheckBox);
			forcePanel.AddControl(_displayVyCheckBox);
			forcePanel.AddControl(_displayVzCheckBox);
			forceMenu.AddControl(forcePanel);
			MenuRadioButtonGroup menuRadioButtonGroup = new MenuRadioButtonGroup(5, "radiogrp_render");
			menuRadioButtonGroup.ValueChanged += RenderGroupValueChanged;
			menuRadioButtonGroup.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
			// At most one render mode can be active, and turning every button off is allowed,
			// which maps to DrawableBeamEntity.None.
			menuRadioButtonGroup.MaxActive = 1;
			menuRadioButtonGroup.MinActive = 0;
			headerTail = " the display of rendered beam cross sections. Use the 'Faces/Cross section'-slider below and the 'Length/Segment' slider of the 'Display Scales'-section of the ModelView-component to refine the display.";
			// Cross section is active by default, so a new component renders plain cross sections.
			_drawCrossSectionButton = new MenuRadioButton(0, "radio_crosssection", "Cross section", MenuRadioButton.Alignment.Horizontal)
			{
				Active = true,
				Header = "Enables/disables" + headerTail
			};
			headerTail = " the rendering of resultant displacements on beam cross sections.";
			_drawColouredCrossSectionDisplacementBasedButton = new MenuRadioButton(1, "radio_display", "Displacement", MenuRadioButton.Alignment.Horizontal)
			{
				Header = "Enables/disables" + headerTail
			};
			headerTail = " the rendering of the stress to strength ratio. It is calculated as the ratio between axial stress in the beam and yield stress of the material. Shear stresses and buckling are not taken into account. Use the 'Utilization of Elements'-component to get values based on Eurocode 3 for steel structures.";
			_drawColouredCrossSectionUtilBasedButton = new MenuRadioButton(2, "radio_util", "Stress/Strength Ratio", MenuRadioButton.Alignment.Horizontal)
			{
				Header = "Enables/disables" + headerTail
			};
			headerTail = " the rendering of axial stress [kN/cm2] in the beam material.";
			_drawColouredCrossSectionStressBasedButton = new MenuRadioButton(3, "checkbox_stress", "Axial Stress", MenuRadioButton.Alignment.Horizontal)
			{
				Header = "Enables/disables" + headerTail
			};
			headerTail = " the number of mesh faces over a beams cross section that are used for rendering.";
			MenuStaticText faceCountText = new MenuStaticText
			{
				Text = "Faces/Cross section",
				Header = "Controls" + headerTail
			};
			// The slider is built from 1, fifteen times the current face count and the face count
			// itself, with 0 as the last argument. For example, a count of 4 gives 1, 60 and 4.
			_crossSectionMeshFaceCountSlider = new MenuSlider(7, "slider_nfac", 1.0, _preferences.CrossSectionMeshFaceCount * 15, _preferences.CrossSectionMeshFaceCount, 0);
			_crossSectionMeshFaceCountSlider.ValueChanged += CrossSectionMeshFaceCountSliderValueChanged;
			_crossSectionMeshFaceCountSlider.Header = "Sets" + headerTail + knobHint;
			// RenderGroupValueChanged reads pattern positions 0 to 3 as cross section, stress,
			// utilization and displacement. That is the order of these AddButton calls, not the
			// buttons' first constructor arguments, so any reordering here must be made there too.
			menuRadioButtonGroup.AddButton(_drawCrossSectionButton);
			menuRadioButtonGroup.AddButton(_drawColouredCrossSectionStressBasedButton);
			menuRadioButtonGroup.AddButton(_drawColouredCrossSectionUtilBasedButton);
			menuRadioButtonGroup.AddButton(_drawColouredCrossSectionDisplacementBasedButton);
			renderPanel.AddControl(menuRadioButtonGroup);
			renderPanel.AddControl(faceCountText);
			renderPanel.AddControl(_crossSectionMeshFaceCountSlider);
			renderMenu.AddControl(renderPanel);
			attr.AddMenu(forceMenu);
			attr.AddMenu(renderMenu);
		}

		protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
		{
			base.AppendAdditionalComponentMenuItems(menu);
			_colorGradientMenu.AppendColorGradientMenu(menu);
		}

		/// <summary>
		/// Reads widgets created in Setup, so Setup must have run before the worker's GetData calls
		/// this. Every widget value is copied into _preferences, overwriting whatever the handlers
		/// stored.
		/// </summary>
		protected override void OnComponentLoaded()
		{
			base.OnComponentLoaded();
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
			// The cast truncates toward zero, so a value of 4.9 becomes 4.
			_preferences.CrossSectionMeshFaceCount = (int)_crossSectionMeshFaceCountSlider.Value;
			// The first active button wins; if none is active, the result is None, matching the
			// order used in RenderGroupValueChanged.
			if (_drawCrossSectionButton.Active)
			{
				_preferences.BeamEntityToDraw = DrawableBeamEntity.CrossSection;
			}
			else if (_drawColouredCrossSectionStressBasedButton.Active)
			{
				_preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionStress;
			}
			else if (_drawColouredCrossSectionUtilBasedButton.Active)
			{
				_preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionUtilization;
			}
			else if (_drawColouredCrossSectionDisplacementBasedButton.Active)
			{
				_preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionDisplacement;
			}
			else
			{
				_preferences.BeamEntityToDraw = DrawableBeamEntity.None;
			}
		}

		/// <summary>
		/// Every widget handler ends here, and passing true to ExpireSolution recomputes the
		/// component so the worker rebuilds output with the new preferences.
		/// </summary>
		protected void SetModelProperties()
		{
			ExpireSolution(true);
		}

		/// <summary>
		/// Each handler casts sender to the widget type it is attached to in Setup. Each one stores
		/// the new value in _preferences and then expires the solution.
		/// </summary>
		private void CrossSectionMeshFaceCountSliderValueChanged(object sender, EventArgs e)
		{
			_preferences.CrossSectionMeshFaceCount = (int)((MenuSlider)sender).Value;
			SetModelProperties();
		}

		private void RenderGroupValueChanged(object sender, EventArgs e)
		{
			// The pattern is checked in order and the first true entry picks the mode. When no
			// entry is true, which MinActive 0 allows, nothing is drawn.
			List<bool> pattern = ((MenuRadioButtonGroup)sender).GetPattern();
			if (pattern[0])
			{
				_preferences.BeamEntityToDraw = DrawableBeamEntity.CrossSection;
			}
			else if (pattern[1])
			{
				_preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionStress;
			}
			else if (pattern[2])
			{
				_preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionUtilization;
			}
			else if (pattern[3])
			{
				_preferences.BeamEntityToDraw = DrawableBeamEntity.ColoredCrossSectionDisplacement;
			}
			else
			{
				_preferences.BeamEntityToDraw = DrawableBeamEntity.None;
			}
			SetModelProperties();
		}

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

		private void DisplayNumbersCheckBoxValueChanged(object sender, EventArgs e)
		{
			_preferences.DisplayCrossSectionForceNumbers = ((MenuCheckBox)sender).Active;
			SetModelProperties();
		}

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
	}
}
