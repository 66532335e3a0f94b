using Grasshopper.Kernel;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// One selectable mode of a switcher component. Its name must match the evaluation unit it
    /// registers so the host component can dispatch to it.
    /// </summary>
    public abstract class SubComponent
    {
        protected SubComponent(IGH_Component component)
        {
            BaseComponent = component;
        }

        public IGH_Component BaseComponent { get; protected set; }

        public abstract string name();

        public virtual string display_name()
        {
            return name();
        }

        public abstract void registerEvaluationUnits(EvaluationUnitManager mngr);

        public abstract void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level);

        /// <summary>
        /// Builds the menus of the unit; registerEvaluationUnits calls it.
        /// </summary>
        protected virtual void Setup(EvaluationUnit unit) { }

        /// <summary>
        /// Forwarded from the host component after its widgets were restored from a file.
        /// </summary>
        public virtual void OnComponentLoaded() { }

        public virtual void BeforeSolveInstance(GH_Component component) { }

        public virtual void DrawViewportWires(IGH_PreviewArgs args) { }

        /// <summary>
        /// The message goes to the host component.
        /// </summary>
        protected void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text)
        {
            BaseComponent.AddRuntimeMessage(level, text);
        }
    }
}
