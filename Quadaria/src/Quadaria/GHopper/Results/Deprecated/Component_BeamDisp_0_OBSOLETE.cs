using Grasshopper.Kernel;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using System;

namespace Quadaria.GHopper.Results.Deprecated
{
    /// <summary>
    /// Kept only so older definitions that hold this component still load. It registers its former
    /// inputs and outputs but computes nothing and only warns in SolveInstance.
    /// </summary>
    public class Component_BeamDisp_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public Component_BeamDisp_0_OBSOLETE()
          : base(
                "Beam Displacements (Quadaria3D)",
                "BeamDisp",
                "Returns displacements along beams: translations/rotations in global x-, y-, and z-direction; rotations about global x-, y- and z-axis.",
                CategoryName.name(),
                SubCategoryName.results())
        {
        }

        #region Properties

        /// <summary>
        /// A negative maxL means no maximum distance was given, so the NRes count applies instead.
        /// </summary>
        private static readonly double default_results_dist = -1;
        private static readonly int default_results_n = 2;

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{3896126F-DDBC-4A5D-A790-C1ACF81AE0A2}");

        /// <summary>
        /// Exposure
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// The Icon
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.BeamDisplacements;
        #endregion

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The unit label is read once here and built into the parameter names, so it reflects
            // the unit setting in force when the component is created.
            var U = UnitsConversionFactory.Conv().m();
            pManager.AddParameter(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
            pManager.AddNumberParameter("Maximum distance " + U.unitB + " between results", "maxL", "Maximum distance " + U.unitB + " between results.", GH_ParamAccess.item, default_results_dist);
            // Optional flags are set by index, so they depend on the order of the AddParameter
            // calls above.
            Params.Input[1].Optional = true;
            pManager.AddIntegerParameter("Number of results per element", "NRes", "Number of results per element. Can be overruled when providing a value for maxL.", GH_ParamAccess.item, default_results_n);
            Params.Input[2].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            var U = UnitsConversionFactory.Conv().m();
            pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
            pManager.Register_VectorParam("Translations", "Trans", "Translations (t) in global x-, y-, and z-direction " + U.unitB + ". For all load-cases and elements. Path-structure: Loadcase/Element/{tx, ty, tz}.");
            pManager.Register_VectorParam("Rotations", "Rot", "Rotations (r) about global x-, y-, and z-direction [rad]. For all load-cases and elements. Path-structure: Loadcase/Element/{rx, ry, rz}.");
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object can be used to retrieve data from input parameters and
        /// to store data in output parameters.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // No outputs are set, so everything downstream gets empty data. The wiring is kept
            // only so that old files open without missing parameters.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. " +
                "Outdated Quadaria-components may show strange behavior.");
        }
    }
}
