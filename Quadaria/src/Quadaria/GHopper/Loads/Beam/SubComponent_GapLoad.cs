/*
 * Builds gap actions that prescribe a translational or rotational discontinuity at a relative
 * position T along the selected beam elements. registerEvaluationUnits declares optional
 * translation and rotation vectors plus T, and Setup delegates to SetUpOrientationPanel to add a
 * local or global orientation menu. The chosen orientation is stored in _loadOrientation, which is
 * refreshed on load and on each menu change, and a change also triggers a new solve. SolveInstance
 * rescales each supplied vector with the current length or angle unit and emits one gap load per
 * supplied vector.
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
  public class SubComponent_GapLoad : SubComponent
  {
    private const string DefaultLoadCase = "LC0";
    private static readonly string DefaultID = string.Empty;
    private const double DefaultT = 0.5;

    public SubComponent_GapLoad(IGH_Component baseComponent) : base(baseComponent)
    { }

    public override string name()
    {
      return "Gap";
    }

    public override string display_name()
    {
      return Properties.Resources._Gap;
    }

    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      var unit = new EvaluationUnit(name(), display_name(),
        Properties.Resources._CreatesGapLoad_ARotationOrDisplacementDiscontinuity_OnBeamsAtGivenPositionsOnTheirLocalX_minus_Axis,
        Properties.Resources.LoadLineGap
        );

      // These units only provide the unitB labels shown in the input descriptions. SolveInstance
      // fetches them again to convert the values.
      var c = UnitsConversionFactory.Conv();
      var translationGapUnit = c.m();
      var rotationalGapUnit = c.rad();

      int index = -1;
      unit.RegisterInputParam(
        new Param_Vector(),
        Properties.Resources._TranslationGap,
        Properties.Resources._TransGap,
        String.Format(Properties.Resources._PrescribedTranslationalGapValues0WithRespectToTheChosenOrientation, translationGapUnit.unitB),
        GH_ParamAccess.item
      );
      // SolveInstance reads these three inputs at data slots 2, 3 and 4, after element IDs and
      // load case, so the registration order must match those reads.
      unit.Inputs[++index].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_Vector(),
        Properties.Resources._RotationalGap,
        Properties.Resources._RotGap,
        String.Format(Properties.Resources._PrescribedRotationalGapValues0WithRespectToTheChosenOrientation, rotationalGapUnit.unitB),
        GH_ParamAccess.item
      );
      unit.Inputs[++index].Parameter.Optional = true;
      unit.RegisterInputParam(
        new Param_Number(),
        Properties.Resources._TPosition,
        Properties.Resources._T,
        Properties.Resources._T_minus_Value_0T1_OfThePositionOfTheConcentratedLoadAlongTheElementSX_minus_Axis,
        GH_ParamAccess.item,
        new GH_Number(DefaultT)
      );
      unit.Inputs[++index].Parameter.Optional = true;

      // Setup must run before the unit is used because it assigns the button group that
      // OnComponentLoaded and the handler read.
      Setup(unit);
      manager.RegisterUnit(unit);
    }

    public override void OnComponentLoaded()
    {
      base.OnComponentLoaded();
      // Requires the button group from Setup, and copies its current selection into
      // _loadOrientation before the first solve.
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, _loadOrientationButtonGroup);
    }

    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = String.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      var c = UnitsConversionFactory.Conv();
      var translationGapUnit = c.m();
      var rotationalGapUnit = c.rad();

      int index = -1;
      var tGetdata = new List<IGH_Goo>();
      (var elemIds, var groups) = ComponentUtilities.GetElementIds(da.GetDataList(++index, tGetdata), DefaultID, tGetdata);

      var lc = DefaultLoadCase;
      da.GetData(++index, ref lc);
      string lcError = null;
      MessageLevel lcLevel = default;
      // A load-case warning is reported and the solve goes on with the returned name. An error
      // ends the solve with no output.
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

      // Vector3d.Unset is only a starting value; the bool that GetData returns decides whether a
      // gap is created.
      var translationGap = Vector3d.Unset;
      var hasTranslationGap = da.GetData(++index, ref translationGap);

      var rotationalGap = Vector3d.Unset;
      var hasRotationalGap = da.GetData(++index, ref rotationalGap);

      // If no T arrives, t keeps 0.5 and the solve continues rather than stopping.
      double t = DefaultT;
      da.GetData(++index, ref t);
      // The bounds are inclusive, so T = 0 or 1 is accepted while 1.5 is rejected with an error
      // and no output.
      if (t < 0 || t > 1)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Load positions should be between 0 and 1.");
        return;
      }

      var beamLoads = new List<GH_Load>();
      if (hasTranslationGap)
      {
        // The translation is rescaled with the length unit and the rotation with the angle unit,
        // each after Convert.
        var l = new TranslationalGap(elemIds, groups, lc, t,
          translationGapUnit.toBase(translationGap.Convert()), _loadOrientation);

        beamLoads.Add(new GH_Load(l));
      }

      // Both gaps may be supplied, which gives two loads with the same elements, case and T. If
      // neither is supplied, the output is an empty list.
      if (hasRotationalGap)
      {
        var l = new RotationalGap(elemIds, groups, lc, t,
          rotationalGapUnit.toBase(rotationalGap.Convert()), _loadOrientation);

        beamLoads.Add(new GH_Load(l));
      }

      da.SetDataList(0, beamLoads);
    }

    protected override void Setup(EvaluationUnit unit)
    {
      SetUpOrientationPanel(unit);
    }

    private void SetUpOrientationPanel(EvaluationUnit unit)
    {
      // Control ids are 0 for the menu, 1 for the panel, 2 for the group and 3 and 4 for the radio
      // buttons.
      int index = 0;
      var menu = new GH_ExtendableMenu(index, $"Orientation expendable menu") { Name = "Orientation" };
      menu.Expand(); index++;

      var panel = new MenuPanel(index++, $"Orientation menu panel");

      // With a minimum and maximum of one active button, exactly one orientation is always chosen.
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
      // Selects local as the default orientation, which matches radio1 being marked active.
      _loadOrientationButtonGroup.SetActive(0);
      panel.AddControl(_loadOrientationButtonGroup);
      menu.AddControl(panel);
      unit.AddMenu(menu);
    }

    private void LoadOrientationButtonGroup_ValueChanged(object sender, EventArgs e)
    {
      var o = (MenuRadioButtonGroup)sender;
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, o);
      // Recomputes at once so the gap loads are rebuilt with the new orientation.
      BaseComponent.ExpireSolution(true);
    }

    private Quadaria.Loads.LoadOrientation _loadOrientation;

    private MenuRadioButtonGroup _loadOrientationButtonGroup;
  }
}
