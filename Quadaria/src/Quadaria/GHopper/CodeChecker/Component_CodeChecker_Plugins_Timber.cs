/*
 * Exposes the checker component for timber: the base class lists only plug-ins whose category is
 * TIMBER, and this class supplies the Guid, names and icon.
 */
using Quadaria.CroSecChecker;
using Quadaria.Properties;


namespace Quadaria.GHopper.CodeChecker
{
    public class Component_CodeChecker_Plugins_Timber : Component_CodeChecker_Plugins
    {

        public Component_CodeChecker_Plugins_Timber()
          : base("Cross-Section Checker Timber (Quadaria3D)", "CroSecCheck Timber (Quadaria3D)",
                "Defines a code checking procedure for timber for the specified elements.")
        { }


        //override from GH_Component
        public override System.Guid ComponentGuid =>
            new System.Guid("AC2C4C38-7E8D-468B-B7F5-5F0FA4A7574D");

        protected override System.Drawing.Bitmap Icon => Resources.CroSecchecker_Timber;

        /// <summary>
        /// Read by the base RegisterEvaluationUnits to filter plug-ins by exact category match.
        /// </summary>
        protected override CheckerPluginMaterialCategory MaterialCategory => CheckerPluginMaterialCategory.TIMBER;
    }
}
