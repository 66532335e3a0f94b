/*
 * Computes beam utilizations for one load case as the "Beams" subcomponent of a component that
 * hosts evaluation units. registerEvaluationUnits declares five optional inputs and ten outputs.
 * SolveInstance reads these by position after the model, element and load-case inputs at 0 to 2,
 * and writes them after the model and overall utilization at outputs 0 and 1. The solve path
 * resolves the load case, clones the model and runs fe2model on the clone, then collects element
 * ids with a fallback. Utilization_Beam.solve does the calculation, and the highest-utilization
 * item of each beam is kept and spread over the output lists by UtilizationResults_Beam.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;
using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;


namespace Quadaria.GHopper.Results
{    
    public class SubComponent_Utilization_Beam_2_OBSOLETE : SubComponent
    {
        #region members

        /// <summary>
        /// Names handed to updateValueLists for input 2 in BeforeSolveInstance.
        /// </summary>
        readonly List<string> _loadCaseOptions = new List<string>();

        #region optinal parameter default values

        /// <summary>
        /// gammaM0 and gammaM1 default to 1.0 and 1.1; they are read from inputs 5 and 6.
        /// </summary>
        private static readonly double DefaultGammaM0 = 1.0;
        private static readonly double DefaultGammaM1 = 1.1;
        private static readonly bool DefaultElasticDesign = true;
        /// <summary>
        /// Default count of sample points along each beam, read from input 3.
        /// </summary>
        private static int default_n_samples = 3;
        private static bool default_with_details = false;
        /// <summary>
        /// Fallback element id used when no usable element input is given.
        /// </summary>
        private static readonly string DefaultID = string.Empty;

        #endregion

        #endregion

        #region cstor, interface impl

        public SubComponent_Utilization_Beam_2_OBSOLETE(IGH_Component baseComponent) : base(baseComponent)
        { }

        public override string name()
        {
            return "Beams";
        }

        public override string display_name()
        {
            return "Beams";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager manager)
        {
            // The description and icon apply to the whole unit; the inputs and outputs registered
            // below are appended in order, so Inputs[0] to Inputs[4] refer to them in registration
            // order.
            EvaluationUnit Beam = new EvaluationUnit(name(), display_name(),
                "Returns the utilization of beams for each load case according to Eurocode 3 (EN 1993-1-1) " +
                "annex B. " + 
                "'1' means 100%",
                subSubCategory:null)
            { Icon = Properties.Resources.Utilisation };
            manager.RegisterUnit(Beam);

            Beam.RegisterInputParam(
                param: new Param_Integer(),
                name: "Number of sample points",
                nickName: "nSamples",
                description: "Number of sample points where cross section forces and resistance " +
                "are compared for cross section design.",
                access: GH_ParamAccess.item,
                defaultValue: new GH_Integer(default_n_samples));
            // Each input registered here is made optional right after registration, so its default
            // value applies when it is left unconnected.
            Beam.Inputs[0].Parameter.Optional = true;

            Beam.RegisterInputParam(
                param: new Param_Boolean(),
                name: "Elastic design",
                nickName: "Elast",
                description: "true: elastic cross section design utilization; false: plastic cross section "+
                "design utilization for beams. Default: true.",
                access: GH_ParamAccess.item,
                defaultValue: new GH_Boolean(DefaultElasticDesign));
            Beam.Inputs[1].Parameter.Optional = true;

            Beam.RegisterInputParam(
                param: new Param_Number(),
                name: "gammaM0",
                nickName: "gammaM0",
                description: "Material safety factor in case that buckling does not lead to failure.",
                access: GH_ParamAccess.item,
                defaultValue: new GH_Number(DefaultGammaM0));
            Beam.Inputs[2].Parameter.Optional = true;

            Beam.RegisterInputParam(
                param: new Param_Number(),
                name: "gammaM1",
                nickName: "gammaM1",
                description: "Material safety factor in case that buckling leads to failure.",
                access: GH_ParamAccess.item,
                defaultValue: new GH_Number(DefaultGammaM1));
            Beam.Inputs[3].Parameter.Optional = true;

            Beam.RegisterInputParam(
                param: new Param_Boolean(),
                name: "With details?",
                nickName: "Details?",
                description: "If true details regarding intermediate results are output at 'Details'.",
                access: GH_ParamAccess.item,
                defaultValue: new GH_Boolean(default_with_details));
            Beam.Inputs[4].Parameter.Optional = true;

            // Used only for the unit label shown in the three stress output names and
            // descriptions.
            var nPkN_cm2 = UnitsConversionFactory.Conv().kN_cm2();
            Beam.RegisterOutputParam(
                param: new Param_Number(), 
                name: "sig-max " + nPkN_cm2.unitB, 
                nickName:"sig-max", 
                description: "Maximum axial normal stress " + nPkN_cm2.unitB + " calculated from sig = N/A +- My/Wy +- Mz/Wz.");
            Beam.RegisterOutputParam(
                param: new Param_Number(), 
                name: "sig-min " + nPkN_cm2.unitB, 
                nickName: "sig-min", 
                description: "Minimum axial normal stress " + nPkN_cm2.unitB + " calculated from sig = N/A +- My/Wy +- Mz/Wz.");
            Beam.RegisterOutputParam(
                param: new Param_Number(), 
                name: "tau-max " + nPkN_cm2.unitB, 
                nickName: "tau-max", 
                description: "Maximum absolute shear stress "+nPkN_cm2.unitB+" including torsion and shear in local Y- or Z-direction.");
            Beam.RegisterOutputParam(
                param: new Param_Number(), 
                name: "Util-N", 
                nickName: "Util-N", 
                description: "Contribution of axial force to the total utilization.");
            Beam.RegisterOutputParam(
                param: new Param_Number(), 
                name: "Util-Vy", 
                nickName: "Util-Vy", 
                description: "Ratio between governing and ultimate shear force in Y-direction.");
            Beam.RegisterOutputParam(
                param: new Param_Number(), 
                name: "Util-Vz", 
                nickName: "Util-Vz", 
                description: "Ratio between governing and ultimate shear force in Z-direction.");
            Beam.RegisterOutputParam(
                param: new Param_Number(), name: "Util-Mt", 
                nickName: "Util-Mt", 
                description: "Ratio between governing and ultimate torsional moment.");
            Beam.RegisterOutputParam(
                param: new Param_Number(), 
                name: "Util-My", 
                nickName: "Util-My", 
                description: "Contribution of bending moment about to local Y-axis to the total utilization.");
            Beam.RegisterOutputParam(
                param: new Param_Number(), 
                name: "Util-Mz", 
                nickName: "Util-Mz", 
                description: "Contribution of bending moment about to local Z-axis to the total utilization.");
            Beam.RegisterOutputParam(
                param: new Param_String(), 
                name: "Details", 
                nickName: "Details", 
                description: "Intermediate values of the design calculations.");
        }

        /// <summary>
        /// Before each solve, the value lists attached to input 2 are refreshed with
        /// _loadCaseOptions as a check-list, which allows several load cases to be ticked.
        /// </summary>
        public override void BeforeSolveInstance(GH_Component component)
        {
            const GH_ValueListMode GH_VALUELIST_MODE_MULTI_SELECT = GH_ValueListMode.CheckList;
            ValueListUtils.updateValueLists(
                component: component, 
                input_ind: 2, 
                names: this._loadCaseOptions, 
                values: null,
                list_mode: GH_VALUELIST_MODE_MULTI_SELECT);
        }

        /// <summary>
        /// level and msg are assigned at the top so the out parameters hold values on every early
        /// return.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
        {
            level = GH_RuntimeMessageLevel.Warning;
            msg = string.Empty;

            // input

            GH_Model gh_mdl = null;
            // Without a model nothing is computed and no output is set.
            if (!da.GetData(0, ref gh_mdl)) return;
            if (gh_mdl?.Value == null) return;

            List<IGH_Goo> obj_ids = new List<IGH_Goo>();
            // The return value records whether anything arrived at input 1; the element ids are
            // filtered later.
            bool objectsToCheckPresent = da.GetDataList(1, obj_ids);

            // read optional load case Id
            IGH_Goo load_case_i = null;
            bool loadCaseGiven = da.GetData(2, ref load_case_i);

            // get further optional parameters        
            int n_samples = default_n_samples;
            // If nothing is supplied, GetData leaves the default in place; the same holds for the
            // four reads below.
            da.GetData(3, ref n_samples);

            bool elastic_design = DefaultElasticDesign;
            da.GetData(4, ref elastic_design);

            double gammaM0 = DefaultGammaM0;
            da.GetData(5, ref gammaM0);

            double gammaM1 = DefaultGammaM1;
            da.GetData(6, ref gammaM1);

            bool with_details = default_with_details;
            da.GetData(7, ref with_details);

            // perform some checks

            bool abortFlag = false;

            string loadCaseName = null;
            // A given load case is matched against the combination names, as an index or a name.
            // Without one, the first combination name is used, and First throws if the model has
            // no combinations.
            if (loadCaseGiven)
            {
                IEnumerable<string> lcCbNames = gh_mdl.Value?.lcActivation.LoadCaseCombinationNames;
                if (!IGHGooExtensions.TryConvertToLoadCase(load_case_i, lcCbNames, out loadCaseName))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The load case input i neither a valid index or name.");
                    abortFlag = true;
                }
            }
            else
                loadCaseName = gh_mdl.Value.lcActivation.LoadCaseCombinationNames.First();

            // A load case that cannot be resolved stops the solve after the warning, with no
            // outputs set.
            if (abortFlag) return;

            // process input

            Model quadariaModel = gh_mdl.Value.Clone();
            // fe2model is called on the object returned by Clone, and that object is what output 0
            // returns.
            quadariaModel.fe2model();

            #region element Ids

            List<string> elemids = new List<string>();
            // Items that do not convert to an element id are skipped silently.
            if (objectsToCheckPresent)
                foreach (var id in obj_ids)
                    if (id.TryConvertToElementId(out string curId))
                        elemids.Add(curId);

            // if there is no usable input then use default id for all beams
            if (!elemids.Any())
                elemids.Add(DefaultID);

            #endregion

            // calculate beam utilization

            List<List<UtilizationResults_Item>> uti = new List<List<UtilizationResults_Item>>();
            IEnumerable<int> cloadIdcs;
            try
            {
                // uti holds one list of result items per beam. The ids and cloadIdcs out values
                // are not used further in this method.
                Utilization_Beam.solve(
                    quadariaModel,
                    elemids, 
                    loadCaseName, 
                    n_samples, 
                    elastic_design, 
                    gammaM0,
                    gammaM1, 
                    with_details, 
                    out uti, 
                    out List<List<int>> ids, 
                    out msg, 
                    out cloadIdcs);

                // A non-empty solver message is shown as a warning tagged with the iteration, and
                // the solve continues.
                if (msg != string.Empty) 
                {
                    level = GH_RuntimeMessageLevel.Warning;
                    AddRuntimeMessage(level, $"Model of iteration #{da.Iteration}: {msg}");
                }
            }
            catch (Exception e)
            {
                // Any exception from the solver becomes an error message and the method returns
                // before any output is set.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Model of iteration #{da.Iteration}: {e.Message}");
                return;
            }

            // Find the maximum utilization for each beam. Collect them in this maxUtils list.
            List<UtilizationResults_Item> maxUtils = new List<UtilizationResults_Item>();
            foreach (List<UtilizationResults_Item> utilsForBeam in uti)
            {
                // The tie goes to the later item, for example utils 0.4, 0.9, 0.9 select the third
                // item. Aggregate without a seed throws on an empty inner list.
                UtilizationResults_Item max_util = utilsForBeam.Aggregate(
                                                    (i1,i2) => { return i1.util > i2.util ? i1 : i2; });
                maxUtils.Add(max_util);
            }

            // collect results
            UtilizationResults_Beam res = new UtilizationResults_Beam();
            // max_n_crosec_4 of 0 and the discarded n_check leave cross-section counts out. The
            // msg from addItems replaces the solver message in the out parameter returned to the
            // caller.
            res.addItems(
                items: maxUtils,
                with_details: with_details,
                max_n_crosec_4: 0,
                n_crosec_4: out int n_check,
                msg: out msg);

            // assign output
            da.SetData(0, new GH_Model(quadariaModel));
	    // Outputs 1 to 11 each get one entry per beam, in the order of maxUtils.
	    da.SetDataList(1, res.util);
	    da.SetDataList(2, res.sig_max);
            da.SetDataList(3, res.sig_min);
            da.SetDataList(4, res.tau_max);

       	    da.SetDataList(5, res.util_N);
	    da.SetDataList(6, res.util_Vy);
	    da.SetDataList(7, res.util_Vz);
	    da.SetDataList(8, res.util_Mt);
	    da.SetDataList(9, res.util_My);
	    da.SetDataList(10, res.util_Mz);
            da.SetDataList(11, res.details);
        }
        #endregion
    }
}
