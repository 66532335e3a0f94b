using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.GHopper.Loads.Beam.Deprecated
{
  /// <summary>
  /// Sub-component of Quadaria3D GH user interface.
  /// It provides an menu market "OBSOLETE", which allows the user choose older user-interface
  /// component-instances as they were provided by previous versions of Quadaria3D.
  /// The subcomponent for the component on the Quadaria toolbar "Loads" > "line-load" > "Trapezoidal Load" 
  /// 
  /// Defines a trapezoidal beam load.
  /// </summary>
  public class SubComponent_TrapezoidalLoad_0_OBSOLETE : SubComponent
  {
    #region fields

    /// <summary>
    /// Used as the text default of the load-case input, so the default load case name is "0".
    /// </summary>
    private const int DefaultLoadCase = 0;
    private const string DefaultBeamId = "";

    /// <summary>
    /// Default value of the relative position where the load begins.
    /// </summary>
    private const double DefaultStartPosition = 0.0;

    /// <summary>
    /// Default value of the relative position where the plateau of the extremum value begins. 
    /// </summary>
    private const double DefaultFirstMidPosition = 0.25;

    /// <summary>
    /// Default value of the relative position where the plateau of the extremum value ends.
    /// </summary>
    private const double DefaultLastMidPosition = 0.75;

    /// <summary>
    /// Default value of the relative position where the load ends.
    /// </summary>
    private const double DefaultEndPosition = 1.0;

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
    public SubComponent_TrapezoidalLoad_0_OBSOLETE(IGH_Component baseComponent) : base(baseComponent)
    {
    }

    #endregion constructors

    #region methods

    #region SubComponent class implementation

    public override string name()
    {
      return "Trapezoidal Load";
    }

    public override string display_name()
    {
      return "Trapezoidal Load";
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      EvaluationUnit unit = new EvaluationUnit(name(), display_name(), "Create a trapezoidal load on a beam or truss",
          null) {Icon = Resources.TrapezoidalLineLoad};
      var conv = UnitsConversionFactory.Conv();
      var forUnit = conv.kN_m();
      var momentUnit = conv.kNm_m();

      // Input indices are counted with ++ctr so each Optional flag lands on the parameter just
      // registered; SolveInstance reads the inputs in this same order and must stay in step.
      int ctr = -1;

      unit.RegisterInputParam(new Param_String(), "Beam Identifiers", "BeamIds",
          "Identifiers of elements to which the load applies. By default it applies to all beams and trusses.",
          GH_ParamAccess.list, new GH_String(DefaultBeamId));
      unit.Inputs[++ctr].Parameter.Optional = true;

      // Direction has no default and is not optional, so a missing vector makes SolveInstance
      // return with no output.
      unit.RegisterInputParam(new Param_Vector(), "Load Direction", "Dir", "Load direction", GH_ParamAccess.item);
      ++ctr;

      // Force and moment are both optional; the component outputs one load per value given, so
      // zero, one or two loads.
      unit.RegisterInputParam(new Param_Number(), "Force Max Value", "Force",
          "Max force load value " + forUnit.unitB + ".", GH_ParamAccess.item);
      unit.Inputs[++ctr].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Number(), "Moment Max Value", "Moment",
          "Max moment load value " + momentUnit.unitB + ".", GH_ParamAccess.item);
      unit.Inputs[++ctr].Parameter.Optional = true;

      // The four positions t1..t4 form the trapezoid: the load ramps from zero at t1 up to the max
      // at t2, stays flat to t3, then falls back to zero at t4. With the defaults 0, 0.25, 0.75
      // and 1 it ramps over the first and last quarter.
      unit.RegisterInputParam(new Param_Number(), "Starting position", "t1",
          "Value of curve's parameter where the load begins.", GH_ParamAccess.item,
          new GH_Number(DefaultStartPosition));
      unit.Inputs[++ctr].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Number(), "First mid position", "t2",
          "Value of curve's parameter where the max  value begins.", GH_ParamAccess.item,
          new GH_Number(DefaultFirstMidPosition));
      unit.Inputs[++ctr].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Number(), "Last mid position", "t3",
          "Value of curve's parameter where the max value ends.", GH_ParamAccess.item,
          new GH_Number(DefaultLastMidPosition));
      unit.Inputs[++ctr].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Number(), "Ending position", "t4",
          "Value of curve's parameter where the load ends.", GH_ParamAccess.item, new GH_Number(DefaultEndPosition));
      unit.Inputs[++ctr].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_String(), "LCase", "LCase", "Name of load-case.", GH_ParamAccess.item,
          new GH_String(DefaultLoadCase.ToString()));
      unit.Inputs[++ctr].Parameter.Optional = true;

      Setup(unit);

      mngr.RegisterUnit(unit);
    }

    public override void OnComponentLoaded()
    {
      base.OnComponentLoaded();

      // bring ui elements in sync with model-data (when the model is re-build from file the model-data are loaded from file)
      //
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, _loadOrientationButtonGroup);
    }

    /// <summary>
    /// Reads the inputs in the order they were registered and emits a DistributedForce and/or
    /// DistributedMoment; no range or order check is made on the positions here.
    /// </summary>
    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      int ctr = -1;

      var beam_ids = new List<string>(); DA.GetDataList(++ctr, beam_ids);

      var dir = Vector3d.Unset;
      if (!DA.GetData(++ctr, ref dir))
      {
        return;
      }

      // The GetData result, not the NaN placeholder, decides whether a force or moment load is
      // built.
      double fmax_value = double.NaN; bool get_fmax = DA.GetData(++ctr, ref fmax_value);
      double mmax_value = double.NaN; bool get_mmax = DA.GetData(++ctr, ref mmax_value);

      double start_position = double.NaN; DA.GetData(++ctr, ref start_position);
      double first_mid_position = double.NaN; DA.GetData(++ctr, ref first_mid_position);
      double last_mid_position = double.NaN; DA.GetData(++ctr, ref last_mid_position);
      double end_position = double.NaN; DA.GetData(++ctr, ref end_position);

      string lcase = string.Empty; DA.GetData(++ctr, ref lcase);

      // Only a warning: "-1" is passed on as an ordinary load-case name.
      if (lcase == "-1")
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "BEWARE: The load case name '-1' does not stand for all load cases anymore!");


      var loads = new List<GH_Load>();

      if (get_fmax)
      {
        // The value is converted with the kN/m factor, matching the input description.
        double load_value = UnitsConversionFactory.Conv().kN_m().toBase(fmax_value);

        // The ordinates 0, max, max, 0 pair one-to-one with the four positions, giving zero load
        // at both ends and the max on the plateau.
        var trap_load = new DistributedForce(beam_ids, new List<Guid>(), lcase, _loadOrientation,
          ToSynoRo.Convert(dir),
          new List<double>() {start_position, first_mid_position, last_mid_position, end_position},
          new List<double>() {0.0, load_value, load_value, 0.0});

        loads.Add(new GH_Load(trap_load));
      }

      if (get_mmax)
      {
        double load_value = UnitsConversionFactory.Conv().kNm_m().toBase(mmax_value);

        var trap_load = new DistributedMoment(beam_ids, new List<Guid>(), lcase, _loadOrientation,
          ToSynoRo.Convert(dir),
          new List<double>() {start_position, first_mid_position, last_mid_position, end_position},
          new List<double>() {0.0, load_value, load_value, 0.0});
        loads.Add(new GH_Load(trap_load));
      }

      // Both loads go to output 0 as a single list; it is empty when neither force nor moment was
      // given.
      DA.SetDataList(0, loads);
    }

    /// <summary>
    /// Builds the orientation drop-down. Exactly one button is active at a time (MinActive =
    /// MaxActive = 1), and Local starts active.
    /// </summary>
    protected override void Setup(EvaluationUnit unit)
    {
      int and_increment = 0;

      GH_ExtendableMenu orientationMenu = new GH_ExtendableMenu(and_increment, "Orientation extendable menu")
        { Name = "Orientation" };

      orientationMenu.Expand();
      and_increment++;


      MenuPanel orientationButtonPanel = new MenuPanel(1, "Orientation menu panel");
      and_increment++;

      // The group id is 2, because the menu took 0 and the panel was hard-coded to 1; the buttons
      // then take 3, 4 and 5.
      _loadOrientationButtonGroup = new MenuRadioButtonGroup(and_increment, "Orientation menu radio button group")
        {
          Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
          MaxActive = 1,
          MinActive = 1
        };
      _loadOrientationButtonGroup.ValueChanged += LoadOrientationButtonGroup_ValueChanged;


      MenuRadioButton orientationLocalButton = new MenuRadioButton(++and_increment, "RadioOrientLocal",
        "Local to element", MenuRadioButton.Alignment.Horizontal);
      MenuRadioButton orientationGlobalButton = new MenuRadioButton(++and_increment, "RadioOrientGlobal", "Global",
        MenuRadioButton.Alignment.Horizontal);
      MenuRadioButton orientationGlobalProjectedButton = new MenuRadioButton(++and_increment, "RadioOrientGlobalProj",
        "Global proj.", MenuRadioButton.Alignment.Horizontal);

      orientationLocalButton.Name = "Load acts in local coordinates.";
      orientationGlobalButton.Name = "Load acts in global coordinates.";
      orientationGlobalProjectedButton.Name = "Load acts in global projected coordinates.";
      orientationLocalButton.Active = true; // the default value: loads in local element coordinate system. 

      // The order of AddButton sets each button's index, which GetValueFrom turns into a
      // LoadOrientation; reordering changes which orientation each button picks.
      _loadOrientationButtonGroup.AddButton(orientationLocalButton);
      _loadOrientationButtonGroup.AddButton(orientationGlobalButton);
      _loadOrientationButtonGroup.AddButton(orientationGlobalProjectedButton);

      orientationButtonPanel.AddControl(_loadOrientationButtonGroup);

      orientationMenu.AddControl(orientationButtonPanel);
      unit.AddMenu(orientationMenu);
    }

    private void LoadOrientationButtonGroup_ValueChanged(object sender, EventArgs e)
    {
      var loadOrientationButtonGroup = (MenuRadioButtonGroup)sender;
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, loadOrientationButtonGroup);
      // Re-runs the solution so the existing loads are rebuilt with the new orientation.
      BaseComponent.ExpireSolution(true);
    }

    #endregion SubComponent class implementation

    #endregion methods
  }
}
