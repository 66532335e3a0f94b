using System.Collections.Generic;
using System.Linq;
using GH_IO.Serialization;
using Grasshopper.Kernel;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// A component that evaluates in one of several evaluation units. The active unit's inputs
    /// and outputs follow the component's own; switching replaces them with the new unit's, whose
    /// parameters keep their wires and data while another unit is active. A new component starts
    /// with the first unit registered.
    /// </summary>
    public abstract class GH_SwitcherComponent : GH_ExtendableComponent
    {
        private readonly EvaluationUnitManager evalUnits;
        private GH_SwitcherComponentAttributes switcherAttributes;
        protected EvaluationUnit activeUnit;

        protected internal GH_SwitcherComponent(
            string sName,
            string sAbbreviation,
            string sDescription,
            string sCategory,
            string sSubCategory) : base(sName, sAbbreviation, sDescription, sCategory, sSubCategory)
        {
            evalUnits = new EvaluationUnitManager(this);
            RegisterEvaluationUnits(evalUnits);
            if (evalUnits.Units.Count > 0)
                SwitchUnit(evalUnits.Units[0].Name, false, false);
        }

        public virtual string UnitMenuName
        {
            get { return "Evaluation Units"; }
        }

        public IEnumerable<EvaluationUnit> EvalUnits => evalUnits.Units;

        public EvaluationUnit ActiveUnit => activeUnit;

        protected abstract void RegisterEvaluationUnits(EvaluationUnitManager mngr);

        protected abstract void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit);

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            SolveInstance(DA, activeUnit);
        }

        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            base.DrawViewportWires(args);
            DrawViewportWires(args, activeUnit);
        }

        /// <summary>
        /// Draws what the active unit shows in the viewport.
        /// </summary>
        protected virtual void DrawViewportWires(IGH_PreviewArgs args, EvaluationUnit unit) { }

        public override void CreateAttributes()
        {
            switcherAttributes = new GH_SwitcherComponentAttributes(this);
            Attributes = switcherAttributes;
            Setup(switcherAttributes);
        }

        protected override IEnumerable<MenuControl> MenuControls()
        {
            return base.MenuControls().Concat(evalUnits.Units.SelectMany(u => u.Menus).SelectMany(Flatten));
        }

        /// <summary>
        /// Makes the unit of that name the active one; an unknown name or the active unit's
        /// changes nothing.
        /// </summary>
        public virtual void SwitchUnit(string unitName, bool recompute = true, bool recordEvent = true)
        {
            var unit = evalUnits.Units.FirstOrDefault(u => u.Name == unitName);
            if (unit == null || unit == activeUnit)
                return;
            if (recordEvent)
                RecordUndoEvent("Switch Unit");
            if (activeUnit != null)
            {
                foreach (var plug in activeUnit.Inputs)
                    Params.UnregisterInputParameter(plug.Parameter, false);
                foreach (var plug in activeUnit.Outputs)
                    Params.UnregisterOutputParameter(plug.Parameter, false);
            }
            activeUnit = unit;
            foreach (var plug in unit.Inputs)
                Params.RegisterInputParam(plug.Parameter);
            foreach (var plug in unit.Outputs)
                Params.RegisterOutputParam(plug.Parameter);
            if (switcherAttributes != null)
                switcherAttributes.UnitDrop.Value = evalUnits.Units.IndexOf(unit);
            Params.OnParametersChanged();
            if (recompute)
                ExpireSolution(true);
        }

        public override bool Write(GH_IWriter writer)
        {
            if (activeUnit != null)
                writer.SetString("ActiveUnit", activeUnit.Name);
            return base.Write(writer);
        }

        /// <summary>
        /// Switches to the stored unit first, so that the parameters read back are the unit's.
        /// </summary>
        public override bool Read(GH_IReader reader)
        {
            if (reader.ItemExists("ActiveUnit"))
                SwitchUnit(reader.GetString("ActiveUnit"), false, false);
            return base.Read(reader);
        }
    }
}
