/*
 * Computes buckling modes and buckling load factors of a model as an asynchronous Grasshopper
 * component. Four main inputs and two optional settings from an evaluation unit feed a
 * BucklingWorker. GetData reads them, and DoWork checks for a model, a valid license and fitness
 * for eigenmode calculation before calling Buckling.solve. SetData outputs the returned model,
 * which holds the modes, and the list of load factors. A non-empty message from the solver is
 * raised as a warning, not as an error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Licenses;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Algorithms
{
    public class Component_Buckling : GH_AsyncSwitcherComponent
    {
        public Component_Buckling()
            : base(Resources._BucklingModes_Quadaria3D_,
                    Resources._BModes_Quadaria3D_  + StringUtil.EnglishNickname("BModes"),
                    Resources._CalculatesTheBucklingModesOfTheGivenModelUnderASpecifiedLoadCaseAndTheBucklingLoadFactorsReturnsPosi,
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
            get { return new Guid("713B490A-6192-4DFF-8AF6-7F1E8CC92E5D"); }
        }

        public override GH_Exposure Exposure
        {
            // Secondary exposure puts the component in the second group of its toolbar panel.
            get { return GH_Exposure.secondary; }
        }

        #region " default values "

        static int default_from_ind = 1;
        static int default_NShapes = 1;
        /// <summary>
        /// MaxIter and Eps can only be set through the Options menu of the evaluation unit.
        /// </summary>
        static int default_MaxIter = 300;
        static double default_Eps = 0.0000001;
        #endregion

        /// <summary>
        /// Per-run state. The field initializers supply the defaults when an input gives no data,
        /// and Duplicate gives each run a fresh instance.
        /// </summary>
        private class BucklingWorker : WorkerInstance
        {
            private Quadaria.Models.Model model;
            private int from_shape_ind = default_from_ind;
            private int shapes_num = default_NShapes;
            /// <summary>
            /// Starts as an empty list, so it is not null even when GetData stops before reaching
            /// index 3.
            /// </summary>
            private List<string> lCaseCombiNamesThII = new List<string>();
            private int max_iter = default_MaxIter;
            private double eps = default_Eps;
            /// <summary>
            /// Set only by solve; it stays null when DoWork returns early.
            /// </summary>
            private List<double> load_factors;

            public BucklingWorker(GH_Component parent)
              : base(parent)
            { }

            public override WorkerInstance Duplicate() { return new BucklingWorker(Parent); }

            // get input from the canvas
            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                GH_Model gh_model = null;
                // A missing model stops reading here, and the null check in DoWork then reports
                // it.
                if (!DA.GetData(0, ref gh_model)) return;
                model = gh_model.Value;

                DA.GetData(1, ref from_shape_ind);
                DA.GetData(2, ref shapes_num);

                var buff_identifiers = new List<GH_String>();
                DA.GetDataList(3, buff_identifiers);
                lCaseCombiNamesThII = FromGH.Values(buff_identifiers);

                // Indices 4 and 5 are the MaxIter and Eps settings, which the evaluation unit
                // registers after the four main inputs.
                DA.GetData(4, ref max_iter);
                DA.GetData(5, ref eps);
            }

            public override void SetData(IGH_DataAccess DA)
            {
                // On an error or a cancellation both outputs are left unset.
                if (Error || CancellationToken.IsCancellationRequested)
                    return;

                DA.SetData(0, new GH_Model(model));
                DA.SetDataList(1, load_factors);
            }

            public override void DoWork(Action<string, double> ReportProgress,
                                        Action<WorkerInstance> Done)
            {
                // Zero progress is reported under this worker's Id before any check runs.
                ReportProgress(Id, 0.0);

                // This check comes first because the license and fitness checks below both use the
                // model.
                if (model == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
                    Done(this);
                    return;
                }

                // Each failed check clears the model and calls Done before returning, so
                // completion is signalled on every path.
                if (!License.license_is_valid(model, out string msg_license))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg_license);
                    model = null;
                    Done(this);
                    return;
                }

                // Buckling needs a model that is fit for eigenmode calculation; the model supplies
                // the reason text when it is not.
                if (!model.FitForEigenModesCalculation())
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, model.FitForEigenModesCalculationMsg());
                    model = null;
                    Done(this);
                    return;
                }

                // The solver always receives sign 1. It is not exposed as an input.
                int sign = 1;
                // Stays empty unless the solver returns a message, which the check after the call
                // turns into a warning.
                string dettached_lic_msg = string.Empty;

                try
                {
                    // load_factors and model are filled as out arguments. On success, model is
                    // replaced by the solver's result, which holds the buckling modes.
                    Quadaria.Algorithms.Buckling.solve(model,
                                                      from_shape_ind, shapes_num,
                                                      lCaseCombiNamesThII,
                                                      max_iter, eps, sign,
                                                     out load_factors, out model, out dettached_lic_msg);
                }
                catch (Exception ex)
                {
                    // An exception calls Done and returns at once, so the warning check below is
                    // skipped.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                    Done(this);
                    return;
                }

                // A non-empty solver message is raised only as a warning, not as an error.
                if (dettached_lic_msg != string.Empty)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, dettached_lic_msg);
                }

                Done(this);
            }
        } // class BucklingWorker

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.BucklingModes; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The order of registration fixes the indices GetData reads: model 0, first mode index
            // 1, mode count 2 and load cases 3.
            pManager.AddParameter(new Param_Model(), Resources._Model, Resources._Model,
                Resources._ModelForWhichToCalculateBuckling_minus_Modes, GH_ParamAccess.item);

            pManager.AddIntegerParameter(Resources._FromIndex, Resources._FromInd,
                Resources._IndexOfFirstBuckling_minus_ModeToBeCalculatedNumberingStartsFromOneTheFirstOneGovernsTheProblem,
                GH_ParamAccess.item, default_from_ind);
            pManager[1].Optional = true;

            pManager.AddIntegerParameter(Resources._NumberOfModes, Resources._NModes,
                Resources._NumberOfModesToBeCalculated,
                GH_ParamAccess.item, default_NShapes);
            pManager[2].Optional = true;

            pManager.AddTextParameter(Resources._LoadCasesNII, Resources._LCasesNII,
                Resources._NamesOfAnalyzedLoadCaseCombinationsWhoseMinimumNormalForcesAreUsedForTheBucklingAnalysisAsNIIByDefau,
                GH_ParamAccess.list);
            pManager[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // The order of the outputs matches the indices SetData writes: model 0, load factors
            // 1.
            pManager.RegisterParam(new Param_Model(), Resources._ModelWithBuckling_minus_Modes, Resources._Model,
                Resources._ModelWithBuckling_minus_ModesStoredAsLoad_minus_Cases);

            pManager.Register_DoubleParam(Resources._Buckling_minus_Load_minus_Factors, Resources._BLFacs,
                Resources._BucklingLoadFactorsForTheSelectedLoad_minus_Case);
        }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            //  Register a parameterless evaluation unit
            EvaluationUnit bckg_eval = new EvaluationUnit("Buckling Modes",
                                                          Resources._BucklingModes,
                                                          Resources._CalculatesTheSystemBucklingModes,
                                                          Resources.BucklingModes);

            mngr.RegisterUnit(bckg_eval);
            // BaseWorkers is keyed by the unit name, so selecting this unit runs a BucklingWorker.
            BaseWorkers[bckg_eval.Name] = new BucklingWorker(this);

            Param_Integer paramMaxIter = new Param_Integer(); // declare the variable type
            Param_Number paramEpsilon = new Param_Number();

            // Registered after the four main inputs, these settings are read at indices 4 and 5 in
            // GetData.
            bckg_eval.RegisterInputParam(paramMaxIter, Resources._MaximumNumberOfIterations, Resources._MaxIter,
                                         Resources._MaximumNumberOfMisesVectorIterationsForDeterminingTheEigenvalues,
                                         GH_ParamAccess.item, new GH_Integer(default_MaxIter));
            bckg_eval.Inputs[0].Parameter.Optional = true;

            bckg_eval.RegisterInputParam(paramEpsilon, Resources._Epsilon, Resources._Eps,
                                         Resources._ConvergenceCriteriaForCalculatingTheEigenvalues,
                                         GH_ParamAccess.item, new GH_Number(default_Eps));
            bckg_eval.Inputs[1].Parameter.Optional = true;

            GH_ExtendableMenu options_ext_menu = new GH_ExtendableMenu(0, "menu_settings")
            {
                Name = "Options"
            };
            // The menu starts collapsed, and the plugs below place both settings in it.
            options_ext_menu.Collapse();
            bckg_eval.AddMenu(options_ext_menu);

            options_ext_menu.RegisterInputPlug(bckg_eval.Inputs[0]);
            options_ext_menu.RegisterInputPlug(bckg_eval.Inputs[1]);
        }
    } // class Component_Buckling
}
