/*
 * Adds a "Stresses" mode to the shell-section results component: it builds the menu widgets that
 * control how stresses and strains are drawn, and it declares the mode's layer inputs and six
 * result outputs. The sub-component keeps a renderer-settings object, DisplayArg. Widget events
 * write into it and expire the base solution; OnComponentLoaded rebuilds it from the widgets'
 * restored state. A nested worker, registered under the evaluation unit's name, reads the layer
 * inputs, builds a stress/strain retriever, and writes the results as data trees keyed by element
 * and geometry. It also renders meshes and curves for display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Results.ShellSection;
using Quadaria.Properties;
using Quadaria.Utilities;


namespace Quadaria.GHopper.Results
{
  /// <summary>
  /// Sub-component selected by name "Stresses"; its display settings live in DisplayArg, which the
  /// widgets and the worker's SetMesh share.
  /// </summary>
  public class SubComponentShellSectionStresses : SubComponentShellSectionBase
  {
    /// <summary>
    /// Default for the optional Layer Position input; it is registered as a GH_Number with this
    /// value.
    /// </summary>
    private const double DefaultLayerPos = 0;
    /// <summary>
    /// Default for the optional Layer Index input; zero is the base layer.
    /// </summary>
    private const int DefaultLayerIndex = 0;

    public SubComponentShellSectionStresses(ComponentShellSection component) : base(component)
    {
      // Starts with default renderer settings so DisplayArg is never null before OnComponentLoaded
      // replaces it.
      DisplayArg = new ShellSectionRendererInfoStressStrain();
    }

    public override string name()
    {
      return "Stresses";
    }

    public override string display_name()
    {
      return Resources._Stresses;
    }

    public override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      // Rebuilds the settings from the current widget states, so a restored document draws as its
      // saved menus show. The widget fields must already be created by
      // CreateDisplayResultsPanelAdditionalWidgets, or this dereferences null. The stress slider
      // scales all three stress results and the strain slider scales all three strain results.
      ShellSectionRendererInfoStressStrain newDispalyParams =
        new ShellSectionRendererInfoStressStrain
        {
          DisplayMesh = FillCrossSectionForcesMenuCheckBox.Active,
          DisplayText = DisplayNumbersMenuCheckBox.Active,
          DisplaySmooth = SmoothResultMenuCheckBox.Active,
          TextHeight = (int) TextHeightMenuSlider.Value,
          ScaleResults =
          {
            [ShellSecResult.Sig_tt] = _scaleStressMenuSlider.Value,
            [ShellSecResult.Sig_nn] = _scaleStressMenuSlider.Value,
            [ShellSecResult.Sig_tn] = _scaleStressMenuSlider.Value,
            [ShellSecResult.Eps_tt] = _strainScaleMenuSlider.Value,
            [ShellSecResult.Eps_nn] = _strainScaleMenuSlider.Value,
            [ShellSecResult.Eps_tn] = _strainScaleMenuSlider.Value
          },
          DisplayResults =
          {
            [ShellSecResult.Sig_tt] = _showSigTtMenuCheckBox.Active,
            [ShellSecResult.Sig_nn] = _showSigNnMenuCheckBox.Active,
            [ShellSecResult.Sig_tn] = _showSigTnMenuCheckBox.Active,
            [ShellSecResult.Eps_tt] = _showEpsTtMenuCheckBox.Active,
            [ShellSecResult.Eps_nn] = _showEpsNnMenuCheckBox.Active,
            [ShellSecResult.Eps_tn] = _showEpsTnMenuCheckBox.Active
          },
          DisplayAxes = ShowLocalAxesMenuCheckBox.Active,
          ScaleAxes = LocalAxesScaleMenuSlider.Value
        };

      // Replaces the object wholesale; the event handlers read DisplayArg when they fire, so they
      // update this new instance.
      DisplayArg = newDispalyParams;
    }

    #region Create Display Stress Menu Output Results Panel

    /// <summary>
    /// Shared scale factor for Sig_tt, Sig_nn and Sig_tn, set from this slider's value.
    /// </summary>
    private MenuSlider _scaleStressMenuSlider;
    /// <summary>
    /// Shared scale factor for Eps_tt, Eps_nn and Eps_tn.
    /// </summary>
    private MenuSlider _strainScaleMenuSlider;
    /// <summary>
    /// One checkbox per result type toggles its entry in DisplayArg.DisplayResults; the same six
    /// keys are read back in OnComponentLoaded.
    /// </summary>
    private MenuCheckBox _showSigTtMenuCheckBox;
    private MenuCheckBox _showSigNnMenuCheckBox;
    private MenuCheckBox _showSigTnMenuCheckBox;
    private MenuCheckBox _showEpsTtMenuCheckBox;
    private MenuCheckBox _showEpsNnMenuCheckBox;
    private MenuCheckBox _showEpsTnMenuCheckBox;

    /// <summary>
    /// Creates two scale sliders and six result toggles and appends them to the panel after the
    /// base widgets. Each widget takes the next value of the by-ref index, so index advances by
    /// eight and later widgets keep unique ids. Units come from the current conversion factory, so
    /// labels show the active stress, strain and length units.
    /// </summary>
    protected override void CreateDisplayResultsPanelAdditionalWidgets(MenuPanel menuPanel, ref int index)
    {
      UnitsConversionFactory unitConv = UnitsConversionFactory.Conv();
      UnitConversion stressConv = unitConv.MaterialStress();
      UnitConversion strainConv = unitConv.mystrain();
      UnitConversion lengthConv = unitConv.m();

      // Label text such as "Scale <stress unit> to <length unit>" tells the user the slider maps a
      // result value to a drawn length.
      MenuStaticText scaleStressText =
        new MenuStaticText
        {
          Text = "Scale " + stressConv.unitB + " to " + lengthConv.unitB
        };

      // Range is 0 to twice the renderer's StressScale, starting at StressScale. For example, a
      // StressScale of 5 gives a slider from 0 to 10 that starts at 5.
      _scaleStressMenuSlider =
        new MenuSlider(
          ++index,
          nameof(_scaleStressMenuSlider),
          0,
          ShellSectionRendererInfoStressStrain.StressScale * 2,
          DefaultValue: ShellSectionRendererInfoStressStrain.StressScale
        );

      // Writes the new value to all three stress keys at once, then expires the solution so the
      // drawing is recomputed with the new scale.
      _scaleStressMenuSlider.ValueChanged += (sender, args) =>
      {

        var val = ((MenuSlider) sender).Value;

        DisplayArg.ScaleResults[ShellSecResult.Sig_tt] = val;
        DisplayArg.ScaleResults[ShellSecResult.Sig_nn] = val;
        DisplayArg.ScaleResults[ShellSecResult.Sig_tn] = val;

        ExpireBaseComponentSolution();
      };

      MenuStaticText scaleStrainText =
        new MenuStaticText
        {
          Text = "Scale " + strainConv.unitB + " to " + lengthConv.unitB
        };

      // Same scheme as the stress slider, based on StrainScale: 0 to twice that value, defaulting
      // to it.
      _strainScaleMenuSlider =
        new MenuSlider(
          ++index,
          nameof(_strainScaleMenuSlider),
          0,
          ShellSectionRendererInfoStressStrain.StrainScale * 2,
          DefaultValue: ShellSectionRendererInfoStressStrain.StrainScale
        );

      // Updates only the three strain keys, leaving stress scaling untouched.
      _strainScaleMenuSlider.ValueChanged += (sender, args) =>
      {

        var val = ((MenuSlider) sender).Value;

        DisplayArg.ScaleResults[ShellSecResult.Eps_tt] = val;
        DisplayArg.ScaleResults[ShellSecResult.Eps_nn] = val;
        DisplayArg.ScaleResults[ShellSecResult.Eps_tn] = val;

        ExpireBaseComponentSolution();
      };

        // The widget key is the field name via nameof, and the header text includes the stress
        // unit.
        _showSigTtMenuCheckBox =
          new MenuCheckBox(++index, nameof(_showSigTtMenuCheckBox), "Sig_tt")
          {
            Name = "Show Sig_tt",
            Header = "Enable/disable" +
                     "the display of" +
                     " normal stress in" +
                     " tangential direction" +
                     $" {stressConv.unitB}."
          };

        // Each toggle handler stores its Active state under its own result key and expires the
        // solution to redraw.
        _showSigTtMenuCheckBox.ValueChanged += (sender, args) =>
          {
            DisplayArg.DisplayResults[ShellSecResult.Sig_tt] =
              ((MenuCheckBox) sender).Active;
            ExpireBaseComponentSolution();
          };

        _showSigNnMenuCheckBox =
          new MenuCheckBox(++index, nameof(_showSigNnMenuCheckBox), "Sig_nn")
          {
            Name = "Show Sig_nn",
            Header = "Enable/disable" +
                     "the display of" +
                     " normal stress in" +
                     " the direction normal" +
                     " to the section" +
                     $"{stressConv.unitB}."
          };

        _showSigNnMenuCheckBox.ValueChanged += (sender, args) =>
          {
            DisplayArg.DisplayResults[ShellSecResult.Sig_nn] =
              ((MenuCheckBox) sender).Active;
            ExpireBaseComponentSolution();
          };

        _showSigTnMenuCheckBox =
          new MenuCheckBox(++index, nameof(_showSigTnMenuCheckBox), "Sig_tn")
          {
            Name = "Show Sig_tn",
            Header = "Enable/disable" +
                     "the display of " +
                     "in-plane shear stress " +
                     "value" +
                     $" {stressConv.unitB}."
          };

        _showSigTnMenuCheckBox.ValueChanged += (sender, args) =>
          {
            DisplayArg.DisplayResults[ShellSecResult.Sig_tn] =
              ((MenuCheckBox) sender).Active;
            ExpireBaseComponentSolution();
          };

        _showEpsTtMenuCheckBox =
          new MenuCheckBox(++index, nameof(_showEpsTtMenuCheckBox), "Eps_tt")
          {
            Name = "Show Eps_tt",
            Header = "Enable/disable" +
                     "the display of" +
                     " strain value" +
                     " in tangential direction" +
                     $" {strainConv.unitB}."
          };

        _showEpsTtMenuCheckBox.ValueChanged += (sender, args) =>
          {
            DisplayArg.DisplayResults[ShellSecResult.Eps_tt] =
              ((MenuCheckBox) sender).Active;
            ExpireBaseComponentSolution();
          };

        _showEpsNnMenuCheckBox =
          new MenuCheckBox(++index, nameof(_showEpsNnMenuCheckBox), "Eps_nn")
          {
            Name = "Show Eps_nn",
            Header = "Enable/disable" +
                     "the display of" +
                     " strain value" +
                     " in direction normal" +
                     " to the section" +
                     $" {strainConv.unitB}."
          };

        _showEpsNnMenuCheckBox.ValueChanged += (sender, args) =>
          {
            DisplayArg.DisplayResults[ShellSecResult.Eps_nn] =
              ((MenuCheckBox) sender).Active;
            ExpireBaseComponentSolution();
          };

        // This checkbox drives the Eps_tn key but is labelled Gamma_tn, matching the engineering
        // shear strain output's label.
        _showEpsTnMenuCheckBox =
          new MenuCheckBox(++index, nameof(_showEpsTnMenuCheckBox), "Gamma_tn")
          {
            Name = "Show Gamma_tn",
            Header = "Enable/disable" +
                     "the display of" +
                     " in-plane shear strain" +
                     $" {strainConv.unitB}."
          };

        _showEpsTnMenuCheckBox.ValueChanged += (sender, args) =>
          {
            DisplayArg.DisplayResults[ShellSecResult.Eps_tn] =
              ((MenuCheckBox) sender).Active;
            ExpireBaseComponentSolution();
          };

        // Panel order is labels, sliders, then the six toggles; this sets the on-screen order, not
        // the index values.
        menuPanel.AddControl(scaleStressText);
        menuPanel.AddControl(_scaleStressMenuSlider);
        menuPanel.AddControl(scaleStrainText);
        menuPanel.AddControl(_strainScaleMenuSlider);

        menuPanel.AddControl(_showSigTtMenuCheckBox);
        menuPanel.AddControl(_showSigNnMenuCheckBox);
        menuPanel.AddControl(_showSigTnMenuCheckBox);
        menuPanel.AddControl(_showEpsTtMenuCheckBox);
        menuPanel.AddControl(_showEpsNnMenuCheckBox);
        menuPanel.AddControl(_showEpsTnMenuCheckBox);
      }

  #endregion

  #region Evaluation Unit

   /// <summary>
   /// Declares the evaluation unit and registers its worker in BaseComponent.BaseWorkers under
   /// evalUnit.Name, so the base component can find the worker by this mode's name. Two optional
   /// inputs with defaults are added, followed by six number outputs. Their order (Sig_tt, Sig_nn,
   /// Sig_tn, Eps_tt, Eps_nn, Gamma_tn) must match the order SetResultsData writes them.
   /// </summary>
   protected override EvaluationUnit CreateEvaluationUnit()
   {
    EvaluationUnit evalUnit =
      new EvaluationUnit(
        name(),
        display_name(),
        description: Resources._ReturnsTheShellsLocalStressesInTheDirectionTAndNRespectivelyParallelAndPerpendicularToTheSection
      ) 
      {
        Icon = Resources.ShellSection
      };

    //Create the evaluation function
    BaseComponent.BaseWorkers[evalUnit.Name] = new ShellSectionStressesWorker(
        BaseComponent,
        LoadCaseOptions,
        _RhinoShellSectionGeometryCache,
        this);

    // Output names and descriptions are formatted with the active unit symbols at creation time.
    UnitsConversionFactory unitConv = UnitsConversionFactory.Conv();
    UnitConversion stressConv = unitConv.MaterialStress();
    UnitConversion strainConv = unitConv.mystrain();

    evalUnit.RegisterInputParam(
      new Param_Number(),
      Resources._LayerPosition,
      Resources._LayerPos,
      Resources._PositionOnLayerLayerIndForWhichStresses_or_StrainsShallBeCalculated_minus_1DesignatesTheLower_plus_1,
      defaultValue: new GH_Number(DefaultLayerPos)
    );
    // Marked optional so the unit can solve with only the default value of 0.
    evalUnit.Inputs[0].Parameter.Optional = true;

    evalUnit.RegisterInputParam(
      new Param_Integer(),
      Resources._LayerIndex,
      Resources._LayerInd,
      Resources._IndexOfLayerToBeDisplayedIndexZeroCorrespondsToTheBaseLayerWhichTypicallyDefinesTheUpperAndLowerBoun,
      defaultValue: new GH_Integer(DefaultLayerIndex)
    );
    // Optional as well; when left unset the index falls back to DefaultLayerIndex.
    evalUnit.Inputs[1].Parameter.Optional = true;

    evalUnit.RegisterOutputParam(
      new Param_Number(),
      string.Format(Resources._NormalStressInTangentialDirection0, stressConv.unitB),
      Resources._Sig_minus_Tt,
      string.Format(Resources._NormalStressValueInTangentialDirection0Path_minus_StructurePolyline_or_Element_or_Result_minus_Case, stressConv.unitB)
    );

    evalUnit.RegisterOutputParam(
      new Param_Number(),
       string.Format(Resources._NormalStressInNormalDirection0, stressConv.unitB),
       Resources._Sig_minus_Nn,
       string.Format(Resources._NormalStressValueInTheIn_minus_PlaneDirectionPerpendicularToTheSection0Path_minus_StructurePolyline_or_, stressConv.unitB)
    );

    evalUnit.RegisterOutputParam(
      new Param_Number(),
       string.Format(Resources._In_minus_PlaneShearStress0, stressConv.unitB),
       Resources._Sig_minus_Tn,
       string.Format(Resources._In_minus_PlaneShearStress0InLocalN_minus_AndT_minus_DirectionsPath_minus_StructurePolyline_or_Elemen, stressConv.unitB)
    );

    evalUnit.RegisterOutputParam(
      new Param_Number(),
       string.Format(Resources._StrainInTangentialDirection0, strainConv.unitB),
       Resources._Eps_minus_Tt,
       string.Format(Resources._StrainValueInTangentialDirection0Path_minus_StructurePolyline_or_Element_or_Result_minus_Case, strainConv.unitB)
    );

    evalUnit.RegisterOutputParam(
      new Param_Number(),
       string.Format(Resources._StrainInNormalDirection0, strainConv.unitB),
       Resources._Eps_minus_Nn,
       string.Format(Resources._StrainValueInNormalDirection0Path_minus_StructurePolyline_or_Element_or_Result_minus_Case, strainConv.unitB)
    );

    evalUnit.RegisterOutputParam(
      new Param_Number(),
       string.Format(Resources._In_minus_PlaneEngineeringShearStrain0, strainConv.unitB),
       Resources._Gamma_minus_Tn,
       string.Format(Resources._In_minus_PlaneEngineeringShearStrain0InLocalN_minus_AndT_minus_DirectionsPath_minus_StructurePolylin, strainConv.unitB)
    );

    return evalUnit;
   }

   #endregion

   #region ShellSectionStressesWorker

   /// <summary>
   /// Worker that computes and outputs stresses and strains for one solve iteration. It holds the
   /// two layer inputs between TryGetAdditionalInputs and CreateResultsRetriever.
   /// </summary>
   protected class ShellSectionStressesWorker : ShellSectionWorker
   {
    //Input variables
    private double _zPosition;
    /// <summary>
    /// Filled from the integer input; it is passed to StressesStrainsInfo as the layer selector.
    /// </summary>
    private int _layerPosition;

    public ShellSectionStressesWorker(
      GH_Component parent,
      List<string> loadCaseOptions,
      System.Collections.Concurrent.ConcurrentDictionary<Tuple<Quadaria.Models.Model, Quadaria.Utilities.IdGuidList>, RhinoShellSectionGeometry> RhinoShellSectionGeometryCache,
      SubComponentShellSectionBase parentSubComponent) : base(parent, loadCaseOptions, RhinoShellSectionGeometryCache, parentSubComponent)
    {
    }

    /// <summary>
    /// Returns a new worker that shares the same option list, geometry cache and parent
    /// sub-component. The two input fields are not copied; they start at their defaults until
    /// TryGetAdditionalInputs fills them.
    /// </summary>
    public override WorkerInstance Duplicate()
    {
      return
        new ShellSectionStressesWorker(Parent, 
          _loadCaseOptions,
          _RhinoShellSectionGeometryCache,
          _parentSubComponent
        );
    }
    #region Try Get Data Methods

    /// <summary>
    /// Reads the number input at index 5 into _zPosition and the integer input at index 6 into
    /// _layerPosition. The GetData results are not checked, and this method always returns true.
    /// </summary>
    protected override bool TryGetAdditionalInputs(IGH_DataAccess da)
    {
      da.GetData(5, ref _zPosition);
      da.GetData(6, ref _layerPosition);
      return true;
    }

    #endregion

    #region Create and Set Methods

    /// <summary>
    /// Builds a retriever from the geometry, the state selectors, a positional tolerance and the
    /// two layer inputs. It must run after TryGetAdditionalInputs so the fields hold this
    /// iteration's values.
    /// </summary>
    protected override IResultsRetriever CreateResultsRetriever(ShellSectionGeometry shellSectionGeometry,
      IReadOnlyList<Quadaria.Elements.States.Selectors.IStateSection2DSelector> stateSelectors)
    {
      // Tolerance comes from the "shell_section_tol" configuration entry, with 1e-12 passed to
      // Like.
      var posTol = IniConfigData.IniConfig["shell_section_tol"].Like(1e-12);
      var resultInfo = new StressesStrainsInfo(
        shellSectionGeometry,
        stateSelectors,
        posTol,
        _layerPosition,
        _zPosition
      );

      return new StressesStrainsRetriever(resultInfo);
    }

    /// <summary>
    /// Each result is nested as element, then geometry, then layer values. Every (element,
    /// geometry) pair becomes one branch, the target path of output 0 extended by both indices,
    /// holding one value per layer. For example, target path {0}, element 2 and geometry 1 give
    /// branch {0;2;1}.
    /// </summary>
    protected override void SetResultsData(IGH_DataAccess da, ShellSectionState state)
    {
      List<List<List<double>>> sig_Tts = state.Results[ShellSecResult.Sig_tt];
      List<List<List<double>>> sig_Tns = state.Results[ShellSecResult.Sig_tn];
      List<List<List<double>>> sig_Nns = state.Results[ShellSecResult.Sig_nn];
      List<List<List<double>>> eps_Tts = state.Results[ShellSecResult.Eps_tt];
      List<List<List<double>>> eps_Tns = state.Results[ShellSecResult.Eps_tn];
      List<List<List<double>>> eps_Nns = state.Results[ShellSecResult.Eps_nn];

      
      DataTree<double> sig_Tt_GH = new DataTree<double>();
      DataTree<double> sig_Tn_GH = new DataTree<double>();
      DataTree<double> sig_Nn_GH = new DataTree<double>();
      DataTree<double> eps_Tt_GH = new DataTree<double>();
      DataTree<double> eps_Tn_GH = new DataTree<double>();
      DataTree<double> eps_Nn_GH = new DataTree<double>();

      GH_Path PathOfTarget = da.ParameterTargetPath(0);

      // Loop bounds come only from the Sig_tt lists, so the other five results are indexed with
      // the same shape.
      for (int iElement = 0; iElement < sig_Tts.Count; iElement++)
      {
        GH_Path elementBranch = PathOfTarget.AppendElement(iElement);

        for (int iGeometry = 0; iGeometry < sig_Tts[iElement].Count; iGeometry++)
        {
          GH_Path geometryBranch = elementBranch.AppendElement(iGeometry);
          for (int iLayer = 0; iLayer < sig_Tts[iElement][iGeometry].Count; iLayer++)
          {            
            sig_Tt_GH.Add(sig_Tts[iElement][iGeometry][iLayer], geometryBranch);
            sig_Tn_GH.Add(sig_Tns[iElement][iGeometry][iLayer], geometryBranch);
            sig_Nn_GH.Add(sig_Nns[iElement][iGeometry][iLayer], geometryBranch);
            eps_Tt_GH.Add(eps_Tts[iElement][iGeometry][iLayer], geometryBranch);
            eps_Tn_GH.Add(eps_Tns[iElement][iGeometry][iLayer], geometryBranch);
            eps_Nn_GH.Add(eps_Nns[iElement][iGeometry][iLayer], geometryBranch);
          }
        }
      }

      // Results start after the first five outputs, so the pre-incremented index writes to outputs
      // 5 through 10.
      int index = 4;

      da.SetDataTree(++index, sig_Tt_GH);
      // Written in registration order, Nn before Tn, although the trees above were filled in a
      // different order.
      da.SetDataTree(++index, sig_Nn_GH);
      da.SetDataTree(++index, sig_Tn_GH);
      da.SetDataTree(++index, eps_Tt_GH);
      da.SetDataTree(++index, eps_Nn_GH);
      da.SetDataTree(++index, eps_Tn_GH);
    }

    /// <summary>
    /// Renders the state with the given settings, then outputs the meshes as a list to output 3 and
    /// the curves as a tree to output 4.
    /// </summary>
    protected override void SetMesh(IGH_DataAccess da, ShellSectionState state, ShellSectionRendererInfo arg)
    {
      var renderer = new ShellSectionMeshRenderer();
      renderer.Render(state, arg);

      List<IMesh> rendMeshes = renderer.RenderedMeshes;
      List<List<Quadaria.Geometry.PolyLine3>> rendCurves = renderer.RenderedCurves;

      var iniConfig = IniConfigData.IniConfig;
      // When the configuration asks for welded beam meshes and anything was rendered, all meshes
      // are merged into one Mesh3 coloured with the "beam_cross_section" colour. An empty render
      // skips merging and outputs an empty list.
      if (iniConfig["weld_beam_meshes_for_output"].Like(true)
          && rendMeshes.Count != 0)
      {
        rendMeshes =
          new List<IMesh>
          {
            new Mesh3(
              rendMeshes,
              iniConfig.Color("beam_cross_section")
            )

          };
      }

      List<GH_Mesh> meshes =
        ToGH.Values(rendMeshes);

      DataTree<GH_Curve> curves =
        new DataTree<GH_Curve>();

      // The curve branch path is the target path of output 1 extended by the iteration number, so
      // each iteration writes to its own branches.
      GH_Path path =
        da.ParameterTargetPath(1).AppendElement(da.Iteration);

      for (int i = 0; i < rendCurves.Count; i++)
      {
        // Each inner polyline list gets its own sub-branch under the iteration path, numbered by
        // i.
        GH_Path curvePath = path.AppendElement(i);
        for (int j = 0; j < rendCurves[i].Count; j++)
          curves.Add(ToGH.Value(rendCurves[i][j]), curvePath);
      }

      da.SetDataList(3, meshes);
      da.SetDataTree(4, curves);
    }
    #endregion
  }

  #endregion
}
}
