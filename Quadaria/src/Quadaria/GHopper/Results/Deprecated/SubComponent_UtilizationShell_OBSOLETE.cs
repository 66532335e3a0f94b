/*
 * Computes shell utilization results for a model inside a Grasshopper sub-component and exposes
 * them as data trees. SolveInstance clones the incoming model, sets its display load case,
 * rebuilds it with fe2model and passes it with the element ids and load case name to
 * Utilization_Shell.solve. The load case combination names it collects are kept in a field, and
 * BeforeSolveInstance later uses them to fill a dropdown on input 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;

using Quadaria.Elements;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results.Deprecated
{
    public class
    SubComponent_UtilizationShell_3_OBSOLETE: SubComponent
    {

        /// <summary>
        /// Filled by SolveInstance from the solved model and read by BeforeSolveInstance, so the
        /// dropdown shows the names from the most recent solve and is empty before the first one.
        /// </summary>
        private List<string> _loadCaseOptions = new List<string>();

        public 
        SubComponent_UtilizationShell_3_OBSOLETE(IGH_Component baseComponent)
        : base(baseComponent)
        {

        }

        public override string name()
        {
            return "Shells";
        }

        public override string display_name()
        {
            return Properties.Resources._Shells;
        }

        public override void
        registerEvaluationUnits(EvaluationUnitManager manager)
        {
            // One evaluation unit carries both outputs. They are registered after the unit itself,
            // in the order SolveInstance writes to them as outputs 1 and 2.
            EvaluationUnit evalunit =
                new EvaluationUnit(name(),
                display_name(),
                Properties.Resources._ReturnsForShellsTheRatioBetweenComparativeStressAndYieldStressForEachFaceIsReturnedBucklingIsNotCons,
                null)
            {
                Icon = Properties.Resources.Utilisation
            };

            manager.RegisterUnit(evalunit);


            evalunit.RegisterOutputParam(
                new Param_Number(),
                Properties.Resources._Utilization,
                Properties.Resources._Util,
                Properties.Resources._UtilizationOfTheSelectedElementsInTheGivenLoadCaseCombinationTheIndexOfTheBranchIsTheElementIndexDat_2);

            evalunit.RegisterOutputParam(
                new Param_Integer(),
                Properties.Resources._LoadCaseIndex,
                Properties.Resources._LCInd,
                Properties.Resources._IndexOfTheGoverningLoadCaseForMaximumAnd_or_OrMinimumUtilization);
        }

        public override void
        BeforeSolveInstance(GH_Component component)
        {
            // Fills the value list attached to input 2, the load case input, from _loadCaseOptions
            // in dropdown mode.
            ValueListUtils.
            updateValueLists(
                component,
                2,
                _loadCaseOptions,
                null,
                GH_ValueListMode.DropDown);
        }

        public override void SolveInstance(
            IGH_DataAccess da,
            out string msg,
            out GH_RuntimeMessageLevel level)
        {
            // defaults
            level = GH_RuntimeMessageLevel.Warning;
            msg = string.Empty;

            //Fetching data
            GH_Model gh_model = null;
            // With no model, or a model holding no value, the method returns without setting any
            // output.
            if (!da.GetData(0, ref gh_model)) { return; }
            if (gh_model.Value == null) { return; }

            // The model is cloned so the display and fe2model changes below are made on the copy,
            // which is what output 0 returns.
            Model model = gh_model.Value.Clone();

            List<IGH_Goo> gh_elemIds_Version = new List<IGH_Goo>();
            List<string> elemIds;
            List<Guid> elemGuids;
            (elemIds, elemGuids) =
                ComponentUtilities.GetElementIds(da.GetDataList(1, gh_elemIds_Version),
                // apply the default id naming style
                DefaultId, gh_elemIds_Version);

            string loadCase = null;
            da.GetData(2, ref loadCase);

            // Invisible characters are stripped from the load case name before it is used for
            // display and for solving.
            loadCase = StringUtil.RemoveInvisibleChars(loadCase);

            List<List<List<double>>> utilizations = null;
            List<List<List<int>>> governingLoadCases = null;
            
            IEnumerable<int> cosysswitch = null;

            // The display settings are cloned before the load case is set on them, so the change
            // lands on a separate object.
            model.dp = (ModelDisplay)model.dp.Clone();
            model.dp.SetDisplayLoadCase(model, loadCase);
            model.fe2model();

		    // The options are refreshed before solving, so they are updated even when the solver
		    // throws.
		    _loadCaseOptions = 
                model.lcActivation.LoadCaseCombinationNames.ToList();
            try
            {
                Utilization_Shell.solve(
                    model,
                    elemIds,
                    elemGuids,
                    loadCase,
                    out utilizations,
                    out governingLoadCases,
                    out msg,
                    out cosysswitch);

                // A non-empty message from the solver is reported at warning level.
                if (msg != string.Empty) { level = GH_RuntimeMessageLevel.Warning; }
            }
            catch (Exception ex)
            {
                // The iteration index in the message shows which model failed. The method then
                // returns with no outputs set.
                AddRuntimeMessage(
                    GH_RuntimeMessageLevel.Error,
                    $"Model of iteration # {da.Iteration}: {ex.Message}");

                return;
            }

            // Both result trees are built under the target path of the model input, so they line
            // up with the returned model.
            var gh_path = da.ParameterTargetPath(0);

            da.SetData(0, new GH_Model(model));
            da.SetDataTree(1, ToGH.DataTree(utilizations, gh_path));
            da.SetDataTree(2, ToGH.DataTree(governingLoadCases, gh_path));
        }

        private static readonly string DefaultId = string.Empty;
    }
}
