/*
 * Reads an analyzed model, an optional list of node positions or indices and an optional load-case
 * string. It outputs the model, nodal translations, nodal rotations and the governing load-case
 * indices. SolveInstance works on a clone of the model: it converts the clone, sets its display
 * load case and resolves each input 1 entry to a node index. It then calls NodeDisplacements.solve
 * and turns the nested result lists into data trees under one common path. The load-case names
 * read during a solve are held in _loadCaseOptions and pushed to the value list on input 2 by
 * BeforeSolveInstance before the next solve; a context-menu item expands that list and re-solves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using KGeo = Quadaria.Geometry;

namespace Quadaria.GHopper.Results.Deprecated
{
    public class Component_NodalDisp_3_OBSOLETE : GH_Component
    {
        public Component_NodalDisp_3_OBSOLETE()
            : base(
                Properties.Resources._NodalDisplacements_Quadaria3D_,
                Properties.Resources._NodeDisp,
                  Properties.Resources._ReturnsNodalDisplacementsTranslations_or_RotationsInGlobalX_minus_Y_minus_AndZ_minus_DirectionRotati,
                CategoryName.name(),
                SubCategoryName.results())
        {
            // Turns off the viewport preview; with Exposure set to hidden below, the component
            // also stays off the toolbar while remaining loadable by its GUID.
            base.Hidden = true;
        }
        /// <summary>
        /// Grasshopper matches components in saved documents by this GUID, so a new value would
        /// leave existing definitions unable to find this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            //Do not ever change that unique identifier.
            get { return new Guid("CCDA1395-CD1E-42C1-85BF-46A47DE4091C"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resources.Displacement;

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(
                new Param_Model(),
                Properties.Resources._AnalyzedModel,
                  Properties.Resources._Model,
                  Properties.Resources._ModelWithCalculatedDisplacements,
                  GH_ParamAccess.item);

            // Each item may be a node index or a coordinate; SolveInstance resolves every item to
            // an index through TryGetNodeIndex.
            pManager.AddGenericParameter(
                Properties.Resources._Positions_or_Indexes,
                Properties.Resources._Pos_or_Inds,
                  Properties.Resources._InputOfIndexesOrCoordinatesOfNodesForWhichToRetrieveTheDisplacementsInCaseOfNoInputAllNodalDisplacem,
                GH_ParamAccess.list);
            // When nothing is wired, GetDataList returns false, nodeinds stays empty and an empty
            // index list goes to NodeDisplacements.solve.
            this.Params.Input[1].Optional = true;

            pManager.AddTextParameter(
                Properties.Resources._LoadCaseCombination,
                Properties.Resources._LCase,
                  Properties.Resources._SpecificationOfResultsToBeRetrievedInEachPointOfTheStructureByProvidingAStringOfTheFollowingFormLoad,
                GH_ParamAccess.item);
            // When unset, lcstring stays null and is passed as null to both SetDisplayLoadCase and
            // NodeDisplacements.solve.
            this.Params.Input[2].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Only supplies the unit label for the translation output; SolveInstance converts the
            // values with the same m() conversion so the label and the numbers agree.
            UnitConversion uLen = UnitsConversionFactory.Conv().m();
            pManager.RegisterParam(
                new Param_Model(),
                Properties.Resources._Model, Properties.Resources._Model, Properties.Resources._ModelFromWhichDisplacementsWereRetrieved);
            // Output order 0 to 3 must match the SetData/SetDataTree indices in SolveInstance.
            pManager.Register_VectorParam(
                string.Format(Properties.Resources._NodalTranslations0, uLen.unitB),
                Properties.Resources._Trans,
                  string.Format(Properties.Resources._NodalTranslations_T_InGlobalX_minus_Y_minus_AndZ_minus_Direction0ForAllNodes, uLen.unitB));
            pManager.Register_VectorParam(
                Properties.Resources._NodalRotationsRad,
                Properties.Resources._Rot,
                  Properties.Resources._NodalRotations_R_AboutGlobalX_minus_Y_minus_AndZ_minus_DirectionRad_plus_ForAllNodes);
            pManager.Register_IntegerParam(
                Properties.Resources._LoadCaseIndex,
                Properties.Resources._LCInd,
                Properties.Resources._IndexOfTheGoverningLoadCaseOr_minus_1InCaseNoSingleGoverningLoadCaseExists);
        }

        /// <summary>
        /// Load-case names offered to the value list wired to input 2; filled from the input model
        /// in SolveInstance and pushed to the list by ValueListUtils before each solve.
        /// </summary>
        List<string> _loadCaseOptions = new List<string>();
        protected override void BeforeSolveInstance()
        {
            // Index 2 is the load-case input, so the names collected in the last SolveInstance run
            // are offered there as check-list items.
            ValueListUtils.updateValueLists(this, 2, _loadCaseOptions, null, GH_ValueListMode.CheckList);
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            GH_DocumentObject.Menu_AppendItem(menu, "Expand ValueLists", new EventHandler(ExpandValueLists));
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="da">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess da)
        {
            // Input Model
            GH_Model gh_model = null;
            // With no model, the solve ends here and no output is set.
            if (!da.GetData(0, ref gh_model))
                return;
            if (gh_model?.Value == null)
                return;

            // node indices or coordinates as input
            List<IGH_Goo> ghGooNodePosOrIndexes = new List<IGH_Goo>();
            // False when input 1 is empty; every node entry is then skipped.
            bool param11set = da.GetDataList(1, ghGooNodePosOrIndexes);

            // Error handling
            bool hasError = false;

            // All later changes (fe2model, display settings) are made on this clone, not on
            // gh_model.Value.
            Quadaria.Models.Model model = gh_model.Value.Clone();
            model.fe2model();
            // Names come from the uncloned input model; they only reach the value list on the next
            // BeforeSolveInstance.
            _loadCaseOptions = gh_model.Value.lcActivation.LoadCaseCombinationNames.ToList();

            // load case
            string lcstring = null;
            da.GetData(2, ref lcstring);
            // The clone's display settings are replaced by their own Clone before the load case is
            // set, so the change goes to that new object.
            model.dp = (ModelDisplay)model.dp.Clone();
            model.dp.SetDisplayLoadCase(model, lcstring);

            IList<int> nodeinds = new List<int>();
            if (param11set)
            {
                // A failing entry does not stop the loop, so every bad entry gets its own error
                // before the check below returns.
                foreach (var gooi in ghGooNodePosOrIndexes)
                {
                    int ni;
                    string err;
                    if (gooi.TryGetNodeIndex(model, out ni, out err))
                        nodeinds.Add(ni);
                    else
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Node-index {da.Iteration}: Input plug 'Pos|Ind': " + err);
                        hasError = true;
                    }
                }
            }

            // A single unresolved node entry leaves all outputs unset.
            if (hasError)
                return;

   
            List<List<Vector3>> loaddisps = null;
            List<List<Vector3>> loadrots = null;
            List<List<LoadCase>> govLoadCases = null;
            List<List<int>> govLoadCaseIndexes = null;
            List<Point3> displaypts = null;

            try
            {
                // Results are computed from the converted clone, which carries the display load
                // case and goes to output 0.
                NodeDisplacements.solve(
                    model,
                    lcstring,
                    nodeinds.ToList(),
                    out loaddisps,
                    out loadrots,
                    out govLoadCases,
                    out govLoadCaseIndexes,
                    out displaypts);
            }
            catch (Exception ex)
            {
                // Any exception from the solver becomes an error message and leaves all outputs
                // unset.
                string msg = $"Model of iteration #{da.Iteration}: " + ex.Message;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                return;
            }

            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
            UnitConversion uLen = ucf.m();

            // Output 0 is the converted clone with its display load case, not the model received
            // on input 0.
            da.SetData(0, new GH_Model(model));

            // All three trees are rooted at this path, so their branches line up with the model
            // output of the same iteration.
            GH_Path gpath = da.ParameterTargetPath(0);

            // Translations are converted with uLen.toUnit to match the output label; rotations
            // below are passed through as they come from the solver.
            var rhino3ds = Quadaria.Utilities.UtilsIEnumerable.NestedForEach<KGeo.Vector3, Rhino.Geometry.Vector3d>(
                loaddisps,
                i => Quadaria.GHopper.Geometry.ToRhino.Convert(uLen.toUnit(i)));

            var rhinoRotations = Quadaria.Utilities.UtilsIEnumerable.NestedForEach<KGeo.Vector3, Rhino.Geometry.Vector3d>(
                loadrots,
                i => Quadaria.GHopper.Geometry.ToRhino.Convert(i));

            // The governing indices are wrapped as GH_Integer so ToGH.DataTree can build a tree
            // from them.
            var ints = Quadaria.Utilities.UtilsIEnumerable.NestedForEach(
                govLoadCaseIndexes,
                i => new GH_Integer(i));

            // Each inner list of the nested results becomes one branch under gpath.
            da.SetDataTree(1, Utilities.ToGH.DataTree(rhino3ds, gpath));
            da.SetDataTree(2, Utilities.ToGH.DataTree(rhinoRotations, gpath));
            da.SetDataTree(3, Utilities.ToGH.DataTree(ints, gpath));
        }

        private void ExpandValueLists(object sender, EventArgs e)
        {
            ValueListUtils.ExpandValueList(this, 2, GH_ValueListMode.CheckList);
            // Re-running the solution lets the expanded value list feed input 2 at once.
            ExpireSolution(true);
        }
    }
}
