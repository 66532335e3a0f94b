/*
 * Declares the "Beams" sub-component of element utilization, which registers one evaluation unit
 * with its description and icon. The unit gets five optional inputs, each seeded from a static
 * default, and seven outputs: six utilization numbers and a details string. Inputs are made
 * optional by index right after registration, so the indices depend on registration order.
 */
using System.Windows.Forms;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Quadaria.Results.GUI
{
    /// The element utilization component for beams.
    public class SubComponent_ElementUtilization_Beam : Quadaria.Utilities.UIWidgets.SubComponent
    {
        /// <summary>
        /// Defaults handed to the optional inputs when registered; both safety factors default to
        /// 1.0, i.e. no extra material reduction.
        /// </summary>
        private static double default_gammaM0 = 1.0;
        private static double default_gammaM1 = 1.0;
        private static int default_loadcase = -1;
        private static string default_elemId = "";
        private static bool default_elast_design = true;
        private static int default_n_samples = 3;
        private static bool default_with_details = false;
        
        /// <summary>
        /// The returned name is also used as the evaluation unit's name, so both stay identical.
        /// </summary>
        public override string name()
        {
            return "Beams";
        }

        public override void registerEvaluationUnits(Utilities.UIWidgets.EvaluationUnitManager mngr)
        {
            // No extra data object is passed, hence the trailing null.
            Quadaria.Utilities.UIWidgets.EvaluationUnit component = 
                new Quadaria.Utilities.UIWidgets.EvaluationUnit (
                    name(), "Utilization of Beams", 
                    "Returns the utilization of beams for"
                    + " each load case according to Eurocode 3. '1' means 100%",
                    null);
            // The icon is set before the unit is handed to the manager.
            component.Icon = Quadaria.Properties.Resources.QuadariaIcon_Utilisation;
            mngr.RegisterUnit(component);

            component.RegisterInputParam(new Param_Integer(), "Number of sample points", "nSamples",
                "Number of sample points where cross section forces and resistance are compared for cross section design.",
                GH_ParamAccess.item, new GH_Integer(default_n_samples)
            );
            // Index 0 is the parameter registered just above; each following index matches the
            // order of RegisterInputParam calls, so adding or moving an input requires shifting
            // these indices.
            component.Inputs[0].Parameter.Optional = true;
            
            component.RegisterInputParam(new Param_Boolean(), "Elastic design", "Elast",
                "true: elastic cross section design utilization; false: plastic cross section design utilization for beams."
                + " Default: true.",
                GH_ParamAccess.item, new GH_Boolean(default_elast_design)
            );
            component.Inputs[1].Parameter.Optional = true;
            
            component.RegisterInputParam(new Param_Number(), "gammaM0", "gammaM0",
                "Material safety factor in case that buckling does not lead to failure.",
                GH_ParamAccess.item, new GH_Number(default_gammaM0)
            );
            component.Inputs[2].Parameter.Optional = true;
            
            component.RegisterInputParam(new Param_Number(), "gammaM1", "gammaM1",
                "Material safety factor in case that buckling leads to failure.",
                GH_ParamAccess.item, new GH_Number(default_gammaM1)
            );
            component.Inputs[3].Parameter.Optional = true;
            
            
            // When false, the Details output is not meant to be filled with intermediate values.
            component.RegisterInputParam(new Param_Boolean(), "With details?", "Details?",
                "If true details regarding intermediate results are output at 'Details'.",
                GH_ParamAccess.item, new GH_Boolean(default_with_details)
            );
            component.Inputs[4].Parameter.Optional = true;

            // Outputs are ordered N, Vy, Vz, Mt, My, Mz, then Details; anything filling them by
            // index must follow this order.
            component.RegisterOutputParam(new Param_Number(), "Util-N", "Util-N",
                "Contribution of axial force to the total utilization.");
            component.RegisterOutputParam(new Param_Number(), "Util-Vy", "Util-Vy",
                "Ratio between governing and ultimate shear force in Y-direction.");
            component.RegisterOutputParam(new Param_Number(), "Util-Vz", "Util-Vz",
                "Ratio between governing and ultimate shear force in Z-direction.");
            component.RegisterOutputParam(new Param_Number(), "Util-Mt", "Util-Mt",
                "Ratio between governing and ultimate torsional moment.");
            component.RegisterOutputParam(new Param_Number(), "Util-My", "Util-My",
                "Contribution of bending moment about to local Y-axis to the total utilization.");
            component.RegisterOutputParam(new Param_Number(), "Util-Mz", "Util-Mz",
                "Contribution of bending moment about to local Z-axis to the total utilization.");
            component.RegisterOutputParam(new Param_String(), 
                "Details", "Details", 
                "Intermediate values of the design calculations.");
        }
    }
}
