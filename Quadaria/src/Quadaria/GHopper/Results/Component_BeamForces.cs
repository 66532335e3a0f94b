/*
 * Reads beam section forces and moments from an analysed model and returns them as Grasshopper
 * data trees. SolveInstance clones the incoming model and sets its display load case to the LCase
 * input, or keeps the model's current selection. It then asks BeamForces.solve for force and
 * moment vectors per element, position and load case, converts them to display units and splits
 * each vector into one output tree per component. Load-case names found in one solution are kept
 * in a field and only fed into the drop-down list in BeforeSolveInstance of the next solution.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;

namespace Quadaria.GHopper.Results
{
    public class Component_BeamForces : GH_Component
    {
        /// <summary>
        /// The default positions 0 and 1 serve twice: as persistent data of the Ts input and as the
        /// fallback list when that input yields nothing.
        /// </summary>
        private const double DefaultResultsPos0 = 0.0;
        private const double DefaultResultsPos1 = 1.0;
        /// <summary>
        /// Passed to ComponentUtilities.GetElementIds as the default identifier when working out
        /// which beams to report.
        /// </summary>
        private static readonly string DefaultId = string.Empty;

        /// <summary>
        /// Appended through string.Format to the descriptions of the force and moment outputs, so
        /// the tree layout is documented where the outputs are registered.
        /// </summary>
        private string resultPathStructure = " Path structure: Element index/Position along element/Load case.";
        /// <summary>
        /// Written at the end of each SolveInstance and read by BeforeSolveInstance, so a drop-down
        /// list shows the load cases of the previous solution.
        /// </summary>
        private List<string> _loadCaseOptions = new List<string>();

        public Component_BeamForces() : base(Properties.Resources._BeamForces_Quadaria3D_, Properties.Resources._B_minus_Forces, Properties.Resources._RetrievesSectionForcesForBeamElementsOfTheModelAtSpecifiedPositions, CategoryName.name(), SubCategoryName.results())
        {
            // Hidden only turns off the viewport preview by default; the outputs are still
            // computed.
            Hidden = true;
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("4F255FF1-FFED-4F54-99AB-F8F82C48A624"); }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }

        protected override System.Drawing.Bitmap Icon => Quadaria.Properties.Resources.SectionForces;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), Properties.Resources._AnalyzedModel, Properties.Resources._Model, Properties.Resources._ModelWithCalculatedDisplacements, GH_ParamAccess.item);
            pManager.AddGenericParameter(Properties.Resources._Beams_or_Identifiers, Properties.Resources._Beams_or_Ids, Properties.Resources._BeamsOrIdentifiersOfBeamsForWhichToRetrieveResultsByDefaultAllElementsAreIncluded, GH_ParamAccess.list);
            Params.Input[1].Optional = true;
            pManager.AddTextParameter(Properties.Resources._LoadCase, Properties.Resources._LCase, Properties.Resources._LoadCaseSelectionForWhichToRetrieveResultsProvideAStringOfTheFollowingFormLoadCaseCombinationName_or_ + Properties.Resources.IfNoInputIsProvidedTheResultsForTheDefaultLoadCaseAreRetrievedTheDefaultLoadCaseIsEitherTheOneSelectedByTheNearestUpstreamComponentOrTheFirstActiveLoadCaseIfNoLoadCaseSelectionHasBeenMadeIfYouReUnsureAboutTheCurrentDefaultLoadCaseYouCanConnectTheModelToAPanelWhichWillDisplayTheRelevantInformation, GH_ParamAccess.item);
            Params.Input[2].Optional = true;
            // The parameter is created with 0.0 as persistent data, and the next line appends 1.0,
            // so an unconnected Ts input supplies the list {0, 1}.
            pManager.AddNumberParameter(Properties.Resources._Ts, Properties.Resources._Ts, Properties.Resources._ParameterValues0T1AtWhichToRetrieveDisplacementsAlongTheBeam, GH_ParamAccess.list, DefaultResultsPos0);
            (pManager[3] as Param_Number)?.PersistentData.Append(new GH_Number(DefaultResultsPos1));
            Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The unit labels in the output names come from the same conversions that
            // SolveInstance uses to scale the values, so labels and numbers agree.
            UnitsConversionFactory convs = UnitsConversionFactory.Conv();
            UnitConversion forceConv = convs.PointLoad();
            UnitConversion momentConv = convs.PointMoment();
            pManager.RegisterParam(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model, Properties.Resources._ModelFromWhichBeamForcesWereRetrieved);
            // Output order is Model, N, Vz, Vy, Mt, My, Mz, LCInd; the indices passed to
            // SetDataTree in SolveInstance rely on this order.
            pManager.Register_DoubleParam(string.Format(Properties.Resources._NormalForce0, forceConv.unitB), Properties.Resources._N, string.Format(Properties.Resources._AxialForcesN0OfBeamElementsOfSpecifiedLoad_minus_CasesNNCompressiveForces0TensileForces01, forceConv.unitB, resultPathStructure));
            pManager.Register_DoubleParam(string.Format(Properties.Resources._ShearForceVz0, forceConv.unitB), Properties.Resources._Vz, string.Format(Properties.Resources._ShearForceVz0InLocalZ_minus_DirectionOfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1, forceConv.unitB, resultPathStructure));
            pManager.Register_DoubleParam(string.Format(Properties.Resources._ShearForceVy0, forceConv.unitB), Properties.Resources._Vy, string.Format(Properties.Resources._ShearForceVy0InLocalY_minus_DirectionOfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1, forceConv.unitB, resultPathStructure));
            pManager.Register_DoubleParam(string.Format(Properties.Resources._TorsionalMomentMt0, momentConv.unitB), Properties.Resources._Mt, string.Format(Properties.Resources._TorsionalMomentMt0OfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1, momentConv.unitB, resultPathStructure));
            pManager.Register_DoubleParam(string.Format(Properties.Resources._BendingMomentMy0, momentConv.unitB), Properties.Resources._My, string.Format(Properties.Resources._MomentMy0OfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1, momentConv.unitB, resultPathStructure));
            pManager.Register_DoubleParam(string.Format(Properties.Resources._BendingMomentMz0, momentConv.unitB), Properties.Resources._Mz, string.Format(Properties.Resources._MomentMz0OfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection, momentConv.unitB));
            pManager.Register_IntegerParam(Properties.Resources._LoadCaseIndex, Properties.Resources._LCInd, Properties.Resources._IndexOfTheGoverningLoadCaseWithinTheLoad_minus_CaseSelection_minus_1ResultsInCaseOfNoSingleLoadCaseG);
        }

        protected override void BeforeSolveInstance()
        {
            // Refreshes value-list widgets connected to input 2 (LCase) with the names collected
            // in the last solution, presented as a drop-down.
            ValueListUtils.updateValueLists(this, 2, _loadCaseOptions, null, GH_ValueListMode.DropDown);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            #region inputs

            GH_Model gh_model = null;
            // Without a model, or with an empty wrapper, the iteration ends and sets no outputs.
            if (!da.GetData(0, ref gh_model) || gh_model.Value == null)
                return;

            var inElems = new List<IGH_Goo>();
            // Splits the generic Beams or Ids input into identifier and GUID lists for the solver,
            // using DefaultId as the default.
            var (elemIds, elemGuids) = ComponentUtilities.GetElementIds(da.GetDataList(1, inElems), DefaultId, inElems);

            // The model is cloned before fe2model and the load-case change, so the upstream
            // component's model is not altered.
            Model model = gh_model.Value.Clone();
            model.fe2model();
            _loadCaseOptions = new List<string>(gh_model.Value.lcActivation.LoadCaseCombinationNames);

            string activeLcName = model.dp.StateSelection;
            da.GetData(2, ref activeLcName);
            activeLcName = StringUtil.RemoveInvisibleChars(activeLcName);
            // The display settings are cloned before SetDisplayLoadCase, so the selected load case
            // is written only to this component's copy.
            model.dp = (ModelDisplay)model.dp.Clone();
            model.dp.SetDisplayLoadCase(model, activeLcName);

            var positions = new List<double>();
            // An unconnected or empty Ts input falls back to positions 0 and 1.
            if (!da.GetDataList(3, positions))
            {
                positions = new List<double>() { DefaultResultsPos0, DefaultResultsPos1 };
            }

            List<List<List<Vector3>>> forces;
            List<List<List<Vector3>>> moments;
            List<List<List<int>>> governingInds;
            try
            {
                // Results are nested as element / position / load case; the load-case objects and
                // the last output are discarded.
                BeamForces.solve(model, elemIds, elemGuids, activeLcName, positions, out forces, out moments, out List<List<List<LoadCase>>> _, out governingInds, out List<int?> _);
            }
            catch (Exception ex)
            {
                // The iteration number in the message identifies which model failed when several
                // are processed; no outputs are set.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, string.Format("Model of iteration # {0}: {1}", da.Iteration, ex.Message));
                return;
            }
            #endregion

            #region outputs
            UnitsConversionFactory convs = UnitsConversionFactory.Conv();
            UnitConversion forceConv = convs.PointLoad();
            UnitConversion momentConv = convs.PointMoment();
            // Converts each vector to the display units named in the output labels before the
            // components are split out.
            IEnumerable<IEnumerable<IEnumerable<Vector3>>> forcesInUnit = forceConv.toUnit(forces);
            IEnumerable<IEnumerable<IEnumerable<Vector3>>> momentsInUnit = momentConv.toUnit(moments);

            // Force X is the axial force N, Y is Vy and Z is Vz; for moments X is torsion Mt, Y is
            // My and Z is Mz. NestedForEach keeps the three-level nesting.
            var outN = UtilsIEnumerable.NestedForEach<Vector3, GH_Number>(forcesInUnit, i => new GH_Number(i.X));
            var outVy = UtilsIEnumerable.NestedForEach<Vector3, GH_Number>(forcesInUnit, i => new GH_Number(i.Y));
            var outVz = UtilsIEnumerable.NestedForEach<Vector3, GH_Number>(forcesInUnit, i => new GH_Number(i.Z));
            var outMt = UtilsIEnumerable.NestedForEach<Vector3, GH_Number>(momentsInUnit, i => new GH_Number(i.X));
            var outMy = UtilsIEnumerable.NestedForEach<Vector3, GH_Number>(momentsInUnit, i => new GH_Number(i.Y));
            var outMz = UtilsIEnumerable.NestedForEach<Vector3, GH_Number>(momentsInUnit, i => new GH_Number(i.Z));
            var outInds = UtilsIEnumerable.NestedForEach<int, GH_Integer>(governingInds, i => new GH_Integer(i));

            // Each output tree is built under the model input's target path, so the
            // element/position/load-case branches stay tied to the iteration that made them.
            var outputIdPath = da.ParameterTargetPath(0);
            da.SetData(0, new GH_Model(model));
            da.SetDataTree(1, ToGH.DataTree(outN, outputIdPath));
            // Vz goes to output 2 and Vy to output 3, following the registration order rather than
            // the order of the vector components.
            da.SetDataTree(2, ToGH.DataTree(outVz, outputIdPath));
            da.SetDataTree(3, ToGH.DataTree(outVy, outputIdPath));
            da.SetDataTree(4, ToGH.DataTree(outMt, outputIdPath));
            da.SetDataTree(5, ToGH.DataTree(outMy, outputIdPath));
            da.SetDataTree(6, ToGH.DataTree(outMz, outputIdPath));
            da.SetDataTree(7, ToGH.DataTree(outInds, outputIdPath));
            #endregion
        }
    }
}
