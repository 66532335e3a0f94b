/*
 * Beam-load component that switches between six sub-components, each registering its own
 * evaluation unit and inputs. Every unit shares two leading inputs: the target elements at slot 0
 * and the load-case name at slot 1. SolveInstance first passes a license check, then matches the
 * active unit's Name to a sub-component's name() and lets that sub-component read the inputs and
 * set the output. The block-load sub-component builds a constant distributed force and/or moment
 * between two normalized positions. Its orientation is chosen in a radio-button menu, held in a
 * field and kept in sync on load and on every change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using synoRo = Quadaria;

using Eto.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Quadaria.Licenses;
using Quadaria.Loads.Beam;
using Quadaria.GHopper.Geometry;
using Quadaria.Loads;
using Quadaria.Utilities;

using Rhino.Geometry;

using Vector3d = Rhino.Geometry.Vector3d;

// Inputs:
//   1 beams or truss : string
//     An List of identifiers of beams or trusses to be loaded.  The default value applyes the load to every beam and truss element in the model.  regular expressions allowed
//   2 loadCase
//     Name of the load case
// Output:
//   1 Load
//     A load for a structure model

namespace Quadaria.GHopper.Loads.Beam{
  public class Component_BeamLoads : GH_SwitcherComponent{
    private const string DefaultLoadCase = "LC0";
    private const string DefaultBeamId = "";
    /// <summary>
    /// Filled once in RegisterEvaluationUnits and searched by name in SolveInstance, so every
    /// sub-component's name() must be distinct; only the first match is used.
    /// </summary>
    private readonly List<SubComponent> _subComponents
      = new List<SubComponent>();

    public Component_BeamLoads()
    : base(
      Properties.Resources._BeamLoads_Quadaria3D_,
      Properties.Resources._BeamLoads,
      Properties.Resources._CreatesAllTypesOfLoadsForABeamElement,
      CategoryName.name(),
      SubCategoryName.load())
    {
      // Turns off viewport preview for this component.
      Hidden = true;
    }

    public override string UnitMenuName{ get{ return "Type of Load:"; } }
    public override GH_Exposure Exposure{get{return GH_Exposure.primary;}}


    /// <summary>
    /// Saved Grasshopper definitions find the component by this GUID, so it must not change.
    /// </summary>
    public override Guid ComponentGuid{get{return new Guid("61526981-C734-4CBD-A991-D42D850014A5");}}
    protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.LoadLineBlock; } }

    /// <summary>
    /// Each sub-component adds its own unit to the manager, in this order.
    /// </summary>
    protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr) {
      _subComponents.Add(new SubComponent_ConcentratedLoad(this));
      _subComponents.Add(new SubComponent_BlockLoad(this));
      _subComponents.Add(new SubComponent_GapLoad(this));
      _subComponents.Add(new SubComponent_Imperfection(this));
      _subComponents.Add(new SubComponent_PolylinearLoad(this));
      _subComponents.Add(new SubComponent_TrapezoidalLoad(this));
      foreach (SubComponent sc in _subComponents) 
        sc.registerEvaluationUnits(mngr);
    }

    /// <summary>
    /// These two inputs come before any unit input, which is why sub-components read the element
    /// list at index 0 and the load case at index 1.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager) {
      int i = -1;

      //0
      pManager.AddGenericParameter(Properties.Resources._Beam_or_Identifier,
                                   Properties.Resources._Beam_or_Id,
                                   Properties.Resources._BeamOrIdentifierOfTheBeamToWhichTheLoadAppliesByDefaultItAppliesToAllBeamsAndTrussesUseRegularExpres,
                                   GH_ParamAccess.list);
      Params.Input[++i].Optional = true;
      
      //1
      pManager.AddTextParameter(Properties.Resources._Load_minus_Case, 
                                Properties.Resources._LCase,
                                Properties.Resources._NameOfLoad_minus_Case,
                                GH_ParamAccess.item,
                                DefaultLoadCase);
      Params.Input[++i].Optional = true;

    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
      pManager.RegisterParam(new Param_Load(),
                             Properties.Resources._Load,
                             Properties.Resources._Load,
                             Properties.Resources._LoadForAStructuralModel,
                             GH_ParamAccess.list);
    }

    /// <summary>
    /// Forwarded so each sub-component can restore state such as the block load's orientation.
    /// </summary>
    protected override void OnComponentLoaded() {
      base.OnComponentLoaded();
      foreach (SubComponent sc in _subComponents) sc.OnComponentLoaded();
    }

    protected override void SolveInstance(
      IGH_DataAccess DA, EvaluationUnit unit) {
      // The first call only probes whether the license type can initialise; a
      // TypeInitializationException shows a dialog, adds an error and stops without output.
      try {
        License.getLicense("", ""); //check for missing dll usage
      } catch (TypeInitializationException) {
        MessageBox.Show(LicenseUtil.MissingQuadariaDllMsg, MessageBoxType.Information);
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, LicenseUtil.MissingQuadariaDllMsg);
        return;
      }

      // A license error flag raises an exception, and an expired-support result with argument 3
      // goes through the upgrade helper, before any load is built.
      var validation = License.getLicense("", "");
      if (validation.error_flg()) throw new Exception(validation.error_msg());
      if (validation.supportHasExpired(3))
        LicenseUtil.ThrowLicenseNeedsUpgradeFor("Beam Loads");

      // With no active unit nothing is solved and no output is set.
      if (unit == null)
        return;

      // Runs the first sub-component whose name() equals the unit's Name, then returns; reaching
      // the throw below means no sub-component matched.
      foreach (SubComponent subComponent in _subComponents.Where(
        delegate(SubComponent subComponent){
          return unit.Name.Equals(subComponent.name());
        })) {
        string msg;
        GH_RuntimeMessageLevel level;
        subComponent.SolveInstance(DA, out msg, out level);
        // An empty msg means nothing to report here; sub-components can also add their own runtime
        // messages directly.
        if (msg != string.Empty)
          AddRuntimeMessage(level, msg);
        return;
      }
      throw new Exception("Invalid sub-component");
    }
  }

  
  /// <summary>
  /// Builds a constant line force and/or line moment over the range from T0 to T1 on the selected
  /// beams or trusses.
  /// </summary>
  class SubComponent_BlockLoad : SubComponent{
    #region Private static fields
    private static readonly string DefaultID = string.Empty;
    #endregion

    #region Private fields
    private const string DefaultLoadCase = "LC0";
    /// <summary>
    /// Start and end positions closer than this count as equal.
    /// </summary>
    private const double Tolerance = 1e-10;
    private const double DefaultStartPosition = 0;
    private const double DefaultEndPosition = 1;

    /// <summary>
    /// Holds the orientation passed to every load this sub-component creates; it keeps the enum's
    /// default until the menu sets it.
    /// </summary>
    private LoadOrientation _loadOrientation;
    private MenuRadioButtonGroup _loadOrientationButtonGroup;
    #endregion

    #region Initialisation/Deinitialisation

    public SubComponent_BlockLoad(IGH_Component baseComponent)
    : base(baseComponent)
    {}

    #endregion

    #region Interface
    /// <summary>
    /// Const: Name of this Subcomponent
    /// </summary>
    public override string name(){return "Block";}
    /// <summary>
    /// Const: display name of this Subcomponent.
    /// </summary>
    public override string display_name(){return Properties.Resources._Block;}

    /// <summary>
    /// Register Units with the Evaluation Unit manager.
    /// </summary>
    public override void registerEvaluationUnits(
      EvaluationUnitManager manager){
      // These are unit-local indices 0 to 3; in SolveInstance the same inputs follow the host's
      // two shared inputs, at slots 2 to 5.
      int iVar = -1;

      var unit = new EvaluationUnit(
        name(), display_name(),
        Properties.Resources._CreateAConstantBlock_minus_LoadOnABeamOrTrussElement,
        Properties.Resources.LoadLineBlock);

      // The unit labels feed only the input descriptions; the numeric conversion is done again in
      // SolveInstance.
      var uc = UnitsConversionFactory.Conv();
      var forceUnit = uc.LineLoad();
      var momentUnit = uc.LineMoment();

      unit.RegisterInputParam(
        new Param_Vector(),
        Properties.Resources._ForceVector,
        Properties.Resources._Force,
        string.Format(Properties.Resources._VectorOfTheForceLoad0, forceUnit.unitB),
        GH_ParamAccess.item
        );
      unit.Inputs[++iVar].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_Vector(),
        Properties.Resources._MomentVector,
        Properties.Resources._Moment,
        string.Format(Properties.Resources._VectorOfTheMomentLoad0, momentUnit.unitB),
        GH_ParamAccess.item
        );
      unit.Inputs[++iVar].Parameter.Optional = true;
      
      unit.RegisterInputParam(
        new Param_Number(),
        Properties.Resources._T_minus_Start,
        Properties.Resources._T0,
        Properties.Resources._T_minus_ValueOfTheStartingPositionOfTheConstantBlockLoad_0T1_,
        GH_ParamAccess.item, new GH_Number(DefaultStartPosition)
        );
      unit.Inputs[++iVar].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_Number(),
        Properties.Resources._T_minus_End,
        Properties.Resources._T1,
        Properties.Resources._T_minus_ValueOfTheEndPositionOfTheBlockLoad_0T1_,
        GH_ParamAccess.item, new GH_Number(DefaultEndPosition)
        );
      unit.Inputs[++iVar].Parameter.Optional = true;


      Setup(unit);
      manager.RegisterUnit(unit);
    }

    public override void OnComponentLoaded() {
      base.OnComponentLoaded();
      // Copies the button group's current selection into the field, so SolveInstance uses it
      // without waiting for a change event.
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, _loadOrientationButtonGroup);
    }

    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level){
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;
      int iParam = -1;

      var elementsIn = new List<IGH_Goo>();
      // Reads slot 0 as a list of element inputs and splits it into identifiers and GUIDs, with
      // DefaultID passed as the fallback identifier.
      var (ids, guids) = ComponentUtilities.GetElementIds(
        da.GetDataList(++iParam, elementsIn), DefaultID, elementsIn);

      string loadCase = DefaultLoadCase;
      da.GetData(++iParam, ref loadCase);

      loadCase = Utils.CheckedLCInput(loadCase, out string lcErrMsg, out MessageLevel lcMsgLvl);
      switch (lcMsgLvl) {
        case MessageLevel.warning:
          AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, lcErrMsg);
          break;
        case MessageLevel.severe:
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, lcErrMsg);
          return;
        default:
          break;
      }

      // The returned flags, not the Unset values, decide below whether a force or a moment load is
      // created.
      var force = Vector3d.Unset;
      bool hasForce = da.GetData(++iParam, ref force);

      var moment = Vector3d.Unset;
      bool hasMoment = da.GetData(++iParam, ref moment);

      double startPosition = double.NaN;
      da.GetData(++iParam, ref startPosition);

      double endPosition = double.NaN;
      da.GetData(++iParam, ref endPosition);

      // All three checks run before returning, so every problem is reported at once; for example,
      // T0 = 0.5 and T1 = 0.5 pass both range checks, trip the equality warning and produce no
      // output.
      bool hasError = false;
      if (startPosition < 0 || startPosition > 1) {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Load positions should be between 0 and 1.");
        hasError = true;
      }
      if (endPosition < 0 || endPosition > 1) {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Load positions should be between 0 and 1.");
        hasError = true;
      }
      if (Math.Abs(startPosition - endPosition) < Tolerance) {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Start and end positions are equal. Please enter distinct values");
        hasError = true;
      }
      if (hasError)
        return;

      // Force and moment are independent: wiring both gives two loads, one gives one, and neither
      // gives an empty list.
      var loads = new List<GH_Load>();
      if (hasForce) {
        // The magnitude is converted to base units and the direction is unitized; the two equal
        // ordinates at both positions make the load constant. For example, a force (0,0,-5) gives
        // direction (0,0,-1) with both values toBase(5).
        double value = UnitsConversionFactory.Conv().LineLoad().toBase(force.Length);
        var load = new DistributedForce(ids, guids, loadCase, _loadOrientation,
          ToSynoRo.Convert(force).Unitized,
          new List<double>{ startPosition, endPosition },
          new List<double>{ value, value });
        loads.Add(new GH_Load(load));
      }
      if (hasMoment) {
        double value = UnitsConversionFactory.Conv().LineMoment().toBase(moment.Length);
        var load = new DistributedMoment(ids, guids, loadCase, _loadOrientation,
          ToSynoRo.Convert(moment).Unitized,
          new List<double>{ startPosition, endPosition },
          new List<double>{ value, value });
        loads.Add(new GH_Load(load));
      }
      da.SetDataList(0, loads);
    }

    #endregion

    #region Private methods
    /// <summary>
    /// Builds the orientation menu; iStart gives each control its own consecutive index.
    /// </summary>
    protected override void Setup(EvaluationUnit unit) {
      int iStart = 0;
      var orientMenu = new GH_ExtendableMenu(iStart++, "Orientation expendable menu"){
        Name = "Orientation"
      };
      orientMenu.Expand();

      var orientPanel = new MenuPanel(iStart++, "Orientation menu panel");

      _loadOrientationButtonGroup = new MenuRadioButtonGroup(iStart++, "Orientation menu radio button group"){
        Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
        MaxActive = 1,
        MinActive = 1
      };
      // Every selection change updates the field and triggers a recompute.
      _loadOrientationButtonGroup.ValueChanged +=
        new ValueChangeEventHandler(LoadOrientationButtonGroup_ValueChanged);

      var orientLocal = new MenuRadioButton(iStart++, "RadioOrientLocal", "Local to element", MenuRadioButton.Alignment.Horizontal);
      var orientGlobal = new MenuRadioButton(iStart++, "RadioOrientGlobal", "Global", MenuRadioButton.Alignment.Horizontal);
      var orientProj = new MenuRadioButton(iStart++, "RadioOrientGlobalProj", "Global proj.",MenuRadioButton.Alignment.Horizontal);

      orientLocal.Name = "Load acts in local coordinates.";
      orientGlobal.Name = "Load acts in global coordinates.";
      orientProj.Name = "Load acts in global projected coordinates.";

      // Local is marked active first, but SetActive below then selects the button at the index
      // equal to the current field value. The three buttons must therefore stay in the same order
      // as the LoadOrientation values.
      orientLocal.Active = true;     // default load orientation is local

      _loadOrientationButtonGroup.AddButton(orientLocal);
      _loadOrientationButtonGroup.AddButton(orientGlobal);
      _loadOrientationButtonGroup.AddButton(orientProj);
      _loadOrientationButtonGroup.SetActive((int)_loadOrientation);
      orientPanel.AddControl(_loadOrientationButtonGroup);

      orientMenu.AddControl(orientPanel);

      unit.AddMenu(orientMenu);
    }

    /// <summary>
    /// Reads the chosen button back into the field, then ExpireSolution(true) makes Grasshopper
    /// re-solve with the new orientation.
    /// </summary>
    private void LoadOrientationButtonGroup_ValueChanged(object sender, EventArgs e){
      var rbg = (MenuRadioButtonGroup)sender;
      ExtensionsUtilities.GetValueFrom(ref _loadOrientation, rbg);
      BaseComponent.ExpireSolution(true);
    }
    #endregion
  }
}
