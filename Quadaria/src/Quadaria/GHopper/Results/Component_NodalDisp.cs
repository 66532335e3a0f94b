/*
 * Grasshopper component that reports the nodal translations and rotations of an analysed model for
 * a chosen load case or combination. SolveInstance reads the model, optional node positions or
 * indices, and a load-case string. It converts a clone of the model with fe2model, sets its
 * display load case, and passes everything to NodeDisplacements.solve. Translations are scaled
 * into the current length unit, rotations are passed on unscaled, and the results are written as
 * data trees under the target path of output 0. Load-case names collected during a solve are
 * pushed by BeforeSolveInstance into drop-down value lists on input 2 at the start of the next
 * solution.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Quadaria.Utilities;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Special;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;
using Quadaria.GHopper.Geometry;
using Rhino.Geometry;
using Grasshopper.Kernel.Data;

namespace Quadaria.GHopper.Results
{
    public class Component_NodalDisp : GH_Component
    {
        /// <summary>
        /// These are the drop-down entries pushed into value lists attached to input 2. The list is
        /// filled in SolveInstance with the load-case names of the input model.
        /// </summary>
        List<string> _loadCaseOptions = new List<string>();

        public Component_NodalDisp()
          : base(
              Properties.Resources._NodalDisplacements_Quadaria3D_,
              $"{Properties.Resources._NodeDisp}{StringUtil.EnglishNickname("NodeDisp")}",
          Properties.Resources._ReturnsNodalDisplacementsTranslations_or_RotationsInGlobalX_minus_Y_minus_AndZ_minus_DirectionRotati,
                Utilities.CategoryName.name(),
                Utilities.SubCategoryName.results())
        { Hidden = true; }

        public override Guid ComponentGuid => new Guid("6D2F9C9A-C9D2-4A5E-BB24-73BBA5763AC0");

        public override GH_Exposure Exposure => GH_Exposure.primary;

        #region Icon
        protected override Bitmap Icon => Properties.Resources.Displacement;
        #endregion

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), 
                Properties.Resources._AnalyzedModel, 
                Properties.Resources._Model, 
                Properties.Resources._ModelWithCalculatedDisplacements, GH_ParamAccess.item);
            pManager.AddGenericParameter(
                Properties.Resources._Positions_or_Indexes, 
                Properties.Resources._Pos_or_Inds, 
                Properties.Resources._InputOfIndexesOrCoordinatesOfNodesForWhichToRetrieveTheDisplacementsInCaseOfNoInputAllNodalDisplacem,
                GH_ParamAccess.list);
            // Input 1 is optional: without data, nodeInds stays empty and solve receives an empty
            // index list.
            Params.Input[1].Optional = true;

            pManager.AddTextParameter(Properties.Resources._LoadCaseCombination, 
                Properties.Resources._LCase, 
                Properties.Resources._SpecificationOfResultsToBeRetrievedInEachPointOfTheStructureByProvidingAStringOfTheFollowingFormLoad
                +Properties.Resources.IfNoInputIsProvidedTheResultsForTheDefaultLoadCaseAreRetrievedTheDefaultLoadCaseIsEitherTheOneSelectedByTheNearestUpstreamComponentOrTheFirstActiveLoadCaseIfNoLoadCaseSelectionHasBeenMadeIfYouReUnsureAboutTheCurrentDefaultLoadCaseYouCanConnectTheModelToAPanelWhichWillDisplayTheRelevantInformation, GH_ParamAccess.item);
            // When input 2 has no data, GetData leaves inputLC at null before it reaches
            // RemoveInvisibleChars.
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Only unitB of this length conversion is used here, to label the translation output
            // with the current length unit.
            UnitConversion _lenSI2Current = UnitsConversionFactory.Conv().m();

            pManager.RegisterParam(new Param_Model(), Properties.Resources._Model, 
                Properties.Resources._Model, Properties.Resources._ModelFromWhichDisplacementsWereRetrieved);

            pManager.Register_VectorParam(
                string.Format(Properties.Resources._NodalTranslations0, _lenSI2Current.unitB),
                Properties.Resources._Trans,
                string.Format(Properties.Resources._NodalTranslations_T_InGlobalX_minus_Y_minus_AndZ_minus_Direction0ForAllNodes, _lenSI2Current.unitB));
            pManager.Register_VectorParam(
                Properties.Resources._NodalRotationsRad, 
                Properties.Resources._Rot,
                Properties.Resources._NodalRotations_R_AboutGlobalX_minus_Y_minus_AndZ_minus_DirectionRad_plus_ForAllNodes);

            pManager.Register_PointParam(Properties.Resources._DisplacementsPosition, 
                Properties.Resources._Pos, 
                Properties.Resources._ListOfPositionsOfTheDisplacmentValues);

            pManager.Register_IntegerParam(Properties.Resources._LoadCaseIndex, 
                Properties.Resources._LCInd, 
                Properties.Resources._IndexOfTheGoverningLoadCaseOr_minus_1InCaseNoSingleGoverningLoadCaseExists);
        }

        protected override void BeforeSolveInstance()
        {
            // BeforeSolveInstance runs before the solution's SolveInstance calls, so the lists
            // receive the names gathered in the previous solution; on the first solution
            // _loadCaseOptions is still empty.
            ValueListUtils.updateValueLists(this, 2, _loadCaseOptions, null, GH_ValueListMode.DropDown);
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);

            Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            #region Input parameters
            GH_Model inGHModel = null;
            // A missing model, or one with no value, ends the solve with no outputs set and no
            // message.
            if (!da.GetData(0, ref inGHModel) || inGHModel?.Value == null)
                return;

            // positions of or indexes of the nodal displacements
            var posIndices = new List<IGH_Goo>();
            bool hasPosOrIndInput = da.GetDataList(1, posIndices);

            bool hasBadEntry = false;

            // fe2model and the display-load-case change are applied to the object returned by
            // Clone, not called on inGHModel.Value.
            Model model = inGHModel.Value.Clone();
            model.fe2model();
            // The names come from the input model's lcActivation rather than from the clone, and
            // take effect only when the next solution refreshes the value lists.
            _loadCaseOptions = inGHModel.Value.lcActivation.LoadCaseCombinationNames.ToList();

            String inputLC = null;
            da.GetData(2, ref inputLC);
            inputLC = StringUtil.RemoveInvisibleChars(inputLC);

            // set display load case
            model.dp = (ModelDisplay) model.dp.Clone();
            // SetDisplayLoadCase acts on the ModelDisplay returned by Clone and assigned to
            // model.dp, so the chosen load case travels with the model sent to output 0.
            model.dp.SetDisplayLoadCase(model, inputLC);
            #endregion

            #region Solve instance
            IList<int> nodeInds = new List<int>();

            List<List<Vector3>> trans = default;
            List<List<Vector3>> rot = default;
            List<Point3> pos = default;
            List<List<LoadCase>> loadcases = default;
            List<List<int>> lcinds = default;

            if (hasPosOrIndInput)
            {
                // get the indexes or positions
                foreach (IGH_Goo posOrInd in posIndices)
                {
                    // Every entry is checked before returning, and each failing entry adds its own
                    // error message, so all bad entries of one iteration are reported together.
                    // The message names da.Iteration, not the entry's position in the list.
                    if (posOrInd.TryGetNodeIndex(model, out var index, out var error))
                    {
                        nodeInds.Add(index);
                    }
                    else
                    {
                        AddRuntimeMessage(
                            GH_RuntimeMessageLevel.Error,
                            $"Node-index {da.Iteration}: Input plug 'Pos|Ind': " + error);
                        hasBadEntry = true;
                    }

                }
            }

            // A single unresolved entry stops this iteration before solving, so no partial results
            // are output.
            if (hasBadEntry) return;

            // perform calculations
            try
            {
                // The solver receives the converted clone, which carries the display setting and
                // is the model sent to output 0.
                NodeDisplacements.solve(
                    model,
                    inputLC,
                    nodeInds.ToList(),
                    out trans, out rot, out loadcases, out lcinds, out pos);
            }
            catch (Exception ex)
            {
                // Any exception from solve becomes an error tagged with the iteration and ends the
                // solve, so the out lists left at default are never read.
                string msg = $"Model of iteration #{da.Iteration}: "
                             + ex.Message;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                return;
            }
                        
            var lenDisplayFactor = UnitsConversionFactory.Conv().m();
            #endregion

            #region Set output parameters
            da.SetData(0, new GH_Model(model));
            // Outputs 1, 2 and 4 are built under the target path of output 0, so their branches
            // line up with the model output of each iteration; positions on output 3 are a flat
            // list.
            var path = da.ParameterTargetPath(0);

            // Only translations pass through toUnit of the m() length conversion, matching the
            // unit label on output 1. Rotations are converted without scaling and stay in radians,
            // as output 2's name says.
            var trans_rhino = trans.NestedForEach(i => (lenDisplayFactor.toUnit(i)).Convert());
            var rot_rhino = rot.NestedForEach(i => i.Convert());
            var inds_rhino = lcinds.NestedForEach(i => new GH_Integer(i));

            da.SetDataTree(1, ToGH.DataTree(trans_rhino, path));
            da.SetDataTree(2, ToGH.DataTree(rot_rhino, path));
            da.SetDataList(3, ToGH.Values(pos));
            da.SetDataTree(4, ToGH.DataTree(inds_rhino, path));
            #endregion
        }

        #region callbacks

        // create valuelists for components with 
        // one item lists hooked up to their input sockets
        private void ExpandValueLists(object sender, EventArgs e)
        {
            // ExpireSolution(true) recomputes the component so the expanded value lists feed the
            // next solution.
            ValueListUtils.ExpandValueList(this, 2, GH_ValueListMode.DropDown, null);
            ExpireSolution(true);
        }

        #endregion
    }
}
