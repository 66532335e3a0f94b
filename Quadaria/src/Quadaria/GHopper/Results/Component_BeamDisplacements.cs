/*
 * Exposes the displacements of an analysed model along its beams as a Grasshopper component.
 * SolveInstance reads the model, the beam selection, an optional load case and the positions along
 * each beam, then works on a clone of the model whose display load case is set from that
 * selection. It hands all of this to BeamDisplacements.solve. The nested translation, rotation and
 * load-case-index lists that come back are converted to Rhino and Grasshopper types and written as
 * data trees under the model input's target path. BeforeSolveInstance refreshes the value lists
 * attached to the load case input before each solution.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using Rhino.Geometry;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Quadaria.Properties;

namespace Quadaria.GHopper.Results
{
    public class Component_BeamDisplacements: GH_Component
    {
        /// <summary>
        /// Together with DefaultResultsPos1 this gives the default positions {0, 1}, which are the
        /// two ends of each beam. The same pair serves as the input's persistent data and as the
        /// fallback in SolveInstance.
        /// </summary>
        private const double DefaultResultsPos0 = 0.0;
        private const double DefaultResultsPos1 = 1.0;
        /// <summary>
        /// Passed to ComponentUtilities.GetElementIds as the default identifier for the beam
        /// selection.
        /// </summary>
        private static readonly string DefaultId = string.Empty;
        /// <summary>
        /// Appended to the output descriptions so that they state the branch layout of the result
        /// trees.
        /// </summary>
        private string resultPathStructure =
            " Path structure: Element index/Position along element/Load case.";
        /// <summary>
        /// Handed to ValueListUtils.updateValueLists for the load case input before every solution.
        /// </summary>
        private List<string> _loadCaseOptions = new List<string>();

        public Component_BeamDisplacements()
            : base(Resources._BeamDisplacements_Quadaria3D_
                , Resources._BeamDisp
                , Resources._ReturnsDisplacementsAlongBeamsAtSpecifiedLocationsTranslations_or_RotationsInGlobalX_minus_Y_minus_A
                , CategoryName.name(), SubCategoryName.results())
        {
            // Hidden switches off the viewport preview of this component.
            Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("38FEBBBB-7EBC-43DA-8C6F-D48B5EC46845");
        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override Bitmap Icon => Properties.Resources.BeamDisplacements;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(),
                Resources._AnalyzedModel, Resources._Model,
                Resources._ModelWithCalculatedDisplacements, GH_ParamAccess.item);

            pManager.AddGenericParameter(
                Resources._Beams_or_Identifiers, Resources._Beams_or_Ids,
                Resources._BeamsOrIdentifiersOfBeamsForWhichToRetrieveResultsByDefaultAllElementsAreIncluded,
                GH_ParamAccess.list);
            Params.Input[1].Optional = true;

            pManager.AddTextParameter(Resources._LoadCase, Resources._LCase, 
                Resources._LoadCaseSelectionForWhichToRetrieveResultsProvideAStringOfTheFollowingFormLoadCaseCombinationName_or_ + 
                Resources.IfNoInputIsProvidedTheResultsForTheDefaultLoadCaseAreRetrievedTheDefaultLoadCaseIsEitherTheOneSelectedByTheNearestUpstreamComponentOrTheFirstActiveLoadCaseIfNoLoadCaseSelectionHasBeenMadeIfYouReUnsureAboutTheCurrentDefaultLoadCaseYouCanConnectTheModelToAPanelWhichWillDisplayTheRelevantInformation,
                GH_ParamAccess.item);
            Params.Input[2].Optional = true;

            // The parameter is created with the persistent value 0.0, and the next statement
            // appends 1.0, so an unconnected input supplies {0, 1}.
            pManager.AddNumberParameter(Resources._Ts, Resources._Ts,
                Resources._ParameterValues0T1AtWhichToRetrieveDisplacementsAlongTheBeam,
                GH_ParamAccess.list, 0.0);
            ((pManager[3] as Param_Number)?.PersistentData).Append(new GH_Number(DefaultResultsPos1));
            Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Only the unit label of the length conversion is needed here, to name the
            // translations output.
            var conv = UnitsConversionFactory.Conv().m();
            
            pManager.RegisterParam(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelFromWhichDisplacementsWereRetrieved);

            pManager.Register_VectorParam(string.Format(Resources._Translations0, 
                conv.unitB), Resources._Trans,
                string.Format(Resources._Translations_T_InGlobalX_minus_Y_minus_AndZ_minus_Direction0ForLoad_minus_Cases1, 
                conv.unitB, resultPathStructure));

            pManager.Register_VectorParam(Resources._RotationsRad, Resources._Rot,
                string.Format(Resources._Rotations_R_AboutGlobalX_minus_Y_minus_AndZ_minus_DirectionRadForLoad_minus_Cases0,
                    resultPathStructure));

            pManager.Register_IntegerParam(Resources._LoadCaseIndex, Resources._LCInd,
                Resources._IndexOfTheGoverningLoadCaseWithinTheLoadCaseCombination_minus_1ResultsInCaseOfNoSingleLoadCaseGovern);
        }
        
        protected override void BeforeSolveInstance()
        {
            // Input index 2 is the load case text input.
            ValueListUtils.updateValueLists(this, 2, _loadCaseOptions, null, GH_ValueListMode.DropDown);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            UnitsConversionFactory conv = UnitsConversionFactory.Conv();
            UnitConversion u = conv.m();

            GH_Model gh_mdl = null;
            // Without a model, or with model goo whose Value is null, the component returns
            // without setting any output.
            if (!da.GetData(0, ref gh_mdl) || gh_mdl.Value == null)
            {
                return;
            }

            var elIdList = new List<IGH_Goo>();

            var (elemIds, includeIds) = ComponentUtilities.GetElementIds(
                da.GetDataList(1, elIdList), DefaultId, elIdList);

            // The analysis runs on a clone rather than on gh_mdl.Value, and fe2model is called on
            // that clone before any results are read.
            var model = gh_mdl.Value.Clone();
            model.fe2model();

            // Determine default load case
            string loadCase = model.dp.StateSelection;

            // and then override with input if one has been specified.
            da.GetData(2, ref loadCase);
            // Invisible characters are stripped before the string is used to select the load case,
            // whether it came from the model's default or from the input.
            loadCase = StringUtil.RemoveInvisibleChars(loadCase);

            // Replacing dp with its own clone means SetDisplayLoadCase changes a fresh display
            // object rather than the one model.dp referred to before.
            model.dp = (ModelDisplay) model.dp.Clone();
            model.dp.SetDisplayLoadCase(model, loadCase);

            // Default parameters
            List<double> positions = new List<double>();
            // GetDataList returns false when the input yields no data, and the positions then fall
            // back to both beam ends.
            if (!da.GetDataList(3, positions))
            {
                positions = new List<double> { DefaultResultsPos0, DefaultResultsPos1 };
            }

            // Solve and output
            List<List<List<Vector3>>> disp_T;
            List<List<List<Vector3>>> disp_R;
            List<List<List<int>>> loadCaseIndices;
            try
            {
                // Each out list is nested three deep, one level per component of the path
                // structure named in resultPathStructure.
                BeamDisplacements.solve(model, elemIds, includeIds, loadCase, positions,
                    out disp_T, out disp_R,
                    out List<List<List<Quadaria.Loads.Combination.LoadCase>>> loadCaseOuts,
                    out loadCaseIndices, out List<int?> govLoadCaseIndices);
            }
            catch (Exception ex)
            {
                // A failure in solve is reported as an error tagged with the iteration number and
                // leaves this iteration's outputs unset.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    $"Model of iteration #{da.Iteration}: {ex.Message}");
                return;
            }

            // Only the translations are converted from model units to the display unit; the
            // rotations stay in radians.
            var disp_T_units = UtilsIEnumerable.NestedForEach(disp_T, i => ToRhino.Convert(u.toUnit(i)));
            var disp_R_units = UtilsIEnumerable.NestedForEach(disp_R, i => ToRhino.Convert(i));
            var loadCaseIndices_Gh = UtilsIEnumerable.NestedForEach(loadCaseIndices, i => new GH_Integer(i));

            // The result trees are rooted at the path of the current model item, so that outputs
            // from several models stay in separate branches.
            var targetPath = da.ParameterTargetPath(0);

            // The model output passes on the input goo itself, not the clone used for the
            // calculation.
            da.SetData(0, gh_mdl);
            da.SetDataTree(1, ToGH.DataTree(disp_T_units, targetPath));
            da.SetDataTree(2, ToGH.DataTree(disp_R_units, targetPath));
            da.SetDataTree(3, ToGH.DataTree(loadCaseIndices_Gh, targetPath));
        }
    }
}
