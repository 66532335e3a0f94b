/*
 * Builds the imperial unit assignment for IFC output and exports each model joint line as a
 * structural curve connection. On the unit side, conversion-table factors become conversion-based
 * units that refer to SI base units, and derived units are then composed from those imperial
 * units. On the joint line side, an edge path is built through node vertices from EnsureNode and
 * given a boundary edge condition made from six stiffness values. The resulting connection is
 * added to _analyticalItems and linked to a property set that holds element ids, DAlpha and the
 * local directions.
 */
using System.Collections.Generic;

using Quadaria.Elements;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Utilities;

using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.StructuralLoadResource;

namespace Quadaria.Exporters.Ifc {

    /// <summary>
    /// Builder class implements ExportBuilder, using the Template pattern.
    /// </summary>
    internal sealed partial class IfcExportBuilder : ExportBuilder<IfcStore>, IModelLoadVisitor<ModelElement> { 
        #region Units

        /// <summary>
        /// Each factor is the size of one imperial unit expressed in its SI counterpart: 1 is
        /// passed through the imperial unit's toBase and then the SI unit's toUnit. m2 and m3 are
        /// powers of the length factor. The pound factor multiplies the density ratio by m3, which
        /// cancels the volumes and leaves mass per pound. For example, with a foot of 0.3048 m, m3
        /// is about 0.02832.
        /// </summary>
        IIfcUnitAssignment BuildImperialUnits() {
            var units = UnitsConversionFactory.Conv().InOutConversion;
            var meter = units["m"];
            var foot = units["ft"];
            var m = meter.toUnit(foot.toBase(1));
            var m2 = m * m;
            var m3 = m2 * m;
            var kN = units["kN"];
            var kipf = units["kipf"];
            var _kN = kN.toUnit(kipf.toBase(1));
            var kPa = units["kN/m2"];
            var kipf_ft2 = units["kipf/ft2"];
            var _kPa = kPa.toUnit(kipf_ft2.toBase(1));
            var kg_m = units["kg/m3"];
            var lb_ft = units["lbm/ft3"];
            var _kg_m3 = kg_m.toUnit(lb_ft.toBase(1)) * m3;

            // These SI units serve mainly as references. The length, area, volume, force, pressure
            // and mass units are conversion bases, and kelvin appears only inside the thermal
            // expansion unit. Only radian, Celsius and second are assigned directly.
            var mUnit = SiUnit(IfcUnitEnum.LENGTHUNIT, null, IfcSIUnitName.METRE);
            var m2Unit = SiUnit(IfcUnitEnum.AREAUNIT, null, IfcSIUnitName.SQUARE_METRE);
            var m3Unit = SiUnit(IfcUnitEnum.VOLUMEUNIT, null, IfcSIUnitName.CUBIC_METRE);
            var kNUnit = SiUnit(IfcUnitEnum.FORCEUNIT, IfcSIPrefix.KILO, IfcSIUnitName.NEWTON);
            var kNPerM2Unit = SiUnit(IfcUnitEnum.PRESSUREUNIT, IfcSIPrefix.KILO, IfcSIUnitName.PASCAL);
            var kgPerM3Unit = SiUnit(IfcUnitEnum.MASSUNIT, IfcSIPrefix.KILO, IfcSIUnitName.GRAM);
            var radianUnit = SiUnit(IfcUnitEnum.PLANEANGLEUNIT, null, IfcSIUnitName.RADIAN);
            var celsiusUnit = SiUnit(IfcUnitEnum.THERMODYNAMICTEMPERATUREUNIT, null, IfcSIUnitName.DEGREE_CELSIUS);
            var kelvinUnit = SiUnit(IfcUnitEnum.THERMODYNAMICTEMPERATUREUNIT, null, IfcSIUnitName.KELVIN);
            var secondUnit = SiUnit(IfcUnitEnum.TIMEUNIT, null, IfcSIUnitName.SECOND);

            // Exponents follow the SI base dimensions. A kip is length 1, mass 1, time -2
            // (kg·m/s²), and the pressure unit has length -1. Any exponent that is not passed
            // stays 0.
            var footU = ConversionUnit(IfcUnitEnum.LENGTHUNIT, "FOOT", m, mUnit, length: 1);
            var ftSqU = ConversionUnit(IfcUnitEnum.AREAUNIT, "SQUARE FOOT", m2, m2Unit, length: 2);
            var ftCuU = ConversionUnit(IfcUnitEnum.VOLUMEUNIT, "CUBIC FOOT", m3, m3Unit, length: 3);
            var kipU = ConversionUnit(IfcUnitEnum.FORCEUNIT, "KIP", _kN, kNUnit, length: 1, mass: 1, time: -2);
            var kipPerSqFtU = ConversionUnit(IfcUnitEnum.PRESSUREUNIT, "KIP PER SQUARE FOOT", _kPa, kNPerM2Unit, length: -1, mass: 1, time: -2);
            var poundU = ConversionUnit(IfcUnitEnum.MASSUNIT, "POUND", _kg_m3, kgPerM3Unit, mass: 1);

            // Derived units are built from the imperial conversion units rather than the SI ones,
            // so torque comes out as kip·ft, linear force as kip/ft and density as pound/ft³. Each
            // tuple is a unit and its exponent.
            var torqueU = DerivedUnit(IfcDerivedUnitEnum.TORQUEUNIT, (kipU, 1), (footU, 1));
            var linForceU = DerivedUnit(IfcDerivedUnitEnum.LINEARFORCEUNIT, (kipU, 1), (footU, -1));
            var linMomentU = DerivedUnit(IfcDerivedUnitEnum.LINEARMOMENTUNIT, (kipU, 1));
            var modulusU = DerivedUnit(IfcDerivedUnitEnum.MODULUSOFELASTICITYUNIT, (kipPerSqFtU, 1));
            var sheddModolusU = DerivedUnit(IfcDerivedUnitEnum.SHEARMODULUSUNIT, (kipPerSqFtU, 1));
            var linStrU = DerivedUnit(IfcDerivedUnitEnum.LINEARSTIFFNESSUNIT, (kipU, 1), (footU, -1));
            var rotStrU = DerivedUnit(
                IfcDerivedUnitEnum.ROTATIONALSTIFFNESSUNIT, 
                (kipU, 1), (footU, 1), (radianUnit, -1));
            var linSubU = DerivedUnit(IfcDerivedUnitEnum.MODULUSOFLINEARSUBGRADEREACTIONUNIT, (kipU, 1), (footU, -2));
            var rotSubU = DerivedUnit(
                IfcDerivedUnitEnum.MODULUSOFROTATIONALSUBGRADEREACTIONUNIT, 
                (kipU, 1), (radianUnit, -1));
            var densU = DerivedUnit(IfcDerivedUnitEnum.MASSDENSITYUNIT, (poundU, 1), (footU, -3));
            var secModU = DerivedUnit(IfcDerivedUnitEnum.SECTIONMODULUSUNIT, (footU, 3));
            var mómU = DerivedUnit(IfcDerivedUnitEnum.MOMENTOFINERTIAUNIT, (footU, 4));
            var therExpU = DerivedUnit(IfcDerivedUnitEnum.THERMALEXPANSIONCOEFFICIENTUNIT, (kelvinUnit, -1));

            // The assignment collects nine named units and thirteen derived units. The SI units
            // and kelvin are reachable only through these entries.
            return New<IIfcUnitAssignment>(a => {
                a.Units.Add(footU);
                a.Units.Add(ftSqU);
                a.Units.Add(ftCuU);
                a.Units.Add(kipU);
                a.Units.Add(kipPerSqFtU);
                a.Units.Add(poundU);
                a.Units.Add(radianUnit);
                a.Units.Add(celsiusUnit);
                a.Units.Add(secondUnit);

                a.Units.Add(torqueU);
                a.Units.Add(linForceU);
                a.Units.Add(linMomentU);
                a.Units.Add(modulusU);
                a.Units.Add(sheddModolusU);
                a.Units.Add(linStrU);
                a.Units.Add(rotStrU);
                a.Units.Add(linSubU);
                a.Units.Add(rotSubU);
                a.Units.Add(densU);
                a.Units.Add(secModU);
                a.Units.Add(mómU);
                a.Units.Add(therExpU);
            });
        }

        /// <summary>
        /// A null prefix leaves the unit unprefixed, so METRE with null is the metre, while KILO
        /// with GRAM gives the kilogram.
        /// </summary>
        IIfcSIUnit SiUnit(IfcUnitEnum unitType, IfcSIPrefix? prefix, IfcSIUnitName name) {
            return New<IIfcSIUnit>(u => {
                u.UnitType = unitType;
                u.Prefix = prefix;
                u.Name = name;
            });
        }

        /// <summary>
        /// factor is how many baseUnit make one of this unit, stored as a ratio measure tied to
        /// baseUnit. Each call creates its own exponents and measure entities, so no units share
        /// them.
        /// </summary>
        IIfcConversionBasedUnit ConversionUnit(
            IfcUnitEnum unitType, 
            string name,
            double factor,
            IIfcNamedUnit baseUnit,
            int length = 0, int mass = 0, int time = 0
        ) {
            var dimensions = New<IIfcDimensionalExponents>(exponents => {
                exponents.LengthExponent = length;
                exponents.MassExponent = mass;
                exponents.TimeExponent = time;
            });

            var conversionFactor = New<IIfcMeasureWithUnit>(measure => {
                measure.UnitComponent = baseUnit;
                measure.ValueComponent = new IfcRatioMeasure(factor);
            });

            return New<IIfcConversionBasedUnit>(unit => {
                unit.Dimensions = dimensions;
                unit.UnitType = unitType;
                unit.Name = name;
                unit.ConversionFactor = conversionFactor;
            });
        }

        /// <summary>
        /// Elements are added in argument order. A call with no tuples yields a derived unit with
        /// no elements.
        /// </summary>
        IIfcDerivedUnit DerivedUnit(
            IfcDerivedUnitEnum unitType, 
            params (IIfcNamedUnit unit, int exponent)[] elements)
        {
            return New<IIfcDerivedUnit>(d => {
                d.UnitType = unitType;

                foreach (var element in elements) {
                    (var unit, var exponent) = element;

                    d.Elements.Add(New<IIfcDerivedUnitElement>(e => {
                        e.Unit = unit;
                        e.Exponent = exponent;
                    }));
                }
            });
        }
        #endregion

        #region Joints and Supports
        /// <summary>
        /// Each joint line of the model becomes a structural curve connection along its nodes (a
        /// path of edges), with its stiffnesses as edge condition and its target elements and
        /// directions in a Quadaria_JointLine property set.
        /// </summary>
        void BuildJointLines() {
            // A null model or a null list exports nothing and raises no warning.
            if (_model?.jointLines == null) {
                return;
            }
            foreach (JointLine jointLine in _model.jointLines) {
                IReadOnlyList<int> nodeInds = jointLine.Pos.Indexes();
                // A path needs at least one edge, so a line with one node or none is reported and
                // skipped, and no connection is created for it.
                if (nodeInds.Count < 2) {
                    AddWarning($"{LogPrefix} a joint line without at least two nodes was skipped.");
                    continue;
                }
                // One edge is built per consecutive pair in list order, so nodes [4, 7, 9] give
                // edges 4→7 and 7→9. Orientation true keeps each edge running the way it was
                // defined. EnsureNode is called for both ends of every edge, so inner nodes are
                // requested twice.
                IIfcPath path = New<IIfcPath>(p => {
                    for (int i = 1; i < nodeInds.Count; i++) {
                        NodeRef start = EnsureNode(nodeInds[i - 1]);
                        NodeRef end = EnsureNode(nodeInds[i]);
                        p.EdgeList.Add(New<IIfcOrientedEdge>(o => {
                            o.EdgeElement = New<IIfcEdge>(e => {
                                e.EdgeStart = start.Vertex;
                                e.EdgeEnd = end.Vertex;
                            });
                            o.Orientation = true;
                        }));
                    }
                });
                IIfcStructuralCurveConnection connection = New<IIfcStructuralCurveConnection>(c => {
                    // An empty or null name falls back to the fixed text "JointLine".
                    c.Name = string.IsNullOrEmpty(jointLine.name) ? "JointLine" : jointLine.name;
                    c.Representation = ProductShape(TopologyRepresentation("Path", path));
                    c.AppliedCondition = JointLineCondition(jointLine.c);
                });
                // Only the connection is added to _analyticalItems; the property set and the
                // relation are not.
                _analyticalItems.Add(connection);

                IIfcPropertySet pset = New<IIfcPropertySet>(p => {
                    p.Name = JointLinePsetName;
                    // Element ids are joined with "|", so ids 3 and 5 give "3|5", and an empty
                    // list gives empty text.
                    p.HasProperties.Add(SingleValue("ElementIds", Text(string.Join("|", jointLine.ElementIds))));
                    // The exported plane angle unit is the radian.
                    p.HasProperties.Add(SingleValue("DAlpha", new IfcReal(jointLine.DAlpha)));
                    // Directions are written as text through FormatVector, not as IFC direction
                    // entities.
                    p.HasProperties.Add(SingleValue("YDir", Text(FormatVector(jointLine.Ydir))));
                    p.HasProperties.Add(SingleValue("ZDir", Text(FormatVector(jointLine.Zdir))));
                });
                // The relation is not kept in a variable; creating it is what attaches pset to the
                // connection.
                New<IIfcRelDefinesByProperties>(r => {
                    r.RelatedObjects.Add(connection);
                    r.RelatingPropertyDefinition = pset;
                });
            }
        }

        /// <summary>
        /// Null stiffness is rigid and stays unset, zero is free and a positive value is a spring
        /// per length.
        /// </summary>
        IIfcBoundaryEdgeCondition JointLineCondition(double?[] c) {
            // Indices 0–2 are translations X, Y and Z; indices 3–5 are rotations. A null array, an
            // array too short for the index, or a null entry gives null. A positive value becomes
            // a measure scaled by the conversion field. Zero and negative values both become
            // IfcBoolean false. The cast gives both branches of the conditional the select type.
            IfcModulusOfTranslationalSubgradeReactionSelect Translational(int i)
                => c == null || i >= c.Length || c[i] == null ? null
                : c[i] > 0 ? new IfcModulusOfLinearSubgradeReactionMeasure(c[i].Value * _toForceLenLen)
                : (IfcModulusOfTranslationalSubgradeReactionSelect)new IfcBoolean(false);
            IfcModulusOfRotationalSubgradeReactionSelect Rotational(int i)
                => c == null || i >= c.Length || c[i] == null ? null
                : c[i] > 0 ? new IfcModulusOfRotationalSubgradeReactionMeasure(c[i].Value * _toMomentRadLen)
                : (IfcModulusOfRotationalSubgradeReactionSelect)new IfcBoolean(false);
            // With c = [null, 0, 2.5], X stays unset, Y is false and Z is 2.5 × _toForceLenLen.
            // All three rotations stay unset because the array ends at index 2.
            return New<IIfcBoundaryEdgeCondition>(b => {
                b.TranslationalStiffnessByLengthX = Translational(0);
                b.TranslationalStiffnessByLengthY = Translational(1);
                b.TranslationalStiffnessByLengthZ = Translational(2);
                b.RotationalStiffnessByLengthX = Rotational(3);
                b.RotationalStiffnessByLengthY = Rotational(4);
                b.RotationalStiffnessByLengthZ = Rotational(5);
            });
        }

        /// <summary>
        /// Pairs an upper-case entity name with a replacement name for IFC2x3 output. Only the
        /// curve action has an entry.
        /// </summary>
        static readonly Dictionary<string, string> Ifc2x3EntityFallbacks =
            new Dictionary<string, string> { 
                {"IFCSTRUCTURALCURVEACTION", "IFCSTRUCTURALLINEARACTION"} };

        /// <summary>
        /// Holds the point, vertex and point connection of one node, each settable. Joint line
        /// edges read only Vertex. Record equality compares these entity references, not
        /// coordinates.
        /// </summary>
        sealed record NodeRef {
            IIfcCartesianPoint m_point;
            IIfcVertexPoint m_vertex;
            IIfcStructuralPointConnection m_connection;

            public IIfcCartesianPoint Point { get => m_point; set => m_point = value; }
            public IIfcVertexPoint Vertex { get => m_vertex; set => m_vertex = value; }
            public IIfcStructuralPointConnection Connection { get => m_connection; set => m_connection = value; }
        }

        /// <summary>
        /// Holds six fixed flags and six stiffness values, all starting false and zero. The arrays
        /// cannot be replaced, but their elements can be written through the getters. Record
        /// equality compares the array references, so two states with equal contents are not equal.
        /// </summary>
        sealed record NodeSupportState {
            readonly bool[] m_fixed = new bool[6];
            readonly double[] m_stiffness = new double[6];

            public bool[] Fixed => m_fixed;
            public double[] Stiffness => m_stiffness;
        }
        #endregion
    }
}
