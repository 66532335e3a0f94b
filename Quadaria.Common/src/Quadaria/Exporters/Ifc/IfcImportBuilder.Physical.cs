/*
 * Derives, from the project's unit assignment, the factors that convert raw IFC values into
 * Quadaria units, and stores them in builder fields that every import step reads; Build runs this
 * before any geometry or load is read. Named and derived units are reduced to SI factors by the
 * SiFactor overloads. Measures the file does not declare are composed from length, force and
 * angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Utilities;
using Xbim.Ifc4.Interfaces;

namespace Quadaria.Exporters.Ifc
{
    internal sealed partial class IfcImportBuilder
    {
        /// <summary>
        /// Initializes unit factors from the file's IfcUnitAssignment: every project measure is
        /// converted to base units on ingestion — SI prefixes, derived units and IfcConversionBasedUnits included.
        /// </summary>
        private void ParseUnits()
        {
            var units = new Dictionary<IfcUnitEnum, double>();
            var derived = new Dictionary<IfcDerivedUnitEnum, double>();

            IIfcUnitAssignment assignment = _ifcStore.Instances.OfType<IIfcProject>().FirstOrDefault()?.UnitsInContext;
            // Without a project unit assignment, every factor falls back to 1, i.e. plain SI.
            if (assignment == null)
            {
                AddWarning($"{LogPrefix}: the file declares no units — SI units (m, N) are assumed.");
            }
            else
            {
                foreach (IIfcUnit unit in assignment.Units)
                {
                    if (unit is IIfcNamedUnit named)
                    {
                        // A later unit of the same type overwrites an earlier one.
                        units[named.UnitType] = SiFactor(named);
                    }
                    else if (unit is IIfcDerivedUnit derivedUnit)
                    {
                        derived[derivedUnit.UnitType] = SiFactor(derivedUnit);
                    }
                }
            }

            double length = Get(units, IfcUnitEnum.LENGTHUNIT, 1.0);                               // -> m
            double force = Get(units, IfcUnitEnum.FORCEUNIT, 1.0);                                 // -> N
            // Missing units are composed from the basic ones. For example, a file in mm and kN
            // without a pressure unit gets 1000 / 0.001² = 1e9 Pa per unit.
            double pressure = Get(units, IfcUnitEnum.PRESSUREUNIT, force / (length * length));     // -> Pa
            double planeAngle = Get(units, IfcUnitEnum.PLANEANGLEUNIT, 1.0);                       // -> rad

            double moment = Get(derived, IfcDerivedUnitEnum.TORQUEUNIT, force * length);           // Nm
            double forceLen = Get(derived, IfcDerivedUnitEnum.LINEARFORCEUNIT, force / length);    // N/m
            double momentLen = Get(derived, IfcDerivedUnitEnum.LINEARMOMENTUNIT, force);           // Nm/m
            double momentRad = Get(derived, IfcDerivedUnitEnum.ROTATIONALSTIFFNESSUNIT, force * length / planeAngle);
            double forceLenLen = Get(derived, IfcDerivedUnitEnum.MODULUSOFLINEARSUBGRADEREACTIONUNIT, force / (length * length));
            double momentRadLen = Get(derived, IfcDerivedUnitEnum.MODULUSOFROTATIONALSUBGRADEREACTIONUNIT, force / planeAngle);
            double stress = Get(derived, IfcDerivedUnitEnum.MODULUSOFELASTICITYUNIT, pressure);
            double density = Get(derived, IfcDerivedUnitEnum.MASSDENSITYUNIT, 1.0);
            double thermalExpansion = Get(derived, IfcDerivedUnitEnum.THERMALEXPANSIONCOEFFICIENTUNIT, 1.0);

            // base factors
            UnitConversionCollection conversions = UnitsConversionFactory.Conv().InOutConversion;

            // Each factor first expresses one project unit in kN-based units, where 1e-3 turns N
            // into kN, and then converts it through the unit conversion table. _lenToCm is derived
            // directly, e.g. 0.1 for millimetres.
            _lenToBase = conversions["m"].toBase(length);
            _lenToCm = length * 100.0; // cm
            _forceToBase = conversions["kN"].toBase(force * 1.0E-3);
            _momentToBase = conversions["kNm"].toBase(moment * 1.0E-3);
            _forceLenToBase = conversions["kN/m"].toBase(forceLen * 1.0E-3);
            _momentLenToBase = conversions["kNm/m"].toBase(momentLen * 1.0E-3);
            _momentRadToBase = conversions["kNm/rad"].toBase(momentRad * 1.0E-3);
            _forceLenLenToBase = conversions["kN/m/m"].toBase(forceLenLen * 1.0E-3);
            _momentRadLenToBase = conversions["kNm/m/rad"].toBase(momentRadLen * 1.0E-3);
            // The stress factor is in kN/m² per project unit; N/mm² gives 1e6 × 1e-3 = 1000.
            _stressToSI = stress * 1.0E-3;
            _angleToRad = planeAngle; // rad per IFC unit
            _alphaToSI = thermalExpansion; // 1/K
            double forceToMass = conversions["ForceToMass"].toBase(1.0);
            double unitDensity = conversions["kg/m3"].toUnit(1.0);
            _densityToGammaSI = conversions["kN/m3"].toUnit(density / (forceToMass * unitDensity));
        }

        private static double Get<TKey>(Dictionary<TKey, double> factors, TKey key, double fallback)
        {
            return factors.TryGetValue(key, out double value) ? value : fallback;
        }

        /// <summary>
        /// SI conversion factor of a named unit.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        private double SiFactor(IIfcNamedUnit unit)
        {
            switch (unit)
            {
                case IIfcSIUnit si:
                    {
                        // Unknown or absent prefixes count as 1. Areas and volumes raise the
                        // prefix to the second and third power, so CENTI SQUARE_METRE gives 1e-4.
                        // Mass is measured in kilograms, so GRAM is divided by 1000 and KILO GRAM
                        // gives 1.
                        double factor = si.Prefix.HasValue && PrefixFactors.TryGetValue(si.Prefix.Value, out double prefix) ? prefix : 1.0;

                        if (si.Name == IfcSIUnitName.SQUARE_METRE) return factor * factor;
                        if (si.Name == IfcSIUnitName.CUBIC_METRE) return factor * factor * factor;

                        double gramScale = si.Name == IfcSIUnitName.GRAM ? 1.0E-3 : 1.0; // mass unit base is kg
                        return factor * gramScale;
                    }

                case IIfcConversionBasedUnit conversion:
                    // A conversion-based unit multiplies its value by the SI factor of the unit it
                    // is stated in; a unit defined as 25.4 MILLI METRE gives 0.0254.
                    double value = Conversions.ToDouble(conversion.ConversionFactor.ValueComponent);
                    return conversion.ConversionFactor.UnitComponent is IIfcNamedUnit nested
                        ? value * SiFactor(nested) : value;
            }

            // Other kinds of named unit count as 1.
            return 1.0;
        }

        /// <summary>
        /// SI conversion factor of derived units from their composition elements.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        private double SiFactor(IIfcDerivedUnit unit)
        {
            double factor = 1.0;

            foreach (IIfcDerivedUnitElement element in unit.Elements)
            {
                double baseFactor = SiFactor(element.Unit);
                // Each element contributes its factor raised to its exponent; for example, KILO
                // NEWTON^1 · MILLI METRE^-1 gives 1000 / 0.001 = 1e6.
                for (int n = (int) element.Exponent, i = 0; i < Math.Abs(n); i++)
                    factor = n > 0 ? factor * baseFactor : factor / baseFactor;
            }

            return factor;
        }

        /// <summary>
        /// Multipliers of the standard SI prefixes, applied to the unit name's SI base.
        /// </summary>
        private static readonly Dictionary<IfcSIPrefix, double> PrefixFactors = new Dictionary<IfcSIPrefix, double>
        {
            [IfcSIPrefix.EXA] = 1.0E18, [IfcSIPrefix.PETA] = 1.0E15, [IfcSIPrefix.TERA] = 1.0E12,
            [IfcSIPrefix.GIGA] = 1.0E9, [IfcSIPrefix.MEGA] = 1.0E6, [IfcSIPrefix.KILO] = 1.0E3,
            [IfcSIPrefix.HECTO] = 1.0E2, [IfcSIPrefix.DECA] = 1.0E1, [IfcSIPrefix.DECI] = 1.0E-1,
            [IfcSIPrefix.CENTI] = 1.0E-2, [IfcSIPrefix.MILLI] = 1.0E-3, [IfcSIPrefix.MICRO] = 1.0E-6,
            [IfcSIPrefix.NANO] = 1.0E-9, [IfcSIPrefix.PICO] = 1.0E-12, [IfcSIPrefix.FEMTO] = 1.0E-15,
            [IfcSIPrefix.ATTO] = 1.0E-18
        };
    }
}
