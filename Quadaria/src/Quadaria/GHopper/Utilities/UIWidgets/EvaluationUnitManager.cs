using System.Collections.Generic;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// Collects the evaluation units of a switcher component in the order they are registered.
    /// </summary>
    public class EvaluationUnitManager
    {
        public EvaluationUnitManager(GH_SwitcherComponent component)
        {
            Component = component;
        }

        public GH_SwitcherComponent Component { get; }

        public List<EvaluationUnit> Units { get; } = new List<EvaluationUnit>();

        public void RegisterUnit(EvaluationUnit unit)
        {
            Units.Add(unit);
        }
    }
}
