/*
 * Wraps Quadaria.Algorithms.OptiCroSecEC3.solve as a hidden Grasshopper component that optimizes a
 * model's cross sections. Its displacement limit and the displacements it reports use the
 * conversion factory's cm() unit. Six main inputs sit at indices 0 to 5, and an evaluation unit
 * adds six settings in a collapsed menu that SolveInstance_ reads at indices 6 to 11.
 * SolveInstance_ validates licence and model, converts the inputs, runs solve and writes the
 * optimized model, a message, the mass, per-load-case displacements and elastic energies. Any
 * early return or exception leaves all outputs unset, and unconnected optional inputs use the
 * static defaults declared at the end of the class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Utilities.UIWidgets;

using static Quadaria.GHopper.Utilities.CategoryName;
using static Quadaria.GHopper.Utilities.SubCategoryName;
using static Quadaria.GHopper.Utilities.FromGH;
using static Quadaria.GHopper.Utilities.ComponentUtilities;

// Almost a copy of Component_OpticroSecEC3 with added information to input/output parameters names

namespace Quadaria.GHopper.Algorithms.Deprecated
{
    public class Component_OptiCroSecEC3_7_OBSOLETE : Utilities.UIWidgets.GH_SwitcherComponent
    {
        /// <summary>
        /// The base constructor receives the display name, which starts with a space, the nickname
        /// and description, and the results of the statically imported helpers name() and
        /// algorithms().
        /// </summary>
        public Component_OptiCroSecEC3_7_OBSOLETE() : base(
            " Optimize Cross Section (Quadaria3D)",
            "OptiCroSec",
            "Selects optimum cross sections for beams and shells in the model according to EC3 (EN 1993-1-1) for steel structures. For beams the procedure of annex B is applied.",
            name(),
            algorithms())
        {
            // Hidden switches off viewport preview. Exposure.hidden keeps the component off the
            // toolbar while saved definitions that use its Guid still load.
            Hidden = true;
        }

        /// <summary>
        /// This Guid is what saved definitions refer to, so changing it would stop them from
        /// finding this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("77BB1A22-9754-476E-96D9-42BC3A3E5E03");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resources.OptimizeCrossSection;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The factory's unit labels are read at registration, so the cm() label shown in the
            // displacement name is fixed when the parameters are created.
            Quadaria.Utilities.UnitsConversionFactory cf = Quadaria.Utilities.UnitsConversionFactory.Conv();

            // SolveInstance_ hard-codes the indices of these six inputs, so their registration
            // order must not change.
            pManager.AddParameter(new Models.Param_Model(), "Model", "Model",
                "Model for which to optimize the cross sections", GH_ParamAccess.item);

            // element ids that should be considered in the optimization
            pManager.AddGenericParameter("Elem Identifiers", "ElemIds", 
                "List of identifiers of single elements that take part in cross section design. By default the whole structure is included.",
                GH_ParamAccess.list);
            // Unconnected element ids lead SolveInstance_ to use one default_elemId entry.
            Params.Input[1].Optional = true;

            // element ids for groups that should be considered in the optimization
            pManager.AddTextParameter("Group Identifiers", "GroupIds", 
                "List of identifiers of groups of elements that take part in cross section design and shall have uniform cross section. You can use the names of element sets and regular expressions for defining groups.",
                GH_ParamAccess.list);
            // The text input is read back as generic goo through GetElementIds, the same path as
            // element ids.
            Params.Input[2].Optional = true;

            // This input is required, and the run stops if no cross sections arrive.
            pManager.AddParameter(new CrossSections.Param_CrossSection(), "Cross sections", "CroSecs",
                "List of cross sections for the optimization.\n" +
                "Make sure that the more preferable (lighter) profiles come first in the list.\n" +
                "Search for sufficient cross section starts at the beginning of the list and ends as soon as a sufficient cross section is found.\n" +
                "The elements you want to optimize must have an initial cross section whose family attribute matches that of the cross sections in the list you want to use for optimization.\n" +
                "Since Quadaria3D 1.3.0 materials are connected directly to the cross sections and not to the elements. Therefore make sure that the provided cross section have the correct materials attached to them.",
                GH_ParamAccess.list);

            // The default target of 1.0 is used when nothing is connected.
            pManager.AddNumberParameter("Maximum utilization", "MaxUtil",
                "Target value of the element utilization. '1.0' means full utilization.",
                GH_ParamAccess.item, default_target_util);
            Params.Input[4].Optional = true;

            // maximum deformation
            pManager.AddNumberParameter("Maximum displacement " + cf.cm().unitB, "MaxDisp",
                "Maximum admissible displacement " + cf.cm().unitB + " for all load cases. If negative no limit exists.",
                GH_ParamAccess.item, default_max_deform);
            Params.Input[5].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            Quadaria.Utilities.UnitsConversionFactory cf = Quadaria.Utilities.UnitsConversionFactory.Conv();
            
            // Outputs 0 to 4 are set in this order at the end of SolveInstance_. Displacements use
            // cm(), matching the displacement input.
            pManager.RegisterParam(new Models.Param_Model(), "Model with optimized cross sections", "Model",
                "Model with optimized cross sections");
            pManager.Register_StringParam("Info", "Info",
                "Information regarding the cross section design process");
            pManager.Register_DoubleParam("Mass " + cf.kg().unitB, "Mass",
                "Mass of structure in " + cf.kg().unitB);
            pManager.Register_DoubleParam("Maximum displacement " + cf.cm().unitB, "Disp",
                "Maximum displacement " + cf.cm().unitB + " of each load-case of the model at end-points and mid-points of elements");
            pManager.Register_DoubleParam("Elastic Energy " + cf.kNm().unitB, "Energy",
                "Internal elastic energy " + cf.kNm().unitB + " of each load-cases of the model");
        }

        protected override void RegisterEvaluationUnits(Utilities.UIWidgets.EvaluationUnitManager mngr)
        {
            // The unit's six inputs come after the main inputs, so their registration order fixes
            // indices 6 to 11 in SolveInstance_.
            var unit = new Utilities.UIWidgets.EvaluationUnit(
                "Optimize Cross Section",
                "OptiCroSec",
                "Selects optimum cross sections for beams and shells in the model using EC3.",
                Properties.Resources.OptimizeCrossSection);

            mngr.RegisterUnit(unit);

            // ULSIter and DispIter share the default default_max_iter, which is 5.
            unit.RegisterInputParam(new Param_Integer(), 
                "Ultimate Limit State Iterations", "ULSIter",
                "Maximum number of iterations to be used for the ultimate limit state (ULS) cross section optimization. Cross section optimization as implemented here is an iterative process. If stopped prematurely results do not converge and may be incorrect.",
                GH_ParamAccess.item, new GH_Integer(default_max_iter));
            unit.Inputs[0].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Integer(), 
                "Displacement Iterations", "DispIter",
                "Maximum number of iterations to be used for the cross section optimization with respect to the maximum admissible displacement (SLS). Cross section optimization as implemented here is an iterative process. If stopped prematurely results do not converge and may be incorrect.",
                GH_ParamAccess.item, new GH_Integer(default_max_iter));
            unit.Inputs[1].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Integer(), 
                "Number of sample points", "nSamples",
                "Number of sample points where cross section forces and resistance are compared for cross section design.",
                GH_ParamAccess.item, new GH_Integer(default_n_samples));
            unit.Inputs[2].Parameter.Optional = true;

            // Elast is read as a GH_Boolean at index 9 and defaults to true, meaning elastic
            // design.
            unit.RegisterInputParam(new Param_Boolean(), 
                "Elastic design", "Elast",
                "True: elastic cross section design; false: plastic cross section design. Default: true.",
                GH_ParamAccess.item, new GH_Boolean(default_elast_design));
            unit.Inputs[3].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Number(), 
                "gammaM0", "gammaM0",
                "Material safety factor in case that buckling does not lead to failure.",
                GH_ParamAccess.item, new GH_Number(default_gammaM0));
            unit.Inputs[4].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Number(), 
                "gammaM1", "gammaM1",
                "Material safety factor in case that buckling leads to failure.",
                GH_ParamAccess.item, new GH_Number(default_gammaM1));
            unit.Inputs[5].Parameter.Optional = true;
            
            // A single collapsed Settings menu holds all six evaluation-unit inputs, keeping the
            // canvas limited to the main inputs by default.
            GH_ExtendableMenu m_sett = new GH_ExtendableMenu(0, "menu_settings")
            {
                Name = "Settings"
            };

            m_sett.Collapse();

            unit.AddMenu(m_sett);
            m_sett.RegisterInputPlug(unit.Inputs[0]);
            m_sett.RegisterInputPlug(unit.Inputs[1]);
            m_sett.RegisterInputPlug(unit.Inputs[2]);
            m_sett.RegisterInputPlug(unit.Inputs[3]);
            m_sett.RegisterInputPlug(unit.Inputs[4]);
            m_sett.RegisterInputPlug(unit.Inputs[5]);
        }

        protected override void SolveInstance(IGH_DataAccess DA, Utilities.UIWidgets.EvaluationUnit unit)
        {
            // SolveInstance_ runs only when an evaluation unit is present, and otherwise nothing
            // is computed or output.
            if (unit != null)
            {
                SolveInstance_(DA);
            }
        }

        protected void SolveInstance_(IGH_DataAccess DA)
        {
            // model
            GH_Model gh_model = null;
            // A missing model ends the run before anything else is read.
            if (!DA.GetData(0, ref gh_model)) return;

            // The local model is overwritten later by the out parameter of solve.
            Quadaria.Models.Model model = gh_model.Value;

            // ensure license
            string license_msg;
            // The licence check runs first, and an invalid licence stops with the returned message
            // as a warning.
            if (!Quadaria.Licenses.License.license_is_valid(model, out license_msg))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, license_msg);
                return;
            }

            // check fitness for displacements calculations

            if (!model.fitForDisplacementCalculation())
            {
                // An unfit model stops the run with a remark that carries the model's own reason.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark,
                    gh_model.Value.fitForDisplacementsCalculationMsg());
                return;
            }


            // get cross sections

            List<GH_CrossSection> ghcrosecs = new List<GH_CrossSection>();

            // The run ends here when no cross-section list is provided.
            if (!DA.GetDataList(3, ghcrosecs)) return;

            double target_util = default_target_util;
            // Optional inputs keep their preset default whenever GetData finds no data.
            DA.GetData(4, ref target_util);

            GH_Boolean elast_design = new GH_Boolean(default_elast_design);
            // Index 9 is Elast, the fourth evaluation-unit input.
            DA.GetData(9, ref elast_design);

            // maximal number of iterations during ULS design
            GH_Integer ULSIter = new GH_Integer(default_max_iter);
            // Index 6 is ULSIter.
            DA.GetData(6, ref ULSIter);

            // maximal number of iterations during CRSV-design
            GH_Integer SLSIter = new GH_Integer(default_max_iter);
            // Index 7 is DispIter, the iteration limit for the displacement criterion.
            DA.GetData(7, ref SLSIter);

            // max deformation
            double maxdeform = default_max_deform;
            // The same factory instance also converts the mass, displacement and energy outputs at
            // the end.
            Quadaria.Utilities.UnitsConversionFactory cf = Quadaria.Utilities.UnitsConversionFactory.Conv();

            // Only a retrieved value is converted from the cm() unit to base units. Otherwise the
            // default -1.0 passes on as is.
            if (DA.GetData(5, ref maxdeform))
                maxdeform = cf.cm().toBase(maxdeform);

            // number of sample points where cross section forces and resistance are compared for cross section design
            GH_Integer nSamples = new GH_Integer(default_n_samples);
            // Index 8 is nSamples, with a default of 3.
            DA.GetData(8, ref nSamples);

            // an optional list of element-ids to filter the model
            // access converts integers to strings
            List<string> elemIds = new List<string>();
            List<IGH_Goo> ghids = new List<IGH_Goo>();
            // The return value is ignored because the input is optional, so an unconnected input
            // leaves ghids empty.
            DA.GetDataList(1, ghids);
            // msg is reused: it first holds the GetElementIds message, and solve later overwrites
            // it through its out parameter, so Info shows only the text from solve.
            GetElementIds(ghids, out elemIds, out string msg);
            // A non-empty conversion message is reported as a warning and ends the run before
            // solve.
            if (msg != string.Empty)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
                return;
            }

            // An empty id list gets one default_elemId entry, so solve always receives at least
            // one element id.
            if (elemIds.Count == 0) 
                elemIds.Add(default_elemId);

            // an optional list of element-group-ids to filter the model
            // access converts integers to strings
            List<string> groupids = new List<string>();
            List<IGH_Goo> ghGrpids = new List<IGH_Goo>();
            DA.GetDataList(2, ghGrpids);
            // Group ids get the same conversion but no default entry, so an empty list reaches
            // solve unchanged.
            GetElementIds(ghGrpids, out groupids, out string msg3);
            if (msg3 != string.Empty)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg3);
                return;
            }

            // safety factors
            double gammaM0 = default_gammaM0;
            // Indices 10 and 11 are gammaM0 and gammaM1, read as plain doubles with a default of
            // 1.0.
            DA.GetData(10, ref gammaM0);

            double gammaM1 = default_gammaM1;
            DA.GetData(11, ref gammaM1);

            // apply cross sections to consider to the model
            List<Quadaria.CrossSections.CroSec> crosecs = Quadaria.GHopper.Utilities.FromGH.Values(ghcrosecs);
            // solve fills these with per-load-case maximum displacements and elastic energies in
            // base units.
            IReadOnlyList<double> cstrs, etrs;
            try
            {
                // The named arguments stand in their own positions, so the positional arguments
                // around them must stay in this order. The last out replaces the local model with
                // the one solve returns.
                Quadaria.Algorithms.OptiCroSecEC3.solve(
                    model,
                    n_samples: nSamples.Value,
                    elast_design: elast_design.Value,
                    ULSIter.Value,
                    SLSIter.Value,
                    maxdeform,
                    null,
                    target_util: target_util,
                    elemIds,
                    groupids,
                    crosecs,
                    false,
                    gammaM0,
                    gammaM1,
                    true,
                    out cstrs,
                    out etrs,
                    out msg, out model);
            }
            catch (Exception e)
            {
                // An exception from solve is shown as a warning with its message, and no outputs
                // are set.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, e.Message);
                return;
            }


            // A non-empty message from solve becomes a remark and is also written to Info.
            if (msg != string.Empty)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, msg);

            DA.SetData(0, new Models.GH_Model(model));
            DA.SetData(1, msg);
            // Mass goes out in kg(), displacements in cm() and energies in kNm(), matching the
            // labels registered for the outputs.
            DA.SetData(2, cf.kg().toUnit(model.mass()));
            DA.SetDataList(3, cf.cm().toUnit(cstrs));
            DA.SetDataList(4, cf.kNm().toUnit(etrs));
        }

        // element ids in an optional list that this component filters for
        private static string default_elemId = "";

        // maximal number of iterations during ULS cross section design
        private static int default_max_iter = 5;

        // flag whether to design eleastically or plastically
        private static bool default_elast_design = true;

        // number of sample points per beam where internal forces, resistance and
        // loadcases may change. cross sections are designed to provide sufficient resistance
        // for the worst case force / combination of forces for one of the "nSamples" possible
        // points.
        private static int default_n_samples = 3;

        //maximum admissible deformation, if <= 0.0 no deformation criterion is applied for cros.sec design
        private static double default_max_deform = -1.0;

        // maximal cross-section utilization demand
        private static double default_target_util = 1.0;

        // safety factors
        private static double default_gammaM0 = 1.0;
        /// <summary>
        /// Unless the inputs provide other values, solve receives 1.0 for both gammaM0 and gammaM1.
        /// </summary>
        private static double default_gammaM1 = 1.0;
    }
}
