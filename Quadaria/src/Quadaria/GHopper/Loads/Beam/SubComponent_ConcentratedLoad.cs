/*
 * Builds beam point actions (a force, a moment or both) at a relative position T along the
 * selected elements. registerEvaluationUnits declares three optional inputs and calls Setup, which
 * attaches a radio-button menu for local or global orientation. The selected orientation is kept
 * in _loadOrientation, which is refreshed when the component loads and whenever the selection
 * changes; the change handler then forces a new solve. SolveInstance rescales each supplied vector
 * from display units to base units and emits one load per supplied vector.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Models;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Quadaria.GHopper.Loads.Beam
{
  public class SubComponent_ConcentratedLoad : SubComponent
  {
    private const string DefaultLoadCase = "LC0";
    private static readonly string DefaultID = string.Empty;
    private const double DefaultT = 0.5;

    public SubComponent_ConcentratedLoad(IGH_Component baseComponent) : base(baseComponent)
    { }

    public override string name()
    {
      return "Concentrated";
    }

    public override string display_name()
    {
      return Properties.Resources._Concentrated;
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      var unit = new EvaluationUnit(name(), display_name(),
        Properties.Resources._CreateAPointLoadAtAGivenPositionOnTheElementSX_minus_Axis,
        Properties.Resources.LoadLineConcentrated);

      // These unit objects only supply the unit label (unitB) for the input descriptions;
      // SolveInstance fetches them again to do the actual conversion.
      var c = UnitsConversionFactory.Conv();
      var pointLoadUnit = c.PointLoad();
      var momentAroundPointUnit = c.PointMoment();

      int index = -1;
      unit.RegisterInputParam(
        new Param_Vector(),
        Properties.Resources._ForceVector,
        Properties.Resources._Force,
        String.Format(Properties.Resources._InputForceVector0, pointLoadUnit.unitB),
        GH_ParamAccess.item
      );
      // SolveInstance reads force, moment and T at data slots 2, 3 and 4, after element IDs and
      // load case, so this registration order has to stay in step with those reads.
      unit.Inputs[++index].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_Vector(),
        Properties.Resources._MomentVector,
        Properties.Resources._Moment,
        String.Format(Properties.Resources._InputMomentVector0, momentAroundPointUnit.unitB),
        GH_ParamAccess.item
      );
      unit.Inputs[++index].Parameter.Optional = true;
      unit.RegisterInputParam(
        new Param_Number(),
        Properties.Resources._TPosition,
        Properties.Resources._T_2,
        Properties.Resources._T_minus_Value_0T1_OfThePositionOfTheConcentratedLoadAlongTheElementSX_minus_Axis,
        GH_ParamAccess.item,
        new GH_Number(DefaultT)
      );
      unit.Inputs[++index].Parameter.Optional = true;

      // Setup has to run here because it assigns _loadOrientationButtonGroup, which
      // OnComponentLoaded and the change handler both read.
      Setup(unit);
      mngr.RegisterUnit(unit);
    }

    public override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      // Depends on Setup having created the button group, and brings _loadOrientation in line with
      // the menu before the first solve.
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, _loadOrientationButtonGroup);
    }

    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = String.Empty;
      // msg stays empty on every path, and problems are reported through AddRuntimeMessage
      // instead.
      level = GH_RuntimeMessageLevel.Warning;

      var c = UnitsConversionFactory.Conv();
      var pointLoadUnit = c.PointLoad();
      var momentAroundPointLoadUnit = c.PointMoment();

      int index = -1;
      var tGetdata = new List<IGH_Goo>();
      (var elemIds, var groups) = ComponentUtilities.GetElementIds(da.GetDataList(++index, tGetdata), DefaultID, tGetdata);

      var lc = DefaultLoadCase;
      da.GetData(++index, ref lc);
      string lcError = null;
      MessageLevel lcLevel = default;
      // CheckedLCInput can replace the name and return a level. On a warning the solve continues
      // with the returned name, and on an error it ends without setting any output.
      lc = Utils.CheckedLCInput(lc, out lcError, out lcLevel);
      switch (lcLevel)
      {
        case MessageLevel.Warning:
          AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, lcError);
          break;
        case MessageLevel.Error:
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, lcError);
          return;
      }

      var ghForceVector = default(GH_Vector);
      bool forceExists = da.GetData(++index, ref ghForceVector);

      var ghMomentVector = default(GH_Vector);
      bool momentExists = da.GetData(++index, ref ghMomentVector);

      double t = Double.NaN;
      // A missing T stops the solve with no output, even though the parameter carries a default of
      // 0.5.
      if (!da.GetData(++index, ref t))
      {
        return;
      }

      // The bounds are inclusive, so 0 and 1 pass while 1.2 or -0.1 are rejected.
      if (t < 0 || t > 1)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Load positions should be between 0 and 1.");
        return;
      }

      var beamLoads = new List<GH_Load>();
      if (forceExists)
      {
        var force = ghForceVector.Value.Convert();
        // toBase rescales from the user's point-load unit to base units, so the load object always
        // holds base-unit values.
        force = pointLoadUnit.toBase(force);
        var l = new ConcentratedForce(
          elemIds, groups, lc, t,
          force, _loadOrientation);

        beamLoads.Add(new GH_Load(l));
      }

      // Force and moment are independent. Supplying both gives two loads that share elements, load
      // case and T, and supplying neither sets an empty list.
      if (momentExists)
      {
        var moment = ghMomentVector.Value.Convert();
        moment = momentAroundPointLoadUnit.toBase(moment);
        var l = new ConcentratedMoment(
          elemIds, groups, lc, t,
          moment, _loadOrientation);
        beamLoads.Add(new GH_Load(l));
      }

      da.SetDataList(0, beamLoads);
    }

    private void LoadOrientationButtonGroup_ValueChanged(object sender, EventArgs e)
    {
      var o = (MenuRadioButtonGroup)sender;
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, o);
      // Passing true asks Grasshopper to recompute at once, so the outputs pick up the new
      // orientation.
      BaseComponent.ExpireSolution(true);
    }

    private Quadaria.Loads.LoadOrientation _loadOrientation;

    private MenuRadioButtonGroup _loadOrientationButtonGroup;

    protected override void Setup(EvaluationUnit unit)
    {
      int index = 0;
      // Control ids count up from 0: menu 0, panel 1, button group 2, radio buttons 3 and 4.
      var menu = new GH_ExtendableMenu(index, $"Orientation expendable menu") { Name = "Orientation" };
      menu.Expand(); index++;

      var panel = new MenuPanel(index++, $"Orientation menu panel");

      // MaxActive and MinActive of 1 keep exactly one orientation selected at all times.
      _loadOrientationButtonGroup = new MenuRadioButtonGroup(index++, $"Orientation menu radio button group")
      {
        Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
        MaxActive = 1,
        MinActive = 1,
      };
      _loadOrientationButtonGroup.ValueChanged += LoadOrientationButtonGroup_ValueChanged;

      var radio1 = new MenuRadioButton(index++, "RadioOrientLocal", "Local to element", MenuRadioButton.Alignment.Horizontal);
      var radio2 = new MenuRadioButton(index++, "RadioOrientGlobal", "Global", MenuRadioButton.Alignment.Horizontal);

      radio1.Name = "Load acts in local coordinates.";
      radio2.Name = "Load acts in global coordinates.";
      radio1.Active = true;
      _loadOrientationButtonGroup.AddButton(radio1);
      _loadOrientationButtonGroup.AddButton(radio2);
      // Index 0 is the local option, so loads act in element coordinates unless the user picks
      // global.
      _loadOrientationButtonGroup.SetActive(0);
      panel.AddControl(_loadOrientationButtonGroup);
      menu.AddControl(panel);
      unit.AddMenu(menu);
    }
  }
}
