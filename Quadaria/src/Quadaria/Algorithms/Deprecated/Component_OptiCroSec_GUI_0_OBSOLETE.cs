using System;
using System.Linq;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Results;
using Quadaria.GHopper.Models;
using Quadaria.CrossSections.GUI;
using Quadaria.Licenses;


namespace Quadaria.Algorithms.Deprecated
{
    /// <summary>
    /// Grasshopper component that picks cross sections per element by forwarding its inputs to
    /// Component_OptiCroSec_Depr_3.solve. It is hidden from the panel but kept so existing
    /// definitions that reference its GUID still load.
    /// </summary>
    public class Component_OptiCroSec_GUI_0_OBSOLETE : GH_Component
    {
        #region Input default parameters
        static string default_elemId = "";
        static int default_max_iter = 5;
        static bool default_elast_design = true;

        static int default_n_samples = 3;
        /// <summary>
        /// A negative value means no displacement limit. The value is given in the display unit and
        /// converted to base units in SolveInstance.
        /// </summary>
        static double default_max_deform = -1;
        #endregion

        #region Constructors
        public Component_OptiCroSec_GUI_0_OBSOLETE() :
             base("Optimize Cross Section (quadaria)", "OptiCroSec", "Selects optimum cross sections for beams and shells in the model", "Quadaria", "Algorithms")
        { }
        #endregion

        #region Common methods

        /// <summary>
        /// SolveInstance reads inputs by position, so these registration indices are relied on
        /// there. The Params.Input[n].Optional lines also assume this order: reordering or
        /// inserting a parameter makes them mark the wrong input optional.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            UnitsConversionFactory uc = UnitsConversionFactories.Conv();
            pManager.AddParameter(new Models.Param_Model(), "Model", "Model", "Model for which to calculate deflections", GH_ParamAccess.item);
            pManager.AddIntegerParameter("Iterations", "Iter", "Maximum number of iterations to be used for the ultimate limit state (ULS)" +
                " cross section optimization. Cross section optimization as implemented here is" +
                " an iterative process. If stopped prematurely results do not converge and may be incorrect.",
                GH_ParamAccess.item, default_max_iter);
            Params.Input[1].Optional = true;
            pManager.AddIntegerParameter("Number of sample points", "nSamples", "Number of sample"+
                " points where cross section forces and resistance are compared for cross section design.",
                GH_ParamAccess.item, default_n_samples);
            Params.Input[2].Optional = true;
            pManager.AddTextParameter("Elem Identifiers", "ElemIds", "List of identifiers of elements that" +
                " take part in cross section design. By default the whole structure is included.", GH_ParamAccess.list, default_elemId);
            Params.Input[3].Optional = true;
            // In the list of cross sections to choose from should be "the most important profiles first.
            // The algorithm stops as soon as it finds a cross section with sufficient force capacity
            // and other limitations fulfiled. Smaller cross sections in the list will be ignored.
            // Preferably all cross sections in the list should have the same family attribute such
            // that they can be optimized to a whole.
            // The element or elements to be optimized have to have a cross section assigned
            // such. Their family name must match that of the cross sections in the list selected.
            pManager.AddParameter(new CrossSections.Param_CrossSection(), "Cross sections", "CroSecs", "List of cross sections for the optimization.\n" +
                "Make sure that the more preferable (lighter) profiles come first in the list.\n" +
                "Search for sufficient cross section starts at the beginning of the list and ends as soon as a sufficient cross section is found." +
                "The elements you want to optimize must have an initial cross section whose family attribute matches that of the cross sections" +
                " in the list you want to use for optimization.", GH_ParamAccess.list);
            pManager.AddBooleanParameter("Elastic design of cross sections", "elast?", "True: elastic cross section design; false: plastic cross section design. Default: true.",
                GH_ParamAccess.item, default_elast_design);
            Params.Input[5].Optional = true;
            pManager.AddTextParameter("Group Identifiers", "GroupIds", "list of identifiers of elements that" +
                " shall have uniform cross section.", GH_ParamAccess.list, default_elemId);
            Params.Input[6].Optional = true;
            // The unit label comes from the current conversion factory, so the displayed name
            // changes with the chosen unit system.
            pManager.AddNumberParameter("Maximum displacement"+uc.m().unitB, "MaxDisp", "Maximum"+
                " admissible displacement " + uc.m().unitB + " for all load cases. If negative no limit exists.", GH_ParamAccess.item, default_max_deform);
            Params.Input[7].Optional = true;
            pManager.AddIntegerParameter("Displacement Iterations", "DispIter", "Maximum number of iterations to be used for the cross section optimization" +
                " with respect to the maximum admissible displacement (SLS)." +
                " Cross section optimization as implemented here is" +
                " an iterative process. If stopped prematurely results do not converge and may be incorrect.",
                GH_ParamAccess.item, default_max_iter);
            Params.Input[8].Optional = true;

        }

        /// <summary>
        /// Output order matches the DA.SetData indices at the end of SolveInstance.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            UnitsConversionFactory uc = UnitsConversionFactories.Conv();
            pManager.RegisterParam(new Quadaria.Models.Param_Model(), "model with optimized cross sections", "Model", "Model with optimized cross sections");
            pManager.Register_StringParam("Info", "Info", "Information regarding the cross section design process");
            pManager.Register_DoubleParam("Mass"+uc.kg().unitB, "Mass", "Mass of structure in " + uc.kg().unitB);
            pManager.Register_DoubleParam("maximum displacement"+uc.m().unitB, "Disp", "Maximum displacement "+ uc.m().unitB +" of each load-case of the model at end-points and mid-points of elements");
            pManager.Register_DoubleParam("elastic energy"+uc.kNm().unitB, "Energy", "Internal elastic energy "+ uc.kNm().unitB +" of each load-cases of the model");
        }
        /// <summary>
        /// Steps: validate the model, read inputs (falling back to defaults), convert units to
        /// base, run the solver, then convert results back to display units. An empty cross section
        /// list or a model not fit for calculation ends the run before the solver is called.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Model ghmodel = null;
            if (!(DA.GetData(0, ref ghmodel))) return;
            Model model = ghmodel.Value;
            // Stop without output if the license check fails for this model.
            if (!Component_License.license_is_valid(this, model))
                return;

            if(!model.fitForCalculation())
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,ghmodel.Value.fitForCalculationMsg());
                return;
            }

            List<GH_CrossSection> ghcroSecs = new List<GH_CrossSection>();
            // The cross section list is the only required input besides the model. Without it the
            // run stops silently.
            if (!(DA.GetDataList(4, ghcroSecs))) return;

            // get inputs
            GH_Boolean ghelastdesign = new GH_Boolean(default_elast_design);
            bool elastdesign = default_elast_design;
            if (DA.GetData(5, ref ghelastdesign)) { elastdesign = ghelastdesign.Value; }

			GH_Integer ghmaxiter = new GH_Integer(default_max_iter);
            int maxiter = default_max_iter;
            if (DA.GetData(1, ref ghmaxiter))  { maxiter = ghmaxiter.Value; }

            GH_Integer ghmaxdispliter = new GH_Integer(default_max_iter);
            int maxdispliter = default_max_iter;
            if (DA.GetData(8, ref ghmaxdispliter)) { maxdispliter = ghmaxdispliter.Value; }

            UnitsConversionFactory uc = UnitsConversionFactories.Conv();
            double maxdeform = default_max_deform;
            // Only a value actually read is converted. The default -1 keeps its sign either way,
            // so it still means no limit.
            if (DA.GetData(7, ref maxdeform))
            {
                maxdeform = uc.m().toBase(maxdeform);
            }

            GH_Integer ghsamps = new GH_Integer(default_n_samples);
            int n_samps = default_n_samples;
            if (DA.GetData(2, ref ghsamps))  { n_samps = ghsamps.Value; }

            // get the indentifiers of the elements to take part in the optimization
            List<GH_String> ghids = new List<GH_String>();
            // An empty result leaves the list empty or holding the default empty identifier. Which
            // elements that selects is decided by the solver.
            DA.GetDataList(3, ghids);
            List<GH_String> ghgroupids = new List<GH_String>();
            DA.GetDataList(6, ghgroupids);

            // convert input types
            List<string> elemIds = FromGH.Values(ghids);
            List<string> groupElemIds = FromGH.Values(ghgroupids);
            List<CroSec> croSecs = FromGH.Values(ghcroSecs);

            // call the algorithm
			string info = "";
            List<double> maxDisp = null, maxUtil = null;
            try
            {
                // A factor of 1.0 passes shear resistance to the solver unscaled.
                double scaleforshearres = 1.0;
                // The solver replaces model through its out parameter, so the output below is the
                // optimized model and not the input one.
                Component_OptiCroSec_Depr_3.solve(model, n_samps, elastdesign, maxiter, maxdispliter, maxdeform, scaleforshearres, 
                    elemIds, groupElemIds, croSecs, false, out maxDisp, out maxUtil, out info, out model);
            }
            catch(Exception e)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
                return;
            }

            // set outputs
            if (info != "")
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, info);
            
            DA.SetData(0, new Models.GH_Model(model));
            DA.SetData(1, info);
            // Results are in base units and are converted back to the display units used in the
            // output labels.
            DA.SetData(2, uc.kg().toUnit(model.mass()));
            DA.SetDataList(3, uc.m().toUnit(maxDisp));
            DA.SetDataList(4, uc.kNm().toUnit(maxUtil));
        }
        #endregion

        #region exposure & icon
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Changing this GUID breaks every saved definition that uses this component.
            get { return new Guid("{7BF385B1-9F61-4A04-BB2E-E25EFEFA1D72}"); }
        }

        /// <summary>
        /// The exposure property controls where in the panel a component icon
        /// will appear. There are seven possible locations (primary to septenary), each of 
        /// which can be combined with the GH_Exposure.obscure flag, which ensures the component
        /// will only be visible on panel dropdowns.
        /// </summary>
        public override GH_Exposure Exposure
        {
            // Hidden keeps it off the toolbar while still letting old files resolve it.
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.QuadariaIcon_OptimizeCrossSection;
            }
        }
        #endregion

    }
}
