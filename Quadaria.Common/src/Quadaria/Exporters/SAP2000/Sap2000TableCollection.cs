/*
 * Collects text tables for a structural-model export and joins them into one document. Each public
 * Add method turns one model object (joint, frame, area, section, material, load, load case or
 * combination) into one or more rows. It appends those rows to a named table that GetOrAddTable
 * creates the first time it is asked for. Rows are "   key=value" pairs, with forces, moments and
 * distributed loads scaled by unit factors read once in the constructor. Some area connectivity
 * calls also add a section-assignment row, and some frame release calls also add a partial-fixity
 * row. GetContent writes every non-empty table under its header, in the dictionary's sorted name
 * order, and ends with "END TABLE DATA".
 */
using Quadaria.Elements;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace Quadaria.Exporters.SAP2000
{
    /// <summary>
    /// Rows and the area counter build up over the life of an instance and nothing here resets
    /// them, so one instance holds one export.
    /// </summary>
    internal sealed class Sap2000TableCollection
    {
        #region fields

        /// <summary>
        /// Each factor is the size of one internal unit in the target unit, found by converting
        /// 1.0, so multiplying an internal value converts it. For example, if the internal length
        /// unit were the millimetre, to_m would be 0.001.
        /// </summary>
        private readonly double to_m;
        private readonly double to_kN;
        private readonly double to_kNm;
        private readonly double to_kN_m;

        /// <summary>
        /// Used only to turn a material's unit weight into the UnitMass column.
        /// </summary>
        private readonly UnitConversion forceToMass;

        /// <summary>
        /// Table name to row text. Because the dictionary is sorted, GetContent emits tables by
        /// name order, not in the order they were first added.
        /// </summary>
        private SortedDictionary<string, StringBuilder> tableCollection = new SortedDictionary<string, StringBuilder>();

        /// <summary>
        /// Only read and changed through Interlocked.Increment in AddAreaConnectivity, so the first
        /// area gets number 1 and each later call gets the next integer.
        /// </summary>
        private int areaCount;

        /// <summary>
        /// Passed to every ExportUtilities.DeconstructVector call, along with includeAll: false,
        /// when load vectors are split into direction components.
        /// </summary>
        private readonly double loadDirTol = 1E-08;

        #endregion fields

        #region ctor

        public Sap2000TableCollection()
        {
            // All four factors and the force-to-mass conversion are read once here. Later changes
            // to the unit settings do not affect an existing instance.
            var conversions = UnitsConversionFactory.Conv();
            var inOutConv = conversions.InOutConversion;
            to_m = inOutConv["m"].toUnit(1.0);
            to_kN = inOutConv["kN"].toUnit(1.0);
            to_kNm = inOutConv["kNm"].toUnit(1.0);
            to_kN_m = inOutConv["kN/m"].toUnit(1.0);

            forceToMass = conversions["ForceToMass"];
        }

        #endregion ctor

        #region properties

        /// <summary>
        /// Returns the live dictionary rather than a copy, so rows appended afterwards, or changes
        /// made by a caller, show up in GetContent.
        /// </summary>
        public SortedDictionary<string, StringBuilder> Tables =>
            tableCollection;

        /// <summary>
        /// Area strain and temperature loads are reported here as messages instead of being written
        /// as rows.
        /// </summary>
        public List<string> Errors { get; set; } = new List<string>();

        #endregion properties

        #region methods - add tables

        /// <summary>
        /// Writes the first connectivity row of a new area from the order-1 joints. If the area is
        /// multi-order, it then writes one row per further order. Last, it links the area number to
        /// its section. The optional area value becomes an extra AreaArea field only when supplied.
        /// </summary>
        public void AddAreaConnectivity(MembraneProperties properties, int vertexCount, double? area = null)
        {
            // The number is taken before any row is written, so the connectivity rows and the
            // section assignment all share it.
            int areaNumber =
                Interlocked.Increment(ref areaCount);

            var table =
                GetOrAddTable("CONNECTIVITY - AREA");

            var fields = new List<(string key, object value)>()
            {
                ("Area", areaNumber),
                ("NumJoints", vertexCount)
            };
            // Properties.Joints must hold an entry for order 1, since the first row always reads
            // it.
            fields.AddRange(properties.Joints[1]);
            fields.Add(("Perimeter", properties.Perimeter));

            if (area != null)
            {
                fields.Add(("AreaArea", area.Value));
            }

            // The first row only gets Order=1 when IsMutliOrder is exactly true. The follow-up
            // rows then carry the higher orders.
            if (properties.IsMutliOrder == true)
            {
                fields.Add(("Order", 1));
            }

            table.AppendLine(FormatTableRow(fields.ToArray()));
            // This call has to come after the first row, so each area's extra order rows follow
            // directly below its main row in the same table.
            AddAreaConnectivityMultiOrder(table, properties, areaNumber);

            // Every connectivity call adds a matching row to AREA SECTION ASSIGNMENTS, always with
            // MatProp=Default.
            AddAreaSectionAssignments(areaNumber, properties.CroSecName);
        }

        private void AddAreaConnectivityMultiOrder(StringBuilder table, MembraneProperties properties, int areaNumber)
        {
            if (properties.IsMutliOrder == false)
            {
                return;
            }

            // Order 1 is skipped because AddAreaConnectivity has already written it. Each
            // remaining order becomes a row with Area first, its joints, then Order.
            foreach (int order in properties.Joints.Keys)
            {
                if (order == 1)
                {
                    continue;
                }

                // First Field must be 'Area'!
                // Last field might be 'Order'!
                var fields = new List<(string key, object value)>()
                {
                    ("Area", areaNumber)
                };
                fields.AddRange(properties.Joints[order]);
                fields.Add(("Order", order));
                table.AppendLine(FormatTableRow(fields.ToArray()));
            }
        }

        public void AddAreaLoadStrain(StrainLoad load, ModelMembrane element)
        {
            // No table row is written. The load is only recorded as an entry in Errors.
            Errors.Add("StrainLoad for shell elements are currently not supported.");
        }

        public void AddAreaLoadTemperature(TemperatureLoad load, ModelMembrane element)
        {
            // Like the strain case, this writes nothing to the tables and only adds an entry to
            // Errors.
            Errors.Add("TemperaturLoad for shell elements are currently not supported.");
        }

        private void AddAreaSectionAssignments(int areaNumber, string croSecName)
        {
            var table = GetOrAddTable("AREA SECTION ASSIGNMENTS");

            table.AppendLine(FormatTableRow(
                ("Area", areaNumber),
                ("Section", croSecName),
                ("MatProp", "Default")));
        }

        /// <summary>
        /// Pulls name, material name and height from the shell section and hands them to the string
        /// overload.
        /// </summary>
        public void AddAreaSectionProperties(Quadaria.CrossSections.CroSec_Shell croSec)
        {
            string name = croSec.name;
            string materialName = croSec.material.name;
            double height = croSec.getHeight();

            AddAreaSectionProperties(name, materialName, height);
        }

        /// <summary>
        /// The height becomes Thickness. Every stiffness, mass and weight modifier is fixed at 1,
        /// and the material angle is fixed at 0.
        /// </summary>
        public void AddAreaSectionProperties(string name, string materialName, double height)
        {
            var table = GetOrAddTable("AREA SECTION PROPERTIES");

            table.AppendLine(FormatTableRow(
            ("Section", name),
            ("Material", materialName),
            ("MatAngle", 0),
            ("AreaType", "Shell"),
            ("Thickness", height),
            ("F11Mod", 1),
            ("F22Mod", 1),
            ("F12Mod", 1),
            ("M11Mod", 1),
            ("M22Mod", 1),
            ("M12Mod", 1),
            ("V13Mod", 1),
            ("V23Mod", 1),
            ("MMod", 1),
            ("WMod", 1)
            ));
        }

        public void AddFrameConnectivity(ModelElementStraightLine element, Model model)
        {
            List<int> nodeInds = element.node_inds.ToList();

            var table = GetOrAddTable("CONNECTIVITY - FRAME");

            table.AppendLine(FormatTableRow(
            (key: "Frame", value: element.ind),
            (key: "JointI", value: nodeInds[0]),
            (key: "JointJ", value: nodeInds[1]),
            (key: "IsCurved", value: "No"),
            (key: "Length", value: element.characteristic_length(model.nodes))));
        }

        public void AddFrameDesignProcedures(ModelElementStraightLine element)
        {
            var table = GetOrAddTable("FRAME DESIGN PROCEDURES");

            // The quotes are part of the value string itself, because FormatTableRow writes values
            // exactly as given.
            table.AppendLine(FormatTableRow(
            (key: "Frame", value: element.ind),
            (key: "DesignProc", value: "\"From Material\"")));
        }

        public void AddFrameLoadTransferOptions(ModelElementStraightLine element)
        {
            var table = GetOrAddTable("FRAME LOAD TRANSFER OPTIONS");

            // Transfer is Yes only for active elements.
            table.AppendLine(FormatTableRow(
            (key: "Frame", value: element.ind),
            (key: "Transfer", value: element.IsActive ? "Yes" : "No")));
        }

        /// <summary>
        /// Writes one row per pair of load positions and per direction component of the load's
        /// direction vector. Both relative and absolute start and end distances are written, along
        /// with the two end intensities.
        /// </summary>
        public void AddFrameLoadDistributed(DistributedLoad load, ModelElement element, Model model)
        {
            var table = GetOrAddTable("FRAME LOADS - DISTRIBUTED");

            // This one array is reused for every row. The slots set to null (Dir, RelDistA/B,
            // AbsDistA/B, FOverLA/B) are overwritten by index inside the loop before each row is
            // formatted.
            var fields = new (string key, object value)[]
            {
                ("Frame", element.ind),
                ("LoadPat", load.LcName),
                ("CoordSys", load.LoadOrientation == LoadOrientation.loc ? "Local" : "GLOBAL"),
                ("Type", load is DistributedForce ? "Force" : "Moment"),
                ("Dir", null),
                ("DistType", "RelDist"),
                ("RelDistA", null),
                ("RelDistB", null),
                ("AbsDistA", null),
                ("AbsDistB", null),
                ("FOverLA", null),
                ("FOverLB", null)
            };

            double length = element.characteristic_length(model.nodes);
            // Distributed forces are scaled to kN/m. Distributed moments are scaled by to_kN,
            // which matches kNm per metre.
            double conversionFactor = load is DistributedForce ? to_kN_m : to_kN;
            foreach ((LoadDirection dir, double magnitude) in ExportUtilities.DeconstructVector(load.Direction, includeAll: false, loadDirectionTolerance: loadDirTol))
            {
                // Positions are read as start/end pairs (0,1), (2,3) and so on. If the count is
                // odd, the last position is ignored. Example: Positions [0, 0.5, 0.5, 1] on a
                // length of 4 gives two rows, RelDist 0–0.5 with AbsDist 0–2, and 0.5–1 with
                // AbsDist 2–4.
                for (int i = 0; i < load.Positions.Count - 1; i += 2)
                {
                    string dirString = $"{dir} ";

                    string projection = load.LoadOrientation == LoadOrientation.proj ? "Proj" : "";
                    dirString = "\"" + (dirString + projection).Trim() + "\"";

                    double posA = load.Positions[i];
                    double posB = load.Positions[i + 1];

                    // Indices 4, 6–11 are Dir, RelDistA, RelDistB, AbsDistA, AbsDistB, FOverLA and
                    // FOverLB. If fields are added or reordered in the array above, these indices
                    // have to change with them.
                    fields[4].Item2 = dirString;
                    fields[6].Item2 = posA;
                    fields[7].Item2 = posB;
                    fields[8].Item2 = posA * length;
                    fields[9].Item2 = posB * length;
                    // The load intensity is scaled by the direction component and converted to
                    // kN/m for forces or kNm/m for moments.
                    fields[10].Item2 = load.Values[i] * magnitude * conversionFactor;
                    // Values is indexed in step with Positions, so it needs at least as many
                    // entries as the positions that are used.
                    fields[11].Item2 = load.Values[i + 1] * magnitude * conversionFactor;
                    table.AppendLine(FormatTableRow(fields));
                }
            }
        }

        /// <summary>
        /// Writes one row per direction component of the load's value vector. The relative and
        /// absolute positions stay the same for all of those rows.
        /// </summary>
        public void AddFrameLoadPoint(ConcentratedLoad load, ModelElement element, Model model)
        {
            var table = GetOrAddTable("FRAME LOADS - POINT");

            // Like the distributed case, this array is reused. Slot 4 (Dir) and slot 8 (Force) are
            // filled in for each component.
            var fields = new (string key, object value)[]
            {
                ("Frame", element.ind),
                ("LoadPat", load.LcName),
                ("CoordSys", load.LoadOrientation == LoadOrientation.loc ? "Local" : "GLOBAL"),
                ("Type", load is ConcentratedForce ? "Force" : "Moment"),
                ("Dir", null),
                ("DistType", "RelDist"),
                ("RelDist", load.Position),
                ("AbsDist", element.characteristic_length(model.nodes) * load.Position),
                ("Force", null)
            };

            // Point forces are scaled to kN and point moments to kNm, in both cases after being
            // multiplied by the component magnitude.
            double conversionFactor = load is ConcentratedForce ? to_kN : to_kNm;
            foreach ((LoadDirection dir, double magnitude) in ExportUtilities.DeconstructVector(load.Values, includeAll: false, loadDirectionTolerance: loadDirTol))
            {
                string projection = load.LoadOrientation == LoadOrientation.proj ? "Proj" : "";

                string dirString = $"{dir} ";

                // The direction text is quoted. Trim removes the trailing space when there is no
                // projection.
                dirString = "\"" + (dirString + projection).Trim() + "\"";

                fields[4].Item2 = dirString;
                fields[8].Item2 = magnitude * conversionFactor;
                table.AppendLine(FormatTableRow(fields));
            }
        }

        /// <summary>
        /// Each strain component and each curvature component becomes its own row in the same
        /// table. Strains are written without unit conversion.
        /// </summary>
        public void AddFrameLoadStrain(StrainLoad load, ModelElementStraightLine element)
        {
            var table = GetOrAddTable("FRAME LOADS - STRAIN");

            string key = null;
            foreach ((LoadDirection dir, double strain) in ExportUtilities.DeconstructVector(load.Eps0, includeAll: false, loadDirectionTolerance: loadDirTol))
            {
                // X maps to Strain11 and Y to Strain12. Any other direction falls through to
                // Strain23.
                key = dir == LoadDirection.X ? "Strain11"
                    : dir == LoadDirection.Y ? "Strain12"
                    :                          "Strain23";

                table.AppendLine(FormatTableRow(
                ("Frame", element.ind),
                ("LoadPat", load.LcName),
                ("Component", key),
                ("Strain", strain),
                ("JtPattern", "None")));
            }

            // Curvatures are per length, so they are divided by to_m.
            foreach ((LoadDirection dir, double curvature) in ExportUtilities.DeconstructVector(load.Kappa0, includeAll: false, loadDirectionTolerance: loadDirTol))
            {
                // The same mapping applies to curvature: X to Curvature1, Y to Curvature2,
                // anything else to Curvature3. Example: if to_m were 0.01, a curvature of 0.02 per
                // internal unit would be written as 2.
                key = dir == LoadDirection.X ? "Curvature1"
                    : dir == LoadDirection.Y ? "Curvature2"
                    :                          "Curvature3";

                table.AppendLine(FormatTableRow(
                ("Frame", element.ind),
                ("LoadPat", load.LcName),
                ("Component", key),
                ("Curvature", curvature / to_m),
                ("JtPattern", "None")));
            }
        }

        /// <summary>
        /// The temperature change incT is written as stored, with no unit factor, as a single row.
        /// </summary>
        public void AddFrameLoadTemperature(TemperatureLoad load, ModelElementStraightLine element)
        {
            var table = GetOrAddTable("FRAME LOADS - TEMPERATURE");

            table.AppendLine(FormatTableRow(
            ("Frame", element.ind),
            ("LoadPat", load.LcName),
            ("Type", "Temperature"),
            ("Temp", load.incT),
            ("JtPattern", "None")));
        }

        /// <summary>
        /// A null joint writes nothing. Otherwise this writes one general release row, marking
        /// which of the twelve end degrees of freedom have a value, and passes the scaled values on
        /// to the partial-fixity table.
        /// </summary>
        public void AddFrameReleaseAssignments(int beamInd, Joint joint)
        {
            if (joint == null)
            {
                return;
            }

            var table = GetOrAddTable("FRAME RELEASE ASSIGNMENTS - GENERAL");

            var fields = new List<(string key, object value)>
            {
                ("Frame", beamInd)
            };

            var valuesFrameRelease = new List<(string state, string value)>();
            for (int i = 0; i < 6 * 2; i++)
            {
                var jointProp = joint.props[i];
                if (jointProp == null)
                {
                    // A null entry is written as state No with value 0, so both tables still get
                    // six columns for each end.
                    valuesFrameRelease.Add((FormatBoolean(false), 0.0.ToString()));
                    continue;
                }

                double propVal = 0.0;
                // The first three entries of each end (0–2 and 6–8) are scaled to kN/m, and the
                // last three (3–5 and 9–11) to kNm. For example, i = 7 uses to_kN_m and i = 4 uses
                // to_kNm.
                if (i < 3 || (i > 5 && i < 9))
                {
                    propVal = (double)jointProp * to_kN_m;
                }
                else
                {
                    propVal = (double)jointProp * to_kNm;
                }
                valuesFrameRelease.Add((FormatBoolean(true), propVal.ToString()));
            }

            var valueDisplay = valuesFrameRelease.Select(c => c.state);
            fields.AddRange(GetFrameReleaseAssignments('I', valueDisplay.Take(6)));
            fields.AddRange(GetFrameReleaseAssignments('J', valueDisplay.Skip(6)));

            // PartialFix is always Yes here, even when every entry was null.
            fields.Add(("PartialFix", "Yes"));
            table.AppendLine(FormatTableRow(fields.ToArray()));

            var valuesPartialFix = valuesFrameRelease.Select(c => c.value);
            // The same twelve entries, now as value strings, go to the partial-fixity table, so
            // that row lines up with the general row for the same frame.
            AddFrameReleaseAssignmentPartialFixity(beamInd, valuesPartialFix);
        }

        /// <summary>
        /// Uses the same I/J split as the general release row, but writes the numeric values
        /// instead of Yes/No states.
        /// </summary>
        public void AddFrameReleaseAssignmentPartialFixity(int beamInd, IEnumerable<string> values)
        {
            var table = GetOrAddTable("FRAME RELEASE ASSIGNMENTS - PARTIAL FIXITY");

            var fields = new List<(string key, object value)>
            {
                ("Frame", beamInd)
            };

            fields.AddRange(GetFrameReleaseAssignments('I', values.Take(6)));
            fields.AddRange(GetFrameReleaseAssignments('J', values.Skip(6)));

            table.AppendLine(FormatTableRow(fields.ToArray()));
        }

        /// <summary>
        /// SectionType comes from MapCroSecShape, and the cross-section name fills both AnalSect
        /// and DesignSect.
        /// </summary>
        public void AddFrameSectionAssignments(ModelElementStraightLine element)
        {
            var table = GetOrAddTable("FRAME SECTION ASSIGNMENTS");

            table.AppendLine(FormatTableRow(
            ("Frame", element.ind),
            ("SectionType", MapCroSecShape(element.crosec)),
            ("AutoSelect", "N.A."),
            ("AnalSect", element.crosec.name),
            ("DesignSect", element.crosec.name),
            ("MatProp", element.crosec.materialName)));
        }

        /// <summary>
        /// Builds the general section field list and inserts the shape-specific fields into it at
        /// the index that GetFrameSectionGeneralProperties reports.
        /// </summary>
        public void AddFrameSectionProperties(Quadaria.CrossSections.CroSec_Beam croSec)
        {
            int insertIndex;
            var table = GetOrAddTable("FRAME SECTION PROPERTIES 01 - GENERAL");

            var fields =
                GetFrameSectionGeneralProperties(croSec, out insertIndex);

            var properties = GetFrameSectionSpecificProperties(croSec);
            fields.InsertRange(insertIndex, properties);

            table.AppendLine(FormatTableRow(fields.ToArray()));
        }

        public void AddInfoCoordinateSystem()
        {
            // A single fixed row describing the GLOBAL Cartesian system at the origin, with no
            // rotation.
            var table = GetOrAddTable("COORDINATE SYSTEMS");

            table.AppendLine(FormatTableRow(
            (key: "Name", value: "GLOBAL"),
            (key: "Type", value: "Cartesian"),
            (key: "X", value: 0),
            (key: "Y", value: 0),
            (key: "Z", value: 0),
            (key: "AboutZ", value: 0),
            (key: "AboutY", value: 0),
            (key: "AboutX", value: 0)));
        }

        public void AddInfoMassSource()
        {
            // A single fixed row that takes mass from elements and added masses but not from
            // loads, and marks it as the default source.
            var table = GetOrAddTable("MASS SOURCE");

            table.AppendLine(FormatTableRow(
            (key: "MassSource", value: "MSSSRC1"),
            (key: "Elements", value: "Yes"),
            (key: "Masses", value: "Yes"),
            (key: "Loads", value: "No"),
            (key: "IsDefault", value: "Yes")));
        }

        public void AddInfoProgramControl()
        {
            var table = GetOrAddTable("PROGRAM CONTROL");

            // CurrUnits quotes the configured force and length units, followed by "C" when the
            // unit system is SI and "F" otherwise.
            table.AppendLine(FormatTableRow(
            (key: "ProgramName", value: "SAP2000"),
            (key: "Version", value: "26.2.0"),
            (key: "CurrUnits", value: $"\"{IniConfigData.IniConfig.UnitForce}, " +
                                                        $"{IniConfigData.IniConfig.UnitLength}, " +
                                                        $"{(IniConfigData.IniConfig.UnitSystem == UnitSystem.SI ? "C" : "F")}\"")));
        }

        /// <summary>
        /// Writes one row per node in the GLOBAL Cartesian system. Coordinates are written as
        /// stored, with no to_m factor applied.
        /// </summary>
        public void AddJointCoordinates(Node node)
        {
            const string tableName = "JOINT COORDINATES";

            var table = GetOrAddTable(tableName);

            table.AppendLine(FormatTableRow(
            (key: "Joint", value: node.ind),
            (key: "CoordSys", value: "GLOBAL"),
            (key: "CoordType", value: "Cartesian"),
            (key: "XorR", value: node.pos.X),
            (key: "Y", value: node.pos.Y),
            (key: "Z", value: node.pos.Z),
            (key: "SpecialJt", value: "No")));
        }

        /// <summary>
        /// Forces are scaled to kN and moments to kNm. The node's local flag chooses between Local
        /// and GLOBAL.
        /// </summary>
        public void AddJointLoadsForce(PointLoad p)
        {
            var table = GetOrAddTable("JOINT LOADS - FORCE");

            table.AppendLine(FormatTableRow(
            (key: "Joint", value: p.node_ind),
            (key: "LoadPat", value: p.LcName),
            (key: "CoordSys", value: p.local ? "Local" : "GLOBAL"),

            (key: "F1", value: p.force.X * to_kN),
            (key: "F2", value: p.force.Y * to_kN),
            (key: "F3", value: p.force.Z * to_kN),
            (key: "M1", value: p.moment.X * to_kNm),
            (key: "M2", value: p.moment.Y * to_kNm),
            (key: "M3", value: p.moment.Z * to_kNm)));
        }

        /// <summary>
        /// Translations and rotations are written without any unit factor.
        /// </summary>
        public void AddJointLoadsGroundDisplacement(PointDisplacement pointDisplacement)
        {
            var table = GetOrAddTable("JOINT LOADS - GROUND DISPLACEMENT");

            table.AppendLine(FormatTableRow(
            (key: "Joint", value: pointDisplacement.node_ind),
            (key: "LoadPat", value: pointDisplacement.LcName),
            (key: "CoordSys", value: pointDisplacement.local ? "Local" : "GLOBAL"),

            (key: "U1", value: pointDisplacement.translation.X),
            (key: "U2", value: pointDisplacement.translation.Y),
            (key: "U3", value: pointDisplacement.translation.Z),
            (key: "R1", value: pointDisplacement.rotation.X),
            (key: "R2", value: pointDisplacement.rotation.Y),
            (key: "R3", value: pointDisplacement.rotation.Z)));
        }

        /// <summary>
        /// Zero angles with AdvanceAxes=Yes. The orientation itself comes from the row written by
        /// AddJointLocalAxesAssignmentsAdvanced.
        /// </summary>
        public void AddJointLocalAxesAssignmentsTypical(Support s)
        {
            var table = GetOrAddTable("JOINT LOCAL AXES ASSIGNMENTS 1 - TYPICAL");

            table.AppendLine(FormatTableRow(
            (key: "Joint", value: s.node_ind),
            (key: "AngleA", value: 0),
            (key: "AngleB", value: 0),
            (key: "AngleC", value: 0),
            (key: "AdvanceAxes", value: "Yes")));
        }

        /// <summary>
        /// The axis vector is the support's local Z axis and the plane vector is its local X axis,
        /// both given in GLOBAL components.
        /// </summary>
        public void AddJointLocalAxesAssignmentsAdvanced(Support s)
        {
            var table = GetOrAddTable("JOINT LOCAL AXES ASSIGNMENTS 2 - ADVANCED");

            int localPlane = 31;
            var axisXY = s.local_coosys.ZAxis;
            var axisYZ = s.local_coosys.XAxis;

            table.AppendLine(FormatTableRow(
            (key: "Joint", value: s.node_ind),
            (key: "LocalPlane", value: localPlane),
            (key: "AxOption1", value: "\"User Vector\""),
            (key: "AxCoordSys", value: "GLOBAL"),
            (key: "PlOption1", value: "\"User Vector\""),
            (key: "PlCoordSys", value: "GLOBAL"),
            (key: "AxVecX", value: axisXY.X),
            (key: "AxVecY", value: axisXY.Y),
            (key: "AxVecZ", value: axisXY.Z),
            (key: "PlVecX", value: axisYZ.X),
            (key: "PlVecY", value: axisYZ.Y),
            (key: "PlVecZ", value: axisYZ.Z)));
        }

        /// <summary>
        /// Writes a single Default pattern. Each call adds another identical row.
        /// </summary>
        public void AddJointPatternDefinitions()
        {
            var table = GetOrAddTable("JOINT PATTERN DEFINITIONS");

            table.AppendLine(FormatTableRow(
            (key: "Pattern", value: "Default")));
        }

        /// <summary>
        /// Condition must supply at least six flags, read in the order U1, U2, U3, R1, R2, R3.
        /// </summary>
        public void AddJointRestraintAssignment(Support s)
        {
            var table = GetOrAddTable("JOINT RESTRAINT ASSIGNMENTS");

            bool[] cond = s.Condition.ToArray();
            table.AppendLine(FormatTableRow(
            (key: "Joint", value: s.node_ind),
            (key: "U1", value: FormatBoolean(cond[0])),
            (key: "U2", value: FormatBoolean(cond[1])),
            (key: "U3", value: FormatBoolean(cond[2])),
            (key: "R1", value: FormatBoolean(cond[3])),
            (key: "R2", value: FormatBoolean(cond[4])),
            (key: "R3", value: FormatBoolean(cond[5]))));
        }

        /// <summary>
        /// One row per pattern. The self-weight multiplier defaults to 1.0.
        /// </summary>
        public void AddLoadPatternDefinitions(string loadPattern, string designType, double selfweightMulti = 1.0)
        {
            var table = GetOrAddTable("LOAD PATTERN DEFINITIONS");

            table.AppendLine(FormatTableRow(
            (key: "LoadPat", value: loadPattern),
            (key: "DesignType", value: designType),
            (key: "SelfWtMult", value: selfweightMulti)));
        }

        /// <summary>
        /// Every case is a linear static case starting from zero initial conditions and marked to
        /// run.
        /// </summary>
        public void AddLoadCaseDefinitions(string loadcaseName, string designType)
        {
            var table = GetOrAddTable("LOAD CASE DEFINITIONS");

            table.AppendLine(FormatTableRow(
            (key: "Case", value: loadcaseName),
            (key: "Type", value: "LinStatic"),
            (key: "InitialCond", value: "Zero"),
            (key: "DesTypeOpt", value: "Prog Det"),
            (key: "DesignType", value: designType),
            (key: "DesActOpt", value: "Prog Det"),
            (key: "DesignAct", value: "Non - Composite"),
            (key: "AutoType", value: "None"),
            (key: "RunCase", value: "Yes"),
            (key: "CaseStatus", value: "Not Run")));
        }

        /// <summary>
        /// Each load case in the combination becomes its own combination named
        /// "&lt;name&gt;/&lt;index&gt;". For example, a combination "ULS" with two load cases gives
        /// "ULS/0" and "ULS/1". An empty list writes nothing.
        /// </summary>
        public void AddLoadCaseCombinationDefinitions(Quadaria.Loads.Combination.LoadCaseCombination loadcaseCombination)
        {
            var table = GetOrAddTable("COMBINATION DEFINITIONS");

            string comboName = loadcaseCombination.Name;
            string comboType = "Linear Add";
            string comboAutoDesign = "No";
            string comboCaseType = "\"Linear Static\"";

            for (int i = 0; i < loadcaseCombination.LoadCases.Count; i++)
            {
                string name = $"{comboName}/{i}";

                // The header row of each generated combination comes before its case rows, so
                // those rows share its name.
                table.AppendLine(FormatTableRow(
                    (key: "ComboName", value: name),
                    (key: "ComboType", value: comboType),
                    (key: "AutoDesign", value: comboAutoDesign)));

                // Each factor entry becomes one case row, using the dictionary key as the case
                // name and its value as the scale factor.
                foreach (var factor in loadcaseCombination.LoadCases[i].factors)
                {
                    table.AppendLine(FormatTableRow(
                    (key: "ComboName", value: name),
                    (key: "CaseType", value: comboCaseType),
                    (key: "CaseName", value: factor.Key),
                    (key: "ScaleFactor", value: factor.Value)));
                }
            }
        }

        /// <summary>
        /// Links one load pattern to one static case. Several patterns in the same case need
        /// several calls.
        /// </summary>
        public void AddLoadCaseLoadAssignments(string loadcaseName, string loadPatternName)
        {
            var table = GetOrAddTable("CASE - STATIC 1 - LOAD ASSIGNMENTS");

            table.AppendLine(FormatTableRow(
            (key: "Case", value: loadcaseName),
            (key: "LoadType", value: "\"Load pattern\""),
            (key: "LoadName", value: loadPatternName)));
        }

        public void AddMaterialPropertiesGeneral(Materials.FemMaterial material)
        {
            const string tableName = "MATERIAL PROPERTIES 01 - GENERAL";

            var table = GetOrAddTable(tableName);

            // SymType is Orthotropic only when typeName() returns exactly "ORTHO". Any other name
            // is written as Isotropic.
            table.AppendLine(FormatTableRow(
            (key: "Material", value: material.name),
            (key: "Type", value: material.family),
            (key: "Grade", value: material.name),
            (key: "SymType", value: material.typeName() == "ORTHO" ? "Orthotropic" : "Isotropic"),
            (key: "Notes", value: "\"Material exported from Quadaria3D.\"")));
        }

        public void AddMaterialPropertiesBasicMechanical(Materials.FemMaterial material)
        {
            var table = GetOrAddTable("MATERIAL PROPERTIES 02 - BASIC MECHANICAL PROPERTIES");

            // UnitMass is derived from the same gamma value written as UnitWeight. E, thermal
            // expansion and, in the other material tables, strengths are all read at index 0.
            table.AppendLine(FormatTableRow(
            (key: "Material", value: material.name),
            (key: "UnitWeight", value: material.gamma()),
            (key: "UnitMass", value: forceToMass.toUnit(material.gamma())),
            (key: "E1", value: material.E(0)),
            (key: "G12", value: material.G12()),
            (key: "U12", value: material.nue12()),
            (key: "A1", value: material.alphaT(0))));
        }

        public void AddMaterialPropertiesConcrete(Materials.FemMaterial material)
        {
            var table = GetOrAddTable("MATERIAL PROPERTIES 03B - CONCRETE DATA");

            // Fc, eFc and SFc all take the same fc(0) value. LtWtConc is Yes only when the family
            // is exactly "LightweightConcrete".
            table.AppendLine(FormatTableRow(
            (key: "Material", value: material.name),
            (key: "Fc", value: material.fc(0)),
            (key: "eFc", value: material.fc(0)),
            (key: "LtWtConc", value: material.family == "LightweightConcrete" ? "Yes" : "No"),
            (key: "SFc", value: material.fc(0)),
            (key: "CoupModType", value: "\"\"")));
        }

        public void AddMaterialPropertiesSteel(Materials.FemMaterial material)
        {
            var table = GetOrAddTable("MATERIAL PROPERTIES 03A - STEEL DATA");

            // Both Fy and Fu are filled from ft(0).
            table.AppendLine(FormatTableRow(
            (key: "Material", value: material.name),
            (key: "Fy", value: material.ft(0)),
            (key: "Fu", value: material.ft(0))));
        }

        /// <summary>
        /// Tables with no text are skipped. Since each row is added with AppendLine and the content
        /// is added with another AppendLine, a blank line follows each table.
        /// </summary>
        public string GetContent()
        {
            var sb = new StringBuilder();

            foreach (var entry in Tables)
            {
                if (entry.Value.Length == 0)
                {
                    continue;
                }
                sb.AppendLine(FormatTableHeader(entry.Key))
                  .AppendLine(entry.Value.ToString());
            }
            sb.AppendLine("END TABLE DATA");

            return sb.ToString();
        }

        #endregion methods - add tables

        #region methods - format cells

        /// <summary>
        /// Pairs each key from Format.JointKeys with one value and appends the end letter, so a key
        /// k becomes kI or kJ. In this file the callers always pass six values, so the null branch
        /// is not reached from here.
        /// </summary>
        private List<(string key, object value)> GetFrameReleaseAssignments(
            char nodeKey,
            IEnumerable<string> values)
        {
            if (values.Count() != 6)
            {
                return null;
            }

            // Zip stops at the shorter sequence, so only as many pairs are produced as there are
            // keys in Format.JointKeys, up to six.
            return Format.JointKeys
                .Zip(values, (key, value) => (key, value))
                .Select(kvp => ((string key, object value))(kvp.key + nodeKey, kvp.value))
                .ToList();
        }

        /// <summary>
        /// Returns the fields common to every beam section, with all modifiers fixed at 1. It also
        /// reports, through the out parameter, where shape-specific fields are to be inserted.
        /// </summary>
        private List<(string key, object value)> GetFrameSectionGeneralProperties(
            Quadaria.CrossSections.CroSec_Beam croSec,
            out int insertSpecificPropertiesAtIndex)
        {
            // Index 4 is the position right after t3. If entries before Area are added or removed,
            // this value has to move with them.
            insertSpecificPropertiesAtIndex = 4;

            // Keys are from FRAME SECTION PROPERTIES 01 - GENERAL
            return new List<(string key, object value)>
            {
                (key: "SectionName", value: croSec.name),
                (key: "Material", value: croSec.material.name),
                (key: "Shape", value: MapCroSecShape(croSec)),
                (key: "t3", value: croSec.getHeight()),
                (key: "Area", value: croSec.A),
                (key: "CGOffset3", value: 0),
                (key: "CGOffset2", value: 0),
                (key: "EccV2", value: 0),
                (key: "EccV3", value: 0),
                (key: "Cw", value: croSec.Cw),
                (key: "TotalWt", value: croSec.Wt),
                (key: "FromFile", value: "No"),
                (key: "AMod", value: 1),
                (key: "A2Mod", value: 1),
                (key: "A3Mod", value: 1),
                (key: "JMod", value: 1),
                (key: "I2Mod", value: 1),
                (key: "I3Mod", value: 1),
                (key: "MMod", value: 1),
                (key: "WMod", value: 1),
                (key: "Notes", value: "\"Cross-section exported from Quadaria3D.\"")
            };
        }

        private List<(string key, object value)> GetFrameSectionSpecificProperties(Quadaria.CrossSections.CroSec_Beam croSec)
        {
            // The first matching case wins, so if one of these section types derives from another,
            // moving the cases around changes which fields are written. Any other type adds no
            // specific fields.
            switch (croSec)
            {
                case Quadaria.CrossSections.CroSec_Trapezoid trapez:
                    return GetTrapezoidProperties(trapez);

                case Quadaria.CrossSections.CroSec_Box box:
                    return GetBoxProperties(box);

                case Quadaria.CrossSections.CroSec_T tee:
                    return GetTeeProperties(tee);

                case Quadaria.CrossSections.CroSec_I csI:
                    return GetIBeamProperties(csI);

                case Quadaria.CrossSections.CroSec_Circle circle:
                    return GetCircleProperties(circle);

                default:
                    return new List<(string key, object value)>();
            }
        }

        /// <summary>
        /// A difference below double.Epsilon can only be zero, so this is an exact width
        /// comparison. That matches MapCroSecShape: a Rectangular shape gets only t2, and a
        /// Trapezoidal one gets t2 and t2b.
        /// </summary>
        private List<(string key, object value)> GetTrapezoidProperties(Quadaria.CrossSections.CroSec_Trapezoid trapez)
        {
            // Keys are from FRAME SECTION PROPERTIES 01 - GENERAL

            if (Math.Abs(trapez.uf_width - trapez.lf_width) < double.Epsilon)
            {
                return new List<(string key, object value)>
                {
                    (key: "t2", value: trapez.uf_width)
                };
            }
            return new List<(string key, object value)>
            {
                (key: "t2", value: trapez.uf_width),
                (key: "t2b", value: trapez.lf_width),
            };
        }

        /// <summary>
        /// The box uses the upper flange width and thickness, with the fillet radius fixed at 0.
        /// </summary>
        private List<(string key, object value)> GetBoxProperties(Quadaria.CrossSections.CroSec_Box box)
        {
            // Keys are from FRAME SECTION PROPERTIES 01 - GENERAL

            return new List<(string key, object value)>
            {
                (key: "t2", value: box.uf_width),
                (key: "tf", value: box.uf_thick),
                (key: "tw", value: box.w_thick),
                (key: "FilletRadius", value: 0)
            };
        }

        /// <summary>
        /// Unlike the box, the tee writes its own fillet radius.
        /// </summary>
        private List<(string key, object value)> GetTeeProperties(Quadaria.CrossSections.CroSec_T tee)
        {
            // Keys are from FRAME SECTION PROPERTIES 01 - GENERAL

            return new List<(string key, object value)>
            {
                (key: "t2", value: tee.uf_width),
                (key: "tf", value: tee.uf_thick),
                (key: "tw", value: tee.w_thick),
                (key: "FilletRadius", value: tee.fillet_r)
            };
        }

        private List<(string key, object value)> GetIBeamProperties(Quadaria.CrossSections.CroSec_I csI)
        {
            // Keys are from FRAME SECTION PROPERTIES 01 - GENERAL

            var befa = new List<(string key, object value)>
            {
                (key: "t2", value: csI.uf_width),
                (key: "tf", value: csI.uf_thick),
                (key: "tw", value: csI.w_thick),
                (key: "t2b", value: csI.lf_width),
                (key: "tfb", value: csI.lf_thick),
                (key: "FilletRadius", value: csI.fillet_r)
            };
            return befa;
        }

        /// <summary>
        /// As with the trapezoid, this is an exact comparison. When the wall is half the height
        /// (the Circular shape), no tw is written. Otherwise (Pipe), the wall thickness goes in tw.
        /// </summary>
        private List<(string key, object value)> GetCircleProperties(Quadaria.CrossSections.CroSec_Circle circle)
        {
            // Keys are from FRAME SECTION PROPERTIES 01 - GENERAL
            if (Math.Abs(circle.thick - circle.getHeight() * 0.5) < double.Epsilon)
            {
                return new List<(string key, object value)>();
            }
            return new List<(string key, object value)>
            {
                (key: "tw", value: circle.thick)
            };
        }

        private string FormatBoolean(bool value)
        {
            return value ? "Yes" : "No";
        }

        /// <summary>
        /// Produces TABLE: followed by two spaces and the quoted name, the line GetContent puts
        /// above each table's rows.
        /// </summary>
        private string FormatTableHeader(string name)
        {
            const string format = "TABLE:  \"{0}\"";
            return string.Format(format, name);
        }

        /// <summary>
        /// Each field becomes three spaces plus key=value with no quoting, so values with spaces
        /// must carry their own quotes. A null value leaves the text after = empty. Example:
        /// ("Joint", 3), ("U1", "Yes") gives "   Joint=3   U1=Yes".
        /// </summary>
        private string FormatTableRow(
            params (string key, object value)[] fields)
        {
            return string.Join(
                "",
                fields.Select(f => $"   {f.key}={f.value}"));
        }

        /// <summary>
        /// Shape names are returned already quoted. Any unlisted type returns null, which shows up
        /// as an empty SectionType or Shape.
        /// </summary>
        private string MapCroSecShape(Quadaria.CrossSections.CroSec croSec)
        {
            switch (croSec)
            {
                case Quadaria.CrossSections.CroSec_Trapezoid trapez:
                    // Uses the same exact width equality as GetTrapezoidProperties, so the shape
                    // name and the t2b field always agree.
                    return trapez.uf_width == trapez.lf_width ? "\"Rectangular\"" : "\"Trapezoidal\"";
                case Quadaria.CrossSections.CroSec_Box _:
                    return "\"Tube\"";
                case Quadaria.CrossSections.CroSec_T _:
                    return "\"Tee\"";
                case Quadaria.CrossSections.CroSec_I _:
                    return "\"I/Wide Flange\"";
                case Quadaria.CrossSections.CroSec_Circle circle:
                    // Matches the solid-versus-pipe test in GetCircleProperties.
                    return circle.thick == circle.getHeight() * 0.5 ? "\"Circular\"" : "\"Pipe\"";

                default:
                    return null;
            }
        }

        #endregion methods - format cells

        #region methods - utilities

        /// <summary>
        /// A table exists only once something asks for it, and every caller here appends a row
        /// right after, so GetContent only sees empty tables if a caller empties them through
        /// Tables.
        /// </summary>
        private StringBuilder GetOrAddTable(string tableName)
        {
            if (!tableCollection.TryGetValue(tableName, out var table))
            {
                table = new StringBuilder();
                tableCollection.Add(tableName, table);
            }
            return table;
        }

        #endregion methods - utilities
    }
}
