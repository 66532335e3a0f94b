/*
 * Declares a Grasshopper component that registers inputs for points, shells, supports, loads and a
 * coincidence distance, and outputs for a model, an info string and a mass, but builds nothing
 * from them. Its solve step only raises an error pointing to a newer version and returns, so every
 * output stays empty. Hidden exposure keeps it off the toolbar while saved definitions that use it
 * can still load.
 */
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Supports;
using Quadaria.Models;


namespace Quadaria.GHopper.Models.Deprecated {
    /// <summary>
    /// This component assembles beams and elastic supports together.
    /// </summary>
    public class Component_Assemble_1_OBSOLETE : GH_Component {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public Component_Assemble_1_OBSOLETE()
          : base(
                "Assemble Model (Quadaria3D)",
                "Assemble",
                "Creates a structural model from given entities.",
                Utilities.CategoryName.name(),
                Utilities.SubCategoryName.model()) {}

        /// <summary>
        /// Implements GH_Component method.
        /// </summary>
        public override System.Guid ComponentGuid {
            // Grasshopper matches saved definitions to this component by this GUID, so changing it
            // stops existing files from finding the component.
            get {
                return new System.Guid(
                  "{44246B50-6122-4900-84B9-764B6372E8EF}");
            }
        }

        /// <summary>
        /// Overrides <see cref="GH_Component.Exposure"/> property.
        /// </summary>
        public override GH_Exposure Exposure {
            get {
                // Hidden exposure leaves the component out of the ribbon, yet it still loads from
                // saved documents.
                return GH_Exposure.hidden;
            }
        }

        protected override System.Drawing.Bitmap Internal_Icon_24x24 {
            get {
                return Properties.Resources.FEModul;
            }
        }

        /// <summary>
        /// Default for the LDist input, so 0.005 is used when nothing is connected there.
        /// </summary>
        static double default_limit_dist = 0.005;

        /// <summary>
        /// Reports an error-level runtime message on this component.
        /// </summary>
        protected void issueError(string msg) {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(
          GH_Component.GH_InputParamManager pManager) {
          // List access hands the whole point list to a single solve rather than one solve per
          // point.
          pManager.AddPointParameter("Point", "Pt",
            "Input nodes of the model that may be connected by beams. May " +
            "contain duplicate points. In case of elements whose nodes " +
            "are given by coordinates the node to which they connect is " +
            "then random however.",
            GH_ParamAccess.list);
          pManager.AddGenericParameter("Shell", "Shell",
            "Input beams/shells of the model", GH_ParamAccess.list);
          pManager.AddParameter(new Param_Support(),"Support", "Support", 
            "input supports", GH_ParamAccess.list);
          pManager.AddGenericParameter("Load", "Load",
            "input loads", GH_ParamAccess.list);
          // Item access with a default value, so an unconnected plug still yields the limit
          // distance.
          pManager.AddNumberParameter("LDist", "LDist",
            "Limit Distance for coincident points (for point-loads, supports " +
            "given with coordinates).If negative no tests for coincident points" +
            " are conducted.", GH_ParamAccess.item, default_limit_dist);

          // Mark all inputs as optional.
          Params.Input[0].Optional = true;
          Params.Input[1].Optional = true;
          Params.Input[2].Optional = true;
          Params.Input[3].Optional = true;
          Params.Input[4].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(
          GH_Component.GH_OutputParamManager pManager) {
          // The output order here (model, info, mass) sets the output indices 0, 1 and 2.
          pManager.RegisterParam(new Param_Model(), "Model", "Model",
            "Model based on inputs");
          pManager.Register_StringParam("Info", "Info",
            "information regarding the assembly of the model");
          pManager.Register_DoubleParam("Mass", "Mass",
            "Mass of structure in [kg]");
        }

		/// SolveInstance() method obsolete!
		protected override void SolveInstance(
		  IGH_DataAccess DA) {
		  // The error is raised before any input is read, and returning right away leaves all
		  // three outputs unset.
		  AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
			"For this component a newer version is available. Please use " +
			"that. Outdated Quadaria-components may show strange behavior.");
		  return;
		 }

	  }
}
