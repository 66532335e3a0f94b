/*
 * Base for switcher components that run asynchronously, keeping one worker per evaluation unit.
 * BaseWorkers maps a unit name to its worker. BaseWorker returns the entry for the active unit.
 * Switching units first clears finished workers and then lets the base class switch.
 */
using System.Collections.Generic;
using Grasshopper.Kernel;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    public abstract class GH_AsyncSwitcherComponent : GH_SwitcherComponent
    {
        protected override bool IsAsyncCapable
        {
            get { return true; }
        }

        /// <summary>
        /// Keyed by EvaluationUnit.Name. Subclasses register one worker per unit here.
        /// </summary>
        public Dictionary<string, WorkerInstance> BaseWorkers = new Dictionary<string, WorkerInstance>();

        protected internal GH_AsyncSwitcherComponent(
            string sName,
            string sAbbreviation,
            string sDescription,
            string sCategory,
            string sSubCategory) : base(sName, sAbbreviation, sDescription, sCategory, sSubCategory) { }

        public override void SwitchUnit(string unitName, bool recompute = true, bool recordEvent = true)
        {
            // Finished workers are cleared before switching, so results from the previous unit are
            // not reused after the change.
            clearTheDoneworkers();

            base.SwitchUnit(unitName, recompute, recordEvent);
        }

        public override WorkerInstance BaseWorker
        {
            get 
            {
                WorkerInstance w = null;
                // Returns null when no worker is registered under the active unit's name.
                if (BaseWorkers.TryGetValue(activeUnit.Name, out w))
                    return w;
                else
                    return null;
            }
            // Assignments are ignored; the worker always comes from BaseWorkers.
            protected set
            {
            }
        }

        /// <summary>
        /// Left empty because per-unit solving happens in the workers started by
        /// AsyncSolveInstance.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
        { 
        }
       
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AsyncSolveInstance(DA);
        }

    }
}
