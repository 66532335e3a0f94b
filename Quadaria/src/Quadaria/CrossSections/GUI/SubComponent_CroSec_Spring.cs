/*
 * Registers the Spring cross-section unit with an EvaluationUnitManager, giving it an icon and two
 * optional vector inputs for translational and rotational spring stiffnesses in local directions.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Expressions;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.CrossSections.GUI
{
    public class SubComponent_CroSec_Spring
    {
        public static void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            // The conversion objects only supply the unitB label text for parameter names and
            // descriptions; no values are converted here.
            Utilities.UnitsConversionFactory convFactory = Utilities.UnitsConversionFactories.Conv();
            Utilities.UnitConversion conv_kN_m = convFactory.kN_m();
            Utilities.UnitConversion conv_kNm_rad = convFactory.kNm_rad();

            // Cross-section
            EvaluationUnit euCroSec_Spring = new EvaluationUnit(
                "Spring",
                "Spring Section",
                "Directly defines the spring stiffness of an element.",
                null);
            euCroSec_Spring.Icon = Properties.Resources.QuadariaIcon_SpringProfile;
            mngr.RegisterUnit(euCroSec_Spring);
            euCroSec_Spring.RegisterInputParam(
                new Param_Vector(),
                ("C-translation " + conv_kN_m.unitB),
                "Ct",
                ("Vector of translational spring stiffnesses " + conv_kN_m.unitB + " in local directions."),
                GH_ParamAccess.item
                );
            // Input indices follow registration order: 0 is the translation vector and 1 is the
            // rotation vector registered next. Either input may be left unconnected.
            euCroSec_Spring.Inputs[0].Parameter.Optional = true;
            euCroSec_Spring.RegisterInputParam(
                new Param_Vector(),
                ("C-rotation " + conv_kNm_rad.unitB),
                "Cr",
                ("Vector of rotational spring stiffnesses " + conv_kNm_rad.unitB + " about local directions."),
                GH_ParamAccess.item
                );
            euCroSec_Spring.Inputs[1].Parameter.Optional = true;
        }

        static string default_beamId = "";
    }
}
