/*
 * Keeps a hidden beam section-force component loadable so that definitions referring to its GUID
 * still open. It declares the same inputs as the working version: an analyzed model, a maximum
 * spacing between results and a count of results per element. It also declares the model output
 * plus six force and moment outputs. Solving only posts a warning that points to a newer version
 * and sets no output. Unit labels for lengths, forces and moments are read from the unit converter
 * when the parameters are registered.
 */
using System;

using Grasshopper.Kernel;

using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results.Deprecated
{
    public class Component_BeamForces_GUI_0_OBSOLETE : GH_Component
    {
        public Component_BeamForces_GUI_0_OBSOLETE() : base(
            "Beam Forces (Quadaria3D)",
            "B-Forces",
            "Retrieves section forces for all beam elements of the model.",
            CategoryName.name(),
            SubCategoryName.results())
        { }

        /// <summary>
        /// Grasshopper matches stored instances to this class through this fixed GUID, so changing
        /// it would stop existing files from loading the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{A2060211-3D1E-42A9-8ACF-C3698D5F028F}");
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar while still letting it be created
        /// from saved files.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resources.SectionForces;

        /// <summary>
        /// These defaults apply when maxL and NRes are left unconnected; according to the NRes
        /// description, a supplied maxL can overrule the count.
        /// </summary>
        static readonly double default_results_dist = -1;
        static readonly int default_results_n = 2;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            var U = UnitsConversionFactory.Conv().m();

            pManager.AddParameter(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
            pManager.AddNumberParameter("Maximum distance " + U.unitB + "between results", "maxL", "Maximum distance " + U.unitB + " between results.", GH_ParamAccess.item, default_results_dist);
            // Input indexes 1 and 2 refer to the parameters just added, so they depend on the
            // registration order above.
            Params.Input[1].Optional = true;
            pManager.AddIntegerParameter("Number of results per beam element", "NRes", "Number of results per beam element. Can be overruled when providing a value for maxL.", GH_ParamAccess.item, default_results_n);
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // One converter supplies both the kN and kNm unit strings that are appended to the
            // force and moment descriptions.
            var converter = UnitsConversionFactory.Conv();
            var kN_conv = converter.kN();
            var kNm_conv = converter.kNm();
            pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
            pManager.Register_DoubleParam("Normal Force", "N", "Axial forces N " + kN_conv.unitB + " of all beam elements of all load-cases. \nN: Compressive forces < 0; tensile forces > 0.");
            pManager.Register_DoubleParam("Shear force Vz", "Vz", "Shear force Vz " + kN_conv.unitB + " in local Z-direction of all beam elements of all load-cases.");
            pManager.Register_DoubleParam("Shear force Vy", "Vy", "Shear force Vy " + kN_conv.unitB + " in local Y-direction of all beam elements of all load-cases.");
            pManager.Register_DoubleParam("Bending moment Mt", "Mt", "Torsional moment Mt " + kNm_conv.unitB + " of all beam elements of all load-cases.");
            pManager.Register_DoubleParam("Bending moment My", "My", "Moment My " + kNm_conv.unitB + " of all beam elements of all load-cases.");
            pManager.Register_DoubleParam("Bending moment Mz", "Mz", "Moment Mz " + kNm_conv.unitB + " of all beam elements of all load-cases.");
        }

        /// <summary>
        /// No input is read and no output is set, so downstream components receive empty data.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. " +
                "Outdated Quadaria-components may show strange behavior.");
        }
    }
}
