/*
 * Runs the reinforcement optimization for shells as an asynchronous, toolbar-hidden Grasshopper
 * component. A single evaluation unit is bound to one OptiReinfWorker. The worker's GetData
 * collects element ids, group ids, the target utilization, the two material safety factors and the
 * model. DoWork then checks the license and the model's fitness before calling OptiReinf.solve.
 * SetData publishes the result only if a model survived those steps, so clearing the model field
 * is the signal for "nothing to output". The static defaults serve both as input defaults at
 * registration and as starting values of the worker fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using Quadaria.Algorithms;
using Quadaria.CrossSections;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Licenses;
using Quadaria.Geometry;
using Quadaria.Results;
using System.Drawing;
using Rhino;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
	[ComponentVersion(introduced: "0.9.6")]
	public class Component_OptiReinf : GH_AsyncSwitcherComponent
	{
    public Component_OptiReinf()
      : base(Quadaria.Properties.Resources._OptimizeReinforcement_Quadaria3D_,
            Properties.Resources._OptiReinf + StringUtil.EnglishNickname("OptiReinf"),
            Properties.Resources._SelectsOptimumReinforcementForShellsAccordingToTheApproachProposedByMarti_SeeMartiPDimensioningAndDe,
            CategoryName.name(),
            SubCategoryName.algorithms())
    {
      Hidden = true;
    }

    /// <summary>
    /// An empty id stands in when no element ids are given, and is passed on to the solver as the
    /// only entry.
    /// </summary>
    private static string default_elemId = string.Empty;
    private static double default_target_util = 1.0;
    private static double default_gammaMc = 1.5;
    private static double default_gammaMs = 1.15;

    /// <summary>
    /// Holds one run's inputs and results between the GetData, DoWork and SetData calls, in that
    /// order. The model field doubles as a success flag.
    /// </summary>
    private class OptiReinfWorker : WorkerInstance
    {
      Model model;
      string message;

      List<string> elem_ids = new List<string>();
      List<string> elem_grp_ids = new List<string>();
      double target_util = default_target_util;
      double gammaMc = default_gammaMc;
      double gammaMs = default_gammaMs;

      IReadOnlyList<double> max_displacements;
      IReadOnlyList<double> compliances;
      double reinf_mass;

      public OptiReinfWorker() : base(null)
      {
      }

	    /// <summary>
	    /// Returns a fresh worker with default fields. Nothing is copied from this instance, so
	    /// each run starts from the static defaults until GetData fills it.
	    /// </summary>
	    public override WorkerInstance Duplicate()
      => new OptiReinfWorker();
      

      public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
      {
        // elemIds
        List<IGH_Goo> ElemIds = new List<IGH_Goo>();
        // Input 1 holds generic goo, which ComponentUtilities.GetElementIds turns into strings. A
        // non-empty message marks a conversion failure.
        DA.GetDataList(1, ElemIds);
        ComponentUtilities.GetElementIds(ElemIds, out this.elem_ids, out this.message);
        if (this.message != string.Empty)
        {
          this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, this.message);
          // Returning here skips the model read at the end of GetData. The model therefore stays
          // null, and DoWork stops with "There is no model to analyze."
          return;
        }
        else if (this.elem_ids.Count == 0)
        {
          // If no ids are supplied, the list becomes one entry holding the empty default id.
          this.elem_ids.Add(default_elemId);
        }

        // elem_grp_ids
        List<IGH_Goo> ElemGrpIds = new List<IGH_Goo>();
        // The group ids input is registered as text but read through the same goo conversion as
        // element ids.
        DA.GetDataList(2, ElemGrpIds);
        ComponentUtilities.GetElementIds(ElemGrpIds, out this.elem_grp_ids, out this.message);
        if (this.message != string.Empty)
        {
          this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, this.message);
          return;
        }

        // target_util
        DA.GetData(3, ref this.target_util);

        // Slots 4 and 5 follow the four inputs added in RegisterInputParams. They match the two
        // number inputs the evaluation unit registers with defaults 1.5 and 1.15.
        DA.GetData(4, ref this.gammaMc);
        DA.GetData(5, ref this.gammaMs);

        // model
        GH_Model mod = null;
        // The model is read last, so it is set only when both id lists converted without error.
        if (!DA.GetData(0, ref mod)) return;
        this.model = mod.Value;
      }

      public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
      {
        ReportProgress(Id, 0);
        // A null model here means GetData failed or received no model. Done must still be called
        // so the asynchronous run finishes.
        if (this.model == null)
        {
          this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
          Done(this);
          return;
        }

        string license_message;
        bool check = License.license_is_valid(this.model, out license_message);
        if (!check)
        {
          this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, license_message);
          // Clearing the model makes SetData write nothing for this run.
          this.model = null;
          Done(this);
          return;
        }
        if (!this.model.fitForDisplacementCalculation())
        {
          this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, this.model.fitForDisplacementsCalculationMsg());
          this.model = null;
          Done(this);
          return;
        }
        try
        {
          // The last out argument replaces the model field with the optimized model. The message,
          // mass, displacements and compliances are filled by the same call.
          OptiReinf.solve(this.model, this.target_util, this.elem_ids, this.elem_grp_ids,
                          this.gammaMc, this.gammaMs,
                          out max_displacements, out compliances,
                          out this.message,
                          out this.reinf_mass,
                          out this.model);
          if (this.message != string.Empty)
          {
            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, this.message);
          }

        }
        catch (Exception e)
        {
          // On an exception the model field is not cleared here. Done is still called so the run
          // completes.
          this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
        }
        Done(this);
      }

      public override void SetData(IGH_DataAccess DA)
      {
        // A cancelled run or a cleared model leaves all five outputs unset.
        if (this.model == null || CancellationToken.IsCancellationRequested) return;
        UnitsConversionFactory conv = UnitsConversionFactory.Conv();
        DA.SetData(0, new GH_Model(this.model));
        // Output 1 receives the raw solver message, which may be empty when there were no
        // warnings.
        DA.SetData(1, this.message);

        // The mass and the per-load-case lists go through the kg, cm and Work converters. These
        // are the same converters that build the output labels, so values and labels agree.
        DA.SetData(2, conv.kg().toUnit(reinf_mass));
        DA.SetDataList(3, conv.cm().toUnit(max_displacements));
        DA.SetDataList(4, conv.Work().toUnit(compliances));
      }

    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{1FBB56F5-0D33-471A-86EA-D9597070BCD2}"); }
    }

    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.OptimizeReinforcement; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      UnitsConversionFactory conv = UnitsConversionFactory.Conv();

      pManager.AddParameter(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model, Properties.Resources._ModelForWhichToOptimizeTheReinforcement, GH_ParamAccess.item);
      pManager.AddGenericParameter(Properties.Resources._ElemIdentifiers, Properties.Resources._ElemIds, Properties.Resources._ListOfIdentifiersOfSingleElementsThatTakePartInCrossSectionDesignByDefaultTheWholeStructureIsInclude, GH_ParamAccess.list);
      // Input 1 may stay empty, in which case GetData falls back to the default element id.
      Params.Input[1].Optional = true;
      pManager.AddTextParameter(Properties.Resources._GroupIdentifiers, Properties.Resources._GroupIds, Properties.Resources._ListOfIdentifiersOfGroupsOfElementsThatTakePartInCrossSectionDesignAndShallHaveUniformCrossSectionYo, GH_ParamAccess.list);
      Params.Input[2].Optional = true;
      // The default of 1.0 here is the same static value the worker field starts from.
      pManager.AddNumberParameter(Properties.Resources._MaximumUtilization, Properties.Resources._MaxUtil, Properties.Resources._TargetValueOfTheElementUtilization10MeansFullUtilization, GH_ParamAccess.item, default_target_util);
      Params.Input[3].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      UnitsConversionFactory conv = UnitsConversionFactory.Conv();

      pManager.RegisterParam(new Param_Model(), Properties.Resources._OptimizedModel, Properties.Resources._Model, Properties.Resources._ModelWithOptimizedReinforcement);
      pManager.Register_StringParam(Properties.Resources._Info, Properties.Resources._Info, Properties.Resources._InformationRegardingTheReinforcementDesignProcess);
      pManager.Register_DoubleParam(string.Format(Properties.Resources._Mass0, conv.kg().unitB), Properties.Resources._Mass, string.Format(Properties.Resources._MassOfReinforcementIn0, conv.kg().unitB));
      pManager.Register_DoubleParam(string.Format(Properties.Resources._MaximumDisplacement0, conv.cm().unitB), Properties.Resources._MaxDisp, string.Format(Properties.Resources._MaximumDisplacement0OfEachLoad_minus_CaseOfTheModelAtEnd_minus_PointsAndMid_minus_PointsOfElements, conv.cm().unitB));
      pManager.Register_DoubleParam(string.Format(Properties.Resources._ElasticEnergyChange0, conv.Work().unitB), Properties.Resources._DEnergy, string.Format(Properties.Resources._ChangeOfTheInternalElasticEnergy0OfEachLoad_minus_CasesOfTheModelComputedAsTheScalarProductOfExterna, conv.Work().unitB));
    }

    protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
    {
      // Only this one unit is registered, so every run of this component uses an OptiReinfWorker.
      var opti_unit = new EvaluationUnit(
        "Optimize Cross Section",
        Properties.Resources._OptiCroSec,
        Properties.Resources._SelectsOptimumCrossSectionsForBeamsAndShellsInTheModelUsingEC3,
	      Properties.Resources.OptimizeReinforcement);
      mngr.RegisterUnit(opti_unit);
      // register worker instance ---------------------------------------------
      BaseWorkers[opti_unit.Name] = new OptiReinfWorker();

      opti_unit.RegisterInputParam(
	      new Param_Number(),
	      Properties.Resources._GammaMc,
	      Properties.Resources._GammaMc,
	      Properties.Resources._MaterialSafetyFactorForTheCompressiveConcreteStrength,
        GH_ParamAccess.item,
        new GH_Number(default_gammaMc));
      // Both safety-factor inputs are optional. When they are empty, the worker keeps the defaults
      // 1.5 and 1.15.
      opti_unit.Inputs[0].Parameter.Optional = true;

      opti_unit.RegisterInputParam(
	      new Param_Number(),
	      Properties.Resources._GammaMs,
	      Properties.Resources._GammaMs,
	      Properties.Resources._MaterialSafetyFactorForTheReinforcementSteel,
        GH_ParamAccess.item, 
        new GH_Number(default_gammaMs));
      opti_unit.Inputs[1].Parameter.Optional = true;


      GH_ExtendableMenu menu_settings 
		      = new GH_ExtendableMenu(0, "menu_settings") 
                      { Name = "Settings" };
      // The settings menu starts collapsed. Its two plugs expose the safety-factor inputs
      // registered just above.
      menu_settings.Collapse();
      opti_unit.AddMenu(menu_settings);
      menu_settings.RegisterInputPlug(opti_unit.Inputs[0]);
      menu_settings.RegisterInputPlug(opti_unit.Inputs[1]);
    }
  }
}
