/*
 * Returns axial and bending deformation energies of chosen elements of an analyzed model for one
 * load case, in a hidden component. Input 2 accepts either a load-case index or a name. Before
 * each solve, a value-list helper is handed _loadCaseOptions, which SolveInstance fills with the
 * model's load-case combination names once validation passes, so the helper sees the names from
 * the previous solve. Element inputs are turned into id strings or GUIDs and passed with the load
 * case to Quadaria.Results.DeformEnergy.solve. The nested results are then converted with the kNm
 * unit converter and written to two data trees. A context-menu item expands the value list and
 * re-solves.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Quadaria.GHopper.Results.Deprecated
{
    public class Component_DeformEnergy_1_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Holds the load-case names of the last model that passed validation; it stays empty until
        /// a solve gets that far.
        /// </summary>
        List<string> _loadCaseOptions = new List<string>();

        public Component_DeformEnergy_1_OBSOLETE() : base(
            "Deformation-Energy (Quadaria3D)",
            "D-Energy",
            "Retrieves deformation energies of the elements of the model.",
            CategoryName.name(),
            SubCategoryName.results())
        {
            // Turns off the component's viewport preview.
            Hidden = true;
        }

        #region Properties
        public override Guid ComponentGuid => new Guid("{0B2C4DD5-ACEA-4AA3-8184-1E783A00DC55}");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resources.BendingEnergy;
        #endregion


        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), 
                "Analyzed model", 
                "Model", 
                "Model with calculated displacements", 
                GH_ParamAccess.item);
            pManager.AddGenericParameter(
                "Elements|Identifiers",
                "Elems|Ids",
                "Elements or identifiers of elements for which to retrieve results. By default all elements are included.",
                GH_ParamAccess.list);
            // When this input is left empty, an empty-string id is sent instead, which the input
            // description presents as selecting all elements.
            Params.Input[1].Optional = true;
            pManager.AddGenericParameter("Load Case", 
                "LCase", 
                "Name of load-case for which to retrieve results.", 
                GH_ParamAccess.item);
            // Generic access lets this input carry a name or an index; TryConvertToLoadCase
            // resolves either against the model's combination names.
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            var U = UnitsConversionFactory.Conv().kNm();

            pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model", 
                "Model with calculated displacements");
            pManager.Register_DoubleParam("Axial deformation Energies " + U.unitB, 
                "Ax-Energy", 
                "Internal axial deformation energy (ADE) " + 
                    U.unitB + " of the selected elements of the selected load-cases. Path-structure in " +
                    "case of multiple load-cases: LoadCase/Element/{ADE}. Path-structure in case of one " +
                    "load-cases: Element/{ADE}. For shells the energy of each mesh face is returned.");
            pManager.Register_DoubleParam("Bending Energies " + U.unitB, "Be-Energy", 
                "Internal bending energy (BE) " + 
                    U.unitB + " of the selected elements of the selected load-cases. Path-structure in " +
                    "case of multiple load-cases: LoadCase/Element/{BE}. Path-structure in case of one " +
                    "load-cases: Element/{ADE}. For shells the energy of each mesh face is returned.");
        }

        protected override void BeforeSolveInstance()
        {
            // Grasshopper calls this before every SolveInstance, so input 2 is offered the names
            // stored by the previous solve, and none on the first run.
            ValueListUtils.updateValueLists(this, 2, _loadCaseOptions,
                list_mode: GH_ValueListMode.DropDown);
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);

            // Adds a menu entry that runs ExpandValueLists.
            Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            GH_Model GHmodel = null;
            // With no model connected, the solve ends without setting any output.
            if (!da.GetData(0, ref GHmodel))
                return;

            var elementList = new List<IGH_Goo>();
            // GetDataList returns false when nothing is connected, which leaves inputElemsSet
            // false.
            bool inputElemsSet = da.GetDataList(1, elementList);
            IGH_Goo inputLoadCaseGoo = null;
            bool inputLoadCaseSet = da.GetData(2, ref inputLoadCaseGoo);

            // Check data input
            bool errorInDataInput = false;
            // A null model only records the error here, so the load-case check below still runs
            // and both messages can appear before the single return.
            if (GHmodel.Value == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The input model is null");
                errorInDataInput = true;
            }

            string loadCase;
            if (inputLoadCaseSet)
            {
                var mLCCNames = GHmodel.Value?.lcActivation.LoadCaseCombinationNames;
                if (!inputLoadCaseGoo.TryConvertToLoadCase(mLCCNames, out loadCase))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Remark,
                        "The load case input is neither a valid index or name.");
                    errorInDataInput = true;
                }
            }
            else
                loadCase = GHmodel.Value.lcActivation.LoadCaseCombinationNames.First();

            if (errorInDataInput) return;

            List<string> elements = new List<string>();
            List<Guid> guids = new List<Guid>();
            if (inputElemsSet)
            {
                foreach (IGH_Goo elem in elementList)
                {
                    string idStr;
                    // The two conversions are tried independently, so one input item can add both
                    // an id and a GUID.
                    if (elem.TryConvertToElementId(out idStr))
                        elements.Add(idStr);
                    Guid guid;
                    if (elem.TryConvertToGuid(out guid))
                        guids.Add(guid);
                }
            }
            // If nothing converted, a single empty-string id is passed to the solver.
            if (!elements.Any() && !guids.Any())
                elements.Add(string.Empty);

            // The stored names are read by the next BeforeSolveInstance.
            _loadCaseOptions = GHmodel.Value.lcActivation.LoadCaseCombinationNames.ToList();
            var U = UnitsConversionFactory.Conv().kNm();
            List<List<List<double>>> axialEnergies;
            List<List<List<double>>> bendingEnergies;
            // Any solver exception becomes a warning tagged with the iteration number, and the
            // component returns without setting outputs.
            try {
                Quadaria.Results.DeformEnergy.solve(
                    GHmodel.Value,
                    loadCase,
                    elements,
                    guids,
                    out axialEnergies,
                    out bendingEnergies);
            } catch (Exception e) {
                string errLoc = "the model of iteration #" + da.Iteration.ToString()+": ";
                string msg = errLoc + e.Message;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
                return;
            }

            DataTree<double> axial_output = new DataTree<double>();
            DataTree<double> bending_output = new DataTree<double>();

            GH_Path p = da.ParameterTargetPath(0);

            // Results are nested as load case, then element, then individual values; for shells
            // there is one value per mesh face, according to the output description.
            int iLC_Max = axialEnergies.Count;
            for (int iLC = 0; iLC < iLC_Max; ++iLC)
            { 
                GH_Path p_iLC = p.AppendElement(iLC);
                for (var iModel = 0; iModel < axialEnergies[iLC].Count; ++iModel)
                {
                    // With a single load case the load-case level is dropped. For example, element
                    // 3 goes to {p;3} rather than {p;0;3}, where p is the target path of input 0.
                    GH_Path p_iModel = iLC_Max == 1 ? p.AppendElement(iModel) : p_iLC.AppendElement(iModel);
                    for (int iRes = 0; iRes < axialEnergies[iLC][iModel].Count; ++iRes)
                    {
                        // Both energy lists are read with the same three indices, so axial and
                        // bending entries line up one to one in the two trees.
                        axial_output.Add(U.toUnit(axialEnergies[iLC][iModel][iRes]), p_iModel);
                        bending_output.Add(U.toUnit(bendingEnergies[iLC][iModel][iRes]), p_iModel);
                    }
                }
            }
            da.SetData(0, GHmodel);
            da.SetDataTree(1, axial_output);
            da.SetDataTree(2, bending_output);
        }

        private void ExpandValueLists(object sender, EventArgs e)
        {
            ValueListUtils.ExpandValueList(this, 2, GH_ValueListMode.DropDown);
            // ExpireSolution(true) schedules a new solve so that the expanded list takes effect.
            ExpireSolution(true);
        }
    }
}
