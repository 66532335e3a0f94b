/*
 * Wraps an eigen-mode solver as a hidden, asynchronous Grasshopper component with one evaluation
 * unit. The component registers a model, a mode range, a second-order switch and load-case names
 * as main inputs, and adds an iteration cap and a tolerance through a collapsible options menu. An
 * EigenModesWorker reads these inputs in GetData, then checks and solves in DoWork, and finally
 * publishes the updated model and the eigenvalues in SetData. The worker keeps the inputs and
 * results in its own fields between these three calls, so they have to run in that order.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Algorithms;
using Quadaria.Properties;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.Algorithms
{
    public class Component_EigenModes : GH_AsyncSwitcherComponent
    {
        /// <summary>
        /// The worker's field initializers copy these defaults, and the same values are registered
        /// as the inputs' persistent values, so both stay in step.
        /// </summary>
        private static readonly int default_from_ind = 1;
        private static readonly int default_NShapes = 1;
        private static readonly int default_MaxIter = 300;
        /// <summary>
        /// Convergence tolerance handed to the solver together with the iteration cap when the
        /// options input is left alone.
        /// </summary>
        private static readonly double default_Eps = 0.0000001;
        /// <summary>
        /// This is the only default that is not readonly.
        /// </summary>
        private static bool default_WithThII = false;

        public Component_EigenModes()
          : base(Resources._EigenModes_Quadaria3D_
                , Resources._EModes + StringUtil.EnglishNickname("EModes")
                , Resources._CalculatesTheEigenModesOfTheGivenModelAccordingToTheSpecialEigenvalueProblem
                , CategoryName.name()
                , SubCategoryName.algorithms())
        { Hidden = true; }

        // This is the GUID that has to be unique for Quadaria.
        public override Guid ComponentGuid { get { return new Guid("5AD84B4A-BC00-406B-B58C-D8FC6BFDE565"); }}
        public override GH_Exposure Exposure{get{ return GH_Exposure.secondary;}}
        protected override Bitmap Icon { get { return Resources.BuckledShapes; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // parameters for which corresponding arguments have to be passed when
            // the component is instantiated
            pManager.AddParameter(
                new Param_Model()
                , Resources._Model, Resources._Model
                , Resources._ModelForWhichToCalculateEigen_minus_Modes
                , GH_ParamAccess.item);

            // Input 1 is the first mode to compute; GetData reads it by this position.
            pManager.AddIntegerParameter(
                Resources._FromIndex, Resources._FromInd
                , Resources._IndexOfFirstEigen_minus_ModeToBeCalculatedNumberingStartsFromOne
                , GH_ParamAccess.item, default_from_ind);
            // Optional inputs fall back to the registered default value, so the worker still gets
            // a usable index.
            Params.Input[1].Optional = true;

            pManager.AddIntegerParameter(
                Resources._NumberOfModes, Resources._NModes
                , Resources._NumberOfModesToBeCalculated
                , GH_ParamAccess.item, default_NShapes);
            Params.Input[2].Optional = true;

            // Inputs 3 and 4 go together: the boolean enables second-order effects and the text
            // list names the load-case combinations the solver draws on.
            pManager.AddBooleanParameter(
                Resources._WithThIIEffects_questionmark_
                , Resources._ThII_questionmark_
                , Resources._IfTrueSecondOrderEffectsAreTakenIntoAccountViaNIIForcesAccordingToTheInputBelow
                , GH_ParamAccess.item, default_WithThII);
            Params.Input[3].Optional = true;

            pManager.AddTextParameter(
                Resources._LoadCasesNII
                , Resources._LCasesNII
                , Resources._NamesOfAnalyzedLoadCaseCombinationsWhoseMinimumNormalForcesAreUsedForIncludingSecondOrderTheoryEffec
                , GH_ParamAccess.list);
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_Model()
                , Resources._ModelWithEigen_minus_Modes, Resources._Model
                , Resources._ModelWithEigen_minus_ModesStoredAsLoad_minus_Cases);
            pManager.Register_DoubleParam(
                Resources._Eigenvalues, Resources._EVals
                , Resources._Eigen_minus_ValuesOfTheModel);
        }

        /// <summary>
        /// The unit's name, "Eigen Modes", is also the key for its worker in BaseWorkers, so the
        /// two strings must stay the same.
        /// </summary>
        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit eval_unit = new EvaluationUnit(
                "Eigen Modes"
                , Resources._EigenModes
                , Resources._CalculatesTheEigenModesOfTheStiffnessMatrix
                , Resources.BuckledShapes);
            mngr.RegisterUnit(eval_unit);

            BaseWorkers[eval_unit.Name] = new EigenModesWorker(this);

            // These unit inputs come after the five main inputs, which is why GetData reads the
            // iteration cap at index 5 and the tolerance at index 6.
            eval_unit.RegisterInputParam(new Param_Integer(), Resources._MaximumNumberOfIterations, Resources._MaxIter, Resources._MaximumNumberOfMisesVectorIterationsForDeterminingTheEigenvalues, GH_ParamAccess.item, new GH_Integer(default_MaxIter));
            eval_unit.Inputs[0].Parameter.Optional = true;

            eval_unit.RegisterInputParam(new Param_Number(), Resources._Epsilon, Resources._Eps, Resources._ConvergenceCriteriaForCalculatingTheEigenvalues, GH_ParamAccess.item, new GH_Number(default_Eps));
            eval_unit.Inputs[1].Parameter.Optional = true;

            // The menu starts collapsed, so by default the user sees only the main inputs.
            GH_ExtendableMenu menu = new GH_ExtendableMenu(0, @"menu_settings") {Name = @"Options"};
            menu.Collapse();

            eval_unit.AddMenu(menu);
            // Plugging both unit inputs into the menu shows them under Options rather than
            // directly on the component.
            menu.RegisterInputPlug(eval_unit.Inputs[0]);
            menu.RegisterInputPlug(eval_unit.Inputs[1]);

        }

        /// <summary>
        /// Holds one run's inputs and results; the fields start at the component defaults and are
        /// filled by GetData.
        /// </summary>
        private class EigenModesWorker : WorkerInstance
        {
            int from_shape_ind = default_from_ind;
            int shapes_num = default_NShapes;
            bool with_thII = default_WithThII;
            List<string> lCaseCombiNamesThII = new List<string>();
            int max_iter = default_MaxIter;
            double eps = default_Eps;

            Model model;
            List<double> eigenVals;

            public EigenModesWorker(GH_Component parent)
                : base(parent)
            { }

            /// <summary>
            /// Returns a fresh worker with default fields; no inputs or results from this instance
            /// are carried over.
            /// </summary>
            public override WorkerInstance Duplicate()
            {
                return new EigenModesWorker(Parent);
            }

            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                GH_Model gH_Model = null;
                // Without a model, GetData returns early, model stays null and the remaining
                // inputs keep their defaults.
                if (!DA.GetData(0, ref gH_Model)) { return; }
                model = gH_Model.Value;

                DA.GetData(1, ref from_shape_ind);
                DA.GetData(2, ref shapes_num);

                DA.GetData(3, ref with_thII);

                // Load-case names arrive as GH_String wrappers and are turned into plain strings
                // before they reach the solver.
                List<GH_String> gH_lCaseCombiNamesThII = new List<GH_String>();
                DA.GetDataList(4, gH_lCaseCombiNamesThII);
                lCaseCombiNamesThII = FromGH.Values(gH_lCaseCombiNamesThII);

                DA.GetData(5, ref max_iter);
                DA.GetData(6, ref eps);
            }

            /// <summary>
            /// Runs three guards in order (licence, missing model, model fitness); on each failure
            /// it reports an error, calls Done and returns, so Done is called exactly once on every
            /// path.
            /// </summary>
            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                // Checking the model
                ReportProgress(Id, 0.0);
                // Licence check
                string kLicenceState;
                if (!Quadaria.Licenses.License.license_is_valid(model, out kLicenceState))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, kLicenceState);
                    // The licence and fitness failures both clear model before finishing.
                    model = null;
                    Done(this);
                    return;
                }
                if (model == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
                    Done(this);
                    return;
                }
                if (!model.FitForEigenModesCalculation())
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, model.FitForEigenModesCalculationMsg());
                    model = null;
                    Done(this);
                    return;
                }

                // Doing the work
                int sign = 0;
                // Starts empty so that a warning is reported only if the solver writes non-empty
                // text into it.
                string warn = string.Empty;
                try
                {
                    // The solver takes the model and writes its result back into the same field
                    // through out, so after this call model is the updated one. The sign
                    // argument is fixed at 0.
                    EigenModes.solve(model, from_shape_ind, shapes_num, with_thII
                        , lCaseCombiNamesThII, max_iter, eps, sign
                        , out eigenVals, out model, out warn);
                }
                catch (Exception e)
                {
                    // A solver exception turns into an error message and the run ends without
                    // results.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
                    Done(this);
                    return;
                }
                // A warning still lets the results through to SetData.
                if (warn != string.Empty)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, warn);
                }

                Done(this);
            }

            public override void SetData(IGH_DataAccess DA)
            {
                // Writes nothing when the run recorded an error or was cancelled, so model and
                // eigenVals are read only after a run that finished normally.
                if (Error || CancellationToken.IsCancellationRequested) return;

                DA.SetData(0, new GH_Model(model));
                DA.SetDataList(1, eigenVals);
            }
        }
    }
}
