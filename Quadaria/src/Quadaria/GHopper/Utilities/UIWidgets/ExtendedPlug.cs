/*
 * Pairs a Grasshopper parameter with a menu flag and an EvaluationUnit reference, storing these
 * values and exposing them through properties.
 */
using Grasshopper.Kernel;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// This class adds menu support to an InputParam.
    /// </summary>
    public class ExtendedPlug
    {
        /// <summary>
        /// Starts false until IsMenu is set, and unit starts null until Unit is assigned.
        /// </summary>
        bool isMenu;
        IGH_Param parameter;
        EvaluationUnit unit;
        
        public ExtendedPlug(
            IGH_Param parameter)
        {
            this.parameter = parameter;
        }

        public IGH_Param Parameter => parameter;

        public bool IsMenu
        {
            get { return isMenu; }
            set { isMenu = value; }
        }

        public EvaluationUnit Unit { get => unit; set => unit = value; }
    }
}
