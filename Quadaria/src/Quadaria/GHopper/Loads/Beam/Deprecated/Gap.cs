/*
 * Three Grasshopper sub-components that turn their inputs into beam loads and write them, wrapped
 * in GH_Load, to output 0. The gap sub-component reads element ids, a load case, optional
 * translation and rotation vectors and a position t. It emits one load for each gap vector that is
 * supplied, and every such load carries the orientation picked in a radio-button menu. The two
 * imperfection sub-components build an Imperfection from inclination and curvature vectors. In
 * every SolveInstance a running index walks the input slots, so the order of the reads must match
 * the order of the slots.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Loads.Beam.Deprecated;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;
using Vector3 = Quadaria.Geometry.Vector3;

namespace Quadaria.GHopper.Loads.Beam.Deprecated
{
  public class SubComponent_GapLoad : SubComponent
  {
    #region defaults
    /// <summary>
    /// Fallback id handed to ComponentUtilities.GetElementIds when element ids are resolved.
    /// </summary>
    private static readonly string         DefaultID     = string.Empty;
    #endregion
    private const           string         DefaultLoadCase = "LC0";
    private const           double         DefaultT        = 0.5;
    /// <summary>
    /// Orientation passed to every gap load. OnComponentLoaded and the radio-group handler keep it
    /// in step with the menu.
    /// </summary>
    private                 LoadOrientation _loadOrientation;
    /// <summary>
    /// Created in SetUpOrientationPanel. OnComponentLoaded and the change handler read the selected
    /// orientation from it.
    /// </summary>
    private MenuRadioButtonGroup _loadOrientationButtonGroup;

    [ExcludeFromCodeCoverage]
    public SubComponent_GapLoad(IGH_Component baseComponent) : base(baseComponent)
    {
    }

    [ExcludeFromCodeCoverage]
    public override string name() => "Gap";

    [ExcludeFromCodeCoverage]
    public override string display_name() => Resources._Gap;

    [ExcludeFromCodeCoverage]
    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      // create the 'unit' that will be add to quadarias names map, including ist UI and the GH_Component
      var unit = new EvaluationUnit(name(), display_name(),
        Resources._CreatesGapLoad_ARotationOrDisplacementDiscontinuity_OnBeamsAtGivenPositionsOnTheirLocalX_minus_Axis,
        Resources.LoadLineGap);

      // setup the units conversion factor between (user chosen) base unit and model inner units
      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      // m and rad are used here only for their unitB labels, which go into the input descriptions.
      UnitConversion m = ucf.m();
      UnitConversion rad = ucf.rad();

      // first all the nessesarry inputs

      int inputPos = -1;

      // required inputs
      unit.RegisterInputParam(
        new Param_Vector(), Resources._TranslationGap, Resources._TransGap,
        string.Format(Resources._PrescribedTranslationalGapValues0WithRespectToTheChosenOrientation,m.unitB),
        GH_ParamAccess.item);
      // Both gap inputs are optional, and an unwired one just produces no load of that kind.
      // SolveInstance reads these slots after the element and load-case slots, so the indices
      // counted here are two lower than the ones read there.
      unit.Inputs[++inputPos].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_Vector(), Resources._RotationalGap, Resources._RotGap,
        string.Format(Resources._PrescribedRotationalGapValues0WithRespectToTheChosenOrientation,rad.unitB),
        GH_ParamAccess.item);
      unit.Inputs[++inputPos].Parameter.Optional = true;

      // inputs with defaults

      unit.RegisterInputParam(
        new Param_Number(), Resources._TPosition, Resources._T,
        Resources._T_minus_Value_0T1_OfThePositionOfTheConcentratedLoadAlongTheElementSX_minus_Axis,GH_ParamAccess.item,
        new GH_Number(DefaultT));
      // When t is not wired, the default 0.5 places the gap at mid-element.
      unit.Inputs[++inputPos].Parameter.Optional = true;


      // register component sub-menu for setting the load orientation
      Setup(unit);

      // finally register the unit inclusive ui etc.
      manager.RegisterUnit(unit);
    }

    [ExcludeFromCodeCoverage]
    public override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      // Copies the group's current selection into _loadOrientation, so the first solve uses the
      // orientation shown in the menu rather than the field's default.
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, _loadOrientationButtonGroup);
    }

    [ExcludeFromCodeCoverage]
    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Remark;

      // The unit conversions are fetched again on each solve, and the entered gap values are
      // converted to base units through them.
      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion m = ucf.m();
      UnitConversion rad = ucf.rad();

      int inputPos = -1;

      List<IGH_Goo> inElems = new List<IGH_Goo>();
      List<string> beamIds;
      List<Guid> beamGuids;
      // Slot 0 holds the element inputs. GetElementIds yields a pair of string ids and Guids,
      // which is split into two lists.
      ComponentUtilities.GetElementIds(da.GetDataList<IGH_Goo>(++inputPos, inElems), DefaultID, inElems)
        .Deconstruct(out beamIds, out beamGuids);

      string loadCase = DefaultLoadCase;
      da.GetData(++inputPos, ref loadCase);
      string info = null;
      MessageLevel reporting = default;
      // CheckedLCInput can rewrite the load-case name. An info level adds a remark and the solve
      // goes on. An error level adds an error and returns before any output is set. Any other
      // level passes silently.
      loadCase = Utils.CheckedLCInput(loadCase, out info, out reporting);
      switch (reporting)
      {
          case MessageLevel.lmInfo:
              AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, info);
              break;
          case MessageLevel.lmError:
              AddRuntimeMessage(GH_RuntimeMessageLevel.Error, info);
              return;
      };

      // Vector3d.Unset marks "no input"; hasTranslation and hasRotation carry the real signal, since GetData returns
      // false when nothing is wired and the value is then not used.
      Vector3d tempTrans = Vector3d.Unset;
      // GetData returns true only when the slot supplied a value, so the flag decides whether a
      // load is built.
      bool hasTranslation = da.GetData(++inputPos, ref tempTrans);

      Vector3d tempRot = Vector3d.Unset;
      bool hasRotation = da.GetData(++inputPos, ref tempRot);

      double t = Double.NaN;
      da.GetData(++inputPos, ref t);

      // The bounds are inclusive, so t = 0 and t = 1 are accepted while t = 1.2 or t = -0.1 stops
      // the solve with an error and no output.
      if ((t < 0) || (t > 1))
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Load positions should be between 0 and 1.");
        return;
      }

      // Holds zero, one or two loads, depending on which gap vectors were supplied.
      List<GH_Load> allLoads = new List<GH_Load>();
      if (hasTranslation)
      {
        // ToSynoRo.Convert turns the Rhino vector into a Quadaria Vector3, and m.toBase scales it
        // from the user's length unit to base units.
        TranslationalGap tTrans = new TranslationalGap(beamIds, beamGuids, loadCase, t, m.toBase(ToSynoRo.Convert(tempTrans)),_loadOrientation);
        allLoads.Add(new GH_Load(tTrans));
      }

      if (hasRotation)
      {
        // The rotational gap goes through the same steps, but uses the angle conversion rad
        // instead of the length conversion.
        RotationalGap tRot = new RotationalGap(beamIds, beamGuids, loadCase, t, rad.toBase(ToSynoRo.Convert(tempRot)),_loadOrientation);
        allLoads.Add(new GH_Load(tRot));
      }
      // With both vectors wired, the output is [translational, rotational]. With neither wired, it
      // is an empty list.
      da.SetDataList(0, allLoads);
    }

    [ExcludeFromCodeCoverage]
    protected override void
      Setup(EvaluationUnit unit) // modify this override in order to change the subcomponent's behaviour
    {
      SetUpOrientationPanel(unit);
    }

    #region UI setup

    /// <summary>
    /// Builds the menu tree: the group goes into a panel, the panel into an expandable menu, and
    /// the menu into the unit. The ids run 0 for the menu, 1 for the panel, 2 for the group and 3
    /// and 4 for the local and global buttons.
    /// </summary>
    private void SetUpOrientationPanel(EvaluationUnit unit)
    {
      int i = 0;
      var loadOrientationExpandableMenu =
        new GH_ExtendableMenu(i, "Orientation expendable menu")
          {Name = "Orientation"};
      loadOrientationExpandableMenu.Expand();
      i++;

      var loadOrientationPanel =
        new MenuPanel(1, "Orientation menu panel");
      i++;

      // MinActive and MaxActive both set to 1 mean exactly one orientation is selected at any
      // time.
      _loadOrientationButtonGroup =
        new MenuRadioButtonGroup(i, "Orientation menu radio button group")
        {
          Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
          MaxActive = 1,
          MinActive = 1
        };
      // The handler is attached before the buttons are added and before SetActive(0) is called.
      _loadOrientationButtonGroup.ValueChanged +=
        new ValueChangeEventHandler(LoadOrientationButtonGroup_ValueChanged);

      var localButton =
        new MenuRadioButton(++i, "RadioOrientLocal", "Local to element",
          MenuRadioButton.Alignment.Horizontal);
      var globalButton =
        new MenuRadioButton(++i, "RadioOrientGlobal", "Global",
          MenuRadioButton.Alignment.Horizontal);
      localButton.Name = "Load acts in local coordinates.";
      globalButton.Name = "Load acts in global coordinates.";
      localButton.Active = true;
      // The order in which the buttons are added fixes their indices: local is 0 and global is 1.
      _loadOrientationButtonGroup.AddButton(localButton);
      _loadOrientationButtonGroup.AddButton(globalButton);
      // Local is the starting orientation, matching localButton.Active above.
      _loadOrientationButtonGroup.SetActive(0);

      loadOrientationPanel.AddControl(_loadOrientationButtonGroup);
      loadOrientationExpandableMenu.AddControl(loadOrientationPanel);
      unit.AddMenu(loadOrientationExpandableMenu);
    }

    #endregion

    [ExcludeFromCodeCoverage]
    private void LoadOrientationButtonGroup_ValueChanged(object sender, EventArgs e)
    {
      // The sender is the radio group that raised the event. Its selection is copied into
      // _loadOrientation.
      var button = (MenuRadioButtonGroup)sender;
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, button);
      // Expiring the solution makes the component solve again, so the new orientation reaches the
      // outputs.
      BaseComponent.ExpireSolution(true);
    }
  }

  /// <summary>
  /// Imperfection sub-component that registers all of its own inputs in read order: psi0, kappa0,
  /// beam ids and then load case, at slots 0 to 3.
  /// </summary>
  public class SubComponent_Imperfection_0_OBSOLETE : SubComponent
  {
    private static readonly Vector3d default_psi   = new Vector3d(0, 0, 0); // initial element inclination
    private static readonly Vector3d default_kappa = new Vector3d(0, 0, 0); // initial element curvature
    private const int default_loadcase = 0;
    private const string default_beam_id = "";

    public SubComponent_Imperfection_0_OBSOLETE(IGH_Component baseComponent) : base(baseComponent)
    {
    }

    public override string name() => "Imperfection";

    public override string display_name() => "Imperfection";

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      // create the 'unit' that will be add to quadarias names map, including ist UI and the GH_Component
      var unit = new EvaluationUnit(
        name(), display_name(),
        "Defines geometric imperfections (inclination, curvature) on beams and trusses.",
        null
      )
        {Icon = Resources.Imperfection};

      // The unit is registered first and its inputs are added afterwards to the same unit object.
      mngr.RegisterUnit(unit);

      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion rad_m = ucf.rad_m();
      UnitConversion rad = ucf.rad();

      int i = -1;

      unit.RegisterInputParam(
        new Param_Vector(), "psi0", "psi0",
        "Vector of initial inclinations of the element axis" + rad.unitB + "about the local element axes.",
        GH_ParamAccess.item, new GH_Vector(default_psi));
      unit.Inputs[++i].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_Vector(), "kappa0", "kappa0",
        "Vector of initial curvatures of the element axis " + rad_m.unitB + " about the local element axes.",
        GH_ParamAccess.item, new GH_Vector(default_kappa));
      unit.Inputs[++i].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_String(), "Beam Identifiers", "BeamIds",
        "Identifiers of beams on which the load is to be applied.", GH_ParamAccess.list,
        new GH_String(default_beam_id));
      unit.Inputs[++i].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_String(), "LCase", "LCase",
        "Name of load-case", GH_ParamAccess.item, new GH_String(default_loadcase.ToString()));
      // The load-case default is the text form of default_loadcase, which is "0".
      unit.Inputs[++i].Parameter.Optional = true;
    }

    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = String.Empty;
      level = GH_RuntimeMessageLevel.Remark;

      UnitConversion rad_m = UnitsConversionFactory.Conv().rad_m();

      int inputPos = -1;

      // inclination init
      GH_Vector psi0 = new GH_Vector();
      // psi0 is converted to a Vector3 without scaling. Only kappa0 goes through rad_m.toBase
      // below.
      DA.GetData(++inputPos, ref psi0);
      Vector3 psi0_base = ToSynoRo.Convert(psi0.Value);

      // curvature init
      GH_Vector imperfection = new GH_Vector();
      DA.GetData(++inputPos, ref imperfection);
      Vector3 kappa0 = rad_m.toBase(ToSynoRo.Convert(imperfection.Value));

      // beam identifiers list
      var beamIdsGh = new List<GH_String>();
      DA.GetDataList(++inputPos, beamIdsGh);
      // FromGH.Values turns the GH_String list into plain strings for the Imperfection
      // constructor.
      List<string> beamIds = FromGH.Values(beamIdsGh); // convert to string list

      // loadcase id string
      GH_String loadCase = new GH_String(default_loadcase.ToString());
      DA.GetData(++inputPos, ref loadCase);
      // A load case of "-1" only adds a remark. The load is still built with "-1" as its case
      // name.
      if (loadCase.Value == "-1")
        AddRuntimeMessage(GH_RuntimeMessageLevel.Remark,
          "BEWARE: The load case name '-1' does not stand for all load cases anymore!");

      // construct the load
      Imperfection imperfectionLoad = new Imperfection(beamIds, psi0_base, kappa0, loadCase.Value);

      // Output the Load
      DA.SetData(0, new GH_Load(imperfectionLoad));
    }
  }

  /// <summary>
  /// Imperfection sub-component that reads element ids from slot 0 and the load case from slot 1,
  /// in the same way as the gap sub-component. The psi0 and kappa0 inputs it registers are then
  /// read from slots 2 and 3.
  /// </summary>
  public class SubComponent_Imperfection : SubComponent
  {
    #region defaults
    private static readonly Vector3d DefaultPsi   = new Vector3d(0, 0, 0); // initial element inclination
    private static readonly Vector3d DefaultKappa = new Vector3d(0, 0, 0); // initial element curvature
    private static readonly string   DefaultID    = string.Empty;
    #endregion

    private const string DefaultLoadCase = "LC0";

    public SubComponent_Imperfection(IGH_Component baseComponent) : base(baseComponent)
    {
    }

    public override string name() => "Imperfection";

    public override string display_name() => Resources._Imperfection;

    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      // create the 'unit' that will be add to quadarias names map, including ist UI and the GH_Component
      var unit = new EvaluationUnit(
        name(), display_name(),
        Resources._DefinesGeometricImperfections_InclinationCurvature_OnBeamsAndTrusses,
        Resources.LoadLineImperfection
      );

      // As in the obsolete variant, the unit is registered before its inputs are added.
      manager.RegisterUnit(unit);

      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion rad_m = ucf.rad_m();
      UnitConversion rad = ucf.rad();

      int inPos = -1;
      unit.RegisterInputParam(
        new Param_Vector(), Resources._Psi0, Resources._Psi0,
        string.Format(Resources._VectorOfInitialInclinationsOfTheElementAxis0AboutTheLocalElementAxes,rad.unitB),
        GH_ParamAccess.item, new GH_Vector(DefaultPsi));
      // Both vectors are optional and default to zero, so an unwired input gives no inclination or
      // no curvature.
      unit.Inputs[++inPos].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_Vector(), Resources._Kappa0, Resources._Kappa0,
        string.Format(Resources._VectorOfInitialCurvaturesOfTheElementAxis0AboutTheLocalElementAxes,rad_m.unitB),
        GH_ParamAccess.item, new GH_Vector(DefaultKappa));
      unit.Inputs[++inPos].Parameter.Optional = true;
    }

    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Remark;

      int inputPos = -1;

      List<IGH_Goo> inElems = new List<IGH_Goo>();
      List<string> beamIds;
      List<Guid> beamIdGuids;

      // Resolves string ids and Guids from the element list, and both are passed to the
      // Imperfection below.
      ComponentUtilities.GetElementIds(da.GetDataList<IGH_Goo>(++inputPos, inElems), DefaultID, inElems)
        .Deconstruct(out beamIds, out beamIdGuids);

      string loadCase = DefaultLoadCase;
      da.GetData(++inputPos, ref loadCase);
      string info = null;
      MessageLevel reporting = default;
      // Same load-case check as in the gap sub-component. An error returns before output 0 is set.
      loadCase = Utils.CheckedLCInput(loadCase, out info, out reporting);
      switch (reporting)
      {
          case MessageLevel.lmInfo:
              AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, info);
              break;
          case MessageLevel.lmError:
              AddRuntimeMessage(GH_RuntimeMessageLevel.Error, info);
              return;
      };


      // inclination init
      GH_Vector psi0 = new GH_Vector();
      da.GetData(++inputPos, ref psi0);
      // Only the curvature is scaled to base units. The inclination is passed on as entered.
      Vector3 psi0_base = ToSynoRo.Convert(psi0.Value);

      // curvature init
      GH_Vector gh_kappa0 = new GH_Vector();
      da.GetData(++inputPos, ref gh_kappa0);
      // rad_m converts the curvature from the user's unit to base units before the load is built.
      Vector3 kappa0 = UnitsConversionFactory.Conv().rad_m().toBase(ToSynoRo.Convert(gh_kappa0.Value));

      // Unlike the obsolete variant, this constructor also receives the element Guids.
      var imperfectionLoad = new Imperfection(beamIds, beamIdGuids, psi0_base, kappa0, loadCase);
      da.SetData(0, new GH_Load(imperfectionLoad));
    }
  }
}
