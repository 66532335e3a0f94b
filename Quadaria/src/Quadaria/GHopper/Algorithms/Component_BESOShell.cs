/*
 * Runs a shell-structure BESO optimization as an asynchronous Grasshopper component.
 * RegisterInputParams declares five main inputs, and RegisterEvaluationUnits adds seven optional
 * settings and binds a BESOShellWorker to the unit's name. For each run the worker reads every
 * input in GetData and derives ER when it is negative. DoWork then checks the license and the
 * model before handing all values to BESOShell.solve. SetData publishes the optimized model, its
 * history, the objective and volume histories and an info text, all of which DoWork fills.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Quadaria.Algorithms;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Licenses;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Algorithms
{
    public class Component_BESOShell : GH_AsyncSwitcherComponent
    {
        public Component_BESOShell()
            : base(Resources._BESOForShells_Quadaria3D_,
                   Resources._BESOShell + StringUtil.EnglishNickname("BESOShell"),
                   Resources._BidirectionalEvolutionaryStructuralOptimizationForShellStructures,
                   CategoryName.name(),
                   SubCategoryName.algorithms())
        {
            // Setting Hidden switches off the component's viewport preview by default.
            Hidden = true;
        }

        public override Guid ComponentGuid
        {
            // Saved definitions find the component by this GUID, so it must stay fixed once files
            // use it.
            get { return new Guid("{E202D8E6-D196-4AC2-9F67-A2F12EF54F4E}"); }
        }

        public override GH_Exposure Exposure
        {
            // Tertiary exposure puts the component in the third group of its toolbar panel.
            get { return GH_Exposure.tertiary; }
        }

        #region " default values "

        // default element identifier
        static string default_elemId = string.Empty;
        // a negative ER means that ER is calculated from the other input values
        static Double default_ER = - 1.0;
        static Double default_ARmax = 0.05;
        static int default_Nhist = 3;
        static Double default_Conv = 0.01;
        static int default_MIter = 10;
        /// <summary>
        /// A negative Rmin, unlike a negative ER, is not derived in GetData; it goes to the solver
        /// unchanged.
        /// </summary>
        static Double default_Rmin = -1;
        static Double default_Rexp = 1.0;
        static Double default_KillThickFactor = 0.00001;
        #endregion

        /// <summary>
        /// Per-run state for one solution: GetData fills the inputs, DoWork fills the results,
        /// SetData publishes them. Duplicate builds a fresh instance, so the field initializers
        /// restore the defaults for each run.
        /// </summary>
        private class BESOShellWorker : WorkerInstance
        {
            private Model model;
            private List<String> elem_ids;
            private List<String> loadCaseIds;
            private Double targ_a;
            /// <summary>
            /// These fields start at the defaults so that an optional input that yields no data
            /// leaves a usable value in place.
            /// </summary>
            private Double ar_max = default_ARmax;
            private Double er = default_ER;
            /// <summary>
            /// No initializer here; the value comes from input 4, which is registered with
            /// default_MIter.
            /// </summary>
            private Int32 m_iter;
            private Int32 n_hist = default_Nhist;
            private Double conv = default_Conv;
            private Double rmin = default_Rmin;
            private Double rexp = default_Rexp;
            private Double kill_thick = default_KillThickFactor;
            /// <summary>
            /// GetData starts this text and may append the derived ER; it is passed by ref, so the
            /// solver may add more.
            /// </summary>
            private String info;
            /// <summary>
            /// Set only through the out parameters of solve; they stay null when DoWork returns
            /// before calling it.
            /// </summary>
            private List<Double> c_hist;
            private List<Double> v_hist;
            private List<Model> model_history;

            public BESOShellWorker(GH_Component parent)
              : base(parent)
            { }

            public override WorkerInstance Duplicate() { return new BESOShellWorker(Parent); }

            // use DA to get data from the Gh canvas
            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                GH_Model gh_model = null;
                // Without a model nothing else is read, and every other field keeps its
                // initializer value.
                if (!DA.GetData(0, ref gh_model)) return;
                model = gh_model.Value;

                elem_ids = new List<String>();
                var elem_goos = new List<IGH_Goo>();
                DA.GetDataList(1, elem_goos);
                String buff;
                // The generic inputs are turned into id strings, and any error text comes back in
                // buff; non-empty text stops reading.
                ComponentUtilities.GetElementIds(elem_goos, out elem_ids, out buff);
                if (buff != string.Empty)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, buff);
                    return;
                }

                // An empty selection becomes one entry holding default_elemId, so the solver
                // always gets at least one id.
                if (elem_ids.Count == 0) elem_ids.Add(default_elemId);

                var buff_load_cases = new List<GH_String>();
                DA.GetDataList(2, buff_load_cases);
                loadCaseIds = FromGH.Values(buff_load_cases);

                DA.GetData(3, ref targ_a);

                DA.GetData(4, ref m_iter);

                // ARmax at index 6 is read before ER at index 5 because the ER formula below needs
                // it; read in index order, the formula would use default_ARmax instead of the
                // user's value.
                DA.GetData(6, ref ar_max);

                info = "The following BESO parameters were calculated:";

                DA.GetData(5, ref er);
                if (er < 0.0)
                {
                    // Worked example: target ratio 0.5, 10 iterations and ARmax 0.05 give ER = 0.5
                    // / 10 + 0.025 = 0.075. The division is done in double arithmetic, so an
                    // m_iter of 0 gives an infinite ER rather than an exception.
                    er = (1.0 - targ_a)/m_iter + (ar_max/2.0);
                    info += "\nER = " + er;
                }

                // Indices 7 to 11 belong to the settings unit registered in
                // RegisterEvaluationUnits.
                DA.GetData(7, ref n_hist);

                DA.GetData(8, ref conv);

                DA.GetData(9, ref rmin);

                DA.GetData(10, ref rexp);

                DA.GetData(11, ref kill_thick);
            }

            public override void SetData(IGH_DataAccess DA)
            {
                // On an error or a cancellation every output is left unset, so no partial or null
                // result is published.
                if (Error || CancellationToken.IsCancellationRequested)
                    return;

                DA.SetData(0, new GH_Model(model));
                // The model history is converted item by item into Grasshopper model goo for the
                // list output.
                DA.SetDataList(1, ToGH.Values(model_history));
                DA.SetDataList(2, c_hist);
                DA.SetDataList(3, v_hist);
                DA.SetData(4, new GH_String(info));
            }

            public override void DoWork(Action<string, double> ReportProgress,
                                        Action<WorkerInstance> Done)
            {
                // Zero progress is reported under this worker's Id before any check runs.
                ReportProgress(Id, 0);

                if (!License.license_is_valid(model, out string msg_license))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg_license);
                    // A failed check clears the model and still calls Done before returning, so
                    // the asynchronous cycle is closed on every path.
                    model = null;
                    Done(this);
                    return;
                }

                // The optimization needs a model that can be solved for displacements; the model
                // supplies its own reason text when it cannot.
                if (!model.fitForDisplacementCalculation())
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, model.fitForDisplacementsCalculationMsg());
                    model = null;
                    Done(this);
                    return;
                }

                try
                {
                    // solve replaces model with the optimized result and fills the three
                    // histories. The lambda tags each progress value with this worker's Id, and
                    // the CancellationToken is passed so the solver can observe cancellation.
                    BESOShell.solve(model, elem_ids, m_iter, targ_a, er, ar_max,
                                      n_hist, conv, rmin, rexp, kill_thick,
                                      loadCaseIds, ref info,
                                      (double progress) => ReportProgress(Id, progress),
                                      CancellationToken, out model,
                                      out model_history, out c_hist, out v_hist);
                }
                catch (Exception ex)
                {
                    // An exception only adds an error message; control still falls through to Done
                    // below.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                }

                Done(this); // raise the completion event
            }
        } // class BESOShellWorker

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.BESODesignerShells; }
        }

        /// <summary>
        /// The order of registration fixes the indices GetData reads: model 0, element ids 1, load
        /// cases 2, target ratio 3 and max iterations 4.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), Resources._Model, Resources._Model,
                Resources._ModelToBeOptimized, GH_ParamAccess.item);

            pManager.AddGenericParameter(Resources._ElementIdentifiers, Resources._ElemIds,
                Resources._ListOfIdentifiersOfShellsThatTakePartInCrossSectionDesignByDefaultAllAreIncluded,
                GH_ParamAccess.list);
            pManager[1].Optional = true;

            pManager.AddTextParameter(Resources._LoadCase, Resources._LCases,
                Resources._ListOfNamesOfLoadCasesCombinationsThatAreConsideredForBESOByDefaultAllLoadCasesCombinationsAreUsed,
                GH_ParamAccess.list);
            pManager[2].Optional = true;

            // Not optional and without a default, because the ER derivation depends on it.
            pManager.AddNumberParameter(Resources._TargetMassRatio, Resources._TargetRatio, Resources._TargetRatioOfRemainingMassToInitialMassOfAllElementsThatTakePartInTheBESO_AlsoInactiveElementsCount_,
                GH_ParamAccess.item);

            pManager.AddIntegerParameter(Resources._MaxIter, Resources._MaxIter,
                Resources._MaximumNumberOfIterationsOfTheBESOProcedure,
                GH_ParamAccess.item, default_MIter);
            pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // The order of the outputs matches the indices SetData writes, 0 to 4.
            pManager.RegisterParam(new Param_Model(), Resources._OptimizedModel, Resources._Model, Resources._ModelAfterBESO);

            pManager.RegisterParam(new Param_Model(), Resources._ModelHistory, Resources._ModelHist, 
                Resources._HistoryOfModel_minus_Evolution);

            pManager.Register_DoubleParam(Resources._CHistory, Resources._CHist,
                Resources._HistoryOfObjectiveFunctionValues);

            pManager.Register_DoubleParam(Resources._VHistory, Resources._VHist,
                Resources._HistoryOfVolumeValues);

            pManager.Register_StringParam(Resources._Info, Resources._Info,
                Resources._InformationRegardingTheOptimizationProcess);
        }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            //  Register a parameterless evaluation unit
            EvaluationUnit bes_cross_eval = new EvaluationUnit("BESO for Shells (Quadaria3D)",
                                                               Resources._BESOShell,
                                                               Resources._BidirectionalEvolutionaryStructuralOptimizationForShellStructures,
                                                               Resources.BESODesignerShells);

            mngr.RegisterUnit(bes_cross_eval);
            // BaseWorkers is keyed by the unit name, so selecting this unit runs a
            // BESOShellWorker.
            BaseWorkers[bes_cross_eval.Name] = new BESOShellWorker(this);

            // declare the variable type
            Param_Number paramER = new Param_Number();
            Param_Number paramARmax = new Param_Number();
            Param_Integer paramNhist = new Param_Integer();
            Param_Number paramConv = new Param_Number();
            Param_Number paramRmin = new Param_Number();
            Param_Number paramRexp = new Param_Number();
            Param_Number paramKillThickFactor = new Param_Number();

            // These seven inputs come after the five main ones, so GetData reads them at indices 5
            // to 11 in this order. The default ER of -1 triggers the derived value.
            bes_cross_eval.RegisterInputParam(paramER, Resources._ER, Resources._ER, Resources._EvolutionaryVolumeRatioV_K_plus_1_V_K__1_plus__minus_ER_IfER0_TheDefault_ThenERIsSetTo_1_minus_Targe,
                GH_ParamAccess.item, new GH_Number(default_ER));
            bes_cross_eval.Inputs[0].Parameter.Optional = true;

            bes_cross_eval.RegisterInputParam(paramARmax, Resources._ARmax, Resources._ARmax,
                Resources._RatioBetweenMaximumNumberOfElementsToBeAddedPerStepAndAllElements,
                GH_ParamAccess.item, new GH_Number(default_ARmax));
            bes_cross_eval.Inputs[1].Parameter.Optional = true;

            bes_cross_eval.RegisterInputParam(paramNhist, Resources._Nhist, Resources._Nhist,
                Resources._NumberOfIterationsBetweenTheStepsWhichAreUsedForCalculatingTheConvergenceCriteria,
                GH_ParamAccess.item, new GH_Integer(default_Nhist));
            bes_cross_eval.Inputs[2].Parameter.Optional = true;

            bes_cross_eval.RegisterInputParam(paramConv, Resources._Conv, Resources._Conv,
                Resources._RelativeChangeOfTheMassBetweenTwoIterationsNhistCyclesApartBelowWhichConvergenceIsAssumed,
                GH_ParamAccess.item, new GH_Number(default_Conv));
            bes_cross_eval.Inputs[3].Parameter.Optional = true;

            bes_cross_eval.RegisterInputParam(paramRmin, Resources._Rmin, Resources._Rmin,
                Resources._RadiusOfInfluenceMForDeterminingTheElementSensitivityIfRmin0_TheDefault_ThenRminIsSetToTheCharacteri,
                GH_ParamAccess.item, new GH_Number(default_Rmin));
            bes_cross_eval.Inputs[4].Parameter.Optional = true;

            bes_cross_eval.RegisterInputParam(paramRexp, Resources._Rexp, Resources._Rexp,
                Resources._ExponentForWeightingTheDistanceFromNodesToElementCentersForTheCalculationOfSensitivities,
                GH_ParamAccess.item, new GH_Number(default_Rexp));
            bes_cross_eval.Inputs[5].Parameter.Optional = true;

            bes_cross_eval.RegisterInputParam(paramKillThickFactor, Resources._KillThickFactor, Resources._KillThickFac,
                Resources._FactorForShellThicknessUsedForSoftKillOfShellElements,
                GH_ParamAccess.item, new GH_Number(default_KillThickFactor));
            bes_cross_eval.Inputs[6].Parameter.Optional = true;

            // initialize a menu
            GH_ExtendableMenu settings_ext_menu = new GH_ExtendableMenu(0, "menu_settings")
            {
                Name = "Settings"
            };
            // The settings menu starts collapsed, and the plugs below place all seven optional
            // inputs in it.
            settings_ext_menu.Collapse();
            bes_cross_eval.AddMenu(settings_ext_menu);

            settings_ext_menu.RegisterInputPlug(bes_cross_eval.Inputs[0]);
            settings_ext_menu.RegisterInputPlug(bes_cross_eval.Inputs[1]);
            settings_ext_menu.RegisterInputPlug(bes_cross_eval.Inputs[2]);
            settings_ext_menu.RegisterInputPlug(bes_cross_eval.Inputs[3]);
            settings_ext_menu.RegisterInputPlug(bes_cross_eval.Inputs[4]);
            settings_ext_menu.RegisterInputPlug(bes_cross_eval.Inputs[5]);
            settings_ext_menu.RegisterInputPlug(bes_cross_eval.Inputs[6]);
        }
    } // class Component_BESOShell
}
