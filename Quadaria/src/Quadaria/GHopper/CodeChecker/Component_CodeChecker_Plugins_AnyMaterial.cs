/*
 * Exposes the checker component for plug-ins in the ANY category, adding its own Guid, names and
 * icon to the shared base behaviour.
 */
using Quadaria.CroSecChecker;
using Quadaria.Properties;

namespace Quadaria.GHopper.CodeChecker
{
    public class Component_CodeChecker_Plugins_AnyMaterial : Component_CodeChecker_Plugins
    {
        public Component_CodeChecker_Plugins_AnyMaterial()
          : base("Cross-Section Checker Any Material (Quadaria3D)", "CroSecCheck Any (Quadaria3D)",
                "Defines a code checking procedure for any material the specified elements.")
        { }

        //override from GH_Component
        public override System.Guid ComponentGuid =>
            new System.Guid("540BFB6F-9695-4E91-AE61-5C9B22EAFB25");

        protected override System.Drawing.Bitmap Icon => Resources.CroSecChecker_Any;

        /// <summary>
        /// The base filter tests equality, so this lists only plug-ins that declare ANY, not every
        /// plug-in.
        /// </summary>
        protected override CheckerPluginMaterialCategory MaterialCategory => CheckerPluginMaterialCategory.ANY;
    }
}
