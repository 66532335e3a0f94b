/*
 * Grasshopper component, kept hidden, that passes a structural model and a set of optimization
 * settings to OptiCroSec_Depr_3.solve and writes back the model it returns along with its mass,
 * displacement and energy results. RegisterInputParams and RegisterOutputParams fix the parameter
 * positions, and SolveInstance reads and writes by those same integer indices, so adding, removing
 * or reordering a parameter means updating every index on both sides. SolveInstance posts an error
 * saying a newer version exists, but still runs. It then checks the license and whether the model
 * can be used, parses element and group identifiers, converts the cross sections, and calls the
 * solver. Length values are converted between display units and base units on the way in and out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel.Types;

using Grasshopper.Kernel; // GH_Component, IGH_DataAccess,GH_ParamAccess
using Quadaria.Algorithms.Deprecated;
using Quadaria.CrossSections;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Licenses;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
    public class Component_OptiCroSec_4_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Used both as the default for the group-id input and as the only entry of the element-id
        /// list when no element ids are given.
        /// </summary>
        private static readonly string default_elemId = string.Empty;
        private static readonly int default_max_iter = 5;
        private static readonly bool default_elast_design = true;
        private static readonly int default_n_samples = 3;
        /// <summary>
        /// A negative value means no displacement limit, as the MaxDisp input description says.
        /// </summary>
        private static readonly double default_max_deform=-1.0;
        private static readonly double default_target_util = 1.0;

        #region outdated
        /// <summary>
        /// Passes name, nickname, description, category and subcategory to GH_Component.
        /// </summary>
        public Component_OptiCroSec_4_OBSOLETE()
            : base("Optimize Cross Section (Quadaria3D)", 
                   "OptiCroSec",
                   "Selects optimum cross sections for beams and shells in the model",
                   CategoryName.name(), 
                   SubCategoryName.algorithms())
        { }

        // ID of this component
        public override System.Guid ComponentGuid 
            => new System.Guid("{D170624D-F927-4B98-AF89-96204A1B36A6}");

        /// <summary>
        /// Hidden exposure keeps this outdated component out of the toolbar, while existing
        /// definitions that use it still load.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon 
            => Properties.Resources.OptimizeCrossSection;

        // Input
        protected override void RegisterInputParams(
            GH_Component.GH_InputParamManager pManager)
        {
            // Only used here to append unit labels to parameter names and descriptions.
            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();

            // Index 0 is registered without a default and never made optional, so SolveInstance
            // stops if no model is connected.
            pManager.AddParameter(new Param_Model(),
                                  "Model", "Model", 
                                  "Model for which to calculate deflections",
                                  GH_ParamAccess.item);

            pManager.AddIntegerParameter("Iterations", 
                                         "Iter",
                                         "Maximum number of iterations to be used for the "
                                         + "ultimate limit state (ULS) cross section optimization. "
                                         + "Cross section optimization as implemented here is an "
                                         + "iterative process. If stopped prematurely results do "
                                         + "not converge and may be incorrect.",
                                         GH_ParamAccess.item, default_max_iter);
            // Params.Input[n] must match the order of registration: Iter is the second parameter
            // added, so it sits at index 1.
            Params.Input[1].Optional = true;

            pManager.AddIntegerParameter("Number of sample points", "nSamples",
                                         "Number of sample points where cross section "
                                         + "forces and resistance are compared for cross "
                                         + "section design.",
                                         GH_ParamAccess.item, default_n_samples);
            Params.Input[2].Optional = true;

            pManager.AddGenericParameter("Elem Identifiers", "ElemIds",
                                         "List of identifiers of elements that take part "
                                         + "in cross section design. By default the whole "
                                         + "structure is included.",
                                         GH_ParamAccess.list);
            Params.Input[3].Optional = true;

            // CroSecs (index 4) is never marked optional, and SolveInstance returns when the list
            // cannot be read.
            Param_CrossSection param_croSec = new Param_CrossSection();
            pManager.AddParameter(param_croSec, "Cross sections", "CroSecs",
                                  "List of cross sections for the optimization.\nMake "
                                  + "sure that the more preferable (lighter) profiles come "
                                  + "first in the list.\nSearch for sufficient cross section "
                                  + "starts at the beginning of the list and ends as soon as "
                                  + "a sufficient cross section is found. The elements you "
                                  + "want to optimize must have an initial cross section whose "
                                  + "family attribute matches that of the cross sections in "
                                  + "the list you want to use for optimization.", 
                                  GH_ParamAccess.list);

            pManager.AddNumberParameter("Target utilization", "TargUtil",
                                        "Target value of the element utilization. '1.0' "
                                        + "means full utilization.",
                                        GH_ParamAccess.item, default_target_util);
            Params.Input[5].Optional = true;

            pManager.AddBooleanParameter("Elastic design of cross sections", "elast?",
                                         "True: elastic cross section design; false: plastic "
                                         + "cross section design. Default: true.",
                                         GH_ParamAccess.item, default_elast_design);
            Params.Input[6].Optional = true;


            // The default empty string is what index 7 yields when nothing is connected, and
            // SolveInstance parses it the same way as the element ids.
            pManager.AddTextParameter ("Group Identifiers","GroupIds",
                                       "list of identifiers of elements that shall have "
                                       + "uniform cross section.",
                                       GH_ParamAccess.list, default_elemId);
            Params.Input[7].Optional = true;


            // The number is taken in the unit shown by ucf.m() and turned into base units in
            // SolveInstance.
            pManager.AddNumberParameter("Maximum displacement"+ucf.m().unitB, "MaxDisp",
                                        "Maximum admissible displacement "+ucf.m().unitB
                                        + " for all load cases. If negative no limit exists.",
                                        GH_ParamAccess.item, default_max_deform);
            Params.Input[8].Optional = true;


            pManager.AddIntegerParameter("Displacement Iterations", "DispIter",
                                         "Maximum number of iterations to be used for the "
                                         + "cross section optimization with respect to the "
                                         + "maximum admissible displacement (SLS). Cross "
                                         + "section optimization as implemented here is an "
                                         + "iterative process. If stopped prematurely results "
                                         + "do not converge and may be incorrect.", 
                                         GH_ParamAccess.item, default_max_iter);
            Params.Input[9].Optional = true;
        }

        // Output
        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager)
        {
            // Output names carry the same unit labels that SolveInstance uses when it converts the
            // results back.
            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();

            pManager.RegisterParam(new Param_Model(), 
                                   "model with optimized cross sections", "Model", 
                                   "Model with optimized cross sections" );

            pManager.Register_StringParam("Info", "Info",  
                                       "Information regarding the cross section design "
                                       + "process");

            pManager.Register_DoubleParam("Mass"+ucf.kg().unitB, "Mass",
                                          "Mass of structure in "+ucf.kg().unitB);

            pManager.Register_DoubleParam("maximum displacement"+ucf.m().unitB, "Disp",
                                       "Maximum displacement "+ucf.m().unitB+" of each "
                                       + "load-case of the model at end-points and "
                                       + "mid-points of elements");

            pManager.Register_DoubleParam("elastic energy"+ucf.kNm().unitB, "Energy", 
                                       "Internal elastic energy "+ucf.kNm().unitB
                                       + " of each load-cases of the model");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Posted before any check, so the component always shows an error, even when it goes
            // on to produce output.
            AddRuntimeMessage (GH_RuntimeMessageLevel.Error,
                               "For this component a newer version is available. "
                               + "Please use that. Outdated Quadaria-components may show "
                               + "strange behavior.");
            //--- input

            GH_Model gh_mdl = null;
            if (!DA.GetData(0, ref gh_mdl)) return;
            Model mdl = gh_mdl.Value;
            string errMsg;
            // errMsg from the license check is reused later for id parsing and for the solver
            // result.
            if (!License.license_is_valid(mdl, out errMsg))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, errMsg);
                return;
            }

            // An unusable model gives only a warning plus the model's own message, and no outputs
            // are set.
            if (!mdl.fitForDisplacementCalculation())
            {
                AddRuntimeMessage
                    (GH_RuntimeMessageLevel.Warning, 
                     gh_mdl.Value.fitForDisplacementsCalculationMsg());
                return;
            }

            List<GH_CrossSection> gh_croSecList = new List<GH_CrossSection>();
            if (!DA.GetDataList(4, gh_croSecList)) return;

            // target utilisation
            double utilTarg = default_target_util;
            // utilTarg keeps default_target_util only if GetData cannot supply a value; otherwise
            // the value or registered default from index 5 replaces it.
            DA.GetData(5, ref utilTarg);
            GH_Boolean gh_elast = new GH_Boolean(default_elast_design);
            // elastic yes/no
            DA.GetData(6, ref gh_elast);

            GH_Integer gh_maxIter = new GH_Integer(default_max_iter);
            // ULS max iteration
            DA.GetData(1, ref gh_maxIter);
            GH_Integer gh_dMaxIter = new GH_Integer(default_max_iter);
            // disp max iteration
            DA.GetData(9, ref gh_dMaxIter);

            // max deformation
            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
            double dMax = default_max_deform;
            // Converted to base units only when GetData succeeds; if it fails, dMax stays at
            // default_max_deform without conversion.
            if(DA.GetData(8, ref dMax))
                dMax = ucf.m().toBase(dMax);

            GH_Integer gh_n_samples = new GH_Integer(default_n_samples);
            DA.GetData(2, ref gh_n_samples);

            //
            // element ids
            //

            List<string> elemIds = new List<string>();
            List<IGH_Goo> temp_elemIds = new List<IGH_Goo>();
            DA.GetDataList(3, temp_elemIds);
            // Turns the generic goo list into strings; a non-empty errMsg means parsing failed,
            // and the component stops before solving.
            ComponentUtilities.GetElementIds (temp_elemIds, out elemIds, out errMsg);
            if (errMsg != string.Empty)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, errMsg);
                return;
            }
            // When no ids come in, the list gets one entry, default_elemId, so the solver never
            // receives an empty element list.
            if (elemIds.Count == 0) elemIds.Add(default_elemId);


            //
            // group ids
            //

            List<GH_String> groupIds_temp = new List<GH_String>();
            DA.GetDataList(3, groupIds_temp);

            List<string> uniformCroSecGroupIds = new List<string>();
            List<IGH_Goo> uniformCroSec_temp = new List<IGH_Goo>();
            // Group ids come from index 7 and go through the same helper as the element ids, with
            // the same error check.
            DA.GetDataList(7, uniformCroSec_temp);
            ComponentUtilities.GetElementIds (uniformCroSec_temp, out uniformCroSecGroupIds,
                                              out errMsg);
            if (errMsg != string.Empty)
            {
                AddRuntimeMessage (GH_RuntimeMessageLevel.Error, errMsg);
                return;
            }

            // set up cross sections
            List<CroSec> croSecs = FromGH.Values(gh_croSecList);

            List<double> maxUtils;
            List<double> srEnergy;
            try
            {
                // The solver gets the sample count, elastic flag, ULS and SLS iteration limits,
                // the displacement limit in base units, the target utilization, both id lists and
                // the cross sections. Its out parameter replaces mdl, so every output below comes
                // from the model it returns, not the input model.
                OptiCroSec_Depr_3.solve(mdl, gh_n_samples.Value, 
                                        gh_elast.Value, gh_maxIter.Value, gh_dMaxIter.Value, 
                                        dMax, utilTarg, elemIds, uniformCroSecGroupIds, 
                                        croSecs, 
                                        false, 
                                        out maxUtils, 
                                        out srEnergy, 
                                        out errMsg, 
                                        out mdl);
            }
            catch (Exception ex)
            {
                // Any exception from the solver becomes a single error message, and the component
                // returns without setting outputs.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                return;
            }

            // A message from the solver is only a warning: the results are still written out
            // below.
            if(errMsg != string.Empty)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, errMsg);


            // Output
            DA.SetData(0, new GH_Model(mdl));
            // The Info output gets errMsg even when it is empty.
            DA.SetData(1, errMsg);
            // mdl.mass() is in base units and is converted to the unit shown in the Mass output's
            // name.
            DA.SetData(2, ucf.kg().toUnit(mdl.mass()));
            // The list returned as maxUtils goes to output 3 (Disp) and is converted with the
            // length unit, one value per entry.
            DA.SetDataList(3, ucf.m().toUnit(maxUtils));
            // srEnergy goes to the Energy output, converted from base units to the kNm display
            // unit.
            DA.SetDataList(4, ucf.kNm().toUnit(srEnergy));
        }
        #endregion
    }
}
