/*
 * Holds the unit factors that ParseUnits fills from the project's unit assignment and that import
 * steps multiply raw IFC values by. They stay zero until ParseUnits runs, which Build does first.
 */
namespace Quadaria.Exporters.Ifc
{
    internal sealed partial class IfcImportBuilder
    {
        /// <summary>Factors from project units to base units, set by ParseUnits.</summary>
        private double _lenToBase;
        private double _lenToCm;
        private double _forceToBase;
        private double _momentToBase;
        private double _forceLenToBase;
        private double _momentLenToBase;
        private double _momentRadToBase;
        private double _forceLenLenToBase;
        private double _momentRadLenToBase;
        private double _stressToSI;
        private double _densityToGammaSI;
        private double _angleToRad;
        private double _alphaToSI;
    }
}
