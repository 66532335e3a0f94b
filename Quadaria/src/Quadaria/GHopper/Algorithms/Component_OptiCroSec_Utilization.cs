/*
 * Runs a cross-section optimization by utilization on a structural model as a Grasshopper
 * component with an asynchronous worker. The component registers five main inputs and six outputs,
 * and RegisterEvaluationUnits adds one evaluation unit with two extra settings inputs and stores
 * an OptiCroSecWorker_NextGen under that unit's name. The worker then runs in three stages:
 * GetData clones the model and reads inputs 0 to 6 in registration order, DoWork checks the
 * license and the model before calling CroSecOpti_Utilisation.solve, and SetData writes the
 * results. Fields filled by one stage are read by the next, so the three must run in that order.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Algorithms;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.GHopper.CodeChecker;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Licenses;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Quadaria.Models;

namespace Quadaria.GHopper.Algorithms
{
  public class Component_OptiCroSec_Utilization : GH_AsyncSwitcherComponent
  {
    public Component_OptiCroSec_Utilization()
    : base(" Optimize Utilization (Quadaria3D)",
      "OptiUtil",
      "Selects the optimum cross-sections for beams and shells "
        + "in the model based on their utilization.",
      CategoryName.name(),
      SubCategoryName.algorithms())
    {
      Hidden = true;
    }

    public override Guid ComponentGuid
    {
      // This GUID identifies the component in saved Grasshopper definitions, so changing it stops
      // existing files from finding the component.
      get { return new Guid("F0DA6656-CF8E-4804-A228-D42C8463A626"); }
    }

    public override GH_Exposure Exposure
    {
      // GH_Exposure.hidden keeps the component off the toolbar panels, but instances already in a
      // definition still load through ComponentGuid.
      get { return GH_Exposure.hidden; }
    }

    protected override Bitmap Icon
    {
      get
      {
        return Properties.Resources.OptimizeCrossSectionUtilisation;
      }
    }

    protected override void
    RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      UnitsConversionFactory uf = UnitsConversionFactory.Conv();

      pManager.AddParameter
      ( new Models.Param_Model()
      , Properties.Resources._Model
      , Properties.Resources._Model
      , Properties.Resources
        ._ModelForWhichToOptimizeTheCrossSections
      , GH_ParamAccess.item
      );

      // The checker list is optional; when it is empty, GetData uses the model's own checkers, and
      // if those are also empty it adds default 1D and 2D checkers.
      int index = pManager.AddParameter
      ( new CodeChecker.Param_CheckerBuilder()
      , "Checker"
      , "Checker"
      , "Cross-section checking procedures for structural elements."
      , GH_ParamAccess.list
      );
      Params.Input[index].Optional = true;

      index = pManager.AddTextParameter
      ( Properties.Resources._GroupIdentifiers
      , Properties.Resources._GroupIds
      , Properties.Resources
        ._ListOfIdentifiersOfGroupsOfElementsThatTakePartInCrossSectionDesignAndShallHaveUniformCrossSectionYo
      , GH_ParamAccess.list
      );
      Params.Input[index].Optional = true;

      // Order matters here: the description asks for preferable, lighter profiles first, and the
      // LinearSearchRatio setting also depends on this ordering.
      index = pManager.AddParameter
      ( new CrossSections.Param_CrossSection()
      , Properties.Resources._CrossSections
      , Properties.Resources._CroSecs
      , Properties.Resources
        ._ListOfCrossSectionsForTheOptimizationNMakeSureThatTheMorePreferable_Lighter_ProfilesComeFirstInTheLi
      , GH_ParamAccess.list
      );
      Params.Input[index].Optional = true;

      // Its default of 1.0 matches DefaultTargetUtil; GetData reads it into _maxUtil at index 4.
      index = pManager.AddNumberParameter
      ( Properties.Resources._MaximumUtilization
      , Properties.Resources._MaxUtil
      , Properties.Resources
        ._TargetValueOfTheElementUtilization10MeansFullUtilization
      , GH_ParamAccess.item, 1.0
      );
      Params.Input[index].Optional = true;
    }

    const string default_elemId = "";
    /// <summary>
    /// This is the default for the ULS iteration setting, and the worker field _utilIter starts at
    /// the same value of 5.
    /// </summary>
    const int DefaultMaxIterUtil = 5;

    const int DefaultMaxIterDisp = 5;
    const int DefaultMaxIncsDisp = 2;
    const double DefaultDispTol = 0.01;
    const double DefaultVirtWork = 1.0;

    const bool DefaultElastDesign = true;
    const double DefaultMaxDeform = -1.0;
    const double DefaultTargetUtil = 1.0;
    const double DefaultLinearSearchRatio = 0.1;

    /// <summary>
    /// The output order here must match the indices 0 to 5 used in the worker's SetData.
    /// </summary>
    protected override void
    RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      UnitsConversionFactory fsys = UnitsConversionFactory.Conv();

      pManager.RegisterParam
      (
       new Models.Param_Model()
       , Properties.Resources._OptimizedModel
       , Properties.Resources._Model
       , Properties.Resources._ModelWithOptimizedCrossSections
      );

      pManager.Register_StringParam
      ( Properties.Resources._Info
      , Properties.Resources._Info
      , Properties.Resources._InformationRegardingTheCrossSectionDesignProcess
      );

      // The label uses the kg unit name from the same conversion factory that SetData uses to
      // convert the mass, so the label and the value agree.
      pManager.Register_DoubleParam
      ( string.Format(Properties.Resources._Mass0, fsys.kg().unitB)
      , Properties.Resources._Mass
      , string.Format
          (Properties.Resources._MassOfStructureIn0, fsys.kg().unitB)
      );

      pManager.Register_DoubleParam
      ( string.Format
          (Properties.Resources._MaximumDisplacement0, fsys.cm().unitB)
      , Properties.Resources._MaxDisp
      , string.Format
        ( Properties.Resources._MaximumDisplacement0OfEachLoad_minus_CaseOfTheModelAtEnd_minus_PointsAndMid_minus_PointsOfElements
        , fsys.cm().unitB
        )
      );

      pManager.Register_DoubleParam
      ( string.Format
        ( Properties.Resources._ElasticEnergyChange0, fsys.kNm().unitB)
      , Properties.Resources._DEnergy
      , string.Format
        ( Properties.Resources._ChangeOfTheInternalElasticEnergy0OfEachLoad_minus_CasesOfTheModelComputedAsTheScalarProductOfExterna
        , fsys.kNm().unitB
        )
      );

      pManager.Register_StringParam
      ( Properties.Resources._InsufficientULS
      , Properties.Resources._InsULS
      , Properties.Resources
        ._ListOfIndexesOfElementsWithInsufficientCrossSectionForUltimateLimitState_ULS_InCaseOfShellsTheNotati
      );
    }

    protected override void
      RegisterEvaluationUnits(EvaluationUnitManager mngr)
    {
      UnitsConversionFactory fsys = UnitsConversionFactory.Conv();
      ConfigCachedType cfgData = IniConfigData.IniConfig;

      var full_name = "Optimize Cross Section";
      var full_description = 
        Properties.Resources
        ._SelectsOptimumCrossSectionsForBeamsAndShellsInTheModelUsingEC3;

      var unit = new EvaluationUnit
        ( full_name
        , Properties.Resources._OptiCroSec
        , full_description
        , Properties.Resources.OptimizeCrossSectionUtilisation
        );

      mngr.RegisterUnit(unit);

      // The worker is stored under unit.Name, which here is full_name, and this ties the
      // optimization worker to this evaluation unit.
      BaseWorkers[unit.Name] =
        new OptiCroSecWorker_NextGen(this);

      unit.RegisterInputParam
      (
        new Param_Integer()
        , Properties.Resources._UltimateLimitStateIterations
        , Properties.Resources._ULSIter
        , Properties.Resources
          ._MaximumNumberOfIterationsToBeUsedForTheUltimateLimitState_ULS_CrossSectionOptimizationCrossSectionOp
        , GH_ParamAccess.item
        , new GH_Integer(DefaultMaxIterUtil)
      );

      // By its description, 1 means linear search only and 0 means bisection only; the default of
      // 0.1 leaves most of the list to bisection, which may pick a taller section before a smaller
      // one that would also pass.
      unit.RegisterInputParam(
        new Param_Number(),
        "LinearSearchRatio",
        "LinSeaR",
        "This input specifies the percentage of cross sections which get searched via linear search. '1' corresponds to 100% linear search. The remaining portion of the cross-sections gets initially searched via bisection. This can be much faster but does not fully respect the ordering of the cross sections. '0' corresponds to bisection search only." +
        "When using cross sections ordered by height it might be that by bisection search a cross section of larger height is found to be sufficient before another one with smaller height.",
        GH_ParamAccess.item,
        new GH_Number(DefaultLinearSearchRatio)
      );

      // Must equal the number of inputs registered on the unit above, because both loops index
      // unit.Inputs from 0 up to this count.
      int numOptional = 2;

      for (int i = 0; i < numOptional; i++)
      {
        unit.Inputs[i].Parameter.Optional = true;
      }

      var settingsMenu = new GH_ExtendableMenu
        ( 0
        , "menu_settings"
        )
      { Name = "Settings" };
      // The settings menu starts collapsed, so the two inputs stay tucked away until the user
      // opens it.
      settingsMenu.Collapse();

      unit.AddMenu(settingsMenu);

      for (int i = 0; i < numOptional; i++)
      {
        settingsMenu.RegisterInputPlug(unit.Inputs[i]);
      }

    }

    /// <summary>
    /// This worker holds the state of one run. GetData fills the input fields, DoWork fills
    /// outModel and the result lists, and SetData publishes them. Duplicate creates a new instance
    /// whose fields start at their initializer values.
    /// </summary>
    class OptiCroSecWorker_NextGen : WorkerInstance
    {
      public OptiCroSecWorker_NextGen
      (GH_Component parent
      )
      : base(parent)
      {
      }

      public override WorkerInstance Duplicate()
      {
        // Only the parent is passed on; the new instance reads its inputs again through its own
        // GetData.
        return new OptiCroSecWorker_NextGen(Parent);
      }

      Model _model;
      /// <summary>
      /// The solver assigns this through its out parameter. It is kept separate from _model, which
      /// holds the cloned input.
      /// </summary>
      Model outModel;
      IEnumerable<CroSec> _inCrosecs = new List<CroSec>();
      readonly static string DefaultID = String.Empty; 
      IEnumerable<string> _elementGrpIds;
      List<CheckerBuilder> _crosecCheckers = new List<CheckerBuilder>();

      double _maxUtil = 1.0;
      int _utilIter = 5;
      double _linearSearchRatio = 0.1;

      public override
      void GetData(IGH_DataAccess da, GH_ComponentParamServer Params)
      {
        UnitsConversionFactory fsys = UnitsConversionFactory.Conv();
        
        GHUtils.TestSupportExpiration(Parent.Name);

        int ii = 0;  // input parameter index;

        Models.GH_Model gh_model = null;
        if (!da.GetData(ii++, ref gh_model))
        {
          return;
        }

        if (gh_model.Value == null)
        {
          return;
        }

        // The optimizer works on a clone rather than on the model object held by the upstream
        // component.
        _model = gh_model.Value.Clone();

        // get input parameters

        // crosec checkers
        List<GH_CheckerBuiler> checkers = new List<GH_CheckerBuiler>();
        da.GetDataList(ii++, checkers);
        // Checkers given as input come first, and the model's own checkers are appended; for
        // example, 1 input checker and 2 model checkers give a list of 3. Defaults are added only
        // when both sources are empty.
        _crosecCheckers = FromGH.Values(checkers);
        _crosecCheckers.AddRange(_model.crosecCheckers);
        if (!_crosecCheckers.Any())
        {
          _crosecCheckers.Add(
            UIUtils.DefaultElem1DCroSecChecker(_model));
          _crosecCheckers.Add(
            UIUtils.DefaultElem2DCroSecChecker(_model));
        }

        // element ids
        List<IGH_Goo> gh_elemIds = new List<IGH_Goo>();
        da.GetDataList(ii++, gh_elemIds);
        _elementGrpIds =
         ComponentUtilities.GetElementIds(gh_elemIds, out string msg);
        // A non-empty message stops GetData before the cross-sections, utilization and settings
        // are read, so those fields keep their earlier values.
        if (msg != string.Empty)
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
          messageLogger.Add(msg, ErrorLevel.error);
          return;
        }

        // cross sections
        var gh_crosecs = new List<GH_CrossSection>();
        da.GetDataList(ii++, gh_crosecs);
        _inCrosecs = FromGH.Values(gh_crosecs);

        // utilization
        da.GetData(ii++, ref _maxUtil);

        // utilisation sub-iterations
        var gh_utilIter = new GH_Integer(_utilIter);
        // _utilIter is overwritten only when GetData succeeds; otherwise it keeps its previous
        // value, which starts at 5.
        if (da.GetData(ii++, ref gh_utilIter))
        {
          _utilIter = gh_utilIter.Value;
        }

        // optimization fraction linear search / bisection search
        var gh_linSearchRatio = new GH_Number(_linearSearchRatio);
        if (da.GetData(ii++, ref gh_linSearchRatio))
        {
          _linearSearchRatio = gh_linSearchRatio.Value;
        }
      }

      /// <summary>
      /// This logger is created once per worker instance and is shared by GetData's error path and
      /// the solver; SetData outputs its full message as Info.
      /// </summary>
      MessageLogger messageLogger = new MessageLogger();
      IReadOnlyList<double> maxDisplacements = new List<double>();
      IReadOnlyList<double> compliances = new List<double>();
      IEnumerable<string> insufficientCSOptiElemsULS = new List<string>();

      /// <summary>
      /// The checks run in order: license, then a missing model, then fitness for displacement
      /// calculation. Each failure reports an error, calls Done and returns without solving.
      /// </summary>
      public override
      void DoWork
      ( Action<string, double> ReportProgress
      , Action<WorkerInstance> Done
      )
      {
        ReportProgress(Id, 0);

        string license_error;
        if (!License.license_is_valid(_model, out license_error))
        {
          AddRuntimeMessage
          (GH_RuntimeMessageLevel.Error, license_error);
          _model = null;
          Done(this);
          return;
        }

        if (_model == null)
        {
          AddRuntimeMessage
          (GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
          Done(this);
          return;
        }
        else if (!_model.fitForDisplacementCalculation())
        {
          AddRuntimeMessage
          ( GH_RuntimeMessageLevel.Error
          , _model.fitForDisplacementsCalculationMsg()
          );
          _model = null;
          Done(this);
          return;
        }
        try
        {
          // The solver fills the displacement, compliance and insufficient-element lists and
          // outModel through out parameters, and writes its notes and warnings into messageLogger.
          Quadaria.Algorithms.CroSecOpti.CroSecOpti_Utilisation.solve
              ( _model
              , _crosecCheckers
              , _elementGrpIds
              , _inCrosecs
              , _maxUtil
              , _utilIter
              , _linearSearchRatio
              , out maxDisplacements
              , out compliances
              , out insufficientCSOptiElemsULS
              , messageLogger
              , out outModel
              );
        }
        catch (Exception e)
        {
          // The exception text becomes a component error; Done is still called so the async run
          // finishes.
          AddRuntimeMessage
          ( GH_RuntimeMessageLevel.Error
          , e.Message
          );
          Done(this);
          return;
        }
        
        // Warnings collected by the solver are also raised as a component warning, in addition to
        // appearing in the Info output.
        if (!(messageLogger.Warnings() == string.Empty))
        {
          AddRuntimeMessage
          ( GH_RuntimeMessageLevel.Warning
          , messageLogger.Warnings()
          );
        }
        
        Done(this);
      }

      public override
      void SetData(IGH_DataAccess DA)
      {
        // Nothing is written when an error was raised or the run was cancelled.
        if (Error | CancellationToken.IsCancellationRequested)
        {
          return;
        }

        UnitsConversionFactory fsys = UnitsConversionFactory.Conv();

        DA.SetData(0, new GH_Model(outModel));
        DA.SetData(1, messageLogger.message());
        // Values are converted from internal units to the display units named in the output
        // labels: kg for mass, cm for displacement and kNm for energy.
        DA.SetData(2, fsys.kg().toUnit(outModel.mass()));
        DA.SetDataList(3, fsys.cm().toUnit(maxDisplacements));
        DA.SetDataList(4, fsys.kNm().toUnit(compliances));
        DA.SetDataList
          ( 5
          , ToGH.Values(insufficientCSOptiElemsULS.ToList())
          );
      }
    }
  }
}
