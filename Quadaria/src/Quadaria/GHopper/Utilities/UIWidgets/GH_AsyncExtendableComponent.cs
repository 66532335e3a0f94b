/*
 * Base for extendable components whose solution runs asynchronously. It turns on async capability
 * and sends every SolveInstance call to AsyncSolveInstance.
 */
using Grasshopper.Kernel;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    public abstract class GH_AsyncExtendableComponent : GH_ExtendableComponent
    {
        protected override bool IsAsyncCapable
        {
            get { return true; }
        }
    
        protected internal GH_AsyncExtendableComponent(
            string sName,
            string sAbbreviation,
            string sDescription,
            string sCategory,
            string sSubCategory) : base(sName, sAbbreviation, sDescription, sCategory, sSubCategory) { }
      
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AsyncSolveInstance(DA);
        }
    }
}
