/*
 * Builds trapezoidal line loads on beams or trusses. registerEvaluationUnits declares the inputs
 * and calls Setup, which builds the orientation radio group. That group's ValueChanged handler
 * copies the chosen orientation into _loadOrientation and re-solves, and OnComponentLoaded
 * re-reads the group after a file load. SolveInstance reads the elements and the load case, checks
 * the load case and the four positions, and then emits up to two loads: a force, a moment, or
 * both. Each load uses the same four positions with values zero, peak, peak, zero.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Rhino.Geometry;
using Vector3 = Quadaria.Geometry.Vector3;
using Quadaria.Properties;
using Quadaria.Loads;
using Quadaria.Loads.Beam;

namespace Quadaria.GHopper.Loads.Beam.Deprecated
{
  /// <summary>
  /// Sub-component of Quadaria3D GH user interface.
  /// It provides an menu market "OBSOLETE", which allows the user choose older user-interface
  /// component-instances as they were provided by previous versions of Quadaria3D.  
  /// The subcomponent for the component on the Quadaria toolbar "Loads" > "line-load" > "Trapezoidal" 
  /// 
  /// Defines a Trapezoidal load to be applied to a beam or truss.
  /// </summary>
  internal class SubComponent_TrapezoidalLoad_1_OBSOLETE : SubComponent
  {
    #region fields

    /// <summary>
    /// Initial value of the load-case string. It stays in place when the load-case input yields
    /// nothing, and it is still passed through CheckedLCInput.
    /// </summary>
    private const string DefaultLoadCase = "LC0";

    /// <summary>
    /// Default value of the relative position where the load begins.
    /// </summary>
    private const double DefaultStartPosition = 0.0;

    /// <summary>
    /// Default value of the relative position where the plateau of the extremum value begins. 
    /// </summary>
    private const double DefaultExtremeValueStartPosition = 0.25;


    /// <summary>
    /// Default value of the relative position where the plateau of the extremum value ends.
    /// </summary>
    private const double DefaultExtremeValueEndPosition = 0.75;

    /// <summary>
    /// Default value of the relative position where the load ends.
    /// </summary>
    private const double DefaultEndPosition = 1;


    /// <summary>
    /// Holds the user's current choice of load orientation.
    /// </summary>
    private LoadOrientation _loadOrientation;

    /// <summary>
    /// Contains the local, global, and projected-global load-orientation drop-down options.
    /// </summary>
    private MenuRadioButtonGroup _loadOrientationButtonGroup;

    #endregion fields

    #region constructors

    /// <summary>
    /// Sets up the sub-component of Quadaria3D GH user interface.
    /// </summary>
    /// <param name="baseComponent">The Quadaria3D GH component that the subcomponent refers to.</param>
    public SubComponent_TrapezoidalLoad_1_OBSOLETE(IGH_Component baseComponent) : base(baseComponent)
    {
    }

    #endregion constructors

    #region methods

    #region SubComponent class implementation

    public override string name()
    {
      return "Trapezoidal";
    }

    public override string display_name()
    {
      return Resources._Trapezoidal;
    }

    /// <summary>
    /// Registers six optional inputs: a force vector, a moment vector and four curve positions.
    /// Setup runs before RegisterUnit so that the orientation menu is already attached to the unit
    /// when it is registered.
    /// </summary>
    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      EvaluationUnit unit = new EvaluationUnit(name(),
          display_name(),
          Resources._CreateATrapezoidalLoadOnABeamOrTruss,
          Resources.LoadLineTrapezoidal);

      var conv = UnitsConversionFactory.Conv();
      var forceUnit = conv.kN_m();
      var momentUnit = conv.kNm_m();

      // Starting at -1 lets each ++ctr after a registration point at the input just added, so the
      // force vector is input 0 and the last position is input 5.
      int ctr = -1;

      // The force unit label from the conversion factory is put into the description, so the text
      // names the same kN/m unit that SolveInstance converts from.
      unit.RegisterInputParam(new Param_Vector(), Resources._ForceVector, Resources._Force,
          string.Format(Resources._VectorOfTheForce0, forceUnit.unitB), GH_ParamAccess.item);
      unit.Inputs[++ctr].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Vector(), Resources._MomentVector, Resources._Moment,
          string.Format(Resources._VectorOfTheMoment0, momentUnit.unitB), GH_ParamAccess.item);
      unit.Inputs[++ctr].Parameter.Optional = true;

      // With the defaults 0, 0.25, 0.75 and 1, the load ramps up over the first quarter, holds its
      // peak until 0.75 and ramps down to zero at the end.
      unit.RegisterInputParam(new Param_Number(), Resources._T_minus_Start, Resources._T0,
          Resources._ParameterValueT_0T1_OfThePositionWhereTheLoadBeginsToRampUpFromZero,
          GH_ParamAccess.item, new GH_Number(DefaultStartPosition));
      unit.Inputs[++ctr].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Number(), Resources._T_minus_Start_minus_Plateau, Resources._T1,
          Resources._ParameterValueT_0T1_OfThePositionWhereThePlateauOfTheTrapezoidLoadStarts, GH_ParamAccess.item,
          new GH_Number(DefaultExtremeValueStartPosition));
      unit.Inputs[++ctr].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Number(), Resources._T_minus_End_minus_Plateau, Resources._T2,
          Resources._ParameterValueT_0T1_OfThePositionWhereThePlateauOfTheTrapezoidLoadEnds, GH_ParamAccess.item,
          new GH_Number(DefaultExtremeValueEndPosition));
      unit.Inputs[++ctr].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Number(), Resources._T_minus_End, Resources._T3,
          Resources._ParameterValueT_0T1_OfThePositionWhereTheLoadEnds, GH_ParamAccess.item,
          new GH_Number(DefaultEndPosition));
      unit.Inputs[++ctr].Parameter.Optional = true;

      // Setup creates _loadOrientationButtonGroup, which OnComponentLoaded and the change handler
      // both read, so it must run before either of them is used.
      Setup(unit);

      manager.RegisterUnit(unit);
    }

    public override void OnComponentLoaded()
    {
      base.OnComponentLoaded();

      // bring ui elements in sync with model-data (when the model is re-build from file the model-data are loaded from file)
      //
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, _loadOrientationButtonGroup);
    }

    /// <summary>
    /// Any failure returns early without setting output 0. Problems are reported through
    /// AddRuntimeMessage, and msg and level are only set to empty and Warning at the start.
    /// </summary>
    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      int inputIndexCounter = -1;

      List<IGH_Goo> elements = new List<IGH_Goo>();
      // GetDataList's success flag, the default identifier and the collected items go into
      // GetElementIds. The returned names and GUIDs are shared by the force and moment loads.
      var (element_names, element_ids) =
          ComponentUtilities.GetElementIds(da.GetDataList(++inputIndexCounter, elements), DefaultID, elements);

      string loadcase = DefaultLoadCase;
      da.GetData(++inputIndexCounter, ref loadcase);
      
      // CheckedLCInput returns the load-case name that is actually used. On a Warning it adds the
      // message and continues; on a Fail it adds an error and stops before any load is built.
      loadcase = loadcase.CheckedLCInput(out string lc_info, out var lcaseMessageLevel);
      if (lcaseMessageLevel == MessageLevel.Warning)
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, lc_info);
      else if (lcaseMessageLevel == MessageLevel.Fail)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, lc_info);
        return;
      }

      Vector3d forceVector = Vector3d.Unset;
      // The success flag, not the Unset value, decides below whether a force load is created. This
      // gives zero, one or two loads.
      bool didGetForceVector = da.GetData(++inputIndexCounter, ref forceVector);

      Vector3d momentVector = Vector3d.Unset;
      bool didGetMomentVector = da.GetData(++inputIndexCounter, ref momentVector);

      // Comparisons with NaN are false, so a position that stays NaN is not rejected by the range
      // checks below.
      double startPosition = double.NaN;
      da.GetData(++inputIndexCounter, ref startPosition);

      double firstMidPosition = double.NaN;
      da.GetData(++inputIndexCounter, ref firstMidPosition);

      double lastMidPosition = double.NaN;
      da.GetData(++inputIndexCounter, ref lastMidPosition);

      double endPosition = double.NaN;
      da.GetData(++inputIndexCounter, ref endPosition);

      // Every check runs before the single return, so each out-of-range position adds its own
      // error. For example, t0 = -0.1 and t3 = 1.2 add two identical messages. The bounds 0 and 1
      // themselves are accepted.
      bool userInputWellFormed = true;

      if (startPosition < 0.0 || startPosition > 1.0)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
            "Load positions should be between 0 and 1.");
        userInputWellFormed = false;
      }

      if (firstMidPosition < 0.0 || firstMidPosition > 1.0)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
            "Load positions should be between 0 and 1.");
        userInputWellFormed = false;
      }

      if (lastMidPosition < 0.0 || lastMidPosition > 1.0)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
            "Load positions should be between 0 and 1.");
        userInputWellFormed = false;
      }

      if (endPosition < 0.0 || endPosition > 1.0)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
            "Load positions should be between 0 and 1.");
        userInputWellFormed = false;
      }

      if (!userInputWellFormed)
      {
        return;
      }


      // When neither vector was supplied, this list stays empty and an empty list is still written
      // to the output.
      var loads = new List<GH_Load>();
      if (didGetForceVector)
      {
        // Only the vector's length gives the magnitude, converted from kN/m to base units, and its
        // direction is passed separately as a unit vector. For example, (0, 0, -5) gives magnitude
        // 5 kN/m and direction (0, 0, -1).
        double load_value1 = UnitsConversionFactory.Conv().kN_m().toBase(forceVector.Length);

        // Values pair with positions by index. With the default positions and a peak of 5, the
        // load is 0 at 0, rises to 5 at 0.25, stays 5 until 0.75 and falls to 0 at 1.
        var trap_load = new DistributedForce(element_names, element_ids, loadcase, _loadOrientation,
          forceVector.Convert().Unitized,
          new List<double>() {startPosition, firstMidPosition, lastMidPosition, endPosition},
          new List<double>() {0.0, load_value1, load_value1, 0.0});
        loads.Add(new GH_Load(trap_load));
      }

      if (didGetMomentVector)
      {
        // Same scheme as the force, but the length is converted from kNm/m.
        double load_value1 = UnitsConversionFactory.Conv().kNm_m().toBase(momentVector.Length);

        var trap_load = new DistributedMoment(
          element_names,
          element_ids,
          loadcase,
          _loadOrientation,
          momentVector.Convert().Unitized,
          new List<double>() {startPosition, firstMidPosition, lastMidPosition, endPosition},
          new List<double>() {0, load_value1, load_value1, 0});
        loads.Add(new GH_Load(trap_load));
      }

      da.SetDataList(0, loads);
    }

    /// <summary>
    /// Ids run 0 for the menu, 1 for the panel, 2 for the group and 3 to 5 for the buttons.
    /// MinActive and MaxActive of 1 keep exactly one orientation selected.
    /// </summary>
    protected override void Setup(EvaluationUnit unit)
    {
      int and_increment = 0;

      GH_ExtendableMenu orientationMenu = new GH_ExtendableMenu(and_increment, "Orientation expendable menu") { Name = "Orientation" };
      orientationMenu.Expand();
      and_increment++;
      

      MenuPanel orientationButtonPanel = new MenuPanel(1, "Orientation menu panel");
      and_increment++;

      _loadOrientationButtonGroup = new MenuRadioButtonGroup(and_increment, "Orientation menu radio button group")
        {
          Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
          MaxActive = 1,
          MinActive = 1
        };
      _loadOrientationButtonGroup.ValueChanged += LoadOrientationButtonGroup_ValueChanged;

      MenuRadioButton orientationLocalButton = new MenuRadioButton(++and_increment, "RadioOrientLocal", "Local to element", MenuRadioButton.Alignment.Horizontal);
      MenuRadioButton orientationGlobalButton = new MenuRadioButton(++and_increment, "RadioOrientGlobal", "Global", MenuRadioButton.Alignment.Horizontal);
      MenuRadioButton orientationGlobalProjectedButton = new MenuRadioButton(++and_increment, "RadioOrientGlobalProj", "Global proj.", MenuRadioButton.Alignment.Horizontal);

      orientationLocalButton.Name = "Load acts in local coordinates.";
      orientationGlobalButton.Name = "Load acts in global coordinates.";
      orientationGlobalProjectedButton.Name = "Load acts in global projected coordinates.";
      orientationLocalButton.Active = true;

      // Adding order sets the button indices: 0 is local, 1 is global and 2 is global projected.
      _loadOrientationButtonGroup.AddButton(orientationLocalButton);
      _loadOrientationButtonGroup.AddButton(orientationGlobalButton);
      _loadOrientationButtonGroup.AddButton(orientationGlobalProjectedButton);
      // Index 0 matches the local button that was just marked active, so local is the starting
      // orientation.
      _loadOrientationButtonGroup.SetActive(0);

      orientationButtonPanel.AddControl(_loadOrientationButtonGroup);

      orientationMenu.AddControl(orientationButtonPanel);
      unit.AddMenu(orientationMenu);
    }

    /// <summary>
    /// Copies the new selection into _loadOrientation, then expires the solution so SolveInstance
    /// runs again with that orientation.
    /// </summary>
    private void LoadOrientationButtonGroup_ValueChanged(object sender, System.EventArgs e)
    {
      var loadOrientationButtonGroup = (MenuRadioButtonGroup)sender;
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, loadOrientationButtonGroup);
      BaseComponent.ExpireSolution(true);
    }

    #endregion SubComponent class implementation

    #endregion methods

    /// <summary>
    /// Default identifier handed to GetElementIds when element ids are resolved.
    /// </summary>
    private static readonly string DefaultID = string.Empty;
  }
}
