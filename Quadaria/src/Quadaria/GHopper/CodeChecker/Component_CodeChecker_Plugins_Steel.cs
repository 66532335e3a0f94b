/*
 * Exposes the checker component for steel: the base class lists only plug-ins whose category is
 * STEEL, and this class supplies the Guid, names and icon.
 */
using Quadaria.CroSecChecker;
using Quadaria.Properties;

namespace Quadaria.GHopper.CodeChecker
{
    public class Component_CodeChecker_Plugins_Steel : Component_CodeChecker_Plugins
    {

        public Component_CodeChecker_Plugins_Steel()
          : base("Cross-Section Checker Steel (Quadaria3D)", "CroSecCheck Steel (Quadaria3D)",
                "Defines a code checking procedure for steel for the specified elements.")
        { }


        //override from GH_Component
        public override System.Guid ComponentGuid =>
            new System.Guid("760450A3-C0F9-4228-9C76-D6488C105FBF");

        protected override System.Drawing.Bitmap Icon => Resources.CroSecChecker_Steel;

        /// <summary>
        /// Read by the base RegisterEvaluationUnits to filter plug-ins by exact category match.
        /// </summary>
        protected override CheckerPluginMaterialCategory MaterialCategory => CheckerPluginMaterialCategory.STEEL;
    }
}
