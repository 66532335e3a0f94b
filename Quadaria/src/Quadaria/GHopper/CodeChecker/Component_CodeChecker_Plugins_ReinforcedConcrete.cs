/*
 * Exposes the checker component for reinforced concrete: the base class lists only plug-ins in the
 * REINFORCED_CONCRETE category, and this class supplies the Guid, names and icon.
 */
using Quadaria.CroSecChecker;
using Quadaria.Properties;

namespace Quadaria.GHopper.CodeChecker
{
    public class Component_CodeChecker_Plugins_ReinforcedConcrete : Component_CodeChecker_Plugins
    {

        public Component_CodeChecker_Plugins_ReinforcedConcrete()
                   : base("Cross-Section Checker Reinforced Concrete (Quadaria3D)", "CroSecCheck RC (Quadaria3D)",
                "Defines a code checking procedure for reinforced concrete for the specified elements.")
        { }


        //override from GH_Component
        public override System.Guid ComponentGuid =>
            new System.Guid("A25F7EE8-953D-4DDA-9BA8-5F7449C6FFF5");

        protected override System.Drawing.Bitmap Icon => Resources.CroSecChecker_RC;

        /// <summary>
        /// Read by the base RegisterEvaluationUnits to filter plug-ins by exact category match.
        /// </summary>
        protected override CheckerPluginMaterialCategory MaterialCategory => CheckerPluginMaterialCategory.REINFORCED_CONCRETE;
    }
}
