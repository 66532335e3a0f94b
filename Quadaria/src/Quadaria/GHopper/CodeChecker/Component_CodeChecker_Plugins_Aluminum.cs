/*
 * Exposes the checker component for aluminium: the base class lists only plug-ins whose category
 * is ALUMINUM, and this class supplies the Guid, names and icon.
 */
using Quadaria.CroSecChecker;
using Quadaria.Properties;


namespace Quadaria.GHopper.CodeChecker
{
    public class Component_CodeChecker_Plugins_Aluminum : Component_CodeChecker_Plugins
    {

        public Component_CodeChecker_Plugins_Aluminum()
          : base("Cross-Section Checker Aluminum (Quadaria3D)", "CroSecCheck Aluminum (Quadaria3D)",
                "Defines a code checking procedure for aluminum for the specified elements.")
        { }


        //override from GH_Component
        public override System.Guid ComponentGuid =>
            new System.Guid("80ACAACA-5BFC-45F7-8E5A-C3DBADB7E90A");

        protected override System.Drawing.Bitmap Icon => Resources.CroSecChecker_Aluminum;

        /// <summary>
        /// Read by the base RegisterEvaluationUnits to filter plug-ins by exact category match.
        /// </summary>
        protected override CheckerPluginMaterialCategory MaterialCategory => CheckerPluginMaterialCategory.ALUMINUM;
    }
}
