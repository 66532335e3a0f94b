/*
 * Grasshopper component that picks cross sections for the beams and shells of a structural model.
 * It registers eight main inputs: model, element ids, group ids, candidate cross sections, target
 * utilization, utilization load cases, displacement limits and displacement load cases. A
 * collapsed Settings menu adds eleven solver and EN 1993 inputs. The nested worker reads
 * everything in GetData, runs Quadaria.Algorithms.OptiCroSec.solve in DoWork, and publishes the
 * optimized model, log text, mass, displacements, compliances and failing element lists in
 * SetData. The worker's fields carry data between these three calls. GetData reads by index, so
 * its numbers depend on the registration order: main inputs 0–7, then settings 8–18.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.GHopper.CrossSections;
using Quadaria.Utilities;
using Quadaria.Geometry;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Models;
using Quadaria.Algorithms;
using Quadaria.GHopper.Utilities;
using Quadaria.CrossSections;
using Quadaria.Licenses;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
    /// <summary>
    /// Async switcher component whose single evaluation unit is bound to an OptiCroSecWorker
    /// through BaseWorkers.
    /// </summary>
    public class Component_OptiCroSec_10 : GH_AsyncSwitcherComponent
    {
        public Component_OptiCroSec_10()
          : base(" " + Properties.Resources._OptimizeCrossSection_Quadaria3D_
        , Properties.Resources._OptiCroSec + StringUtil.EnglishNickname("OptiCroSec")
        , Properties.Resources._SelectsOptimumCrossSectionsForBeamsAndShellsInTheModel
        , CategoryName.name()
        , SubCategoryName.algorithms())
        {
            // Hidden is Grasshopper's preview flag, so the component starts with its preview
            // switched off.
            Hidden = true;
        }

        /// <summary>
        /// Grasshopper matches saved definitions to components by this GUID, so it must stay fixed
        /// for existing files to load.
        /// </summary>
        public override Guid ComponentGuid => new Guid("C655F04E-4B4B-4D4E-A5B1-5D3ECCAFFF73");
        public override GH_Exposure Exposure => GH_Exposure.tertiary;
        /// <summary>
        /// Our icon
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.OptimizeCrossSection;

        /// <summary>
        /// These defaults are shared by the input registrations and the worker's field
        /// initializers, so an input left unset behaves like the registered default.
        /// </summary>
        const string default_elemId = "";
        const int DefaultMaxIterUtil = 5;
        const int DefaultMaxIterDisp = 5;
        const int DefaultMaxIncsDisp = 2;
        const double DefaultDispTol = 0.01;
        const double DefaultVirtWork = 1.0;
        const bool DefaultElastDesign = true;
        /// <summary>
        /// The worker field starts from this value directly, while the registered input default is
        /// taken from the EN1993_nSamples ini entry through Like. The two can therefore differ.
        /// </summary>
        const int default_n_samples = 3;

        /// <summary>
        /// A negative value is the sentinel for no displacement limit; GetData only treats
        /// displacement control as requested when the limit is above zero.
        /// </summary>
        const double DefaultMaxDeform = -1.0; // no displacement control
        const double DefaultTargetUtil = 1.0;
        const bool DefaultFrameSway = true;

        /// <summary>
        /// Registers the eight main inputs in the order that fixes indices 0–7 used by
        /// OptiCroSecWorker.GetData; the model, index 0, and the cross sections, index 3, are the
        /// required ones.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            var units = UnitsConversionFactory.Conv();

            pManager.AddParameter(new Param_Model());

            // The element ids are accepted as generic goo and later turned into string ids by
            // ComponentUtilities.GetElementIds.
            int inElemsIndex = pManager.AddGenericParameter(
            Properties.Resources._ElemIdentifiers,
            Properties.Resources._ElemIds,
            Properties.Resources._ListOfIdentifiersOfSingleElementsThatTakePartInCrossSectionDesignByDefaultTheWholeStructureIsInclude,
            GH_ParamAccess.list);
            this.Params.Input[inElemsIndex].Optional = true;

            int inGroupsIndex = pManager.AddTextParameter(
              Properties.Resources._GroupIdentifiers,
              Properties.Resources._GroupIds,
              Properties.Resources._ListOfIdentifiersOfGroupsOfElementsThatTakePartInCrossSectionDesignAndShallHaveUniformCrossSectionYo,
              GH_ParamAccess.list);
            Params.Input[inGroupsIndex].Optional = true;

            // Cross sections stay required because GetData stops when this list cannot be read;
            // per the description, their list order expresses preference.
            pManager.AddParameter(
              new Param_CrossSection(),
              Properties.Resources._CrossSections,
              Properties.Resources._CroSecs,
              Properties.Resources._ListOfCrossSectionsForTheOptimizationNMakeSureThatTheMorePreferable_Lighter_ProfilesComeFirstInTheLi,
              GH_ParamAccess.list);

            int inTargetUtilIndex;
            {
                var param = new Param_Number()
                {
                    Name = Properties.Resources._MaximumUtilization,
                    NickName = Properties.Resources._MaxUtil,
                    Description = Properties.Resources._TargetValueOfTheElementUtilization10MeansFullUtilization,
                    Access = GH_ParamAccess.item
                };
                // Persistent value 1.0 matches DefaultTargetUtil, so the worker sees full
                // utilization as the target when nothing is connected.
                param.SetPersistentData(1.0);
                inTargetUtilIndex = pManager.AddParameter(param);
                Params.Input[inTargetUtilIndex].Optional = true;
            }

            int inLCaseCombiUtilIndex = pManager.AddTextParameter(
              Properties.Resources._LoadCasesUtil,
              Properties.Resources._LCasesUtil,
              Properties.Resources._NamesOfLoadCaseCombinationsUsedForCheckingTheMaximumUtilization,
              GH_ParamAccess.list);
            Params.Input[inLCaseCombiUtilIndex].Optional = true;

            int inMaxDeformIndex;
            {
                // A generic list input is used because GetData accepts numbers, vectors or planes
                // here and tries them in that order.
                var param = new Param_GenericObject()
                {
                    Name = string.Format(Properties.Resources._MaximumDisplacement0, units.cm().unitB),
                    NickName = Properties.Resources._MaxDisp,
                    Description = string.Format(Properties.Resources._MaximumAdmissibleDisplacement0ForAllLoadCasesIfNegativeNoLimitExistsIfGivenAsAVectorTheDisplacementC, units.cm().unitB),
                    Access = GH_ParamAccess.list,
                };
                // Seeding with -1.0 means that, with nothing connected, no displacement limit is
                // applied.
                param.PersistentData.Append(new GH_Number(-1.0));
                inMaxDeformIndex = pManager.AddParameter(param);
                Params.Input[inMaxDeformIndex].Optional = true;
            }

            int inLCaseCombiDispIndex = pManager.AddTextParameter(
              Properties.Resources._LoadCasesDisp,
              Properties.Resources._LCasesDisp,
              Properties.Resources._NamesOfLoadCaseCombinationsUsedForCheckingTheMaximumDisplacement,
              GH_ParamAccess.list);
            Params.Input[inLCaseCombiDispIndex].Optional = true;
        }

        /// <summary>
        /// Output order 0–6 must match the SetDataList indices in OptiCroSecWorker.SetData.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            var units = UnitsConversionFactory.Conv();
            pManager.RegisterParam(
            new Param_Model(),
            Properties.Resources._OptimizedModel,
            Properties.Resources._Model,
            Properties.Resources._ModelWithOptimizedCrossSections);
            pManager.Register_StringParam(
            Properties.Resources._Info,
            Properties.Resources._Info,
            Properties.Resources._InformationRegardingTheCrossSectionDesignProcess);
            // Mass is reported in the display unit returned by units.kg(), matching the conversion
            // in SetData.
            pManager.Register_DoubleParam(
            string.Format(Properties.Resources._Mass0, units.kg().unitB),
            Properties.Resources._Mass,
            string.Format(Properties.Resources._MassOfStructureIn0, units.kg().unitB));
            pManager.Register_DoubleParam(
            string.Format(Properties.Resources._MaximumDisplacement0, units.cm().unitB),
            Properties.Resources._MaxDisp,
            string.Format(Properties.Resources._MaximumDisplacement0OfEachLoad_minus_CaseOfTheModelAtEnd_minus_PointsAndMid_minus_PointsOfElements,
            units.cm().unitB));
            pManager.Register_DoubleParam(
            string.Format(Properties.Resources._ElasticEnergyChange0, units.Work().unitB),
            Properties.Resources._DEnergy,
            string.Format(Properties.Resources._ChangeOfTheInternalElasticEnergy0OfEachLoad_minus_CasesOfTheModelComputedAsTheScalarProductOfExterna, units.Work().unitB));
            // Element lists with insufficient ULS or SLS sections; the worker's unconverged-ULS
            // list has no output of its own and appears only as a message.
            pManager.Register_StringParam(
            Properties.Resources._InsufficientULS,
            Properties.Resources._InsULS,
            Properties.Resources._ListOfIndexesOfElementsWithInsufficientCrossSectionForUltimateLimitState_ULS_InCaseOfShellsTheNotati);
            pManager.Register_StringParam(
            Properties.Resources._InsufficientSLS,
            Properties.Resources._InsSLS,
            Properties.Resources._ListOfIndexesOfElementsWithInsufficientCrossSectionForServiceabilityLimitState_SLS_InCaseOfShellsThe);
        }

        /// <summary>
        /// Builds the single evaluation unit, binds its worker, and appends eleven settings inputs,
        /// which become component indices 8–18 after the eight main inputs.
        /// </summary>
        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            var units = UnitsConversionFactory.Conv();
            var iniConfig = IniConfigData.IniConfig;
            var evalUnit = new EvaluationUnit(
                "Optimize Cross Section",
                Properties.Resources._OptiCroSec,
                Properties.Resources._SelectsOptimumCrossSectionsForBeamsAndShellsInTheModelUsingEC3,
                Properties.Resources.OptimizeCrossSection);
            mngr.RegisterUnit(evalUnit);
            // The key must be the unit's Name, so the switcher can find the worker for the active
            // unit.
            BaseWorkers[evalUnit.Name] = new OptiCroSecWorker(this);

            // The virtual-work default uses DefaultVirtWork, so the input and the worker field
            // both start at 1.0.
            evalUnit.RegisterInputParam(
                new Param_Number(),
                string.Format("Maximum Virtual Work {0}", units.kNcm().unitB),
                "MaxWork",
                string.Format("Maximum admissible virtual work {0} for all load cases under displacement control when superimposed with virtual load states.",
                   units.kNcm().unitB),
                GH_ParamAccess.item,
                new GH_Number(DefaultVirtWork));

            evalUnit.RegisterInputParam(
                new Param_String(),
                "Load Cases Virtual",
                "LCasesVirt",
                "Names of load case combinations used for controlling displacements via virtual forces. The cross sections get optimized towards unit virtual work under the combination of virtual loads and maximum displacement load cases.",
                GH_ParamAccess.list);
            // The iteration and increment counts default to DefaultMaxIterUtil, DefaultMaxIterDisp
            // and DefaultMaxIncsDisp, mirroring the worker fields.
            evalUnit.RegisterInputParam(
                new Param_Integer(),
                Properties.Resources._UltimateLimitStateIterations,
                Properties.Resources._ULSIter,
                Properties.Resources._MaximumNumberOfIterationsToBeUsedForTheUltimateLimitState_ULS_CrossSectionOptimizationCrossSectionOp,
                GH_ParamAccess.item,
                new GH_Integer(DefaultMaxIterUtil));
            evalUnit.RegisterInputParam(
                new Param_Integer(),
                Properties.Resources._DisplacementIterations,
                Properties.Resources._DispIter,
                Properties.Resources._MaximumNumberOfIterationsToBeUsedForTheCrossSectionOptimizationWithRespectToTheMaximumAdmissibleDisp,
                GH_ParamAccess.item,
                new GH_Integer(DefaultMaxIterDisp));
            evalUnit.RegisterInputParam(
                new Param_Integer(),
                "Number of Displacement Increments per Iteration",
                "Disp Inc",
                "Number of increments of the distribution of internal forces within each displacement design iteration. Since each increment entails updates of the system-stiffness this is computationally costly. The higher the number of increments within the design iterations the more statically determinate the resulting structure. ",
                GH_ParamAccess.item,
                new GH_Integer(DefaultMaxIncsDisp));
            evalUnit.RegisterInputParam(
                new Param_Number(),
                "Displacement Tolerance",
                "DispTol",
                "Tolerance for achieving the given maximum displacement. The factor multiplied with the maximum displacement target value gives the maximum allowable deviation for displacement values smaller than the target. The tolerance also applies to virtual load targets.",
                GH_ParamAccess.item,
                new GH_Number(DefaultDispTol));
            // The sample count, elastic design and sway frame defaults come from the ini
            // configuration, with the constants passed to Like.
            evalUnit.RegisterInputParam(
                new Param_Integer(),
                Properties.Resources._NumberOfSamplePoints,
                Properties.Resources._NSamples,
                Properties.Resources._NumberOfSamplePointsWhereCrossSectionForcesAndResistanceAreComparedForCrossSectionDesign,
                GH_ParamAccess.item,
                new GH_Integer(iniConfig["EN1993_nSamples"].Like(default_n_samples)));
            evalUnit.RegisterInputParam(
                new Param_Boolean(),
                Properties.Resources._ElasticDesign,
                Properties.Resources._Elast,
                Properties.Resources._IfTrueElasticCrossSectionDesignFalsePlasticCrossSectionDesignDefaultTrue,
                GH_ParamAccess.item,
                new GH_Boolean(iniConfig["EN1993_elasticDesign"].Like(DefaultElastDesign)));
            // The safety factors are read from the same ini source as the worker's gammaM0 and
            // gammaM1 initializers, so registered and field defaults agree.
            evalUnit.RegisterInputParam(
                new Param_Number(),
                Properties.Resources._GammaM0,
                Properties.Resources._GammaM0,
                Properties.Resources._MaterialSafetyFactorInCaseThatBucklingDoesNotLeadToFailure,
                GH_ParamAccess.item,
                new GH_Number(iniConfig.Gamma_EN1993("M0")));
            evalUnit.RegisterInputParam(
                new Param_Number(),
                Properties.Resources._GammaM1,
                Properties.Resources._GammaM1,
                Properties.Resources._MaterialSafetyFactorInCaseThatBucklingLeadsToFailure,
                GH_ParamAccess.item,
                new GH_Number(iniConfig.Gamma_EN1993("M1")));
            evalUnit.RegisterInputParam(
                new Param_Boolean(),
                Properties.Resources._SwayFrame,
                Properties.Resources._SwayFrame,
                Properties.Resources._TrueIfBucklingInvolvesSidewaysSwayOfTheStructure,
                GH_ParamAccess.item,
                new GH_Boolean(iniConfig["EN1993_swayFrame"].Like(DefaultFrameSway)));
            // num_ext_inputs + 1 gives eleven, the exact number of settings inputs registered
            // above. Each loop walks evalUnit.Inputs 0–10, and adding or removing a setting means
            // adjusting this count.
            int num_ext_inputs = 10;
            for (int i = 0; i < num_ext_inputs + 1; i++)
            {
                evalUnit.Inputs[i].Parameter.Optional = true;
            }
            // The menu starts collapsed, so the settings stay out of sight until the user expands
            // it.
            var menu_settings = new GH_ExtendableMenu(0, "menu_settings")
            { Name = "Settings" };
            menu_settings.Collapse();
            evalUnit.AddMenu(menu_settings);
            // Each settings input is plugged into the menu so it is drawn inside the collapsible
            // section.
            for (int i = 0; i < num_ext_inputs + 1; i++)
            {
                menu_settings.RegisterInputPlug(evalUnit.Inputs[i]);
            }
        }

        /// <summary>
        /// Holds all state for one run: GetData fills the input fields, DoWork calls the solver and
        /// fills the output fields, and SetData reads them. Because of that, the three must run in
        /// this order on the same instance.
        /// </summary>
        private class OptiCroSecWorker : WorkerInstance
        {
            private Model model;

            /// <summary>
            /// Each field starts at the value the matching input would supply, so a GetData call
            /// that reads nothing leaves a consistent default in place.
            /// </summary>
            private bool ghElastDesign = new GH_Boolean(DefaultElastDesign).Value;
            private List<GH_CrossSection> in_gh_crosec = new List<GH_CrossSection>();
            private double target_util = DefaultTargetUtil;
            private List<string> lCaseCombiNamesUtil;
            private int ghUtilIter = new GH_Integer(DefaultMaxIterUtil).Value;

            // maximum admissible deformation
            private int ghDispIter = new GH_Integer(DefaultMaxIterDisp).Value;
            private int ghDispIncs = new GH_Integer(DefaultMaxIncsDisp).Value;
            private double maxDeformTol = DefaultDispTol;
            /// <summary>
            /// Distance limit in base units after GetData converts it; it stays negative when no
            /// positive number is supplied.
            /// </summary>
            private double maxDeform = DefaultMaxDeform;
            private List<IGH_Goo> inGHMaxDeforms = new List<IGH_Goo>();
            /// <summary>
            /// Direction-specific limits: each vector's length, converted from cm to base units,
            /// encodes the allowed displacement along that direction.
            /// </summary>
            private List<Vector3> maxDeformDirs = new List<Vector3>();
            /// <summary>
            /// Plane-based limits, each stored as the plane normal scaled by the converted distance
            /// of the plane origin from the world origin.
            /// </summary>
            private List<Vector3> maxDeformPlanes = new List<Vector3>();
            private List<string> lCaseCombiNamesDisp;

            // max virtual work
            private double target_work = DefaultVirtWork;
            private List<string> lCaseCombiNamesVirt;
            private List<GH_String> ghLCaseCombiNamesVirt = new List<GH_String>();
            private List<GH_String> ghLCaseCombiNamesDisp = new List<GH_String>();

            // samples
            private GH_Integer gh_n_samples = new GH_Integer(default_n_samples);

            // elements, groups
            private List<string> elem_ids;
            private List<string> elem_grp_ids;

            // Codes:
            // EN1993
            private double gammaM0 = IniConfigData.IniConfig.Gamma_EN1993("M0");
            private double gammaM1 = IniConfigData.IniConfig.Gamma_EN1993("M1");
            private bool swayFrame = DefaultFrameSway;

            /// <summary>
            /// Collects messages from GetData, the solver and DoWork; SetData outputs its full text
            /// as the Info result.
            /// </summary>
            MessageLogger messageLogger = new MessageLogger();

            // output data
            private IReadOnlyList<double> max_displacements;
            private IReadOnlyList<double> compliances;
            private IEnumerable<string> insufficientCSOptiElemsSLS;
            private IEnumerable<string> insufficientCSOptiElemsULS;
            private IEnumerable<string> unconvergedCSOptiElemsULS;
            private Model outModel;

            public OptiCroSecWorker(GH_Component parent) : base(parent) { }
            /// <summary>
            /// The copy starts from the field defaults, with no inputs or results carried over from
            /// this instance.
            /// </summary>
            public override WorkerInstance Duplicate() { return new OptiCroSecWorker(this.Parent); }

            /// <summary>
            /// Reads inputs by component index and converts lengths and work into base units. It
            /// falls back to defaults for empty load-case or element lists, and stops early on a
            /// missing model, missing cross sections or invalid id input. Fields not reached before
            /// such a return keep their earlier values.
            /// </summary>
            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                var units = UnitsConversionFactory.Conv();

                GHUtils.TestSupportExpiration(Parent.Name);
                GH_Model gh_model = null;
                string strMessages;
                // Without a model nothing else is read, and model stays as it was.
                if (!DA.GetData(0, ref gh_model)) return;
                model = gh_model.Value;

                if (!DA.GetDataList(3, in_gh_crosec)) return;
                // The utilization target is optional; if no data arrives, target_util keeps
                // DefaultTargetUtil.
                DA.GetData(4, ref target_util);

                List<GH_String> gh_lCaseCombiNamesUtil = new List<GH_String>();
                DA.GetDataList(5, gh_lCaseCombiNamesUtil);
                // With no utilization load cases named, every load case id in the model's
                // combination collection is checked.
                lCaseCombiNamesUtil = FromGH.Values(gh_lCaseCombiNamesUtil);
                if (lCaseCombiNamesUtil.Count == 0)
                    lCaseCombiNamesUtil = model.lcCombinationCollection.LoadCaseIds.ToList();

                // Indices 10–18 belong to the Settings inputs registered after the eight main
                // inputs.
                DA.GetData(15, ref ghElastDesign);
                DA.GetData(10, ref ghUtilIter);
                DA.GetData(11, ref ghDispIter);
                DA.GetData(12, ref ghDispIncs);
                DA.GetData(13, ref maxDeformTol);
                // Candidate limits are tried as number, then vector, then plane. The temporary
                // variables hold each conversion result before it is used.
                Plane3 maxDeformPlane = null;
                Vector3 maxDeformDir = Vector3.UnitZ;
                maxDeform = -1.0;
                double maxDeform_tmp = 0.0;
                // Of several numeric limits the largest wins. For example, inputs 2 and 5 leave
                // maxDeform at 5 before unit conversion; if only -1.0 arrives, it stays -1.
                if (DA.GetDataList(6, inGHMaxDeforms))
                {
                    foreach (var in_gh_maxdefo in inGHMaxDeforms)
                    {
                        if (in_gh_maxdefo == null) continue;
                        if (GHUtils.convert(in_gh_maxdefo, ref maxDeform_tmp))
                        {
                            maxDeform = (maxDeform > maxDeform_tmp) ? maxDeform : maxDeform_tmp;
                        }
                        else if (GHUtils.convert(in_gh_maxdefo, ref maxDeformDir))
                        {
                            // The vector's length is taken as a limit in cm and scaled to base
                            // units; zero vectors are dropped.
                            maxDeformDir = units.cm().toBase(maxDeformDir);
                            if (maxDeformDir.Length > 0.0)
                            {
                                maxDeformDirs.Add(maxDeformDir);
                            }
                        }
                        else if (GHUtils.convert(in_gh_maxdefo, ref maxDeformPlane) && maxDeformPlane is Plane3)
                        {
                            // The plane's limit is its origin's distance from the world origin.
                            // For example, a plane with origin (0,0,3) and normal Z yields Z
                            // scaled by 3 cm in base units. A plane through the origin yields a
                            // zero vector and is skipped.
                            Vector3 modDefoPlaneNormal = units.cm().toBase(maxDeformPlane.Origin.DistanceTo(Point3.Origin)) * maxDeformPlane.Normal;
                            if (modDefoPlaneNormal.Length > 0.0)
                            {
                                maxDeformPlanes.Add(modDefoPlaneNormal);
                            }
                        }
                    }
                }
                // This converts even the -1 sentinel; a negative value stays negative after
                // scaling, so the later checks still read it as "no limit".
                maxDeform = units.cm().toBase(maxDeform);

                DA.GetData(8, ref target_work);
                // The virtual-work target is entered in kNcm display units and stored in base
                // units for the solver.
                target_work = units.kNcm().toBase(target_work);

                DA.GetDataList(9, ghLCaseCombiNamesVirt);
                lCaseCombiNamesVirt = FromGH.Values(ghLCaseCombiNamesVirt);
                DA.GetDataList(7, ghLCaseCombiNamesDisp);
                lCaseCombiNamesDisp = FromGH.Values(ghLCaseCombiNamesDisp);
                // Displacement load cases fall back to the utilization load cases only when some
                // displacement control is active. That means a positive distance limit, a
                // direction, a plane, or a positive work target together with virtual load cases.
                if (lCaseCombiNamesDisp.Count == 0)
                {
                    // The non-short-circuit | evaluates every operand; none has side effects, so
                    // the result equals ||.
                    if (maxDeform > 0.0 |
                        maxDeformDirs.Count > 0 |
                        maxDeformPlanes.Count > 0 |
                        ((target_work > 0) && (lCaseCombiNamesVirt.Count > 0)))

                        lCaseCombiNamesDisp = lCaseCombiNamesUtil;
                }

                // gh_n_samples keeps its default when the input gives no data.
                DA.GetData(14, ref gh_n_samples);

                var in_elements = new List<IGH_Goo>();
                DA.GetDataList(1, in_elements);

                // Any message from id parsing is treated as fatal: it is shown as an error, logged
                // as severe, and the remaining inputs are not read.
                ComponentUtilities.GetElementIds(in_elements, out elem_ids, out strMessages);
                if (strMessages != string.Empty)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, strMessages);
                    messageLogger.Add(strMessages, ErrorLevel.severe);
                    return;
                }
                // An empty selection is replaced by the single default_elemId entry, so the solver
                // never gets an empty element list.
                if (elem_ids.Count == 0)
                {
                    elem_ids.Add(default_elemId);
                }
                var in_groups = new List<IGH_Goo>();
                DA.GetDataList(2, in_groups);
                // Group ids go through the same parsing and the same fatal handling as element
                // ids; an empty group list is passed on unchanged.
                ComponentUtilities.GetElementIds(in_groups, out elem_grp_ids, out strMessages);
                if (strMessages != string.Empty)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, strMessages);
                    messageLogger.Add(strMessages, ErrorLevel.severe);
                    return;
                }

                // The EN 1993 factors and the sway flag are read last, so an id error above leaves
                // them at their defaults.
                DA.GetData(16, ref gammaM0);
                DA.GetData(17, ref gammaM1);
                DA.GetData(18, ref swayFrame);
            }
            /// <summary>
            /// Checks the license, model presence and model fitness in that order, then runs the
            /// solver. Every failure path adds an error and calls Done without filling the output
            /// fields. Warnings collected during the solve are surfaced as a runtime warning.
            /// </summary>
            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                ReportProgress(Id, 0);

                string err_msg;
                // The license check runs first and receives model as GetData left it.
                if (!License.license_is_valid(model, out err_msg))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, err_msg);
                    model = null;
                    Done(this); return;
                }

                if (model == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
                    Done(this); return;
                }
                // Models not fit for displacement calculation are rejected before solving, with
                // the model's own explanation as the error text.
                if (!model.fitForDisplacementCalculation())
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, model.fitForDisplacementsCalculationMsg());
                    model = null;
                    Done(this); return;
                }

                // Unwraps the Grasshopper goo into plain cross-section objects in the input order.
                var in_crosecs = FromGH.Values(in_gh_crosec);

                try
                {
                    // The solver fills the out outputs (displacements, compliances, failing
                    // element lists and the updated model) that SetData later reads.
                    Quadaria.Algorithms.OptiCroSec.solve(
                           model,
                             gh_n_samples.Value,
                             ghElastDesign,
                             lCaseCombiNamesUtil,
                             lCaseCombiNamesDisp,
                             lCaseCombiNamesVirt,
                             ghUtilIter,
                             ghDispIter,
                             ghDispIncs,
                             maxDeform,
                             maxDeformTol,
                             maxDeformDirs,
                             maxDeformPlanes,
                             target_util,
                           target_work,
                             elem_ids,
                             elem_grp_ids,
                             in_crosecs,
                             gammaM0: gammaM0,
                             gammaM1: gammaM1,
                             swayFrame: swayFrame,
                             out max_displacements,
                             compliances: out compliances,
                             messageLogger: messageLogger,
                             insufficientCSOptiElemsSLS: out insufficientCSOptiElemsSLS,
                             insufficientCSOptiElemsULS: out insufficientCSOptiElemsULS,
                             unconvergedCSOptiElemsULS: out unconvergedCSOptiElemsULS,
                             out outModel
                         );
                }
                catch (Exception e)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
                    Done(this); return;
                }

                // Non-convergence is shown as a Blank-level message listing the element ids, and
                // it is logged as mild so it also appears in the Info output.
                if (unconvergedCSOptiElemsULS.Any())
                {
                    var str_warn = $"There are {unconvergedCSOptiElemsULS.Count()} elements whose cross sections did not converge for ULS design: {string.Join(",", unconvergedCSOptiElemsULS)}";
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, str_warn);
                    messageLogger.Add(str_warn, ErrorLevel.mild);
                }

                // Only warning-level entries from the logger are raised here; severe entries from
                // GetData were already raised as errors.
                if (messageLogger.Warnings() != string.Empty)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, messageLogger.Warnings());

                Done(this);
            }

            /// <summary>
            /// Writes the seven outputs from the results of DoWork. It first stamps the EN 1993
            /// settings used onto the output model's beam display data.
            /// </summary>
            public override void SetData(IGH_DataAccess DA)
            {
                // After an error or cancellation the outputs are left empty, because outModel and
                // the result lists may never have been assigned.
                if (Error || CancellationToken.IsCancellationRequested) return;

                // store EN1993 parameters in the model
                outModel.dp = (ModelDisplay)outModel.dp.Clone();
                outModel.dp.beam = (BeamDisplay)(outModel.dp.beam.Clone());
                outModel.dp.beam.EN1993_gammaM0 = gammaM0;
                outModel.dp.beam.EN1993_gammaM1 = gammaM1;
                outModel.dp.beam.EN1993_swayFrame = swayFrame;
                outModel.dp.beam.EN1993_elasticDesign = ghElastDesign;
                outModel.dp.beam.EN1993_nSamples = gh_n_samples.Value;

                var units = UnitsConversionFactory.Conv();

                // The indices follow the order in RegisterOutputParams; values are converted from
                // base units to display units first.
                DA.SetData(0, new GH_Model(outModel));
                DA.SetData(1, messageLogger.message());
                DA.SetData(2, units.kg().toUnit(outModel.mass()));
                // Displacements go out in the cm display unit and compliances through the kNm
                // converter, one entry per value returned by the solver.
                DA.SetDataList(3, units.cm().toUnit(max_displacements));
                DA.SetDataList(4, units.kNm().toUnit(compliances));
                // Failing element lists are materialized with ToList before conversion, ULS at
                // index 5 and SLS at index 6.
                DA.SetDataList(5, ToGH.Values(insufficientCSOptiElemsULS.ToList()));
                DA.SetDataList(6, ToGH.Values(insufficientCSOptiElemsSLS.ToList()));
            }
        }
    }
}
