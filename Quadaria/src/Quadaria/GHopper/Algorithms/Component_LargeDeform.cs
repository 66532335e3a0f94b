/*
 * Runs a geometrically non-linear, incremental large-deformation analysis as a hidden,
 * asynchronous Grasshopper component. Its single worker, created in the constructor, reads a
 * model, an increment count and an optional maximum displacement in GetData. DoWork checks the
 * model and the licence and calls LargeDeform.solve, and SetData outputs the resulting model and
 * maximum displacement. The length inputs are converted to base units on the way in and out of the
 * display units on the way out, and the input and output use different units.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Algorithms;
using Quadaria.Properties;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Algorithms
{
    public class Component_LargeDeform : GH_AsyncExtendableComponent
    {
        /// <summary>
        /// The number of load increments used when input 1 is left at its default.
        /// </summary>
        private static readonly int default_inc = 5;
        /// <summary>
        /// A negative default; because it is also the input's persistent value, GetData still
        /// receives it and passes it through toBase.
        /// </summary>
        private static readonly double default_max_disp = -1;

        public Component_LargeDeform()
          : base(Resources._LargeDeformationAnalysis_Quadaria3D_
                , Resources._LaDeform + StringUtil.EnglishNickname("LaDeform")
                , Resources._DoesIncrementalGeometricallyNon_minus_LinearAnalysisForLoadsInLoadCaseZero
                , CategoryName.name()
                , SubCategoryName.algorithms())
        {
            Hidden = true;
            // Unlike the switcher components, this one has a single worker that is set once here
            // rather than per evaluation unit.
            BaseWorker = new LargeDeformWorker(this);
        }

        // This is the GUID that has to be unique for Quadaria.
        public override Guid ComponentGuid { get { return new Guid("{4C83FFBD-4B8F-4D61-9510-181261C1C41C}"); }}
        public override GH_Exposure Exposure{get{ return GH_Exposure.primary;}}
        protected override Bitmap Icon { get { return Resources.FormFinder_E; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // units conversion
            UnitsConversionFactory unitsConvFac = UnitsConversionFactory.Conv();

            pManager.AddParameter(
                new Param_Model()
                , Resources._Model, Resources._Model
                , Resources._ModelForWhichToCalculateLargeDeflectionsForLoadCaseZero
                , GH_ParamAccess.item);

            pManager.AddIntegerParameter(
                Resources._Increments, Resources._Inc
                , Resources._NumberOfLoadIncrementsAfterEachIncrementTheModelGeometryGetsUpdated
                , GH_ParamAccess.item, default_inc);
            Params.Input[1].Optional = true;

            // The label and description take the unit text of the m() conversion, so the value the
            // user types is read in that unit.
            pManager.AddNumberParameter(
                string.Format(Resources._MaximumDisplacement0, unitsConvFac.m().unitB)
                , Resources._MaxDisp
                , string.Format(Resources._IfMaxDisp00ThenThisIsThePrescribedValueOfTheMaximumDeflection0AtTheEndOfFormFindingInEachIterationTh, unitsConvFac.m().unitB)
                , GH_ParamAccess.item, default_max_disp);
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // units conversion
            UnitsConversionFactory unitsConvFac = UnitsConversionFactory.Conv();

            pManager.RegisterParam(
                new Param_Model()
                , Resources._CalculatedModel, Resources._Model
                , Resources._ModelWithDisplacementsCalculated);
            // The output is labelled in the cm() unit, which differs from the m() unit used for
            // the input; SetData converts the value to match.
            pManager.Register_DoubleParam(
                string.Format(Resources._MaximumDisplacement0, unitsConvFac.cm().unitB)
                , Resources._MaxDisp
                , string.Format(Resources._MaximumDisplacement0OfEachLoad_minus_CaseOfTheModelAtEnd_minus_PointsAndMid_minus_PointsOfElements, unitsConvFac.cm().unitB));
        }

        /// <summary>
        /// Keeps the increment count and the target displacement as inputs, and the solved model
        /// and maximum displacement as results, between GetData, DoWork and SetData.
        /// </summary>
        private class LargeDeformWorker: WorkerInstance
        {
            int in_inc = default_inc;
            double in_max_disp = default_max_disp;

            Model model;
            double max_disp;

            public LargeDeformWorker(GH_Component parent)
                : base(parent)
            {
            }

            public override WorkerInstance Duplicate()
            {
                return new LargeDeformWorker(Parent);
            }

            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                UnitsConversionFactory unitsConvFac = UnitsConversionFactory.Conv();
                GH_Model gH_Model = null;
                // Without a model the method stops, and DoWork later reports the null model.
                if (!DA.GetData(0, ref gH_Model))
                { return; }
                model = gH_Model.Value;
                DA.GetData(1, ref in_inc);
                // Converts only when a value was actually read; otherwise in_max_disp keeps the
                // value it already had.
                if (DA.GetData(2, ref in_max_disp))
                { in_max_disp = unitsConvFac.m().toBase(in_max_disp); }
            }

            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                // Checking the model
                ReportProgress(Id, 0.0);
                // Here the null check comes before the licence check, so the licence routine is
                // never called with a null model.
                if (model == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There is no model to analyze.");
                    Done(this);
                    return;
                }

                // Licence check
                string kLicenceState;
                if (!Quadaria.Licenses.License.license_is_valid(model, out kLicenceState))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, kLicenceState);
                    model = null;
                    Done(this);
                    return;
                }
                // A model unfit for displacement calculation is cleared and reported with the
                // message the model itself gives.
                if (!model.fitForDisplacementCalculation())
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, model.fitForDisplacementsCalculationMsg());
                    model = null;
                    Done(this);
                    return;
                }

                // Doing the work
                try
                {
                    // The solver returns the new model through the same field it reads, so after a
                    // successful call model holds the deformed result.
                    LargeDeform.solve(model, in_max_disp, in_inc, out max_disp, out model);
                }
                catch (Exception e)
                {
                    // Unlike the other guards, this does not return early; execution falls through
                    // to the single Done call below.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
                }

                Done(this);
            }

            public override void SetData(IGH_DataAccess DA)
            {
                // Skips output after an error or cancellation, which includes the solver exception
                // above.
                if (Error || CancellationToken.IsCancellationRequested) return;

                UnitsConversionFactory unitsConvFac = UnitsConversionFactory.Conv();
                DA.SetData(0, new GH_Model(model));
                // Converts the base-unit result into the cm() unit named by the output's label.
                DA.SetData(1, unitsConvFac.cm().toUnit(max_disp));
            }
        }
    }
}
