/*
 * Abstract Grasshopper active-object base that only passes the name, abbreviation, description,
 * category and sub-category on to GH_ActiveObject.
 */
using Grasshopper.Kernel;

namespace Quadaria.Utilities.UIWidgets.switcher
{
    public abstract class SwitcherComponent : GH_ActiveObject
    {
        public SwitcherComponent
            ( string sName
            , string sAbbreviation
            , string sDescription
            , string sCategory
            , string sSubCategory)
            : base(sName, sAbbreviation, sDescription, sCategory, sSubCategory)
        { }
    }
}
