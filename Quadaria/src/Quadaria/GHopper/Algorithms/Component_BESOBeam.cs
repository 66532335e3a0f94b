/*
 * Runs bidirectional evolutionary structural optimization on a beam model as an asynchronous
 * Grasshopper component, switching elements or element groups on and off until a target mass ratio
 * is reached. Seven base inputs and seven weighting inputs are registered, the latter on an
 * evaluation unit and folded into a collapsed settings menu. A BESOBeamWorker takes all values in
 * GetData, checks licence and model fitness and calls BESOBeam.solve in DoWork, then writes
 * results in SetData. The worker's fields carry state between these three calls, so they must run
 * in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Quadaria.Algorithms;
using Quadaria.Models;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Utilities;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

namespace Quadaria.GHopper.Algorithms
{
  public class Component_BESOBeam :
    GH_AsyncSwitcherComponent
  {
    /// <summary>
    /// Resource strings supply the name, nickname and description; the nickname also gets an
    /// English suffix from StringUtil.
    /// </summary>
    public Component_BESOBeam() :
      base(Resources._BESOForBeams_Quadaria3D_,
           Resources._BESOBeam + StringUtil.EnglishNickname("BESOBeam"),
           Resources._BidirectionalEvolutionaryStructuralOptimizationForBeamStructures,
           CategoryName.name(),
           SubCategoryName.algorithms())
    {
      // Turns off the component's preview of geometry on the canvas by default.
      Hidden = true;
    }

    /// <summary>
    /// Saved definitions find this component by this GUID, so the value has to stay the same for
    /// them to keep loading.
    /// </summary>
    public override Guid ComponentGuid => new Guid("{16568B91-83DE-4732-A91C-21311D9DBEB5}");
    public override GH_Exposure Exposure => GH_Exposure.tertiary;
    protected override Bitmap Icon => Resources.BESODesigner;

    // Default values.
    static string default_elemId = string.Empty;
    /// <summary>
    /// These defaults back both the registered parameter defaults and the worker's fallbacks in
    /// GetData, so a change here alters both.
    /// </summary>
    static double default_mass_ratio = 0.5;
    static int default_n_mass_iter = 10;
    static int default_n_conv_iter = 20;
    static double default_tenfac = 1.0;
    static double default_comfac = 1.0;
    static double default_shefac = 0.0;
    static double default_momfac = 0.0;
    static double default_BESOfac = 0.0;
    /// <summary>
    /// The minimum distance and the relative weight limit both start at zero.
    /// </summary>
    static double default_mindist = 0.0;
    static double default_cutrate = 0.0;

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(
        new Param_Model(),
          Resources._Model, 
          Resources._Model,
          Resources._ModelToBeOptimized,
          GH_ParamAccess.item);
      // Element identifiers come in as generic goo rather than text, and GetElementIds later turns
      // them into strings.
      pManager.AddGenericParameter(
        Resources._ElemIdentifiers,
        Resources._ElemIds,
        Resources._ListOfIdentifiersOfSingleElementsThatTakePartInTheBESOProcedureByDefaultTheWholeStructureIsIncluded,
        GH_ParamAccess.list);
      // Each Optional flag indexes Params.Input by registration order, so inserting an input means
      // renumbering these lines and every DA index in the worker.
      Params.Input[1].Optional = true;

      pManager.AddTextParameter(
        Resources._LoadCases,
        Resources._LCases,
        Resources._ListOfNamesOfLoadCasesCombinationsThatAreConsideredForBESOByDefaultAllLoadCasesCombinationsAreUsed,
        GH_ParamAccess.list);
      Params.Input[2].Optional = true;

      // Configure BESO.
      pManager.AddNumberParameter(
        Resources._TargetMassRatio,
        Resources._TargetRatio,
        Resources._TargetRatioOfRemainingMassToInitialMassOfAllElementsThatTakePartInTheBESO,
        GH_ParamAccess.item,
        default_mass_ratio);
      Params.Input[3].Optional = true;

      pManager.AddIntegerParameter(
        Resources._NumberOfChangeIterations,
        Resources._MaxChangeIter,
        Resources._MaximumNumberOfIterationsForConstantlyAddingOrRemovingElementsInTheStructureAfterThatAdditionalItera,
        GH_ParamAccess.item,
        default_n_mass_iter);
      Params.Input[4].Optional = true;

      pManager.AddIntegerParameter(
        Resources._NumberOfConvergenceIterations,
        Resources._MaxConvIter,
        Resources._MaximumNumberOfIterationsForReachingConvergenceDuringWhichElementsCanBeAddedAndRemoved,
        GH_ParamAccess.item,
        default_n_conv_iter);
      Params.Input[5].Optional = true;

      pManager.AddTextParameter(
        Resources._GroupIdentifiers,
        Resources._GroupIds,
        Resources._ListOfIdentifiersOfGroupsOfElementsThatTakePartInTheBESOProcedureAndShallBeSwitchedOnAndOffCollectiv,
        GH_ParamAccess.list,
        default_elemId);
      // Group identifiers are read at index 6 in GetData.
      Params.Input[6].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      // The converter supplies the display unit name for the displacement output's label, matching
      // the unit conversion applied to the value in SetData.
      var conv_fac = UnitsConversionFactory.Conv();

      // SetData fills outputs by position, so this registration order (displacement, model,
      // history, activity, weights) must match indices 0 to 4 there.
      pManager.Register_DoubleParam(
        string.Format(Resources._MaximumDisplacement0, conv_fac.cm().unitB),
        Resources._MaxDisp,
        string.Format(Resources._MaximumDisplacement0OfTheModelAfterBESO, conv_fac.cm().unitB));

      pManager.RegisterParam(
        new Param_Model(),
        Resources._OptimizedModel,
        Resources._Model,
        Resources._ModelAfterBESO);

      pManager.Register_BooleanParam(
        Resources._HistoryOfTheBESO,
        Resources._Hist,
        Resources._TreeOfBooleanValuesForEachIterationAListOfBooleansSignalsForEachElementOfTheModelWhetherItWasOnOrOff);

      pManager.Register_BooleanParam(
        Resources._ElementIsActive,
        Resources._Active,
        Resources._ListOfBooleanValuesCorrespondingToEachElementInTheOptimizedModelTrueIfTheElementIsActive);

      pManager.Register_DoubleParam(
        Resources._DistributionOfWeights,
        Resources._Weights,
        Resources._BESO_minus_WeightOfEachActiveGroupInDescendingOrder);
    }

    /// <summary>
    /// Adds the weighting and tuning inputs on a single evaluation unit and ties that unit's name
    /// to the worker that does the computation.
    /// </summary>
    protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
    {
      // Default unit.
      var unit_BESO = new EvaluationUnit(
        "BESO for Beams (Quadaria3D)", Resources._BESOBeam, Resources._BidirectionalEvolutionaryStructuralOptimizationForBeamStructures, Resources.BESODesigner);
      mngr.RegisterUnit(unit_BESO);

      // Registers the worker under the unit's name in BaseWorkers.
      BaseWorkers[unit_BESO.Name] = new BESOBeamWorker(this);

      // Inputs
      unit_BESO.RegisterInputParam(
        new Param_Number(), 
        Resources._WeightingFactorForTension,
        Resources._WTension,
        Resources._WeightingFactorForBeamsUnderTension,
        GH_ParamAccess.item,
        new GH_Number(default_tenfac));
      // Unit inputs follow the seven base inputs, so the worker reads these seven at DA indices 7
      // to 13 in this order.
      unit_BESO.Inputs[0].Parameter.Optional = true;


      unit_BESO.RegisterInputParam(
        new Param_Number(),
        Resources._WeightingFactorForCompression,
        Resources._WCompr,
        Resources._WeightingFactorForBeamsUnderCompression,
        GH_ParamAccess.item,
        new GH_Number(default_comfac));
      unit_BESO.Inputs[1].Parameter.Optional = true;

      unit_BESO.RegisterInputParam(
        new Param_Number(),
        Resources._WeightingFactorForShear,
        Resources._WShear,
        Resources._WeightingFactorForBeamsUnderShear,
        GH_ParamAccess.item,
        new GH_Number(default_shefac));
      unit_BESO.Inputs[2].Parameter.Optional = true;

      unit_BESO.RegisterInputParam(
        new Param_Number(),
        Resources._WeightingFactorForMoments,
        Resources._WMoment,
        Resources._WeightingFactorForBeamsUnderMoments,
        GH_ParamAccess.item,
        new GH_Number(default_momfac));
      unit_BESO.Inputs[3].Parameter.Optional = true;

      unit_BESO.RegisterInputParam(
        new Param_Number(),
        Resources._BESOFactor,
        Resources._BESOFac,
        Resources._Add_or_RemoveN_1_plus_BESOFac_OfTheNCurrentlyActiveElementsInOneHalf_minus_StepRemove_or_AddNBESOFac,
        GH_ParamAccess.item,
        new GH_Number(default_BESOfac));
      unit_BESO.Inputs[4].Parameter.Optional = true;

      unit_BESO.RegisterInputParam(
        new Param_Number(),
        Resources._MinimumDistanceBetweenChangingElements,
        Resources._MinDist,
        Resources._MinimumDistanceBetweenElementsChangedInOneStep,
        GH_ParamAccess.item,
        new GH_Number(default_mindist));
      unit_BESO.Inputs[5].Parameter.Optional = true;

      unit_BESO.RegisterInputParam(
        new Param_Number(),
        Resources._RelativeWeightLimit,
        Resources._WLimit,
        Resources._LimitRatioBetweenTheWeightOfAnyActiveElementToTheMeanWeightOfAllActiveElementsElementsBelowThatLimit, 
        GH_ParamAccess.item,
        new GH_Number(default_cutrate));
      unit_BESO.Inputs[6].Parameter.Optional = true;

      // Optional parameters wrapped and hidden into 'settings' menu.

      var settingsMenu = new GH_ExtendableMenu(0, "menu_settings") { Name = "Settings" };
      // Collapsing the menu keeps the seven plugs registered below out of view until the user
      // expands it; their defaults still apply.
      settingsMenu.Collapse();
      unit_BESO.AddMenu(settingsMenu);
      settingsMenu.RegisterInputPlug(unit_BESO.Inputs[0]);
      settingsMenu.RegisterInputPlug(unit_BESO.Inputs[1]);
      settingsMenu.RegisterInputPlug(unit_BESO.Inputs[2]);
      settingsMenu.RegisterInputPlug(unit_BESO.Inputs[3]);
      settingsMenu.RegisterInputPlug(unit_BESO.Inputs[4]);
      settingsMenu.RegisterInputPlug(unit_BESO.Inputs[5]);
      settingsMenu.RegisterInputPlug(unit_BESO.Inputs[6]);
    }

    /// <summary>
    /// Holds the inputs for one solve and its results, carried from GetData through DoWork to
    /// SetData.
    /// </summary>
    class BESOBeamWorker : WorkerInstance
    {
      public BESOBeamWorker(GH_Component parent) : base(parent) { }
      /// <summary>
      /// The copy gets only the parent, not any field values, so each duplicate starts without
      /// inputs or results.
      /// </summary>
      public override WorkerInstance Duplicate() => new BESOBeamWorker(Parent);

      public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
      {
        GH_Model gh_model = null;
        // Without a model the method returns before any field is set.
        if (!DA.GetData(0, ref gh_model))
          return;
        model = gh_model.Value;

        elem_ids = new List<string>();
        var elementNameList = new List<IGH_Goo>();
        DA.GetDataList(1, elementNameList);
        string warning;
        // A non-empty warning from the conversion stops input gathering with an error, leaving the
        // later fields at their previous values.
        ComponentUtilities.GetElementIds(elementNameList, out elem_ids, out warning);
        if (warning != string.Empty)
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, warning);
          return;
        }
        // An empty list is replaced by a single default identifier, so solve always gets at least
        // one entry.
        if (elem_ids.Count == 0)
          elem_ids.Add(default_elemId);

        elem_grp_ids = new List<string>();
        var elemGrpNamesList = new List<IGH_Goo>();
        DA.GetDataList(6, elemGrpNamesList);
        ComponentUtilities.GetElementIds(elemGrpNamesList, out elem_grp_ids, out warning);
        if (warning != string.Empty)
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, warning);
          return;
        }
        
        var loadCaseNameList = new List<GH_String>();
        DA.GetDataList(2, loadCaseNameList);
        // Load case names are turned into plain strings; an empty list is passed on as read.
        loadCaseIDs = FromGH.Values(loadCaseNameList);
        
        // Each field gets its default first, so it holds that value even when the read yields
        // nothing.
        mass_ratio = default_mass_ratio;
        DA.GetData(3, ref mass_ratio);
        n_mass_iter = default_n_mass_iter;
        DA.GetData(4, ref n_mass_iter);
        n_conv_iter = default_n_conv_iter;
        DA.GetData(5, ref n_conv_iter);

        // Indices 7 to 13 are the evaluation unit's inputs in registration order: tension,
        // compression, shear, moment, BESO factor, minimum distance, weight limit.
        tenfac = default_tenfac;
        DA.GetData(7, ref tenfac);
        comfac = default_comfac;
        DA.GetData(8, ref comfac);
        shefac = default_shefac;
        DA.GetData(9, ref shefac);
        momfac = default_momfac;
        DA.GetData(10, ref momfac);
        BESOfac = default_BESOfac;
        DA.GetData(11, ref BESOfac);
        mindist = default_mindist;
        DA.GetData(12, ref mindist);
        cutrate = default_cutrate;
        DA.GetData(13, ref cutrate);
      }

      public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
      {
        // Progress is keyed by the worker's Id, first reported as zero here and later through the
        // callback handed to solve.
        ReportProgress(Id, 0.0);

        string license_msg;
        // Licence and model-fitness checks each clear the model and call Done before returning, so
        // the parent is told the worker has finished even on failure.
        if (!Quadaria.Licenses.License.license_is_valid(model, out license_msg))
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, license_msg);
          model = null;
          Done(this);
          return;
        }

        // The model must be able to run a displacement calculation before optimization starts;
        // otherwise its own message is shown.
        if (!model.fitForDisplacementCalculation())
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
            model.fitForDisplacementsCalculationMsg());
          model = null;
          Done(this);
          return;
        }

        try 
        {
          // The solver receives the total iteration cap, so the change phase runs up to
          // n_mass_iter steps and convergence gets the remaining n_conv_iter; with defaults 10 and
          // 20 the cap is 30. The 0.00001 is a fixed tolerance passed with them, and the model is
          // both input and out output, so it is replaced by the optimized one.
          BESOBeam.solve(model, 
            elem_ids,
            elem_grp_ids,
            loadCaseIDs,
            mass_ratio,
            n_mass_iter,
            n_mass_iter + n_conv_iter,
            tenfac,
            comfac,
            shefac,
            momfac,
            BESOfac,
            mindist,
            cutrate,
            0.00001,
            (double progress) => ReportProgress(Id, progress),
            CancellationToken,
            out history,
            out model_activation_state,
            out weights,
            out max_disp,
            out model);
        }
        catch (Exception err) 
        {
          // Errors thrown by solve become a runtime error message, and Done is still called below.
          AddRuntimeMessage(
            GH_RuntimeMessageLevel.Error,
            err.Message);
        }

        Done(this);
      }

      public override void SetData(IGH_DataAccess DA)
      {
        // No output is written when the worker carries an error or the run was cancelled, so
        // partial results are never shown.
        if (Error || CancellationToken.IsCancellationRequested)
          return;

        var history_as_tree = new DataTree<bool>();
        // Each iteration gets its own branch under the output's target path; for target {0} and
        // two iterations the branches are {0;0} and {0;1}, each listing one bool per element.
        var path = DA.ParameterTargetPath(0);
        for (int i = 0; i < history.Count; ++i) 
        {
          var p = path.AppendElement(i);
          foreach (var sig in history[i])
          {
            history_as_tree.Add(sig, p);
          }
        }

        var cvf = UnitsConversionFactory.Conv();

        // The solver's displacement goes through the cm converter into the unit named in output
        // 0's label.
        DA.SetData(0, cvf.cm().toUnit(max_disp));
        // The model is wrapped again as a goo so the optimized result leaves on output 1.
        DA.SetData(1, new GH_Model(model));
        DA.SetDataTree(2, history_as_tree);
        DA.SetDataList(3, model_activation_state);
        DA.SetDataList(4, weights);
      }

      /// <summary>
      /// Set in GetData and replaced by the optimized model from solve; DoWork clears it when a
      /// check fails.
      /// </summary>
      Model model;
      List<string> elem_ids;
      List<string> loadCaseIDs;

      double mass_ratio;
      int n_mass_iter;
      int n_conv_iter;

      /// <summary>
      /// Group identifiers are converted the same way as element identifiers but get no default
      /// when empty.
      /// </summary>
      List<string> elem_grp_ids;

      double tenfac;
      double comfac;
      double shefac;
      double momfac;

      double BESOfac;
      double mindist;
      double cutrate;

      /// <summary>
      /// Filled only by solve's out parameters: one list of on/off flags per iteration, the final
      /// activation state, the weights and the maximum displacement.
      /// </summary>
      List<List<bool>> history;
      List<bool> model_activation_state;
      List<double> weights;
      double max_disp;
    }
  }
}
