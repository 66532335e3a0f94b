/*
 * Turns a load-case name and second-order analysis settings into one load-case options object,
 * wrapped as a GH_Load. registerEvaluationUnits declares five optional inputs with defaults: two
 * NII source flags, a no-tension flag, a tolerance and an iteration cap. SolveInstance reads slot
 * 0 as the load-case name and checks it first. It then reads the five unit inputs in registration
 * order from slot 1 and writes a single GH_Load to output 0.
 */
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

namespace Quadaria.GHopper.Loads.AnalysisOption.Deprecated{
  /// <summary>
  /// Sets up the a load analysyis theory for a load case.
  /// </summary>
  public class SubComponent_DispSmallThII_Depr_0 : SubComponent{
    const string DefaultLoadCase = "";

    public SubComponent_DispSmallThII_Depr_0(IGH_Component baseComponent)
    : base(baseComponent){}

    /// <summary>
    /// The returned name also becomes the evaluation unit's internal name below, so it identifies
    /// this unit; display_name supplies the resource-based label.
    /// </summary>
    public override string name(){return "Small Disp.Th.II"; }
    public override string display_name(){ return Properties.Resources._SmallDispThII; }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr) {
      EvaluationUnit unit = new EvaluationUnit(name(), display_name(), 
        Properties.Resources._SetsTheAnalysisTypeOfALoad_minus_CaseToSmallDisplacementsWithSecondOrderTheory,
        Properties.Resources.LoadCaseCombinationOptions);

      // Starts at -1 so each ++i lands on the input just registered, making it optional.
      int i = -1;
      unit.RegisterInputParam(
        new Param_Boolean(),
        Properties.Resources._UseInitialNII,
        Properties.Resources._InitialNII,
        Properties.Resources._TrueIfInitialValueOfNIIFromElementDefinitionsShallBeUsed,
        GH_ParamAccess.item,
        new GH_Boolean(true));
      unit.Inputs[++i].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_Boolean(),
        Properties.Resources._NIIFromCombination,
        Properties.Resources._CombiNII,
        Properties.Resources._IfTrueNIIIsTakenAsTheSmallestValueResultingFromTheLoad_minus_Case_minus_CombinationThisEnablesFastLi,
        GH_ParamAccess.item,
        new GH_Boolean(true));
      unit.Inputs[++i].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_Boolean(),
        Properties.Resources._NoTensionalNII,
        Properties.Resources._NoTenNII,
        Properties.Resources._IfTrueNIIIsLimitedToCompression_IENegativeValues_ThisMeansThatNoStiffeningDueToTensionIsConsidered,
        GH_ParamAccess.item,
        new GH_Boolean(false));
      unit.Inputs[++i].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_Number(),
        Properties.Resources._RTolerance,
        Properties.Resources._RTol,
        Properties.Resources._UpperLimitForTheIterativeIncrementOfDisplacements,
        GH_ParamAccess.item,
        new GH_Number(1e-7));
      unit.Inputs[++i].Parameter.Optional = true;

      unit.RegisterInputParam(
              new Param_Integer(),
              Properties.Resources._MaxIterations,
              Properties.Resources._MaxIter,
              Properties.Resources._MaximumNumberOfEquilibriumIterations,
              GH_ParamAccess.item,
              new GH_Integer(50));
      unit.Inputs[++i].Parameter.Optional = true;

      Setup(unit);
      mngr.RegisterUnit(unit);
    }

    public override void SolveInstance(
      IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level) {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;
      int iParam = 0;

      string loadCase = DefaultLoadCase;
      DA.GetData<string>(iParam++, ref loadCase);

      MessageLevel lc_msg_lvl = MessageLevel.none;
      // A severe result adds an error and returns without setting any output; a warning is
      // reported and solving continues with the name returned by the check.
      loadCase = Utils.CheckedLCInput(loadCase, out string lcErrMsg, out lc_msg_lvl);
      switch (lc_msg_lvl) {
        case MessageLevel.warning:
          AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, lcErrMsg);
          break;
        case MessageLevel.severe:
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, lcErrMsg);
          return;
        default:
          break;
      }
      
      // These locals are the fallbacks if GetData leaves them unchanged; each read advances
      // iParam, so the reads must stay in the registration order.
      GH_Boolean _useNII = new GH_Boolean(true);
      DA.GetData<GH_Boolean>(iParam++, ref _useNII);

      GH_Boolean _niiFromCombination = new GH_Boolean(true);
      DA.GetData<GH_Boolean>(iParam++, ref _niiFromCombination);

      GH_Boolean _noTenNII = new GH_Boolean(true);
      DA.GetData<GH_Boolean>(iParam++, ref _noTenNII);

      GH_Number _rTol = new GH_Number(1e-7);
      DA.GetData<GH_Number>(iParam++, ref _rTol);

      GH_Integer _maxIter = new GH_Integer(50);
      DA.GetData<GH_Integer>(iParam++, ref _maxIter);

      // Arguments are passed positionally in this order, with the fifth one fixed to false rather
      // than taken from an input.
      DA.SetData(0, new GH_Load(new BuilderLoadCaseOptions(loadCase, _useNII.Value, _niiFromCombination.Value, _noTenNII.Value, false, _rTol.Value, _maxIter.Value)));
    }
  }
}
