/*
 * Computes beam utilization for a chosen load case combination as a Grasshopper subcomponent,
 * using the EN1993 design settings it exposes as inputs. registerEvaluationUnits declares six
 * optional design inputs, with defaults taken from the ini config or from constants, and twelve
 * result outputs. SolveInstance reads the model, element selection and load case name that come
 * before those inputs. It then works on a copy of the model, writes the design settings onto the
 * copy's beam display data and hands everything to Utilization_Beam.solve. The returned result
 * items are split into one data tree per field, and the combination names gathered during a solve
 * feed the dropdown that BeforeSolveInstance refreshes on the next run.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Results.Deprecated
{
  /// <summary>
  /// Keeps only the dropdown options between solves; each solve reads its model from input 0 and
  /// writes settings to a clone of it.
  /// </summary>
  public class SubComponent_UtilizationBeam_3_OBSOLETE : SubComponent
  {
    /// <summary>
    /// Fallback values for SolveInstance when a port yields no data. The port defaults set at
    /// registration come from the ini config instead; for samples, elastic design and sway these
    /// constants are passed to Like.
    /// </summary>
    const double DefaultGammaM0 = 1.0;
    const double DefaultGammaM1 = 1.1;
    const bool DefaultElasticDesign = true;
    const bool DefaultFrameSway = true;
    const int DefaultNSamples = 3;
    const bool DefaultWithDetails = false;
    /// <summary>
    /// Handed to ComponentUtilities.GetElementIds together with the raw element inputs.
    /// </summary>
    static readonly string DefaultID = string.Empty;

    /// <summary>
    /// Load case combination names from the most recent solve. It starts empty, so the dropdown has
    /// no entries until a model has been solved once. SolveInstance replaces the list rather than
    /// appending to it.
    /// </summary>
    List<string> _loadCaseOptions = new List<string>();

    /// <summary>
    /// Subcomponent calculating the utilization of beams.
    /// </summary>
    public SubComponent_UtilizationBeam_3_OBSOLETE(IGH_Component baseComponent)
      : base(baseComponent)
    { }

    /// <summary>
    /// Unique (English) name of beam utilization result.
    /// </summary>
    /// <returns></returns>
    public override string name()
    {
      // Fixed identifier used as the evaluation unit name; display_name supplies the label from
      // Resources.
      return "Beams";
    }

    /// <summary>
    /// Returns display name of beam utilization result.
    /// </summary>
    /// <returns></returns>
    public override string display_name()
    {
      return Resources._Beams;
    }

    /// <summary>
    /// Registers component's input ports, output ports and the own Quadaria evaluation unit.
    /// </summary>
    /// <param name="manager"></param>
    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      // Config read once here; it supplies the default value shown on most of the optional input
      // ports.
      ConfigCachedType iniConfig = IniConfigData.IniConfig;

      /// register evaluation unit
      EvaluationUnit eu = new EvaluationUnit(name(), display_name(),
                Resources._ReturnsTheUtilizationOfBeamsForTheGivenLoadCaseCombinationAccordingToEurocode3_EN1993_minus_1_minus_)
      { Icon = Resources.Utilisation };
      manager.RegisterUnit(eu);

      // register input parameters

      eu.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Integer(),
        Resources._NumberOfSamplePoints, Resources._NSamples,
        Resources._NumberOfSamplePointsWhereCrossSectionForcesAndResistanceAreComparedForCrossSectionDesign,
        GH_ParamAccess.item,
        new GH_Integer(iniConfig["EN1993_nSamples"].Like(DefaultNSamples)));
      // Each Optional flag follows its own registration, so Inputs[k] is always the port just
      // added. Optional ports let the component run without wired data.
      eu.Inputs[0].Parameter.Optional = true;

      eu.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Boolean(),
        Resources._ElasticDesign, Resources._Elast,
        Resources._IfTrueElasticCrossSectionDesignUtilizationFalsePlasticCrossSectionDesignUtilizationForBeamsDefaultTr,
        GH_ParamAccess.item,
        new GH_Boolean(iniConfig["EN1993_elasticDesign"].Like(DefaultElasticDesign)));

      eu.Inputs[1].Parameter.Optional = true;
      // Unlike the boolean and integer ports, the gamma defaults come from Gamma_EN1993 lookups
      // rather than from Like with a constant.
      eu.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        Resources._GammaM0, Resources._GammaM0,
        Resources._MaterialSafetyFactorInCaseThatBucklingDoesNotLeadToFailure,
        GH_ParamAccess.item,
        new GH_Number(iniConfig.Gamma_EN1993("M0")));

      eu.Inputs[2].Parameter.Optional = true;
      eu.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        Resources._GammaM1, Resources._GammaM1,
        Resources._MaterialSafetyFactorInCaseThatBucklingLeadsToFailure,
        GH_ParamAccess.item,
        new GH_Number(iniConfig.Gamma_EN1993("M1")));

      eu.Inputs[3].Parameter.Optional = true;
      // Sway default read from the config entry, with DefaultFrameSway passed to Like.
      eu.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Boolean(),
        Resources._SwayFrame, Resources._SwayFrame,
        Resources._IfTrueBucklingInvolvesSidewaysSwayOfTheStructure,
        GH_ParamAccess.item,
        new GH_Boolean(iniConfig["EN1993_swayFrame"].Like(DefaultFrameSway)));

      eu.Inputs[4].Parameter.Optional = true;
      // The details default is the constant alone and does not depend on the ini config.
      eu.RegisterInputParam(
        new Grasshopper.Kernel.Parameters.Param_Boolean(),
        Resources._WithDetails_questionmark_, Resources._Details_questionmark_,
        Resources._IfTrueDetailsRegardingIntermediateResultsAreOutputAtDetails,
        GH_ParamAccess.item,
        new GH_Boolean(DefaultWithDetails));

      // These are six inputs in total. SolveInstance reads them at indices 3 to 8, because the
      // model, element selection and load case name occupy indices 0 to 2.
      eu.Inputs[5].Parameter.Optional = true;

      // register output parameters

      UnitConversion conversionFactor = UnitsConversionFactory.Conv().kN_cm2();
      // Output order here matches SetDataTree indices 1 to 12 in SolveInstance; index 0 there
      // carries the model.
      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        Resources._Utilization, Resources._Util,
        Resources._UtilizationOfTheSelectedElementsInTheGivenLoadCaseCombinationTheIndexOfTheBranchIsTheElementIndexDat);

      // Stress port names and descriptions insert the unit text of the kN_cm2 conversion, so the
      // labels show the unit of the stress values.
      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        String.Format(Resources._Sig_minus_Max0, conversionFactor.unitB), Resources._Sig_minus_Max,
        String.Format(Resources._MaximumAxialNormalStress0CalculatedFromSigN_or_A_plus__minus_My_or_Wy_plus__minus_Mz_or_Wz, conversionFactor.unitB));

      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        String.Format(Resources._Sig_minus_Min0, conversionFactor.unitB), Resources._Sig_minus_Min,
        String.Format(Resources._MinimumAxialNormalStress0CalculatedFromSigN_or_A_plus__minus_My_or_Wy_plus__minus_Mz_or_Wz, conversionFactor.unitB));

      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        String.Format(Resources._Tau_minus_Max0, conversionFactor.unitB), Resources._Tau_minus_Max,
        String.Format(Resources._MaximumAbsoluteShearStress0IncludingTorsionAndShearInLocalY_minus_OrZ_minus_Direction, conversionFactor.unitB));

      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        Resources._Util_minus_N, Resources._Util_minus_N,
        Resources._ContributionOfAxialForceToTheTotalUtilization);

      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        Resources._Util_minus_Vy, Resources._Util_minus_Vy,
        Resources._RatioBetweenGoverningAndUltimateShearForceInY_minus_Direction);

      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        Resources._Util_minus_Vz, Resources._Util_minus_Vz,
        Resources._RatioBetweenGoverningAndUltimateShearForceInZ_minus_Direction);

      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        Resources._Util_minus_Mt, Resources._Util_minus_Mt,
        Resources._RatioBetweenGoverningAndUltimateTorsionalMoment);

      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        Resources._Util_minus_My, Resources._Util_minus_My,
        Resources._ContributionOfBendingMomentAboutToLocalY_minus_AxisToTheTotalUtilization);

      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_Number(),
        Resources._Util_minus_Mz, Resources._Util_minus_Mz,
        Resources._ContributionOfBendingMomentAboutToLocalZ_minus_AxisToTheTotalUtilization);

      // Integer output: its tree is built from resultsMaxUtil_LCind rather than from the result
      // items.
      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_Integer(),
        Resources._LoadCaseIndex, Resources._LCInd,
        Resources._IndexOfTheGoverningLoadCaseForMaximumAnd_or_OrMinimumUtilization);

      eu.RegisterOutputParam(
        new Grasshopper.Kernel.Parameters.Param_String(),
        Resources._Details, Resources._Details,
          Resources._IntermediateValuesOfTheDesignCalculations);
    }

    /// <summary>
    /// Updates value lists to as given by model.
    /// </summary>
    public override void BeforeSolveInstance(GH_Component component)
    {
      // Define UI inputs used by subcomponent
      ValueListUtils.updateValueLists(
       component,
       2, /* LoadCase index */
       _loadCaseOptions, null,
       GH_ValueListMode.DropDown);
    }

    /// <summary>
    /// Called by the own SolveInstance. Arguments that can be derived from component's inputs are processed by the component's SolveInstance method.
    /// </summary>
    /// <param name="da"></param>
    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      // component warning level
      level = GH_RuntimeMessageLevel.Warning;

      // data access returns an error message as string if it fails, empty string otherwise
      msg = string.Empty;

      // create evaluation parameters
      GH_Model gh_model = null;
      // Without a model nothing is evaluated and no outputs are set; msg stays empty and level
      // stays Warning.
      if (!da.GetData(0, ref gh_model) || gh_model.Value == null)
      {
        return;
      }
      // All later writes go to this clone, and the output at index 0 is built from it.
      Model model = gh_model.Value.Clone();

      // GetDataList's success flag and the raw goo list are both passed to GetElementIds, which
      // returns element names and Guids as a tuple.
      List<IGH_Goo> input_elementIds = new List<IGH_Goo>();
      List<string> input_elementNames;
      List<Guid> input_Ids;
      (input_elementNames, input_Ids) = ComponentUtilities.GetElementIds(da.GetDataList(1, input_elementIds), DefaultID, input_elementIds);

      // mdl.pm.dispLCname
      string input_displayLCname = null;
      da.GetData(2, ref input_displayLCname);
      // The cleaned name is the one used for both SetDisplayLoadCase and solve.
      input_displayLCname = input_displayLCname.RemoveInvisibleChars();
      // The display object is replaced by its own clone before SetDisplayLoadCase and the beam
      // settings below modify it; the same is done for dp.beam.
      model.dp = (ModelDisplay)model.dp.Clone();
      model.dp.SetDisplayLoadCase(model, input_displayLCname);

      // mdl.dp.beam.EN1993_nSamples
      model.dp.beam = (BeamDisplay)model.dp.beam.Clone();
      // Each setting starts at its constant, and GetData overwrites it only when the port yields
      // data. The value is both stored on the cloned beam display and passed to solve.
      int input_EN1993_nSamples = DefaultNSamples;
      da.GetData(3, ref input_EN1993_nSamples);
      model.dp.beam.EN1993_nSamples = input_EN1993_nSamples;

      // mdl.dp.beam.EN1993_elasticDesign
      bool input_EN1993_elasticDesign = DefaultElasticDesign;
      da.GetData(4, ref input_EN1993_elasticDesign);
      model.dp.beam.EN1993_elasticDesign = input_EN1993_elasticDesign;

      // mdl.dp.beam.EN1993_gammaM0
      double input_EN1993_gammaM0 = DefaultGammaM0;
      da.GetData(5, ref input_EN1993_gammaM0);
      model.dp.beam.EN1993_gammaM0 = input_EN1993_gammaM0;

      // mdl.dp.beam.EN1993_gammaM1
      double input_EN1993_gammaM1 = DefaultGammaM1;
      da.GetData(6, ref input_EN1993_gammaM1);
      model.dp.beam.EN1993_gammaM1 = input_EN1993_gammaM1;

      // mdl.dp.beam.EN1993_swayFrame
      bool input_EN1993_swayFrame = DefaultFrameSway;
      da.GetData(7, ref input_EN1993_swayFrame);
      model.dp.beam.EN1993_swayFrame = input_EN1993_swayFrame;

      // withDetails
      bool input_withDetails = DefaultWithDetails;
      // Unlike the other settings, withDetails is passed only to solve and is not stored on the
      // model.
      da.GetData(8, ref input_withDetails);

      // update UI components
      _loadCaseOptions = gh_model.Value.lcActivation.LoadCaseCombinationNames.ToList();

      // make sure the indices point somewhere
      model.fe2model();

      // The outer list has one entry per selected element and the inner list the items solve
      // returns for it; resultsMaxUtil_LCind uses the same nesting for load case indices.
      List<List<UtilizationResults_Item>> resultsUtilizationBeam;
      List<List<int>> resultsMaxUtil_LCind;
      // evaluate
      try
      {
        // msg is assigned by solve, so a non-empty value afterwards carries solve's own warnings.
        Utilization_Beam.solve(
            model,
            input_elementNames, input_Ids, input_displayLCname,
            input_EN1993_nSamples, input_EN1993_elasticDesign, input_EN1993_gammaM0, input_EN1993_gammaM1, input_EN1993_swayFrame, input_withDetails,
            out resultsUtilizationBeam,
            out resultsMaxUtil_LCind,
            out msg,
            out IEnumerable<int> updated_ids);
        if (msg != string.Empty)
        {
          level = GH_RuntimeMessageLevel.Warning;
          // The iteration number is prefixed so messages from several models in one run can be
          // told apart.
          AddRuntimeMessage(level, "Model of iteration #" + da.Iteration + ": " + msg);
        }
      }
      catch (System.Exception exc)
      {
        // An exception becomes an error message and the method returns before any output is set,
        // so this iteration produces no result trees.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Model of iteration #" + da.Iteration + ": " + exc.Message);
        return;
      }

      // prepare results for component's output ports
      List<List<double>> resultsMaxUtil =
        resultsUtilizationBeam.Select(i => new List<double>(i.Select(j => j.util))).ToList();
      // Each projection keeps the nesting. For example, results [[a,b],[c]] give
      // [[a.SigMax,b.SigMax],[c.SigMax]], one inner list per element.
      List<List<double>> resultsSigMax =
        resultsUtilizationBeam.Select(i => new List<double>(i.Select(j => j.SigMax))).ToList();
      List<List<double>> resultsSigMin =
        resultsUtilizationBeam.Select(i => new List<double>(i.Select(j => j.SigMin))).ToList();
      List<List<double>> resultsTauMax =
        resultsUtilizationBeam.Select(i => new List<double>(i.Select(j => j.TauMax))).ToList();
      List<List<double>> resultsMaxUtilN =
        resultsUtilizationBeam.Select(i => new List<double>(i.Select(j => j.util_N))).ToList();
      List<List<double>> resultsMaxUtilVy =
        resultsUtilizationBeam.Select(i => new List<double>(i.Select(j => j.util_Vy))).ToList();
      List<List<double>> resultsMaxUtilVz =
        resultsUtilizationBeam.Select(i => new List<double>(i.Select(j => j.util_Vz))).ToList();
      List<List<double>> resultsMaxUtilMt =
        resultsUtilizationBeam.Select(i => new List<double>(i.Select(j => j.util_Mt))).ToList();
      List<List<double>> resultsMaxUtilMy =
        resultsUtilizationBeam.Select(i => new List<double>(i.Select(j => j.util_My))).ToList();
      List<List<double>> resultsMaxUtilMz =
        resultsUtilizationBeam.Select(i => new List<double>(i.Select(j => j.util_Mz))).ToList();
      List<List<string>> resultsDetails =
        resultsUtilizationBeam.Select(i => new List<string>(i.Select(j => j.details))).ToList();

      // output

      // mdl
      Grasshopper.Kernel.Data.GH_Path path = da.ParameterTargetPath(0);
      // Output 0 returns the modified clone. Every tree below is built with the target path of
      // output 0, which is held in path.
      da.SetData(0, new GH_Model(model));

      // resUtil
      da.SetDataTree(1, ToGH.DataTree(resultsMaxUtil, path));

      // resSigMax
      da.SetDataTree(2, ToGH.DataTree(resultsSigMax, path));

      // resSigMin
      da.SetDataTree(3, ToGH.DataTree(resultsSigMin, path));

      // resTauMax
      da.SetDataTree(4, ToGH.DataTree(resultsTauMax, path));

      // resUtilN
      da.SetDataTree(5, ToGH.DataTree(resultsMaxUtilN, path));

      // resUtilVy
      da.SetDataTree(6, ToGH.DataTree(resultsMaxUtilVy, path));

      // resUtilVz
      da.SetDataTree(7, ToGH.DataTree(resultsMaxUtilVz, path));

      // resUtilMt
      da.SetDataTree(8, ToGH.DataTree(resultsMaxUtilMt, path));

      // resUtilMy
      da.SetDataTree(9, ToGH.DataTree(resultsMaxUtilMy, path));

      // resUtilMz
      da.SetDataTree(10, ToGH.DataTree(resultsMaxUtilMz, path));

      // resIndex
      da.SetDataTree(11, ToGH.DataTree(resultsMaxUtil_LCind, path));

      // details
      da.SetDataTree(12, ToGH.DataTree(resultsDetails, path));
    }
  }
}
