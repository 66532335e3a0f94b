/*
 * Computes natural vibration modes as a hidden, asynchronous Grasshopper component built like the
 * eigen-mode component, with one evaluation unit whose options menu holds the iteration cap and
 * the tolerance. The NaturalVibesWorker reads the model, mode range, second-order switch and
 * load-case names in GetData, and the two menu inputs at indices 5 and 6. DoWork runs the licence,
 * null and fitness checks and then NaturalVibes.solve with mass-normalized scaling. SetData
 * outputs the model, the frequencies, the modal masses converted to the mass unit, and the
 * participation factors flattened into three numbers per mode. Inputs and results live in worker
 * fields between these calls.
 */
using System.Drawing;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Algorithms;
using System;
using Quadaria.Geometry;
using Quadaria.Properties;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.Algorithms
{
    public class Component_NaturalVibes : GH_AsyncSwitcherComponent
    {
        /// <summary>
        /// These defaults are static but not readonly; the worker fields and the registered input
        /// defaults both start from them.
        /// </summary>
        private static int default_from_ind = 1;
        private static int default_NShapes = 1;
        private static bool default_WithThII = false;
        /// <summary>
        /// The iteration cap and tolerance here differ from the eigen-mode component's defaults (30
        /// against 300, and 1e-5 against 1e-7).
        /// </summary>
        private static int default_MaxIter = 30;
        private static double default_Eps = 0.00001;

        public Component_NaturalVibes()
          : base(Resources._NaturalVibrations_Quadaria3D_
                , Resources._NVibes + StringUtil.EnglishNickname("NVibes")
                , Resources._CalculatesTheNaturalVibrationsOfTheGivenModel
                , CategoryName.name()
                , SubCategoryName.algorithms())
        { Hidden = true; }

        // This is the GUID that has to be unique for Quadaria.
        public override Guid ComponentGuid { get { return new Guid("0C9C837D-AEEB-423B-B74B-FA14927DD8F6"); } }
        public override GH_Exposure Exposure{ get { return GH_Exposure.secondary; } }
        protected override Bitmap Icon { get { return Resources.NaturalVibration; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // parameters for which corresponding arguments have to be passed when
            // the component is instantiated
            pManager.AddParameter(
                new Param_Model()
                , Resources._Model, Resources._Model
                , Resources._ModelForWhichToCalculateNaturalVibrations
                , GH_ParamAccess.item);

            pManager.AddIntegerParameter(
                Resources._FromIndex, Resources._FromInd
                , Resources._IndexOfFirstNaturalVibrationModeToBeCalculatedNumberingStartsFromOne
                , GH_ParamAccess.item, default_from_ind);
            Params.Input[1].Optional = true;

            pManager.AddIntegerParameter(
                Resources._NumberOfModes, Resources._NModes
                , Resources._NumberOfModesToBeCalculated
                , GH_ParamAccess.item, default_NShapes);
            Params.Input[2].Optional = true;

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
            // units conversion
            UnitsConversionFactory unitsConvFac = UnitsConversionFactory.Conv();

            // The description is formatted with the base length unit, which is also the unit used
            // in the participation-factor description.
            pManager.RegisterParam(
                new Param_Model()
                , Resources._ModelWithVibration_minus_Modes, Resources._Model
                , string.Format(
                    Resources._ModelWithVibration_minus_ModesStoredAsLoad_minus_CasesVibrationModesAreScaledSuchThatTheLargestDispl
                    , unitsConvFac.base_length.unitB));
            pManager.Register_DoubleParam(
                Resources._NaturalFrequenciesHz, Resources._NFrequ
                , Resources._FrequenciesOfTheCorrespondingNaturalVibrationMode);
            // Modal masses are labelled in the kg() unit, matching the conversion applied in
            // SetData.
            pManager.Register_DoubleParam(
                string.Format(Resources._ModalMass0, unitsConvFac.kg().unitB)
                , Resources._MMass
                , string.Format(Resources._ModalMass0OfTheCorrespondingNaturalVibrationMode, unitsConvFac.kg().unitB));
            // This single output list carries the X, Y and Z components of every mode in sequence,
            // not one value per mode.
            pManager.Register_DoubleParam(
                Resources._Participation_minus_FactorInGlobalX_minus_Y_minus_AndZ_minus_Direction
                , Resources._PartiF
                , string.Format(Resources._Participation_minus_FactorInGlobalX_minus_Y_minus_AndZ_minus_DirectionTheyAreScaledAccordingToTheLar, unitsConvFac.base_length.unitB));
        }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit eval_unit = new EvaluationUnit(
                "Natural Vibration Modes"
                , Resources._NaturalVibrationModes
                , Resources._CalculatesTheSystemNaturalVibrationModes
                , Resources.NaturalVibration);
            mngr.RegisterUnit(eval_unit);

            // The worker is stored under the unit name "Natural Vibration Modes", so this key and
            // the unit name have to match.
            BaseWorkers[eval_unit.Name] = new NaturalVibesWorker(this);

            // Registered after the five main inputs, so the worker reads the iteration cap at
            // index 5 and the tolerance at index 6.
            eval_unit.RegisterInputParam(new Param_Integer(), Resources._MaximumNumberOfIterations, Resources._MaxIter, Resources._MaximumNumberOfMisesVectorIterationsForDeterminingTheEigenvalues, GH_ParamAccess.item, new GH_Integer(default_MaxIter));
            eval_unit.Inputs[0].Parameter.Optional = true;

            eval_unit.RegisterInputParam(new Param_Number(), Resources._Epsilon, Resources._Eps, Resources._ConvergenceCriteriaForCalculatingTheEigenvalues, GH_ParamAccess.item, new GH_Number(default_Eps));
            eval_unit.Inputs[1].Parameter.Optional = true;

            // Starts collapsed, which hides the two solver settings until the user opens Options.
            GH_ExtendableMenu menu = new GH_ExtendableMenu(0, @"menu_settings") {Name = @"Options"};
            menu.Collapse();
            
            eval_unit.AddMenu(menu);
            menu.RegisterInputPlug(eval_unit.Inputs[0]);
            menu.RegisterInputPlug(eval_unit.Inputs[1]);
        }

        /// <summary>
        /// Holds one run's inputs, which start from the component defaults, and the four result
        /// sets that SetData publishes.
        /// </summary>
        private class NaturalVibesWorker: WorkerInstance
        {
            int from_shape_ind = default_from_ind;
            int shapes_num = default_NShapes;
            bool with_thII = default_WithThII;
            List<string> lCaseCombiNamesThII = new List<string>();
            int max_iter = default_MaxIter;
            double eps = default_Eps;

            Model model;
            List<double> natFrequencies;
            List<double> modalMasses;
            /// <summary>
            /// Each entry is one mode's participation factor as an X, Y and Z vector.
            /// </summary>
            List<Vector3> participationFacs;

            public NaturalVibesWorker(GH_Component parent)
                : base(parent)
            {
            }

            /// <summary>
            /// Creates a new worker from the defaults; none of the current inputs or results are
            /// copied.
            /// </summary>
            public override WorkerInstance Duplicate()
            {
                return new NaturalVibesWorker(Parent);
            }

            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                GH_Model gH_Model = null;
                // Returns before the other inputs are read if there is no model, which leaves
                // model null for DoWork to report.
                if (!DA.GetData(0, ref gH_Model))
                { return; }
                model = gH_Model.Value;
                DA.GetData(1, ref from_shape_ind);
                DA.GetData(2, ref shapes_num);
                DA.GetData(3, ref with_thII);
                List<GH_String> gH_lCaseCombiNamesThII = new List<GH_String>();
                DA.GetDataList<GH_String>(4, gH_lCaseCombiNamesThII);
                lCaseCombiNamesThII = FromGH.Values(gH_lCaseCombiNamesThII);
                DA.GetData(5, ref max_iter);
                DA.GetData(6, ref eps);
            }

            /// <summary>
            /// Runs the licence, null and fitness checks in that order; each failure reports an
            /// error, calls Done and returns.
            /// </summary>
            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                // Checking the model
                ReportProgress(Id, 0.0);
                // Licence check
                string kLicenceState;
                // The licence check runs before the null check, so it receives the model even when
                // none was supplied.
                if (!Quadaria.Licenses.License.license_is_valid(model, out kLicenceState))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, kLicenceState);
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
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                      model.FitForEigenModesCalculationMsg());
                    model = null;
                    Done(this);
                    return;
                }

                // Doing the work
                List<double> forces = new List<double>();
                try
                {
                    // Uses mass-normalized mode scaling; the direction vectors and mode widths it
                    // returns are placed in locals that are not used afterwards.
                    NaturalVibes.solve(model, from_shape_ind, shapes_num,
                        with_thII, lCaseCombiNamesThII,
                        max_iter, eps, forces, EigenShapesScalingType.mass_normalized,
                        out natFrequencies, out modalMasses, false,
                        out List<Vector3> directionVecs,
                        out participationFacs,
                        out List<double> modeWidthAtV,
                        out model);
                }
                catch (Exception e)
                {
                    // A solver exception is shown as an error and ends the run, so SetData
                    // publishes nothing.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
                    Done(this);
                    return;
                }

                Done(this);
            }

            public override void SetData(IGH_DataAccess DA)
            {
                if (Error || CancellationToken.IsCancellationRequested) return;

                UnitsConversionFactory unitsConvFac = UnitsConversionFactory.Conv();
                // Converting modal masses & participation factors to units.
                List<GH_Number> modal_masses_out = new List<GH_Number>();
                List<GH_Number> participation_facs_out = new List<GH_Number>();
                // Caps the output at the smaller of the computed mode count and the requested
                // count; for example, 3 modal masses with shapes_num 5 give 3 passes, 3 masses and
                // 9 participation numbers.
                for (int i = 0; i < Math.Min(modalMasses.Count, shapes_num); ++i)
                {
                    modal_masses_out.Add(new GH_Number(unitsConvFac.kg().toUnit(modalMasses[i])));
                    // Each component is multiplied by the factor that toUnit returns for 1.0 in
                    // the mass unit, which scales the factor in the same way as the masses.
                    participation_facs_out.Add(new GH_Number(unitsConvFac.kg().toUnit(1.0) * participationFacs[i].X));
                    participation_facs_out.Add(new GH_Number(unitsConvFac.kg().toUnit(1.0) * participationFacs[i].Y));
                    participation_facs_out.Add(new GH_Number(unitsConvFac.kg().toUnit(1.0) * participationFacs[i].Z));
                }
                // The model is always output in full, while the masses and participation factors
                // below are limited by the loop above.
                DA.SetData(0, new GH_Model(model));
                // Frequencies are output as the solver returned them, with no unit conversion and
                // no trimming by shapes_num.
                DA.SetDataList(1, natFrequencies);
                DA.SetDataList(2, modal_masses_out);
                DA.SetDataList(3, participation_facs_out);
            }
        }
    }
}
