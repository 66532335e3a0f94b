/*
 * Outputs reaction forces, moments and support planes of an analyzed model for one load case or
 * combination picked through the optional LCase input. The names offered by a value list on that
 * input are refreshed in BeforeSolveInstance from the names stored during the previous solve, and
 * a menu entry expands that value list. SolveInstance resolves the chosen name, clones the model
 * and calls fe2model on the clone, then runs Reaction.solve and converts the results to the force
 * and moment units chosen through UnitsConversionFactory. A single result set is output as flat
 * lists and single sums; more than one set is output as trees and lists of sums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using System.Drawing;
using Rhino.Geometry;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Loads;
using Quadaria.Results;
using Quadaria.Utilities;
using Grasshopper.Kernel.Types;
using Quadaria.Loads.Combination;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using System.Windows.Forms;

namespace Quadaria.GHopper.Results.Deprecated
{
    /// <summary>
    /// This class is a compatibility layer between Grasshopper
    /// and the actual method that computes the reaction forces.
    /// </summary>
    public class Component_Reaction_1_OBSOLETE : GH_Component
    {
        public Component_Reaction_1_OBSOLETE()
            : base("Reaction Forces (Quadaria3D)", // Deprecated Quadaria1 component
                  "React",
                  "Returns reaction forces and moments at supports.",
                  CategoryName.name(),
                  SubCategoryName.results())
        {
            Hidden = true;
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("{64A515C2-794B-4D5F-8E30-C562B6450F41}"); }
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// The load case names offered in the connected value list.
        /// </summary>
        List<string> _loadCaseOptions = new List<string>();

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ReactionForces;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // model
            pManager.AddParameter(
                new Param_Model(),
                "Analyzed model",
                "Model",
                "Model with calculated displacements",
                GH_ParamAccess.item);

            pManager.AddGenericParameter(
                "Load-Case",
                "LCase",
                "Name of load-case for which to retrieve results. By default results for load-case '0' are retrieved.",
                GH_ParamAccess.item);

            // When LCase is empty, SolveInstance uses the first load-case or combination name of
            // the model.
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // control the unit of the force that is output
            UnitsConversionFactory convFctry = UnitsConversionFactory.Conv();
            // Used here only for the unit labels in the output names and descriptions.
            UnitConversion convF = convFctry.kN();

            // control the unit of the moment that is output
            UnitConversion convM = convFctry.kNm();

            pManager.RegisterParam(
                new Param_Model(),
                "Analyzed model",
                "Model",
                "Model with calculated displacements");

            pManager.Register_VectorParam(
                "Reaction Forces " + convF.unitB,
                "RF",
                "Reaction forces " + convF.unitB +
                " at all supports. In case a local coordinate system was used for defining the support orientation, reactions are given in that system."
            );

            pManager.Register_VectorParam(
                "Reaction Moments " + convM.unitB,
                "RM",
                "Reaction moments " + convM.unitB +
                " at all supports. In case a local coordinate system was used for defining the support orientation, reactions are given in that system."
            );

            // Support positions are given as planes, taken from the List<Plane3> that solve
            // returns.
            pManager.Register_PlaneParam(
                "Support Position",
                "Pos",
                "List of positions of the supports."
            );

            pManager.Register_VectorParam(
                "Sum of Reaction Forces " + convF.unitB,
                "SumRF",
                "Sum of reaction forces " + convF.unitB +
                " at all supports, " +
                "oriented according to the global coordinate system."
            );

            pManager.Register_VectorParam(
                "Sum of Reaction Moments " + convM.unitB,
                "SumRM",
                "Sum of reaction moments " + convM.unitB +
                " at all supports, " +
                "oriented according to the global coordinate system."
            );
        }

        protected override void BeforeSolveInstance()
        {
            // Runs before each solution and passes the stored names to the value list connected at
            // input 1.
            ValueListUtils.updateValueLists(
              this,
              1,
              _loadCaseOptions,
              null,
              GH_ValueListMode.DropDown);
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            // Adds a context-menu entry that runs ExpandValueLists.
            Menu_AppendItem(menu, "Expand ValueLists", this.ExpandValueLists);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            // model
            GH_Model ghml = null;
            // If no model data is received, the solve ends without a message.
            if (!da.GetData(0, ref ghml))
            {
                return;
            }

            // load case
            IGH_Goo source_lcName = null;
            // hasLCaseInput records whether anything was supplied, which decides below between
            // parsing the input and taking the default name.
            var hasLCaseInput = da.GetData(1, ref source_lcName);
            var isLCaseInputValid = true;

            if (ghml.Value is null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The input model is null");
                // The flag collects both this error and the load-case warning below, so a single
                // return ends the solve after all messages have been added.
                isLCaseInputValid = false;
            }

            string indLcName;
            if (hasLCaseInput)
            {
                // The input may be an index or a name; on success indLcName holds the resolved
                // name.
                var correctLCaseName = source_lcName.TryConvertToLoadCase(ghml.Value?.lcActivation.LoadCaseCombinationNames, out indLcName);
                if (!correctLCaseName)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The load case input is neither a valid index or name.");
                    isLCaseInputValid = false;
                }
            }
            else
            {
                // Default: the first entry of the model's load-case and combination names.
                indLcName = ghml.Value.lcActivation.LoadCaseCombinationNames.First();
            }

            if (!isLCaseInputValid)
            {
                return;
            }

            // copy model
            Model mdl = ghml.Value.Clone();
            mdl.fe2model();

            // Stored from the input model for use by the next BeforeSolveInstance.
            _loadCaseOptions = ghml.Value.lcActivation.LoadCaseCombinationNames.ToList();

            UnitsConversionFactory convFctry = UnitsConversionFactory.Conv();
            UnitConversion convF = convFctry.kN();
            UnitConversion convM = convFctry.kNm();

            List<Plane3> supPt = null;
            List<List<Vector3>> suppReacVecsF = null;
            List<List<Vector3>> suppReacVecsM = null;
            List<Vector3> sumReacVecsF = null;
            List<Vector3> sumReacVecsM = null;
            List<List<LoadCase>> lc = null;
            List<List<int>> li = null;
            try
            {
                // calculate
                Reaction.solve(
                    mdl,
                    indLcName,
                    new List<int>(),
                    out supPt,
                    out suppReacVecsF,
                    out suppReacVecsM,
                    out sumReacVecsF,
                    out sumReacVecsM,
                    out lc,
                    out li);
            }
            catch (Exception ex)
            {
                // Any exception from the calculation becomes an error message, and no output is
                // set.
                string error =
                    "Model of iteration #" + da.Iteration.ToString() +
                    ": " + ex.Message;
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, error);
                return;
            }

            // output
            da.SetData(0, new GH_Model(mdl));
            var suppLocs = ToGH.Values(supPt);
            // Support planes are output before the branch below, because they do not depend on the
            // number of result sets.
            da.SetDataList(3, suppLocs);
            // A single result set gives flat lists of forces and moments and a single vector for
            // each sum; otherwise every set is kept, as trees under the model input's path and as
            // lists of sums.
            if (suppReacVecsF.Count == 1)
            {
                var vecsRF = ToGH.Values(convF.toUnit(suppReacVecsF[0]));
                var vecsRM = ToGH.Values(convM.toUnit(suppReacVecsM[0]));
                var sumRF = new GH_Vector(ToRhino.Convert(convF.toUnit(sumReacVecsF[0])));
                var sumRM = new GH_Vector(ToRhino.Convert(convM.toUnit(sumReacVecsM[0])));
                da.SetDataList(1, vecsRF);
                da.SetDataList(2, vecsRM);
                da.SetData(4, sumRF);
                da.SetData(5, sumRM);
            }
            else
            {
                // Path of the model input for this iteration, under which ToGH.DataTree builds the
                // trees.
                var pth = da.ParameterTargetPath(0);
                var vecsRF = ToGH.DataTree(convF.toUnit(suppReacVecsF), pth);
                var vecsRM = ToGH.DataTree(convM.toUnit(suppReacVecsM), pth);
                var sumRF = ToGH.Values(convF.toUnit(sumReacVecsF));
                var sumRM = ToGH.Values(convM.toUnit(sumReacVecsM));
                da.SetDataTree(1, vecsRF);
                da.SetDataTree(2, vecsRM);
                da.SetDataList(4, sumRF);
                da.SetDataList(5, sumRM);
            }
        }

        private void ExpandValueLists(object sender, EventArgs e)
        {
            // Expands the value list on input 1 in drop-down mode, then expires the solution so
            // the component recomputes.
            ValueListUtils.ExpandValueList(this, 1, GH_ValueListMode.DropDown, null);
            // refresh ui (menu already closed)
            this.ExpireSolution(true);
        }
    }
}
