/*
 * Gathers the export into named tables of rows, one per section of the written file, and turns
 * model objects into those rows. Each Add method builds TableRow items, often quoting text with
 * FormattingUtilities.AsQuote, and appends them to a table got through GetOrAddTable, which
 * creates a table the first time its name is asked for. Ids, load directions, material types and
 * curve names come from the builder's Mapper, and length, force and moment factors come from the
 * builder's fields. Groups, stories, point coordinates and the log are held back until
 * CreateTables, which numbers stories and points first, so it must run after every element,
 * support and load has been added. Section and material ids are deduplicated here, so each is
 * written once per product.
 */
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads.Beam;
using Quadaria.Loads.Combination;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using Quadaria.CrossSections;

namespace Quadaria.Exporters.ETABS
{
    internal sealed partial class EtabsBuilder
    {
        /// <summary>
        /// Defines channeling of gh models into Etabs defined tables.
        /// </summary>
        /// <remarks>
        /// https://docs.csiamerica.com/help-files/etabs/tables/table-formats.htm 
        /// </remarks>
        private sealed class EtabsTables
        {
            /// <summary>
            /// The parser providing the functionality of this class.
            /// </summary>
            public EtabsBuilder Builder => builder;
            /// <summary>
            /// Back reference to the owning builder. Mapper, the unit factors, Settings and the
            /// logging methods are read through it when each Add method runs, not copied at
            /// construction, so the mapper that NewProduct creates just after this object is the
            /// one used.
            /// </summary>
            private EtabsBuilder builder;

            /// <summary>
            /// Returns the live dictionary itself, so whoever reads it sees every table added up to
            /// that moment, including those added by CreateTables.
            /// </summary>
            public Dictionary<String, Table> Content => tables;
            private Dictionary<String, Table> tables = new Dictionary<String, Table>();

            /// <summary>
            /// Group entries are structs that wait here until AppendGroups runs. Nothing reaches
            /// the groups table while elements are being built.
            /// </summary>
            private List<Group> groups = new List<Group>();

            // deduplicate elements
            private HashSet<String> deduplicateSectionIds = new HashSet<string>();

            /// <summary>
            /// Keyed by the mapped id, so two different materials that map to the same name are
            /// written once, with the data of whichever arrives first.
            /// </summary>
            private HashSet<String> deduplicateMaterialIds = new HashSet<string>();

            public EtabsTables(EtabsBuilder builder)
            {
                this.builder = builder;
            }

            /// <summary>
            /// Writes three fixed rows: all six degrees of freedom active, the hinge options, and a
            /// P-delta row whose method is NONE. NewProduct calls this once before any model data.
            /// </summary>
            public void AddAnalysisOptions()
            {
                // The PDELTA row starts with a bare key followed by its METHOD item, the same
                // shape as the rows that start with AREA or LINE.
                GetOrAddTable(TableNames.AnalysisOptions)
                    .AddRow(row => row.Add("ACTIVEDOF", FormattingUtilities.AsQuote("UX UY UZ RX RY RZ")))
                    .AddRow(row => row.Add("MODELHINGESINLINKS", FormattingUtilities.AsQuote("Yes")).Add("HINGEDAMPINGOPTION", FormattingUtilities.AsQuote("KT")))
                    .AddRow(row => row.Add("PDELTA").Add("METHOD", FormattingUtilities.AsQuote("NONE")));
            }

            /// <summary>
            /// Written for openings. The OPENING value is the boolean text, in quotes.
            /// </summary>
            public void AddAreaAssign(String elementId, Story story, bool isOpening)
            {
                String isOpeningValue = FormattingUtilities.AsBoolean(isOpening);
                TableRow areaAssign = new TableRow().Add("OPENING", FormattingUtilities.AsQuote(isOpeningValue));
                // Goes through the shared overload, which also takes care of the AREAASSIGN, id
                // and story prefix.
                AddAreaAssign(elementId, story, areaAssign);
            }

            /// <summary>
            /// Normal areas refer to their shell property by name. BuildCroSecMembrane passes the
            /// suffixed name, so this must match the SHELLPROP name written by AddShellProperty.
            /// </summary>
            public void AddAreaAssign(String elementId, Story story, String croSecId)
            {
                TableRow areaAssign = new TableRow().Add("SECTION", FormattingUtilities.AsQuote(croSecId));
                AddAreaAssign(elementId, story, areaAssign);
            }

            /// <summary>
            /// Every area assign row starts with AREAASSIGN, the quoted area id and the story,
            /// followed by the caller's items in their own order.
            /// </summary>
            public void AddAreaAssign(String elementId, Story story, TableRow areaAssign)
            {
                if (areaAssign == null || areaAssign.IsEmpty) return;

                // The story goes in as an object after the quoted id, the same prefix order used
                // by the line assign and point assign rows.
                GetOrAddTable(TableNames.AreaAssigns).AddRow(row =>
                    row.Add("AREAASSIGN").Add(FormattingUtilities.AsQuote(elementId)).Add(story).AddRange(areaAssign)
                );
            }

            /// <summary>
            /// The row lists the corner count, each point number, and then one story span per
            /// corner, in the same order.
            /// </summary>
            public void AddAreaConnectivity(String elementId, AreaType areaType, IEnumerable<PointRef> nodeCoordinates, IEnumerable<StorySpan> nodeStorySpans)
            {
                var table = GetOrAddTable(TableNames.AreaConnectivities);

                // The corner count is taken from nodeCoordinates only. nodeStorySpans is expected
                // to hold one span per corner in the same order, and nothing here checks that the
                // two lengths match.
                var row = new TableRow()
                    .Add("AREA")
                    .Add(FormattingUtilities.AsQuote(elementId))
                    .Add(areaType)
                    .Add(nodeCoordinates.Count());

                // Add node coordinates
                foreach (var pointRef in nodeCoordinates)
                {
                    // Points go in as PointRef objects. Their Index is -1 until
                    // ValidatePointCoordinates runs inside CreateTables, so the rows are only
                    // complete once that has happened.
                    row.Add(pointRef);
                }

                foreach (var story in nodeStorySpans)
                {
                    // Each span carries From, the lowest story of the whole area, and To, the
                    // story at that corner's own elevation.
                    row.Add(story);
                }

                table.AddRow(row);
            }

            public void AddAreaCurveData(String elementId, Story story, EdgeData edge)
            {
                // Straight edges need no curve data. Only arcs and Bezier edges are written.
                if (edge.CurveType == CurveSpanType.Line)
                {
                    return;
                }

                // Because the straight-edge check returns before this call, an area made only of
                // straight edges never creates this table.
                var table = GetOrAddTable(TableNames.AreaCurveData);
                // Arc and Circle both map to the circular curve name. CreateEdgeData already
                // splits full circles into four Arc edges, so Circle edges do not come from that
                // path.
                var curveTypeName = Builder.Mapper.MapCurveType(edge.CurveType);

                // Add curve id
                table.AddRow(row => row
                    .Add("AREACURVEDATA")
                    .Add(FormattingUtilities.AsQuote(elementId))
                    .Add(story)
                    .Add("EDGENUM", edge.Index)
                    .Add("CURVETYPE", FormattingUtilities.AsQuote(curveTypeName))
                    .Add("NUMCURVEPTS", edge.ControlPoints.Length));

                // Add curve values
                var index = 1;
                // Control points are numbered from 1 within each edge. An arc from CreateArcData
                // stores start, end and mid, so POINT 1, 2 and 3 are those three in that order,
                // and a Bezier edge writes four points.
                foreach (Point3 point in edge.ControlPoints)
                {
                    table.AddRow(row => row
                        .Add("AREACURVEDATA")
                        .Add(FormattingUtilities.AsQuote(elementId))
                        .Add(story)
                        .Add("EDGENUM", edge.Index)
                        .Add("POINT", index)
                        .Add("GLOBALX", Serializer.Coordinate(point.X))
                        .Add("GLOBALY", Serializer.Coordinate(point.Y))
                        .Add("GLOBALZ", Serializer.Coordinate(point.Z)));

                    index++;
                }
            }

            /// <summary>
            /// Edges are written in the order given, so EDGENUM keeps the index from
            /// CreateEdgeData. For an outline of line, arc, line only edge 2 is written, with a
            /// header row and three point rows.
            /// </summary>
            public void AddAreaCurveData(String elementId, Story story, IEnumerable<EdgeData> edges)
            {
                foreach (var control in edges)
                {
                    AddAreaCurveData(elementId, story, control);
                }
            }

            /// <summary>
            /// MERGETOL is LimitDist as it stands, the same distance that BuildElementMembrane uses
            /// for its planarity and opening checks.
            /// </summary>
            public void AddControls()
            {
                // The units come from the program's own unit setting. The file is read with those
                // units, so the kN and meter factors used elsewhere assume that setting is kN and
                // m.
                GetOrAddTable(TableNames.Controls)
                    .AddRow(row => row.Add("UNITS", FormattingUtilities.AsQuote(IniConfigData.IniConfig.UnitForce.ToUpper())
                        + " " + FormattingUtilities.AsQuote(IniConfigData.IniConfig.UnitLength.ToUpper()) + " " + FormattingUtilities.AsQuote("C")))
                    .AddRow(row => row.Add("TITLE2", "EX1"))
                    .AddRow(row => row.Add("PREFERENCE", $"MERGETOL {IniConfigData.IniConfig.LimitDist}"));
                    
            }

            /// <summary>
            /// Writes one row per assignment, each starting with the HINGEASSIGN item, the story
            /// and then the assignment's items. The element id is the value of the HINGEASSIGN item
            /// here, not a separate quoted item as in the other frame tables.
            /// </summary>
            public void AddFrameHingeAssignment(String elementId, Story story, IEnumerable<TableRow> hingeAssignments)
            {
                var table = GetOrAddTable(TableNames.FrameHingeAssignments);
                foreach(var assignment in hingeAssignments)
                {
                    table.AddRow(row =>
                        row.Add("HINGEASSIGN", elementId).Add(story).AddRange(assignment));
                }
            }

            public void AddFrameObjectLoad(String elementId, Story story, ConcentratedLoad load)
            {
                // Rows are built without the element prefix first. The IEnumerable overload at the
                // end puts LINELOAD, the id and the story in front of each one.
                var frameObjectLoadDefinitions = new List<TableRow>();

                // http://docs.csiamerica.com/help-files/etabs/tables/frame-object-loads---point-loads.htm
                var isForce = load is ConcentratedForce;
                // Anything that is not a ConcentratedForce is scaled as a moment with to_kNm. A
                // force is scaled with to_kN.
                var to_unit = load is ConcentratedForce ? builder.to_kN : builder.to_kNm;
                // LoadMarker gives the word that follows POINT in TYPE and comes before VAL in the
                // value key, chosen by whether the load is a force.
                var type = Serializer.LoadMarker(isForce);

                // The point load is broken into its components. A new row object is filled in
                // for each one.
                var loadComponents = ExportUtilities.DeconstructLoad(load, to_unit, false, 1e-08);

                // One row per non-zero component, so a load with parts in X and Z gives two rows
                // for the same load case.
                foreach (var component in loadComponents)
                {
                    // DIR, the value and RDIST start as null placeholders so that each item has a
                    // fixed position: index 1 is DIR, 3 is the value and 4 is RDIST. These are
                    // then filled in by position below.
                    var row = new TableRow()
                       .Add("TYPE", FormattingUtilities.AsQuote("POINT" + type))
                       .Add("DIR", null)
                       .Add("LC", FormattingUtilities.AsQuote(load.LcName))
                       .Add(type + "VAL", null)
                       .Add("RDIST", null);

                    // Local directions map to 1, 3 and 2, and global ones to X, Y and GRAV. The
                    // factor is -1 only for global Z, so a global Z component of -10 is written as
                    // 10 in the GRAV direction.
                    var dir = Builder.Mapper.MapLoadDirection(load.LoadOrientation, component.Direction);
                    var factor = Builder.Mapper.MapLoadValue(load.LoadOrientation, component.Direction);
                    // Each component gets its own row object holding its own values.
                    row[1].Value = FormattingUtilities.AsQuote(dir);
                    row[3].Value = component.Value * factor;
                    // The relative distance goes in as given, without a unit factor, because it is
                    // a position along the element and not a length.
                    row[4].Value = component.RelativeDistance;
                    frameObjectLoadDefinitions.Add(row);
                }

                AddFrameObjectLoad(elementId, story, frameObjectLoadDefinitions);
            }

            public void AddFrameObjectLoad(String elementId, Story story, DistributedLoad load)
            {
                var frameObjectLoadDefinitions = new List<TableRow>();

                var isForce = load is DistributedForce;
                var type = Serializer.LoadMarker(isForce);
                // Distributed forces use the kN/m factor and distributed moments the kNm/m factor.
                // The factor is passed to DeconstructLoad together with the load.
                var to_unit = isForce ? builder.to_kN_m : builder.to_kNm_m;

                var loadComponents = ExportUtilities.DeconstructLoad(load, to_unit, true, 1e-08);
                // A load counts as uniform when it has at most six components, all values of each
                // direction are equal, and it runs from relative distance 0 to 1.
                bool isUniform = (loadComponents.Count() <= 6) // has maximum six inputs
                    && loadComponents.GroupBy(c => c.Direction).All(g => g.All(c => c.Value == g.First().Value))
                    && loadComponents.First().RelativeDistance == 0.0 
                    && loadComponents.Last().RelativeDistance == 1.0;

                // For example, a Z load of 5 at distance 0 and 5 at distance 1 is uniform and gets
                // the UNI type. The same load going from 5 to 8 gets TRAP.
                var distributionType = isUniform ? FrameObjectLoadDistributedType.UNI + type : FrameObjectLoadDistributedType.TRAP + type;
                // marker is the same value as type. It prefixes the value keys, giving VAL for
                // uniform rows and START and END for trapezoidal ones.
                var marker = Serializer.LoadMarker(isForce);
                // Each segment between two neighbouring components becomes its own trapezoidal
                // row.
                ExportUtilities.ForEachLoadSegment(loadComponents, (start, end) =>
                    {
                        // ForEachLoadSegment is expected to pair components of one direction only.
                        // A mixed pair throws, which ends the whole export and not just this load.
                        if (start.Direction != end.Direction) throw new Exception("Iterating load components failed.");

                        var value_d = start.Value;
                        var value_e = end.Value;

                        // disregard empty data
                        if (value_d == 0.0 && value_e == 0.0) return;

                        // The direction and sign are taken from the start component. Since both
                        // ends share one direction, the same mapping holds for the end value.
                        var dir = Builder.Mapper.MapLoadDirection(load.LoadOrientation, start.Direction);
                        var factor = Builder.Mapper.MapLoadValue(load.LoadOrientation, start.Direction);

                        // create row
                        var row = new TableRow();
                        // A uniform row keeps only the start value, because all values in one
                        // direction are equal, and it writes no relative distances.
                        if (isUniform)
                        {
                            row.Add("TYPE", FormattingUtilities.AsQuote(distributionType))
                                .Add("DIR", FormattingUtilities.AsQuote(dir))
                                .Add("LC", FormattingUtilities.AsQuote(load.LcName))
                                .Add(marker + "VAL", value_d * factor);
                        }
                        else
                        {
                            // Non uniform load application
                            var RDstart = start.RelativeDistance;
                            // Example in local Z: values 2 at 0 and 6 at 1 give DIR 2, START 2,
                            // END 6, RDSTART 0 and RDEND 1. Relative distances stay unscaled.
                            var RDend = end.RelativeDistance;

                            row.Add("TYPE", FormattingUtilities.AsQuote(distributionType))
                                .Add("DIR", FormattingUtilities.AsQuote(dir))
                                .Add("LC", FormattingUtilities.AsQuote(load.LcName))
                                .Add(marker + "START", value_d * factor)
                                .Add(marker + "END", value_e * factor)
                                .Add("RDSTART", RDstart)
                                .Add("RDEND", RDend);
                        }
                        frameObjectLoadDefinitions.Add(row);
                    }
                );

                AddFrameObjectLoad(elementId, story, frameObjectLoadDefinitions);
            }

            public void AddFrameObjectLoad(String elementId, Story story, TemperatureLoad load)
            {
                // http://docs.csiamerica.com/help-files/etabs/models/tension-and-pressure-forces.htm
                // http://docs.csiamerica.com/help-files/etabs/models/temperature-loads.htm

                var frameObjectLoadDefinitions = new List<TableRow>();
                // TEMP is the base type. Gradient rows add GRAD2 or GRAD3 to it, so one load can
                // give up to three rows.
                var temperatureType = FrameObjectLoadTemperatureType.TEMP;

                // A uniform temperature change and each gradient component become separate rows
                // under the same load case.
                if (load.incT != 0)
                {
                    // T is written as given, with no unit conversion. ADDJOINT is only set on the
                    // uniform row and not on the gradient rows.
                    frameObjectLoadDefinitions.Add(new TableRow()
                        .Add("TYPE", FormattingUtilities.AsQuote(temperatureType))
                        .Add("LC", FormattingUtilities.AsQuote(load.LcName))
                        .Add("T", load.incT)
                        .Add("ADDJOINT", FormattingUtilities.AsQuote("YES")));
                }

                // With no gradient, the rows collected so far are written and the method returns.
                // If there is neither a uniform change nor a gradient, nothing is written.
                if (load.incdT.IsZero ) {
                    AddFrameObjectLoad(elementId, story, frameObjectLoadDefinitions);
                    return;
                }

                // The gradient vector is split into direction and value pairs, with 1e-08 passed
                // along as the tolerance.
                var gradientComponents = ExportUtilities.DeconstructVector(load.incdT, false, 1e-08);
                foreach((LoadDirection direction, Double value) in gradientComponents)
                {
                    // ETABS has no gradient along local axis 1. Only the Y and Z gradients are
                    // written, as GRAD2 and GRAD3.
                    if(direction == LoadDirection.X)
                    {
                        // This warning is not deduplicated, so it is logged once for every load
                        // whose gradient has an X part, and the Y and Z parts of that load are
                        // still written.
                        this.Builder.AddWarning("Temperature gradient for local direction 1 (X) can not be applied in ETABS.");
                        continue;
                    }

                    // Direction indices 1 and 2 become GRAD2 and GRAD3.
                    var thermalGradientType = "GRAD" + ((int)direction + 1);

                    // Gradient rows carry only TYPE, LC and T, where T is the gradient value as
                    // given.
                    frameObjectLoadDefinitions.Add(new TableRow()
                        .Add("TYPE", FormattingUtilities.AsQuote(temperatureType + thermalGradientType))
                        .Add("LC", FormattingUtilities.AsQuote(load.LcName))
                        .Add("T", value));
                }

                AddFrameObjectLoad(elementId, story, frameObjectLoadDefinitions);
            }

            /// <summary>
            /// Shared tail of the frame load overloads. Every definition row is written after the
            /// same LINELOAD, quoted id and story prefix, so all rows of one load refer to one
            /// element and one story.
            /// </summary>
            public void AddFrameObjectLoad(String elementId, Story story, IEnumerable<TableRow> frameObjectLoadDefinitions)
            {
                var table = GetOrAddTable(TableNames.FrameObjectLoads);

                // constants
                var innerBaseDefinition = new TableRow()
                    .Add("LINELOAD")
                    .Add(FormattingUtilities.AsQuote(elementId))
                    .Add(story);

                foreach (var definition in frameObjectLoadDefinitions)
                {
                    table.AddRow(row => row.AddRange(innerBaseDefinition).AddRange(definition));
                }
            }

            private (TableRowItem, TableRow) AddFrameRelease(IReadOnlyList<Double?> releaseValueStart, IReadOnlyList<Double?> releaseValueEnd)
            {
                StringBuilder releaseDescriptionBuilder = new StringBuilder();
                TableRow releaseValues = new TableRow();

                var pointType = 'I';
                if (releaseValueStart != null && releaseValueStart.Count != 0)
                {
                    // The tuple holds the value first and then the key. Null values are skipped,
                    // and the key name is what goes into the descriptor.
                    foreach ((Double? value, String key) in releaseValueStart.Zip(EtabsBuilder.Serializer.FrameReleaseKeys, (value, key) => (value, key)))
                    {
                        if (value == null) continue;
                        releaseDescriptionBuilder.Append($"{key}{pointType} ");

                        releaseValues.Add($"PARFIX{key}{pointType}", value);
                    }
                }

                pointType = 'J';
                if (releaseValueEnd != null && releaseValueEnd.Count != 0)
                {
                    foreach ((Double? value, String key) in releaseValueEnd.Zip(EtabsBuilder.Serializer.FrameReleaseKeys, (value, key) => (value, key)))
                    {
                        if (value == null) continue;
                        releaseDescriptionBuilder.Append($"{key}{pointType} ");

                        releaseValues.Add($"PARFIX{key}{pointType}", value);
                    }
                }

                // Keys are joined with single spaces, with all start entries first and then all
                // end entries, and the trailing space is trimmed.
                var releaseType = releaseDescriptionBuilder.ToString().Trim();
                // A joint whose values are all null still reaches here, because BuildJoint only
                // returns null for empty lists. It gets the unquoted PINNED descriptor and an
                // empty values row.
                var isPinned = releaseType.Length == 0;

                return (isPinned ? new TableRowItem("RELEASE", "PINNED") : new TableRowItem("RELEASE", FormattingUtilities.AsQuote(releaseType)), releaseValues);
            }

            public void AddFrameSection(CroSec_Box croSec)
            {
                // tM turns section dimensions from internal length units into meters. Every
                // dimension in the row is multiplied by it.
                var tM = builder.to_m;

                var shape = builder.Mapper.MapFrameSectionShape(croSec);

                var d = croSec._height;
                // The wider of the two flanges is used as B, because a tube is written with a
                // single width.
                var b = croSec.lf_width > croSec.uf_width ? croSec.lf_width : croSec.uf_width;
                // Only the top flange thickness is written as TF. The bottom flange thickness is
                // not read for a box.
                var tf = croSec.uf_thick;
                var tw = croSec.w_thick;
                var R = croSec.fillet_r;

                var row = new TableRow()
                    .Add("D", d * tM)
                    .Add("B", b * tM)
                    .Add("TF", tf * tM)
                    .Add("TW", tw * tM)
                    .AddIf(R != 0, "R", R * tM);

                // Goes to the shared writer, which returns early if a section with the same mapped
                // name has already been written.
                AddFrameSection(croSec, shape, row);
            }

            public void AddFrameSection(CroSec_Circle croSec)
            {
                var tM = builder.to_m;
                FrameSectionShape shape = builder.Mapper.MapFrameSectionShape(croSec);

                var hasInnerRadius = false;
                switch (shape)
                {
                    // Only pipes write a wall thickness T. Rods have just a diameter.
                    case FrameSectionShape.Steel_Pipe when croSec is CroSec_Circle crosec:
                        hasInnerRadius = true;
                        break;
                    case FrameSectionShape.Steel_Rod:
                    default:
                        break;
                }

                // Despite its name, this only holds the pipe flag and decides whether T is
                // written.
                var fillet_r = hasInnerRadius;
                // D is the full outer height. For example, a pipe 0.3 across with a 0.01 wall, in
                // meters, writes D 0.3 and T 0.01, while a rod writes only D.
                var d = croSec.getHeight();
                var t = croSec.thick;

                var row = new TableRow()
                    .Add("D", d * tM)
                    .AddIf(fillet_r, "T", t * tM);

                AddFrameSection(croSec, shape, row);
            }

            public void AddFrameSection(CroSec_I croSec)
            {
                var tM = builder.to_m;

                var shape = builder.Mapper.MapFrameSectionShape(croSec);

                var d = croSec._height; //section depth
                var b = croSec.uf_width;//flange width*/
                var tf = croSec.uf_thick; //flnage thickness
                var tw = croSec.w_thick; //web thickness
                var bb = croSec.lf_width;//bottom flange width
                var tfb = croSec.lf_thick;//bottom flange thickness
                var r = croSec.fillet_r;

                var row = new TableRow()
                    .Add("D", d * tM)
                    .Add("B", b * tM)
                    .Add("TF", tf * tM)
                    .Add("TW", tw * tM)
                    .AddIf(b != bb, "BB", bb * tM)
                    .AddIf(tf != tfb, "TFB", tfb * tM)
                    .AddIf(r != 0, "R", r * tM); // fillet radius
                
                AddFrameSection(croSec, shape, row);
            }

            public void AddFrameSection(CroSec_T croSec)
            {
                var tM = builder.to_m;

                FrameSectionShape shape = builder.Mapper.MapFrameSectionShape(croSec);

                var d = croSec._height; //section depth
                var b = croSec.uf_width;//flange width*/
                var tf = croSec.uf_thick; //flnage thickness
                var tw = croSec.w_thick; //web thickness
                // Only the top flange width and thickness are written. A tee has no bottom flange
                // keys.
                var fillet_r = croSec.fillet_r; // fillet radius

                var row = new TableRow()
                    .Add("D", d * tM)
                    .Add("B", b * tM)
                    .Add("TF", tf * tM)
                    .Add("TW", tw * tM)
                    .AddIf(fillet_r != 0, "R", fillet_r * tM); // fillet radius

                AddFrameSection(croSec, shape, row);
            }

            public void AddFrameSection(CroSec_Trapezoid croSec)
            {
                var tM = builder.to_m;

                FrameSectionShape shape = builder.Mapper.MapFrameSectionShape(croSec);

                var d = croSec._height; //section depth
                var b = croSec.uf_width;//flange width*/
                var bb = croSec.lf_width;//bottom flange width

                // A trapezoid has no thickness keys. D is the depth, B the top width, and BB the
                // bottom width, written only when it differs. For example, top 0.3 and bottom 0.5
                // give B 0.3 and BB 0.5.
                var row = new TableRow()
                    .Add("D", d * tM)
                    .Add("B", b * tM)
                    .AddIf(b != bb, "BB", bb * tM);

                AddFrameSection(croSec, shape, row);
            }

            private void AddFrameSection(CroSec_Beam croSec, FrameSectionShape shape, TableRow properties)
            {
                Table table = GetOrAddTable(TableNames.FrameSections);

                // The name comes from the mapper cache, so it is the same name or CS number that
                // BuildCroSecBeam fixed for this section.
                var croSecName = this.builder.Mapper.GetElementId(croSec);
                // Sections are deduplicated by mapped name, and this set is shared with shell
                // properties. A frame section and a shell property with the same name would block
                // each other.
                if(!this.deduplicateSectionIds.Add(croSecName))
                {
                    return;
                }

                // The material id is only looked up here. Its MATERIAL rows are written by
                // AddMaterialProperties when BuildMaterial is called.
                var materialName = builder.Mapper.GetElementId(croSec.material);

                // add data to frame section
                table.AddRow(row =>
                    row.Add("FRAMESECTION").Add(FormattingUtilities.AsQuote(croSecName))
                    .Add("MATERIAL", FormattingUtilities.AsQuote(materialName))
                    .Add("SHAPE", FormattingUtilities.AsQuote(MapToShape(shape)))
                    .AddRange(properties));

                // Shape names come from the enum with underscores turned into spaces, so
                // Steel_Pipe becomes Steel Pipe and Concrete_Trapezoid becomes Concrete Trapezoid.
                // Steel_I is the one exception, because its name in the file has a slash.
                string MapToShape(FrameSectionShape frameSectionShape)
                {
                    if (frameSectionShape == FrameSectionShape.Steel_I)
                    {
                        return "Steel I/Wide Flange";
                    }

                    return frameSectionShape.ToString().Replace("_", " ");
                }
            }

            /// <summary>
            /// Adds a definition to the <see cref="TableNames.Groups"/> table.
            /// </summary>
            public void AddGroup(Group group)
            {
                // Groups are collected and written only in CreateTables, sorted by id.
                this.groups.Add(group);
            }

            /// <summary>
            /// Marked obsolete in favour of the PointRef overload. It quotes plain point numbers
            /// and writes only the top story of the span, where the other overload writes the whole
            /// span.
            /// </summary>
            [Obsolete("Use override with Point Reference as index")]
            public void AddLineConnectivities(String elementId, FrameType frameType, Int32 indexI, Int32 indexJ, StorySpan storySpan)
            {
                GetOrAddTable(TableNames.LineConnectivities).AddRow(row => row
                    .Add("LINE")
                    .Add(FormattingUtilities.AsQuote(elementId))
                    .Add(frameType)
                    .Add(FormattingUtilities.AsQuote(indexI))
                    .Add(FormattingUtilities.AsQuote(indexJ))
                    .Add(storySpan.To));
            }

            /// <summary>
            /// Points go in as PointRef objects and the span as a single item, so the row holds
            /// both stories. Point numbers are only known after CreateTables.
            /// </summary>
            public void AddLineConnectivities(String elementId, FrameType frameType, PointRef indexI, PointRef indexJ, StorySpan storySpan)
            {
                GetOrAddTable(TableNames.LineConnectivities).AddRow(row => row
                    .Add("LINE")
                    .Add(FormattingUtilities.AsQuote(elementId))
                    .Add(frameType)
                    .Add(indexI)
                    .Add(indexJ)
                    .Add(storySpan));
            }
           
            /// <summary>
            /// Writes the main assign row for a frame and, when release values exist, a second row
            /// holding them. The release descriptor, spring property and angle are each added only
            /// when present.
            /// </summary>
            public void AddLineAssigns(String elementId, Story story, String section, double angle = 0, IReadOnlyList<Double?> releaseValuesStart = null, IReadOnlyList<Double?> releaseValuesEnd = null, String lineSpringId = null)
            {
                Table frameAssign = GetOrAddTable(TableNames.LineAssigns);

                var hasLineSpringSupport = !string.IsNullOrEmpty(lineSpringId);

                TableRowItem releaseDescriptor;
                TableRow releaseValues;
                // A release row is written only when at least one end has values.
                if (releaseValuesStart != null || releaseValuesEnd != null)
                {
                    (releaseDescriptor, releaseValues) = AddFrameRelease(releaseValuesStart, releaseValuesEnd);
                }
                else
                {
                    releaseDescriptor = null;
                    releaseValues = null;
                }

                // The item order is SECTION, then RELEASE, SPRINGPROP and ANG as present. For
                // example, a beam rotated 90 degrees with no joint and no spring gets a row with
                // SECTION and ANG 90 only.
                frameAssign.AddRow(new TableRow()
                    .Add("LINEASSIGN").Add(FormattingUtilities.AsQuote(elementId))
                    .Add(story)
                    .Add("SECTION", FormattingUtilities.AsQuote(section))
                    .AddIf(releaseDescriptor != null, releaseDescriptor)
                    .AddIf(hasLineSpringSupport, "SPRINGPROP", FormattingUtilities.AsQuote(lineSpringId))
                    .AddIf(angle != 0, "ANG", angle));

                // frame release
                if (releaseValues != null)
                {
                    // The PARFIX values go in their own row with the same LINEASSIGN prefix. For a
                    // PINNED release the values row is empty, so this row carries only the prefix.
                    frameAssign.AddRow(new TableRow()
                        .Add("LINEASSIGN").Add(FormattingUtilities.AsQuote(elementId))
                        .Add(story)
                        .AddRange(releaseValues));
                }
            }

            /// <summary>
            /// Writes a header row with the curve type and point count, then one row per point.
            /// Points here are numbered from 0, and the curve type and coordinates are added as
            /// given, without the quoting and Coordinate formatting used by the area curve rows.
            /// </summary>
            public void AddLineCurveData(String elementId, Story story, CurveSpanType curveType, IEnumerable<Point3> points)
            {
                // Add curve id
                var table = GetOrAddTable(TableNames.LineCurveData).AddRow(row => row
                    .Add("LINECURVEDATA")
                    .Add(FormattingUtilities.AsQuote(elementId))
                    .Add(story)
                    .Add("CURVETYPE", curveType)
                    .Add("NUMCURVEPTS", points.Count()));

                // Add curve values
                var index = 0;
                foreach (var point in points)
                {
                    table.AddRow(row => row
                        .Add("LINECURVEDATA")
                        .Add(FormattingUtilities.AsQuote(elementId))
                        .Add(story)
                        .Add("POINT", index)
                        .Add("GLOBALX", point.X)
                        .Add("GLOBALY", point.Y)
                        .Add("GLOBALZ", point.Z));

                    index++;
                }
            }

            public void AddLineSpringProperty(String springId, IReadOnlyList<Double?> stiffnessValues)
            {
                var table = GetOrAddTable(TableNames.LineSpringProperties);

                var row = new TableRow()
                    .Add("LINESPRING")
                    .Add(FormattingUtilities.AsQuote(springId));

                // Only the first four stiffness values are read, as U1 U2 U3 R1. Null entries are
                // skipped.
                foreach ((String key, Double? value) in EtabsBuilder.Serializer.LineSpringKeys.Zip(stiffnessValues, (k, v) => (k, v)))
                {
                    if (value != null)
                        row.Add(key, value);
                }
                // A spring whose values are all null still writes a row holding only its id.
                table.AddRow(row);
            }

            /// <summary>
            /// Writes two rows under one LOADCASE item: one makes the case linear static with
            /// preset initial conditions, the other ties it to its pattern with a scale factor.
            /// BuildLoadCase passes the same name for case and pattern and leaves the factor at 1.
            /// </summary>
            public void AddLoadCase(String lCName, String patternName, Double scaleFactor = 1)
            {
                var loadCaseName = new TableRowItem("LOADCASE", lCName);

                GetOrAddTable(TableNames.LoadCases)
                    .AddRow(row => row.Add(loadCaseName).Add("TYPE", FormattingUtilities.AsQuote("Linear Static")).Add("INITCOND", FormattingUtilities.AsQuote("PRESET")))
                    .AddRow(row => row.Add(loadCaseName).Add("LOADPAT", FormattingUtilities.AsQuote(patternName)).Add("SF", scaleFactor));
            }

            public void AddLoadCombination(LoadCaseCombination loadCaseCombination)
            {
                var table = GetOrAddTable(TableNames.LoadCombinations);
                string combinationName = loadCaseCombination.Name;
                // Every combination part uses the linear add type. No other type is produced here.
                string comboType = "Linear Add"; // {Linear Add,SRSS,ABS}

                // Each load case entry in the combination becomes its own combo, named
                // "<name>/<i>". For example, "ULS" with two entries gives "ULS/0" and "ULS/1".
                for (Int32 i = 0; i < loadCaseCombination.LoadCases.Count; i++)
                {
                    string comboPartName = $"{combinationName}/{i}";

                    var comboPart = new TableRowItem("COMBO", FormattingUtilities.AsQuote(comboPartName));
                    table.AddRow(row => row
                       .Add(comboPart)
                       .Add("TYPE", FormattingUtilities.AsQuote(comboType)));

                    // Each factor in the entry becomes one row with a case key and its scale
                    // factor. For example, part ULS/0 with factors G 1.35 and Q 1.5 gives a type
                    // row and two case rows.
                    foreach (var loadCaseFactor in loadCaseCombination.LoadCases[i].factors)
                    {
                        table.AddRow(row => row
                            .Add(comboPart)
                            .Add("LOADCASE", loadCaseFactor.Key)
                            .Add("SF", loadCaseFactor.Value));
                    }
                }
            }

            /// <summary>
            /// SELFWEIGHT is 1 only for patterns that BuildLoadCase found among the model's
            /// gravities, which it also writes with the Dead type.
            /// </summary>
            public void AddLoadPattern(String patternName, String type, Boolean includeSelfWeight)
            {
                GetOrAddTable(TableNames.LoadPatterns).AddRow(row => row
                    .Add("LOADPATTERN", FormattingUtilities.AsQuote(patternName))
                    .Add("TYPE", FormattingUtilities.AsQuote(type))
                    .Add("SELFWEIGHT", includeSelfWeight ? 1 : 0)
                );
            }

            /// <summary>
            /// Defines one default mass source that takes mass from elements, added masses and
            /// loads.
            /// </summary>
            public void AddMassSource()
            {
                // https://wiki.csiamerica.com/display/etabs/Mass+Source+Data#MassSourceData-Tables

                GetOrAddTable(TableNames.MassSources).AddRow(row => row
                    .Add("MASSSOURCE", FormattingUtilities.AsQuote("MsSrc1"))
                    .Add("INCLUDEELEMENTS", FormattingUtilities.AsQuote("Yes"))
                    .Add("INCLUDEADDEDMASS", FormattingUtilities.AsQuote("Yes"))
                    .Add("INCLUDELOADS", FormattingUtilities.AsQuote("Yes"))
                    .Add("ISDEFAULT", FormattingUtilities.AsQuote("Yes"))
                );
            }

            public void AddMaterialProperties(FemMaterial material)
            {
                // A null material writes nothing and does not register an id in the mapper.
                if (material == null) return;

                Table table = GetOrAddTable(TableNames.MaterialProperties);

                // The id is fetched before the dedupe check. For an unnamed material this also
                // registers its MAT number in the mapper the first time it is seen.
                var materialElementId = builder.Mapper.GetElementId(material);
                if(!this.deduplicateMaterialIds.Add(materialElementId))
                {
                    return;
                }

                // This two-item prefix, MATERIAL and the quoted id, starts every row for this
                // material, including the rows from the helper methods below.
                var materialName = new TableRow().Add("MATERIAL").Add(FormattingUtilities.AsQuote(materialElementId));

                // The material family decides the type, and the type then decides the symmetry
                // text and which strength keys are written.
                var type = builder.Mapper.MapMaterialType(ExportUtilities.GetMaterialFamily(material));
                // The grade is the material name. It may be null.
                var grade = material.name ?? material.name;
                // gamma() is written as given, with no unit conversion.
                var weightPerVolume = material.gamma(); // kN / m3

                // https://wiki.csiamerica.com/display/etabs/Defining+Material+Properties
                // Initial links to explaantion for each material type
                // https://wiki.csiamerica.com/display/etabs/Defining+Basic+Mechanical+Properties
                // material definitions
                // https://wiki.csiamerica.com/display/etabs/Defining+Concrete+Properties
                // https://wiki.csiamerica.com/display/etabs/Defining+Steel+Properties
                // https://wiki.csiamerica.com/display/etabs/Defining+Rebar+Properties
                // https://wiki.csiamerica.com/display/etabs/Defining+Tendon+Properties
                // http://docs.csiamerica.com/help-files/etabs/models/defining-material-properties.htm

                // Row: TYPE, GRADE AND WEIGHT
                table.AddRow(new TableRow()
                    .AddRange(materialName)
                    .Add("TYPE", FormattingUtilities.AsQuote(type))
                    .Add("GRADE", FormattingUtilities.AsQuote(grade))
                    .Add("WEIGHTPERVOLUME", weightPerVolume));

                // Row: BASIC MECHANICAL PROPERTIES
                table.AddRow(AddMaterialPropertiesBasic(material, type, materialName));

                // Row: STRENGTH
                table.AddRow(AddMaterialPropertiesStrength(material, type, materialName));

                // These helpers return null. WriteTable skips null rows, so they add nothing to
                // the output.
                table.AddRow(_AddMaterialPropertiesNonLinear(material, type, materialName));

                table.AddRow(_AddMaterialPropertiesDamping(material, type, materialName));
            }

            private TableRow AddMaterialPropertiesBasic(FemMaterial material, MaterialType type, TableRow materialName)
            {
                // A Rebar material is always written as uniaxial, even when its type name is
                // ORTHO.
                var isotropic = material.typeName() == "ORTHO" ? "Orthotopic" : "Isotropic";
                isotropic = type == MaterialType.Rebar ? "Uniaxial" : isotropic;
                // Only the values at index 0 are read, and each of E, U and A is left out of the
                // row when it is zero.
                var moduleE = material.E(0);
                var poissonU = material.nue12();
                var thermalCoefficientA = material.alphaT(0);

                return new TableRow()
                    .AddRange(materialName)
                    .Add("SYMTYPE", FormattingUtilities.AsQuote(isotropic))
                    .AddIf(moduleE != 0, "E", moduleE)
                    .AddIf(poissonU != 0, "U", poissonU)
                    .AddIf(thermalCoefficientA != 0, "A", thermalCoefficientA);
            }

            private TableRow AddMaterialPropertiesStrength(FemMaterial material, MaterialType type, TableRow materialName)
            {
                switch (type)
                {
                    case MaterialType.Aluminum:
                        var yielsStressCompressive = material.fc(0);
                        var yielsStressTensioncomp = material.ft(0);
                        // FTY and FTU both read ft(0), so the two values are always the same.
                        var yieldStressTension = material.ft(0);
                        // FSU is fixed at 0, so the AddIf below never writes it.
                        var fsu = 0;

                        return new TableRow()
                            .AddRange(materialName)
                            .AddIf(yielsStressCompressive != 0, "FCY", yielsStressCompressive)
                            .AddIf(yielsStressTensioncomp != 0, "FTY", yielsStressTensioncomp)
                            .AddIf(yieldStressTension != 0, "FTU", yieldStressTension)
                            .AddIf(fsu != 0, "FSU", fsu);
                    case MaterialType.Concrete:
                        // Concrete writes FC even when it is zero. The other types leave zero
                        // strengths out.
                        var compressiveStrength = material.fc(0);
                        return new TableRow()
                            .AddRange(materialName)
                            .Add("FC", compressiveStrength);
                    case MaterialType.Steel:
                    case MaterialType.ColdFormed:
                    case MaterialType.Rebar:
                    case MaterialType.Tendon:
                        // FY and FU both read ft(0), so they always hold the same value. FYE and
                        // FUE are fixed at 0 and are never written.
                        var minimumYieldStress = material.ft(0);
                        var minimumUltimateStress = material.ft(0);
                        var effectiveYieldStress = 0;
                        var effectiveUltimateStress = 0;

                        return new TableRow()
                            .AddRange(materialName)
                            .AddIf(minimumYieldStress != 0, "FY", minimumYieldStress)
                            .AddIf(minimumUltimateStress != 0, "FU", minimumUltimateStress)
                            .AddIf(effectiveYieldStress != 0, "FYE", effectiveYieldStress)
                            .AddIf(effectiveUltimateStress != 0, "FUE", effectiveUltimateStress);
                    case MaterialType.Masonry:
                    case MaterialType.Other:
                    default:
                        builder.AddError($"Failed to evaluate material strength properties " +
                            $"for material: {material} of type: {type}.");
                        // A null row is skipped when written, so only the type and basic rows
                        // appear for these materials.
                        return null;
                }
            }

            private TableRow _AddMaterialPropertiesNonLinear(FemMaterial material, MaterialType type, TableRow materialName)
            {
                return null;
            }

            private TableRow _AddMaterialPropertiesDamping(FemMaterial material, MaterialType type, TableRow materialName)
            {
                return null;
            }

            /// <summary>
            /// Keys are joined with spaces in the order given. For example, a support fixing only
            /// the three translations writes RESTRAINT with the quoted text UX UY UZ.
            /// </summary>
            public void AddPointAssign(PointRef pointRef, Story story, IReadOnlyList<String> supportKeysFixed)
            {
                var assignment = new StringBuilder();

                foreach (var key in supportKeysFixed)
                {
                    assignment.Append(key + " ");
                }

                // A support with no fixed directions writes no row at all.
                if (assignment.Length < 1) return;

                // USERJOINT is added to every restraint row.
                var pointAssignment = new TableRow()
                    .Add("RESTRAINT", FormattingUtilities.AsQuote(assignment.ToString().Trim()))
                    .Add("USERJOINT", FormattingUtilities.AsQuote("Yes"));
                AddPointAssign(pointRef, story, pointAssignment);
            }

            /// <summary>
            /// Masses are written as given, with no unit conversion. If every value is zero the row
            /// stays empty, and the shared overload then writes nothing.
            /// </summary>
            public void AddPointAssign(PointRef pointRef, Story story, IReadOnlyList<Double> massValues)
            {
                var keys = EtabsBuilder.Serializer.PointMassKeys;

                var pointAssignment = new TableRow();
                // Zero masses are left out, and Zip stops at the shorter list.
                foreach(var (key, value) in keys.Zip(massValues, (key, value) => (key, value)))
                {
                    pointAssignment.AddIf(value != 0, key, value);
                }

                AddPointAssign(pointRef, story, pointAssignment);
            }

            /// <summary>
            /// Every point assign row starts with POINTASSIGN, the point and the story, so a
            /// restraint and a mass at the same point become two separate rows.
            /// </summary>
            public void AddPointAssign(PointRef pointRef, Story story, TableRow pointAssignment)
            {
                if (pointAssignment == null || pointAssignment.IsEmpty) return;
                GetOrAddTable(TableNames.PointAssigns).AddRow(row => row
                       .Add("POINTASSIGN")
                       .Add(pointRef)
                       .Add(story)
                       .AddRange(pointAssignment));
            }

            public void AddPointObjectLoad(PointRef pointRef, Story story, PointObjectLoadType type, String lcName, IList<Double> forceValues)
            {
                var table = GetOrAddTable(TableNames.PointObjectLoads);

                // Force or moment components
                IReadOnlyList<String> valueKeys;
                

                // The type picks the keys that the values are paired with. The builder only
                // produces FORCE and GROUNDDISP, and any type other than the three listed throws.
                switch (type)
                {
                    case PointObjectLoadType.FORCE:
                        valueKeys = EtabsBuilder.Serializer.PointLoadForceKeys;
                        break;
                    case PointObjectLoadType.GROUNDDISP:
                        valueKeys = EtabsBuilder.Serializer.PointLoadGroundDispKeys;
                        break;
                    case PointObjectLoadType.TEMP:
                        // TEMP has a single key, so only the first value in the list is used.
                        valueKeys = new String[] { EtabsBuilder.Serializer.PointLoadTempKey };
                        break;
                    default:
                        throw new Exception($"Failed to evaluate type if pointload. Unkown type.");
                }

                var pointLoadRow = new TableRow()
                        .Add("POINTLOAD")
                        .Add(pointRef)
                        .Add(story)
                        .Add("TYPE", FormattingUtilities.AsQuote(type))
                        .Add("LC", FormattingUtilities.AsQuote(lcName));

                 // Values are paired with keys by position, so the caller must give them in key
                 // order. Values beyond the end of the key list are dropped.
                 foreach((var key, var value) in valueKeys.Zip(forceValues, (key, value) => (key, value)))
                {
                     // Zero components are left out. A load with every component at zero still
                     // writes a row with only the type and load case.
                     pointLoadRow.AddIf(value != 0, key, value);
                }

                table.AddRow(pointLoadRow);
            }

            public void AddProgramInfo()
            {
                GetOrAddTable(TableNames.ProgramInformation)
                    .AddRow(row => row.Add("PROGRAM", FormattingUtilities.AsQuote("ETABS")).Add("VERSION", "21.2.0"));
            }

            /// <summary>
            /// The company name comes from the default parameter, since NewProduct calls this
            /// without arguments.
            /// </summary>
            public void AddProjectInfo(String companyName = "Quadaria3D")
            {
                GetOrAddTable(TableNames.ProjectInformation)
                    .AddRow(row => row
                        .Add("PROJECTINFO")
                        .Add("COMPANYNAME", FormattingUtilities.AsQuote(companyName)));
            }

            /// <summary>
            /// Deduplication uses the suffixed name, so after the first membrane with a given
            /// section and area type, the others write nothing here.
            /// </summary>
            public void AddShellProperty(String sectionId, String materialId, Double thickness, AreaSectionType sectionType, AreaModellingType modellingType)
            {
                if(!this.deduplicateSectionIds.Add(sectionId))
                {
                    return;
                }

                // The table is chosen by section type. Deck has its own table, but
                // MapAreaSectionType only returns Slab or Wall. The keys written below use the
                // section type in capitals as prefix, such as SLABTHICKNESS or WALLTHICKNESS, and
                // only slabs also get SLABTYPE.
                Table table = null;
                switch (sectionType)
                {
                    case AreaSectionType.Deck:
                        table = GetOrAddTable(TableNames.DeckProperties);
                        break;
                    case AreaSectionType.Slab:
                        table = GetOrAddTable(TableNames.SlabProperties);
                        break;
                    case AreaSectionType.Wall:
                        table = GetOrAddTable(TableNames.WallProperties);
                        break;
                    default:
                        builder.AddError($"Failed to retrieve table for AreaSectionType {sectionType}.");
                        break;
                }

                // prefix for items depending on section type
                string prefix = sectionType.ToString().ToUpper();
                // table stays null for an unmapped section type, and AddRow then throws just after
                // the error is logged.
                table.AddRow(row => row.Add("SHELLPROP", FormattingUtilities.AsQuote(sectionId))
                    .Add("PROTOTYPE", FormattingUtilities.AsQuote(sectionType))
                    .Add("MATERIAL", FormattingUtilities.AsQuote(materialId))
                    .Add("MODELINGTYPE", FormattingUtilities.AsQuote(modellingType))
                    .AddIf(sectionType == AreaSectionType.Slab, prefix + "TYPE", FormattingUtilities.AsQuote(sectionType))
                    .Add(prefix + "THICKNESS", thickness));
            }

            private void AppendGroups()
            {
                Table groupsTable = GetOrAddTable(TableNames.Groups);
                // currentId starts empty and empty ids are skipped, so the first real id always
                // writes its header row.
                string currentId = string.Empty;

                // OrderBy is a stable sort, so members of one group keep the order in which their
                // elements were built.
                var ordered = this.groups.OrderBy(g => g.Id);
                foreach (Group group in ordered)
                {
                    if (String.IsNullOrEmpty(group.Id))
                    {
                        continue;
                    }

                    // Groups are sorted by id, so a header row is written once when a new id
                    // starts, followed by one row per member.
                    if (group.Id != currentId)
                    {
                        currentId = group.Id;
                        groupsTable.AddRow(row => row.Add("GROUP", FormattingUtilities.AsQuote(currentId)));
                    }

                    // A member row uses the element type as key with the quoted element id as its
                    // value, followed by the story, for example a line B3 on its top story.
                    groupsTable.AddRow(row => row.Add("GROUP", FormattingUtilities.AsQuote(group.Id)).Add(group.Type, FormattingUtilities.AsQuote(group.ElementId)).Add(group.Story));
                }
            }

            private void AppendLog()
            {
                // The header row holds the executing assembly's version and the current local
                // time, so two exports of the same model differ in this table.
                Table table = GetOrAddTable(TableNames.Log)
                    .AddRow(row => row.Add("STARTCOMMENTS"))
                    .AddRowEmpty()
                    .AddRow(row => row.Add($"Quadaria3D Version \"{Assembly.GetExecutingAssembly().GetName().Version}\" export", DateTime.Now));
                            

                // The whole message log goes into the LOG table. It is added last, so it includes
                // all messages produced during the build.
                table.AddRow(row => row.Add(builder.Log?.message()));
                table.AddRowEmpty();
                table.AddRow(row => row.Add("ENDCOMMENTS"));
            }

            private void AppendPointCoordinates(IList<PointRef> pointCoordinates)
            {
                Table table = GetOrAddTable(TableNames.PointCoordinates);

                // The points arrive ordered by index, with entries that are equal within 1e-06
                // already merged by ValidatePointCoordinates.
                foreach (var pointCoordinate in pointCoordinates)
                {
                    var point = pointCoordinate.Position;
                    // Example: with a story at 3, point (2, 4, 3) is written with X 2 and Y 4
                    // only, while (2, 4, 1.5) also writes 1.5 as Z.
                    table.AddRow(row =>
                        row.Add("POINT", FormattingUtilities.AsQuote(pointCoordinate.Index))
                            .Add(null, Serializer.Coordinate(point.X))
                            .Add(null, Serializer.Coordinate(point.Y))
                            .AddIf(pointCoordinate.WriteZ, null, Serializer.Coordinate(point.Z))
                        );
                }
            }

            private void AppendStories(IList<Story> stories)
            {
                Table storyTable = GetOrAddTable(TableNames.Stories);

                for (var index = 0; index < stories.Count; index++)
                {
                    // Names are assigned here, after every element row was built with the Story
                    // objects, so a story's name is only final once this loop has run.
                    var currentStory = stories[index];

                    double height = currentStory.Elevation;
                    // The last entry is the lowest story. It is written with an absolute
                    // elevation, while every other story is written with its height above the
                    // story below.
                    if(index == stories.Count - 1)
                    {
                        // base story is the on with no height specified
                        currentStory.Name = "Base";
                        // The lowest story is named Base even when a predefined story gave it
                        // another name. If there is only one story, this Base row is the only row
                        // written.
                        storyTable.AddRow(row => row
                              .Add("STORY", currentStory)
                              .Add("ELEV", height));
                        continue;
                    }

                    // other story names need to specify the story
                    currentStory.Name = String.IsNullOrEmpty(currentStory.Name) 
                        ? $"Story{currentStory.Index}" 
                        : currentStory.Name;
                    // The story height is the gap to the next lower story. For example, elevations
                    // 6, 3 and 0 give heights 3 and 3, and the lowest is written with ELEV 0.
                    height = Math.Abs(height - stories[index + 1].Elevation);

                    // Only the top story, index 0, is marked as master story. An unnamed story
                    // takes its index from ValidateStories, so the third story from the bottom
                    // becomes Story2.
                    storyTable.AddRow(row => row
                        .Add("STORY", currentStory)
                        .Add("HEIGHT", height)
                        .AddIf(index == 0, "MASTERSTORY", FormattingUtilities.AsQuote("Yes"))
                        );
                }
            }

            /// <summary>
            /// Turns key and value pairs into row items in the dictionary's enumeration order. With
            /// checkZero true, zero values are left out, and with false every pair is written.
            /// </summary>
            private TableRow ConvertDictionaryValues(IReadOnlyDictionary<String, Double> keyValuePairs, Boolean checkZero = true)
            {
                var load = new TableRow();
                foreach (var dictionaryItem in keyValuePairs)
                {
                    if(checkZero)
                    {
                        load.AddIf(dictionaryItem.Value != 0, dictionaryItem.Key, dictionaryItem.Value);
                    }
                    else
                    {
                        load.Add(dictionaryItem.Key, dictionaryItem.Value);
                    }
                }

                return load;
            }

            public Dictionary<String, Table> CreateTables()
            {
                // Stories must be numbered first, because ValidatePointCoordinates checks each
                // point against the story elevations.
                IList<Story> stories = builder.Mapper.ValidateStories();
                IList<PointRef> pointCoordinates = builder.Mapper.ValidatePointCoordinates();

                AppendStories(stories);
                AppendPointCoordinates(pointCoordinates);
                AppendGroups();
                AppendLog();

                return tables;
            }

            /// <summary>
            /// Tables are keyed by name, so every Add method that names the same table appends to
            /// one shared table. A table only exists once something has asked for it.
            /// </summary>
            public Table GetOrAddTable(String tableName)
            {
                if (!tables.TryGetValue(tableName, out Table value))
                {
                    value = new Table();
                    tables.Add(tableName, value);
                }

                return value;
            }

            /// <summary>
            /// Writes one rigid diaphragm named D1 into the diaphragm table.
            /// </summary>
            private void PLACEHOLDER_Diaphragm()
            {
                GetOrAddTable(TableNames.DiaphragmNames).AddRow(row => row
                    .Add("DIAPHRAGM", FormattingUtilities.AsQuote("D1"))
                    .Add("TYPE", "RIGID")
                );
            }

            private void PLACEHOLDER_GridSystem()
            {
            }

            private void PLACEHOLDER_AddAutoSelectSectionList()
            {
            }
        }

        /// <summary>
        /// One group membership: the group id, the kind of element, the element's id and its story.
        /// Entries that share an Id form one group in AppendGroups.
        /// </summary>
        private struct Group
        {
            public String Id { get; set; }
            public ElementType Type { get; set; }
            public String ElementId { get; set; }
            public Story Story { get; set; }
        }

        /// <summary>
        /// Equality uses a 1e-06 tolerance but the hash uses the exact position. Points that are
        /// equal within tolerance can therefore get different hashes, so dictionary lookups only
        /// merge them when the positions are exactly the same.
        /// </summary>
        public class PointRef : IEquatable<PointRef>
        {
            /// <summary>
            /// Changed during validation, when Z is set to 0 for points on a story. GetHashCode
            /// reads this value, so a change also changes the hash.
            /// </summary>
            public Point3 Position { get; set; }
            /// <summary>
            /// -1 until ValidatePointCoordinates assigns a number counting up from 1.
            /// </summary>
            public Int32 Index { get; set; } = -1;
            /// <summary>
            /// False until validation, then true only for points that do not sit exactly on a story
            /// elevation.
            /// </summary>
            public Boolean WriteZ { get; set; }

            public bool Equals(PointRef other)
                => other != null ? Position.Equals(other.Position, 1e-06) : false;

            public override Boolean Equals(Object obj)
                => obj is PointRef other ? Equals(other) : false;
            public override int GetHashCode() => this.Position.GetHashCode();
        }

        /// <summary>
        /// Holds release values by key and builds the same RELEASE descriptor and PARFIX row as
        /// AddFrameRelease, but from a dictionary, so every entry is written and none is skipped as
        /// null.
        /// </summary>
        private readonly struct FrameRelease
        {
            public readonly IDictionary<String, Double> Values;

            /// <summary>  
            /// Internal type specifying a model release.
            /// </summary>
            /// <param name="values"> Release values by key.
            /// <para>The first six items belong to the start (I), the remaining ones to the end (J).</para></param>
            public FrameRelease(IDictionary<String, Double> values)
            {
                Values = values;
            }

            /// <summary>
            /// The first six values are start releases (I) and the rest are end releases (J). An
            /// empty set returns no data.
            /// </summary>
            public (TableRowItem, TableRow) CreateTableData()
            {
                // An empty dictionary returns two nulls, where AddFrameRelease returns PINNED with
                // an empty row.
                if (Values.Count == 0)
                {
                    return (null, null);
                }

                StringBuilder releaseDescriptionBuilder = new StringBuilder();
                TableRow releaseValues = new TableRow();

                var pointType = 'I';
                foreach (var spring in Values.Take(6))
                {
                    releaseDescriptionBuilder.Append($"{spring.Key}{pointType} ");
                    releaseValues.Add($"PARFIX{spring.Key}{pointType}", spring.Value);
                }

                pointType = 'J';
                foreach (var release in Values.Skip(6))
                {
                    releaseDescriptionBuilder.Append($"{release.Key}{pointType} ");
                    releaseValues.Add($"PARFIX{release.Key}{pointType}", release.Value);
                }

                var releaseType = releaseDescriptionBuilder.ToString().Trim();
                var isPinned = releaseType.Length == 0;

                return (isPinned ? new TableRowItem("RELEASE", "PINNED") : new TableRowItem("RELEASE", FormattingUtilities.AsQuote(releaseType)), releaseValues);
            }
        }
    }
}
