/*
 * Abstract base for switcher components, built on Grasshopper's active object type.
 */
using Grasshopper.Kernel;


namespace Quadaria.GHopper.Utilities.UIWidgets.switcher
{
    public abstract class SwitcherComponent : GH_ActiveObject
    {
        /// <summary>
        /// Passes name, abbreviation, description, category and subcategory unchanged to the
        /// GH_ActiveObject constructor.
        /// </summary>
        public SwitcherComponent(
            string sName, string sAbbreviation, string sDescription,
            string sCategory, string sSubCategory) :
            base(sName, sAbbreviation, sDescription, sCategory, sSubCategory) {
        }
    }
}
