/*
 * Grasshopper component that runs the TenComEliminator solver on a background worker. The worker's
 * GetData reads the model, iteration limit, beam ids, load case name and compression flag into its
 * fields. DoWork checks that a model is present, licensed and fit for displacement calculation,
 * then calls the solver, which replaces the model and fills the outputs. SetData writes the
 * maximum displacement, the resulting model and the per-element active flags, unless an error was
 * flagged or the run was cancelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Algorithms;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Licenses;
using Rhino.Geometry;

namespace Quadaria.GHopper.Algorithms
{
  public class Component_TenComElim : GH_AsyncExtendableComponent
  {
    const int default_max_iter = 20;
    const bool default_compr_survives = true;
    /// <summary>
    /// Used as the only id when no beam ids are supplied, so the solver never receives an empty id
    /// list.
    /// </summary>
    private static readonly string default_beamId = string.Empty;

    public Component_TenComElim() : base(
      Properties.Resources._Tension_or_CompressionEliminator_Quadaria3D_,
      Properties.Resources._TenComElim + Quadaria.Utilities.StringUtil.EnglishNickname("TenComElim"),
      Properties.Resources._RemovesElementsUnderAxialTensionOrCompressionByDefaultCompressionMembersWillBeRemoved,
      CategoryName.name(),
      SubCategoryName.algorithms()) {
      // Hidden turns off this component's viewport preview.
      Hidden = true;
      // The worker keeps this component as its parent, so its runtime messages and progress
      // reports go to this component.
      BaseWorker = new TenComElimWorker(this);
    }
        
    public override Guid ComponentGuid
    { get { return new Guid("{72A5334B-C9FC-4C01-89D6-B6724828BB98}"); } }

    public override GH_Exposure Exposure
    { get { return GH_Exposure.tertiary; } }

    protected override Bitmap Icon
    { get { return Properties.Resources.RemoveByNormalForce; } }

    protected override void RegisterInputParams(GH_InputParamManager pManager) {
      pManager.AddParameter(
        new Param_Model(),
        Properties.Resources._Model,
        Properties.Resources._Model,
        Properties.Resources._ModelForWhichToEliminateTension_or_CompressionMembers,
        GH_ParamAccess.item);

      pManager.AddIntegerParameter(
        Properties.Resources._MaximumIterations,
        Properties.Resources._MaxIter,
        Properties.Resources._MaximumNumberOfIterationsForTheTensionCompressionElimination,
        GH_ParamAccess.item,
        default_max_iter);

      pManager.AddGenericParameter(
        Properties.Resources._BeamIdentifiers,
        Properties.Resources._BeamIds,
        Properties.Resources._ListOfIdentifiers_or_IndexesOfBeamsThatTakePartInTheEliminationProcessByDefaultTheWholeStructureIsIn,
        GH_ParamAccess.list);

      pManager.AddTextParameter(
        Properties.Resources._LoadCaseCombination,
        Properties.Resources._LCase,
        Properties.Resources._SelectLoadCaseCombinationToBeUsedForDeterminingTheAxialForcesInMembersTheMinimumAndMaximumAxialForce,
        GH_ParamAccess.item);

      pManager.AddBooleanParameter(
        Properties.Resources._CompressionElementsOnly,
        Properties.Resources._Compr,
        Properties.Resources.TrueDefaultIfOnlyCompressionMembersShallSurvive,
        GH_ParamAccess.item,
        true);

      // Only the model input is required. Max iterations and the compression flag fall back to
      // their registered defaults. The load case has no default, so inLCId keeps its field value
      // when it is left unconnected.
      Params.Input[1].Optional = true;
      Params.Input[2].Optional = true;
      Params.Input[3].Optional = true;
      Params.Input[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
      var uF = Quadaria.Utilities.UnitsConversionFactory.Conv();
      
      pManager.Register_DoubleParam(
        Properties.Resources._MaximumDisplacement,
        Properties.Resources._MaxDisp,
        string.Format(Properties.Resources._MaximumDisplacement0OfTheModelAfterEliminationProcess, uF.cm().unitB));

      pManager.RegisterParam(
        new Param_Model(),
        Properties.Resources._OptimizedModel,
        Properties.Resources._Model,
        Properties.Resources._ModelAfterEliminationProcess);
      
      pManager.Register_BooleanParam(
        Properties.Resources._ElementIsActive,
        Properties.Resources._Active,
        Properties.Resources._ListOfBooleanValuesCorrespondingToEachElementInTheModelTrueIfTheElementIsActive);
    }

    class TenComElimWorker : WorkerInstance
    {
      #region input vars
      private Quadaria.Models.Model model;
      private int inMaxIter = default_max_iter;
      private List<string> elem_ids;
      private string inLCId;
      private bool comprSurvives = default_compr_survives;
      #endregion

      #region output vars
      private List<bool> is_active;
      private double max_disp;
      #endregion

      public TenComElimWorker(GH_Component parent) : base(parent) { }

      /// <summary>
      /// The copy gets only the parent, so every input and output field starts again from its
      /// initializer.
      /// </summary>
      public override WorkerInstance Duplicate() {
        return new TenComElimWorker(Parent);
      }

      public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params) {
        var inUF = Quadaria.Utilities.UnitsConversionFactory.Conv();
        
        GH_Model ghmodel = null;
        // Without a model, the remaining inputs are not read, and DoWork reports the missing
        // model.
        if (DA.GetData(0, ref ghmodel)) model = ghmodel.Value;
        else { return; }

        DA.GetData(1, ref inMaxIter);

        List<IGH_Goo> ghids = new List<IGH_Goo>();
        DA.GetDataList(2, ghids);
        // Converts the generic goo items to string ids. A non-empty message means the conversion
        // failed, so it is raised as an error and the load case and flag inputs are skipped.
        ComponentUtilities.GetElementIds(ghids, out elem_ids, out var idMsg);
        if (idMsg != string.Empty)
        { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, idMsg); return; }
        if (elem_ids.Count == 0)
        { elem_ids.Add(default_beamId); }

        DA.GetData(3, ref inLCId);
        
        DA.GetData(4, ref comprSurvives);
      }

      public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done) {
        ReportProgress(Id, 0);

        if (model == null)
        { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no model to analyze."); Done(this); return; }

        // When the license or fitness check fails, model is cleared and Done is still called, so
        // the worker finishes after reporting the error.
        if (!License.license_is_valid(model, out String bad_hashcode))
        { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, bad_hashcode); model = null; Done(this); return; }

        if (!model.fitForDisplacementCalculation())
        { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, model.fitForDisplacementsCalculationMsg()); model = null; Done(this); return; }

        // The solver writes max_disp, is_active and a new model through its out parameters. The
        // lambda tags each progress value with this worker's Id, and the cancellation token lets
        // the run stop early.
        try {
          TenComEliminator.solve(
            model,
            inMaxIter,
            elem_ids,
            inLCId,
            comprSurvives,
            (progress) => ReportProgress(Id,progress),
            CancellationToken,
            out max_disp,
            out is_active,
            out model);
        } catch (Exception e)
        { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message); }

        // Done is called on every path, including each early return above.
        Done(this);
      }

      public override void SetData(IGH_DataAccess DA) {
        // No outputs are set when an error was raised or the run was cancelled.
        if (Error || CancellationToken.IsCancellationRequested) { return; }
        
        var uF = Quadaria.Utilities.UnitsConversionFactory.Conv();
        
        // The cm converter turns max_disp into the current display unit, which matches the unit
        // named in the output's description.
        DA.SetData(0, uF.cm().toUnit(max_disp));
        DA.SetData(1, new GH_Model(model));
        DA.SetDataList(2, is_active);
      }
    }
  }

  class NamespaceDoc { }
}
