/*
 * Grasshopper component, hidden from the toolbar, that reports element utilization per load case
 * for an analyzed model. It reads the model plus an optional sample count and elastic/plastic
 * switch. It then clones the model, calls fe2model on the clone and hands the clone to
 * Component_Utilization_depr.solve. The nested result lists are copied into a data tree with one
 * branch per load case and element, and the processed clone is passed on with it. Errors raised
 * inside solve become an error message for the current iteration instead of outputs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;


namespace Quadaria.Results.Deprecated
{
    /// <summary>
    /// Quadaria Element Utilization
    /// </summary>
    public class Component_ElementUtilization_GUI_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Defaults used both for the optional input parameters and for the wrappers pre-filled in
        /// SolveInstance: elastic design and three sample points.
        /// </summary>
        private static Boolean default_elast_design = true;
        private static Int32 default_n_samples = 3;

        public Component_ElementUtilization_GUI_0_OBSOLETE()
            : base
              ("Utilization of Elements (quadaria)",
              "Utilization",
              "Returns the utilization of beams for each load case according to Eurocode 3. For shells the ratio between " +
              "Van Mises Stress and yield stress is returned and buckling is not considered. 1 means 100%",
              "Quadaria",
              "Results")
        {
        }

        /// Registers all the input parameters for this component.
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Quadaria.Models.Param_Model(),
              "Analyzed model", "Model", "Model with calculated displacements",
              GH_ParamAccess.item);
            pManager.AddIntegerParameter(
              "Number of sample points",
              "nSamples",
              "Number of sample points where cross section forces and resistance are compared for cross section design.",
              GH_ParamAccess.item,
              default_n_samples);
            Params.Input[1].Optional = true;
            pManager.AddBooleanParameter(
              "Elastic design",
              "Elast",
              "true: elastic cross section design utilization; false: plastic cross section design utilization for beams. Default: true.",
              GH_ParamAccess.item,
              default_elast_design);
            Params.Input[2].Optional = true;
        }
        /// Registers all the output parameters for this component.
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Quadaria.Models.Param_Model(),
              "Analyzed model", "Model", "Model with calculated displacements");
            pManager.Register_DoubleParam("Utilization",
              "Util",
              "Utilization [] of all elements of all load-cases. Path structure: loadcases/elements");
        }

        /// This is the method that actually does the work.
        /// <param name="DA">
        /// The DA object can be used to retrieve data from input parameters and
        /// to store data in output parameters.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // check input
            Models.GH_Model ghmod = null;
            // Stops without output when the model input is missing or holds null.
            if (!DA.GetData(0, ref ghmod))
                return;
            if (ghmod == null)
                return;

            // Pre-filled with the default, so that value stays if GetData supplies nothing for the
            // optional input.
            GH_Integer nSamples = new GH_Integer(default_n_samples);
            DA.GetData(1, ref nSamples);

            GH_Boolean elast_design = new GH_Boolean(default_elast_design);
            DA.GetData(2, ref elast_design);

            // get a copy of the model
            Models.Model mod = (Models.Model)ghmod.Value.Clone();
            // fe2model runs on the clone, and the clone is also the model sent to the output.
            mod.fe2model();

            // calculate utilization
            List<List<List<double>>> model_util;
            try
            {
                // The sample count is passed as uint. solve throws when the model has no
                // calculated displacements.
                Component_Utilization_depr.solve(
                  mod, (uint)nSamples.Value, elast_design.Value, out model_util);
            }
            catch (Exception ex)
            {
                // Example message: "Model of iteration #2: " followed by the exception text.
                // Returning here leaves both outputs unset.
                string r_msg = "Model of iteration #" + DA.Iteration + ": " +
                               ex.Message;
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, r_msg);
                return;
            }

            // transfer results to grasshopper
            Grasshopper.DataTree<double> res = new Grasshopper.DataTree<double>();
            // Each path is the target path extended by the load-case index, then the element
            // index; for example {0;1;4} for load case 1, element 4 under root {0}. Beams add one
            // value, shells the list returned for them, and elements with no values add no branch.
            Grasshopper.Kernel.Data.GH_Path root_path = DA.ParameterTargetPath(0);
            for (int i_lc = 0; i_lc < model_util.Count; i_lc++)
            {
                Grasshopper.Kernel.Data.GH_Path lc_path = root_path.AppendElement(i_lc);
                for (int i_elem = 0; i_elem < model_util[i_lc].Count; i_elem++)
                {
                    Grasshopper.Kernel.Data.GH_Path elem_path = lc_path.AppendElement(i_elem);
                    foreach (double iEnum in model_util[i_lc][i_elem])
                    {
                        double wx = (double)iEnum;
                        res.Add(wx, elem_path);
                    }
                }
            }

            // set output
            DA.SetData(0, new Quadaria.Models.GH_Model(mod));
            DA.SetDataTree(1, res);
        }

        /// Provides an Icon for every component that will be visible in the User Interface.
        protected override Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.QuadariaIcon_Utilisation;
            }
        }
        //public funcs
        public override Guid ComponentGuid
        {
            // Fixed GUID by which Grasshopper identifies this component in saved definitions.
            get { return new Guid("{BF465227-4A8D-46B6-9D3A-8EEA2B140786}"); }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }
    }
}
