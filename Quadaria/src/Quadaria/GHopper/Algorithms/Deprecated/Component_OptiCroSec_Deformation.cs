/*
 * Chooses cross-sections for the model's elements so that displacement targets are met, and runs
 * this work asynchronously through a worker. RegisterInputParams and RegisterEvaluationUnits
 * together define one ordered input list. The worker's GetData reads it by a running index in that
 * same order. It turns the displacement limits, which may be numbers, vectors or planes, into base
 * units. DoWork checks the license and the model, then passes everything to
 * OptiCroSec_Deformation.solve, which fills the output fields through out parameters. SetData
 * writes those fields to the outputs unless an error or a cancellation occurred. Each step works
 * on state held in the worker's fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities; // logging
using Quadaria.Algorithms; // main algorithm file
using Quadaria.CrossSections;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.Models;

/// <summary>
/// This class describes the component's behavior
/// </summary>
namespace Quadaria.GHopper.Algorithms.Deprecated
{
    public class Component_OptiCroSec_Deformation : GH_AsyncSwitcherComponent
    {
        #region Name and Ribbon Layout

        public Component_OptiCroSec_Deformation() :
          base(
              " Optimize Deformation (Quadaria3D)",
              "OptiDeform",
              "Selects the optimum cross-sections for beams and shells in the model based on the structure's deformation.",
              CategoryName.name(),
              SubCategoryName.algorithms())            
        {
            // The component is also marked hidden on the canvas, in addition to the hidden
            // exposure below.
            Hidden = true;
        }

        /// <summary>
        /// Returns the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("A70E7DFC-116B-45C1-AD9A-0B9B3AF46E68");

        /// <summary>
        /// Ensuring Grasshopper SDK compatibility
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.OptimizeCrossSectionDeflection;

        #endregion

        #region Register Inputs and Outputs

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The factory supplies the unit labels in the parameter names, so the labels follow
            // the configured unit system.
            UnitsConversionFactory unitConvFact = UnitsConversionFactory.Conv();

            #region Existing Inputs 

            // Input 0, the model, is the only item-access input of the base group. GetData returns
            // early if it is missing.
            pManager.AddParameter(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model,
                Properties.Resources._ModelForWhichToOptimizeTheCrossSections, GH_ParamAccess.item);

            // Base input parameters: Model, CrossSections, ElemsIds
            int id = pManager.AddGenericParameter(
                Properties.Resources._ElemIdentifiers,
                Properties.Resources._ElemIds, 
                Properties.Resources._ListOfIdentifiersOfSingleElementsThatTakePartInCrossSectionDesignByDefaultTheWholeStructureIsInclude, 
                GH_ParamAccess.list);

            // If no element identifiers are given, GetData treats the empty list as the whole
            // structure.
            Params.Input[id].Optional = true;

            id = pManager.AddTextParameter(
                Properties.Resources._GroupIdentifiers, 
                Properties.Resources._GroupIds, 
                Properties.Resources._ListOfIdentifiersOfGroupsOfElementsThatTakePartInCrossSectionDesignAndShallHaveUniformCrossSectionYo,
                GH_ParamAccess.list);

            Params.Input[id].Optional = true;

            pManager.AddParameter(new Param_CrossSection(), Properties.Resources._CrossSections, 
                Properties.Resources._CroSecs, 
                Properties.Resources._ListOfCrossSectionsForTheOptimizationNMakeSureThatTheMorePreferable_Lighter_ProfilesComeFirstInTheLi, 
                GH_ParamAccess.list);

            // The displacement input is generic because GetData accepts numbers, vectors and
            // planes in the same list.
            id = pManager.AddGenericParameter(
                String.Format(Properties.Resources._MaximumDisplacement0, unitConvFact.cm().unitB),
                Properties.Resources._MaxDisp, 
                String.Format(Properties.Resources._MaximumAdmissibleDisplacement0ForAllLoadCasesIfNegativeNoLimitExistsIfGivenAsAVectorTheDisplacementC, unitConvFact.cm().unitB),
                GH_ParamAccess.list);

            // The persistent default of -1 is appended only when the parameter really is a
            // Param_GenericObject. The null-conditional skips it otherwise.
            Params.Input[id].Optional = true;
            (Params.Input[id] as Param_GenericObject)?.PersistentData.Append(new GH_Number(-1));

            id = pManager.AddTextParameter(
                Properties.Resources._LoadCasesDisp, 
                Properties.Resources._LCasesDisp, 
                Properties.Resources._NamesOfLoadCaseCombinationsUsedForCheckingTheMaximumDisplacement,
                GH_ParamAccess.list);

            Params.Input[id].Optional = true;

            #endregion
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            UnitsConversionFactory unitConvFact = UnitsConversionFactory.Conv();

            pManager.RegisterParam(
                new Param_Model(), 
                name: Properties.Resources._OptimizedModel,
                nickname: Properties.Resources._Model, 
                description: Properties.Resources._ModelWithOptimizedCrossSections
            );

            pManager.Register_StringParam(
                name: Properties.Resources._Info, 
                nickname: Properties.Resources._Info, 
                description: Properties.Resources._InformationRegardingTheCrossSectionDesignProcess);

            pManager.Register_DoubleParam(
                name: String.Format(Properties.Resources._Mass0, unitConvFact.kg().unitB), 
                nickname: Properties.Resources._Mass,
                description: String.Format(Properties.Resources._MassOfStructureIn0, unitConvFact.kg().unitB));

            pManager.Register_DoubleParam(
                name: String.Format(Properties.Resources._MaximumDisplacement0, unitConvFact.cm().unitB), 
                nickname: Properties.Resources._MaxDisp,
                description: String.Format(Properties.Resources._MaximumDisplacement0OfEachLoad_minus_CaseOfTheModelAtEnd_minus_PointsAndMid_minus_PointsOfElements, unitConvFact.cm().unitB));

            pManager.Register_DoubleParam(
                name: String.Format(Properties.Resources._ElasticEnergyChange0, unitConvFact.Work().unitB),
                nickname: Properties.Resources._DEnergy,
                description: String.Format(Properties.Resources._ChangeOfTheInternalElasticEnergy0OfEachLoad_minus_CasesOfTheModelComputedAsTheScalarProductOfExterna, unitConvFact.Work().unitB));

            pManager.Register_StringParam(
                name: Properties.Resources._InsufficientSLS,
                nickname: Properties.Resources._InsSLS,
                description: Properties.Resources._ListOfIndexesOfElementsWithInsufficientCrossSectionForServiceabilityLimitState_SLS_InCaseOfShellsThe
                );

        }
      
        #endregion

        #region Register Evaluation Units

        /// <summary>
        /// The unit's inputs are appended after the six base inputs, so GetData reads them as
        /// indices 6 to 11 in the order registered here.
        /// </summary>
        protected override void RegisterEvaluationUnits(
            EvaluationUnitManager mngr)
        {
            UnitsConversionFactory unitConvFact = UnitsConversionFactory.Conv();


            EvaluationUnit ucroSec = new EvaluationUnit(
                "Optimize Cross Section",
                Properties.Resources._OptiCroSec,
                Properties.Resources._SelectsOptimumCrossSectionsForBeamsAndShellsInTheModelUsingEC3,
                Properties.Resources.OptimizeCrossSectionDeflection);

            mngr.RegisterUnit(ucroSec);
            var ini = IniConfigData.IniConfig;

            // The worker is registered under the unit's name, so the name passed to EvaluationUnit
            // and the key used here must match.
            BaseWorkers[ucroSec.Name] = new OptiCroSecWorker(this);

            // The MaxWork value is entered in kNcm and is converted to base units in GetData
            // before it is used as the target work.
            ucroSec.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                name: $"Maximum Virtual Work { unitConvFact.kNcm().unitB }",
                nickName: "MaxWork",
                description: $"Maximum admissible virtual work { unitConvFact.kNcm().unitB } for all load cases under displacement control when superimposed with virtual load states.",
                access: GH_ParamAccess.item,
                new GH_Number(DefaultVirtWork));

           ucroSec.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_String(),
                name: "Load Cases Virtual",
                nickName: "LCasesVirt",
                description: "Names of load case combinations used for controlling displacements via virtual forces. The cross sections get optimized towards unit virtual work under the combination of virtual loads and maximum displacement load cases.",
                access: GH_ParamAccess.list);

            ucroSec.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Integer(),
                name: Properties.Resources._DisplacementIterations,
                nickName: Properties.Resources._DispIter,
                description: Properties.Resources._MaximumNumberOfIterationsToBeUsedForTheCrossSectionOptimizationWithRespectToTheMaximumAdmissibleDisp,
                access: GH_ParamAccess.item,
                new GH_Integer(DefaultMaxIterDisp));

            ucroSec.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Integer(),
                name: "Number of Displacement Increments per Iteration",
                nickName: "Disp Inc",
                description: "Number of increments of the distribution of internal forces within each displacement design iteration. Since each increment entails updates of the system-stiffness this is computationally costly. The higher the number of increments within the design iterations the more statically determinate the resulting structure. ",
                access: GH_ParamAccess.item,
                new GH_Integer(DefaultMaxIncsDisp));

            ucroSec.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Number(),
                name: "Displacement Tolerance",
                nickName: "DispTol",
                description: "Tolerance for achieving the given maximum displacement. The factor multiplied with the maximum displacement target value gives the maximum allowable deviation for displacement values smaller than the target. The tolerance also applies to virtual load targets.",
                access: GH_ParamAccess.item,
                new GH_Number(DefaultDispTol));

            // The default sample count is taken from the IniConfig entry EN1993_nSamples, passed
            // through Like with DefaultNSamples.
            ucroSec.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Integer(),
                name: Properties.Resources._NumberOfSamplePoints,
                nickName: Properties.Resources._NSamples,
                description: "Number of sample points along beams where the displacements get evaluated and checked against the target displacement.",
                access: GH_ParamAccess.item,
                new GH_Integer(ini["EN1993_nSamples"].Like(DefaultNSamples)));

            // Only unit inputs 0 to 4 (MaxWork, LCasesVirt, DispIter, Disp Inc, DispTol) are made
            // optional and moved into the menu. The sample-count input at index 5 stays a plain
            // input.
            const int iEnd = 5;  // The first five inputs are settings and go into the settings menu.

            // make the settings inputs fillable (not mandatory). Can be filled from the settings group in the menu.
            for (int i = 0; i < iEnd; i++)
                ucroSec.Inputs[i].Parameter.Optional = true;

            // Create menu for the optional settings-inputs.
            var settingsMenu = new GH_ExtendableMenu(0, "menu_settings") { Name = "Settings" };
            // The menu starts collapsed, so the settings plugs are hidden until the user opens it.
            settingsMenu.Collapse(); // Start collapsed. 
            ucroSec.AddMenu(settingsMenu);

            // Assign all settings-inputs to the menu.
            for (int i = 0; i < iEnd; i++)
                settingsMenu.RegisterInputPlug(ucroSec.Inputs[i]);
        }

        /// <summary>
        /// Holds one solve's inputs, results and messages in fields. GetData, DoWork and SetData
        /// are meant to run in that order on the same instance.
        /// </summary>
        private class OptiCroSecWorker : WorkerInstance
        {
            public OptiCroSecWorker(GH_Component parent) : base(parent) { }

            #region input fields

            Model _model;
            List<string> _lCaseCombiNamesDisp;
            List<string> _lCaseCombiNamesVirt;
            readonly List<GH_CrossSection> _inGHCrosec = new List<GH_CrossSection>();
            GH_Integer _ghDispIter = new GH_Integer(DefaultMaxIterDisp);
            GH_Integer _ghDispIncs = new GH_Integer(DefaultMaxIncsDisp);
            /// <summary>
            /// Largest numeric displacement limit, starting at DefaultMaxDeform and converted from
            /// cm to base units at the end of parsing.
            /// </summary>
            double _maxDeform;
            double _maxDeformTol = DefaultDispTol;
            List<IGH_Goo> _inGHMaxDeforms = new List<IGH_Goo>();
            /// <summary>
            /// Displacement directions and plane vectors collected in GetData. The readonly lists
            /// are only added to, and Duplicate creates a fresh worker with empty lists.
            /// </summary>
            readonly List<Vector3> _maxDeformDirs = new List<Vector3>();
            readonly List<Vector3> _maxDeformPlanes = new List<Vector3>();
            double _targetWork = DefaultVirtWork;
            GH_Integer _ghNSamples = new GH_Integer(3);
            #endregion

            #region input fields specific to the deflection based algorithm
            List<string> _elemIds;
            List<string> _elemGrpIds;

            #endregion

            /// <summary>
            /// Duplicate creates a new worker with default field values instead of copying this
            /// one's inputs or results.
            /// </summary>
            public override WorkerInstance Duplicate() => new OptiCroSecWorker(Parent);

            #region Base functions

            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                var unitConv = UnitsConversionFactory.Conv();

                //test if the Quadaria expiration date 
                //has been reached before doing anything.
                GHUtils.TestSupportExpiration(Parent.Name);

                // The running index must follow the registration order exactly. Base inputs 0 to 5
                // come first, then the unit inputs 6 to 11. Reordering either side shifts every
                // later read.
                int id = 0;
                // Reading the Input Data Base Input Parameters
                GH_Model ghModel = null;
                if (!DA.GetData(id++, ref ghModel)) return;
                _model = ghModel.Value;

                var ghElemIds = new List<IGH_Goo>();
                DA.GetDataList(id++, ghElemIds);
                // The element-id conversion reports failure through a non-empty message. That
                // message is both shown on the component and logged before GetData stops.
                ComponentUtilities.GetElementIds(ghElemIds, out _elemIds, out var errorMessage);
                // Pass error message on
                if (errorMessage != string.Empty)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, errorMessage);
                    messageLogger.Add(errorMessage, ErrorLevel.mError);
                    return;
                }
                // Empty list means look at whole model.
                if (_elemIds.Count == 0)
                    _elemIds.Add("");

                var ghElemGrpIds = new List<IGH_Goo>();
                DA.GetDataList(id++, ghElemGrpIds);
                ComponentUtilities.GetElementIds(ghElemGrpIds, out _elemGrpIds, out errorMessage);
                // Pass error message on
                if (errorMessage != string.Empty)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, errorMessage);
                    messageLogger.Add(errorMessage, ErrorLevel.mError);
                    return;
                }

                // Cross-sections are required. Without them GetData stops before the displacement
                // targets are parsed.
                if (!DA.GetDataList(id++, _inGHCrosec))
                    return;
                // parse max. displacement target values
                Plane3 dplane = null;

                var dir = Vector3.UnitZ;
                _maxDeform = DefaultMaxDeform;
                var maxDeform = 0d;

                // Each item is tried as a number, then as a vector, then as a plane. Nulls are
                // skipped, and items that convert to none of these are ignored.
                if (DA.GetDataList(id++, _inGHMaxDeforms)) // no validity check, can be empty 
                {
                    foreach (var ighc in _inGHMaxDeforms)
                    {
                        if (ighc == null)
                            continue;
                        // Numbers are reduced to their maximum, starting from -1. Inputs 2 and 5
                        // give 5, and with no numeric input the value stays -1 before conversion.
                        if (GHUtils.convert(ighc, ref maxDeform))
                            _maxDeform = _maxDeform > maxDeform ? _maxDeform : maxDeform;
                        else if (GHUtils.convert(ighc, ref dir))
                        {
                            // A vector's length is treated as a displacement in cm and converted
                            // to base units. Zero-length vectors are dropped.
                            dir = unitConv.cm().toBase(dir);

                            if (dir.Length > 0)
                                _maxDeformDirs.Add(dir);
                        }
                        else if (GHUtils.convert(ighc, ref dplane) && dplane != null)
                        {
                            // A plane becomes its normal scaled by the converted distance of its
                            // origin from the world origin. For example, origin (0,0,3) with
                            // normal Z gives a vector of length 3 cm in base units.
                            Vector3 dplanev = unitConv.cm().toBase(dplane.Origin.DistanceTo(Point3.Origin)) * dplane.Normal;

                            if (dplanev.Length > 0)
                                _maxDeformPlanes.Add(dplanev);
                        }
                    }
                }

                // The conversion to base units happens once, after the loop, so the comparison
                // above works on the values as entered in cm.
                _maxDeform = unitConv.cm().toBase(_maxDeform);

                var ghLCaseCombiNamesDisp = new List<GH_String>();
                DA.GetDataList(id++, ghLCaseCombiNamesDisp);

                _lCaseCombiNamesDisp = FromGH.Values(ghLCaseCombiNamesDisp);
                // No load cases given means check all of them.
                if (_lCaseCombiNamesDisp.Count == 0)
                    _lCaseCombiNamesDisp = _model.lcCombinationCollection.LoadCaseIds.ToList();

                DA.GetData(id++, ref _targetWork);
                // The target work is entered in kNcm and converted to base units before it reaches
                // solve.
                _targetWork = unitConv.kNcm().toBase(_targetWork);

                var ghLCaseCombiNamesVirt = new List<GH_String>();
                DA.GetDataList(id++, ghLCaseCombiNamesVirt);

                // The virtual load-case list is not filled when empty, unlike the displacement
                // list above.
                _lCaseCombiNamesVirt = FromGH.Values(ghLCaseCombiNamesVirt);

                DA.GetData(id++, ref _ghDispIter);
                DA.GetData(id++, ref _ghDispIncs);
                DA.GetData(id++, ref _maxDeformTol);
                DA.GetData(id++, ref _ghNSamples);
            }

            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                ReportProgress(Id, 0);

                // The license is checked first. On failure the model is cleared and Done is
                // called, so the async switcher always gets its completion signal.
                if (!Quadaria.Licenses.License.license_is_valid(_model, out var license_err))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, license_err);
                    _model = null;
                    Done(this);
                    return;
                }

                if (_model == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
                    Done(this);
                    return;
                }
                // A model that fails fitForDisplacementCalculation is rejected with the model's
                // own message before any optimization runs.
                if (!_model.fitForDisplacementCalculation())
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, _model.fitForDisplacementsCalculationMsg());
                    _model = null;
                    Done(this);
                    return;
                }

                // generate list of cross-sections from user input ~ the possible options for the optimization
                var lCroSec = FromGH.Values(_inGHCrosec);

                try
                {
                    // solve receives the input model and reports back through out parameters: the
                    // per-load-case maximum displacements, the compliances, the ids of elements
                    // with insufficient SLS cross-sections and the output model that SetData
                    // writes.
                    Quadaria.Algorithms.OptiCroSec_Deformation.solve(
                        _model,
                        _lCaseCombiNamesDisp,
                        _lCaseCombiNamesVirt,
                        _ghDispIter.Value,
                        _ghDispIncs.Value,
                        _maxDeform,
                        _maxDeformTol,
                        _maxDeformDirs,
                        _maxDeformPlanes,
                        _targetWork,
                        _elemIds,
                        _elemGrpIds,
                        lCroSec,
                        _ghNSamples.Value,
                        out _maxDisplacements,
                        out _compliances,
                        messageLogger,
                        out _insufficientCSOptiElemsSLS,
                        out _outModel);
                }
                catch (Exception ex)
                {
                    // The exception message is passed to the user, and Done is still called so the
                    // worker finishes.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                    Done(this);
                    return;
                }

                // Warnings collected by the logger during solve become a single runtime warning.
                if (messageLogger.Warnings() != string.Empty)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, messageLogger.Warnings());
                Done(this);
            }

            public override void SetData(IGH_DataAccess DA)
            {
                // Results are written only when no error was raised and the solve was not
                // cancelled, so the out fields are not read after a failed DoWork.
                if (Error || CancellationToken.IsCancellationRequested)
                    return;

                // MODEL DISPLAY IS ASHAMEDLY NOT CLONED IN THE ALGORITHM'S CODE. DO IT HERE
                _outModel.dp = (ModelDisplay)_outModel.dp.Clone();

                var unitConv = UnitsConversionFactory.Conv();

                int id = 0;

                DA.SetData(id++, new GH_Model(_outModel));
                DA.SetData(id++, messageLogger.message());
                // The mass is computed from the output model and converted from base units to kg
                // for output.
                DA.SetData(id++, unitConv.kg().toUnit(_outModel.mass()));
                DA.SetDataList(id++, unitConv.cm().toUnit(_maxDisplacements));
                // The compliances are converted with the kNm conversion before output.
                DA.SetDataList(id++, unitConv.kNm().toUnit(_compliances));
                DA.SetDataList(id++, ToGH.Values(_insufficientCSOptiElemsSLS.ToList()));
            }

            #endregion

            #region output

            //model displacements
            IReadOnlyList<double> _maxDisplacements;
            IReadOnlyList<double> _compliances;
            /// <summary>
            /// Set only by solve's out parameter. SetData turns the collection into a list of
            /// strings for output 5.
            /// </summary>
            IEnumerable<string> _insufficientCSOptiElemsSLS;


            #endregion

            #region the returned "problems" and "model"

            Model _outModel;
            /// <summary>
            /// The logger is created once per worker. It gathers errors from GetData and messages
            /// from solve, and SetData writes its full message to the Info output.
            /// </summary>
            private MessageLogger messageLogger = new MessageLogger();

            #endregion


        }
        #endregion

        #region Constants

        private const string default_elemId = "";
        private const int DefaultMaxIterDisp = 5;
        private const int DefaultMaxIncsDisp = 2;
        private const double DefaultDispTol = 0.01;
        private const double DefaultVirtWork = 1.0;
        private const int DefaultNSamples = 3;
        /// <summary>
        /// -1 is the starting value for the maximum-deformation reduction, and according to the
        /// input description a negative value means no limit.
        /// </summary>
        private const double DefaultMaxDeform = -1.0;

        #endregion
    }
}
