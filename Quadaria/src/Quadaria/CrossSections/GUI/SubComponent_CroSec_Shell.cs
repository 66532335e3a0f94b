/*
 * Registers a "Shell" evaluation unit with the given manager. The unit takes one optional list of
 * heights, whose label carries the centimetre unit string from the conversion factory and whose
 * default is a single height.
 */
namespace Quadaria.CrossSections.GUI
{
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Types;
    using Quadaria.Properties;
    using Quadaria.Utilities;
    using Quadaria.Utilities.UIWidgets;

    public class SubComponent_CroSec_Shell
    {
        private static double default_height = 1.0;

        public static void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            UnitsConversionFactory factory = UnitsConversionFactories.Conv();
            UnitConversion conversion = factory.cm();
            UnitsConversionFactory factory2 = UnitsConversionFactories.CrossConv();
            factory2.cm();
            EvaluationUnit unit = new EvaluationUnit("Shell", "Shell Section", "Creates cross sections for shells.", null) {
                Icon = Resources.QuadariaIcon_ShellCrossSection
            };
            mngr.RegisterUnit(unit);
            // The default height is wrapped in a GH_Number, so an unconnected input yields one
            // height of 1.0 in the displayed unit.
            unit.RegisterInputParam(new Param_Number(), "Heights " + conversion.unitB, "Heights", "List of heights" + conversion.unitB + " of the cross section. The list of heights will be mapped on the list of faces.", GH_ParamAccess.list, new GH_Number(default_height));
            unit.Inputs[0].Parameter.Optional = true;
        }
    }
}
