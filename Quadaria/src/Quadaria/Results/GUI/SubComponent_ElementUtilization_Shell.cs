/*
 * Registers a result sub-component's "Shells" evaluation unit with a title, a description of the
 * shell utilization output and an icon.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Quadaria;
using Quadaria.Utilities;
using Quadaria.Results;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.Results.GUI {
    public class SubComponent_ElementUtilization_Shell : SubComponent
    {
        #region Subcomponent_3 members
        static int default_loadcase = -1;
        static string default_elemId = "";
        #endregion

        #region methods
        public override string name() { return "Shells"; }
        #endregion

        #region detailed methods to Iinterface
        /// <summary>
        /// The unit takes its name from name(), is given the icon and is then handed to the
        /// manager; nothing else is registered here.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager mngr) {
            EvaluationUnit evalunit = new EvaluationUnit(name(),
                "Utilization of Shells",
                "Returns for shells the ratio between Van Mises Stress and yield stress for each face is returned. Buckling is not considered. '1' means 100%",
                null);
            // assign component image
            evalunit.Icon = Properties.Resources.QuadariaIcon_Utilisation;
            mngr.RegisterUnit(evalunit);
        }
        #endregion
    }
}
