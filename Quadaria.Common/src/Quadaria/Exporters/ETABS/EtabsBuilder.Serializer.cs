/*
 * Turns the builder's named tables into the text of a model file. Serialize walks the fixed list
 * of table names and writes a "$ " header for each table that exists and has rows, then each row
 * on its own line, and ends with an end marker. WriteRow and WriteItem write a row item by item,
 * and WriteValue picks the text form from the value's runtime type. Doubles therefore always use a
 * period, and points, stories and point references get their own formats. The key lists and the
 * Coordinate and LoadMarker helpers are shared with the rest of the builder.
 */
using Quadaria.Geometry;
using System;
using System.Collections.Generic;
using System.Text;

namespace Quadaria.Exporters.ETABS
{
    internal sealed partial class EtabsBuilder
    {
        /// <summary>
        /// Provides serialization functionality to compile <see cref="Table"/> into a final format
        /// that can be read by the target application.
        /// </summary>
        private static class Serializer
        {
            /// <summary>
            /// Number format used for writing values.
            /// </summary>
            internal static readonly System.Globalization.NumberFormatInfo NumberFormat = new System.Globalization.NumberFormatInfo()
            {
                NumberDecimalSeparator = "."
            };

            /// <summary>
            /// Constant sizing definition for a row item indent.
            /// </summary>
            public const String Indent = "  ";

            /// <summary>
            /// Constant sizing definition for a row item separator.
            /// </summary>
            public const String KeyValueSeparator = " ";

            /// <summary>
            /// Constant key for identifying a table header. *Prefix only.
            /// </summary>
            public const string PrefixHeader = "$ ";

            /// <summary>
            /// Six keys: three forces followed by three moments. BuildJoint splits each end the
            /// same way, scaling the first three values by the force factor and the rest by the
            /// moment factor.
            /// </summary>
            public static readonly IReadOnlyList<String> FrameReleaseKeys = new String[] { "P", "V2", "V3", "T", "M2", "M3" };
            public static readonly IReadOnlyList<String> LineSpringKeys = new String[] { "U1", "U2", "U3", "R1" };
            public static readonly IReadOnlyList<String> PointLoadGroundDispKeys = new String[] { "UX", "UY", "UZ", "RX", "RY", "RZ" };
            public static readonly IReadOnlyList<String> PointLoadForceKeys = new String[] { "FX", "FY", "FZ", "MX", "MY", "MZ" };
            /// <summary>
            /// Five keys for six directions, because X and Y share MASSUXUY. VisitPointMassLoad
            /// drops the Y component to match.
            /// </summary>
            public static readonly IReadOnlyList<String> PointMassKeys = new String[] { "MASSUXUY", "MASSUZ", "MASSRX", "MASSRY", "MASSRZ" };
            /// <summary>
            /// BuildSupport zips these keys with Support.Condition, and each key whose flag is true
            /// becomes a fixed degree of freedom.
            /// </summary>
            public static readonly IReadOnlyList<String> SupportKeys = new String[] { "UX", "UY", "UZ", "RX", "RY", "RZ" };
            public const String PointLoadTempKey = "T";

            /// <summary>
            /// Serialize writes only tables whose names are listed here, looked up in the content
            /// by exact string. A table stored under any other name, such as
            /// TableNames.ConcreteSections or RebarDefinitions, is not written.
            /// </summary>
            private static readonly HashSet<String> TableOrder = new HashSet<String>() {
            "PROGRAM INFORMATION",
            "CONTROLS",
            "STORIES - IN SEQUENCE FROM TOP",
            "DIAPHRAGM NAMES",
            "MATERIAL PROPERTIES",
            "FRAME SECTIONS",
            "SLAB PROPERTIES",
            "DECK PROPERTIES",
            "WALL PROPERTIES",
            "LINK PROPERTIES",
            "LINE SPRING PROPERTIES",
            "POINT COORDINATES",
            "LINE CONNECTIVITIES",
            "AREA CONNECTIVITIES",
            "LINE CURVE DATA",
            "AREA CURVE DATA",
            "GROUPS",
            "POINT ASSIGNS",
            "LINE ASSIGNS",
            "AREA ASSIGNS",
            "LOAD PATTERNS",
            "POINT OBJECT LOADS",
            "FRAME OBJECT LOADS",
            "SHELL OBJECT LOADS",
            "ANALYSIS OPTIONS",
            "MASS SOURCES",
            "LOAD CASES",
            "LOAD COMBINATIONS",
            "PROJECT INFORMATION",
            "LOG"
            };

            public static String Coordinate(Double value)
            {
                // Period as the decimal separator, at most six decimals, and trailing zeros
                // removed. For example, 2.5 is written as "2.5".
                return value.ToString("0.######", NumberFormat);
            }

            public static String LoadMarker(Boolean isForce)
            {
                //F for force / M for moment
                return isForce ? "F" : "M";
            }

            public static String Serialize(Dictionary<String, Table> tables)
            {
                var builder = new StringBuilder();

                foreach (var tableName in TableOrder)
                {
                    // Missing and empty tables are skipped together with their header, so no bare
                    // "$ NAME" line appears.
                    if (!tables.TryGetValue(tableName, out Table table)) continue;
                    if (table.IsEmpty) continue;

                    builder.AppendLine(PrefixHeader + tableName);
                    WriteTable(table, builder);
                    // A blank line separates one table from the next.
                    builder.AppendLine();
                }

                // These closing lines are written even when no table was written, so an empty
                // model still gives a terminated file.
                builder.AppendLine("  END");
                builder.AppendLine("$ END OF MODEL FILE");
                return builder.ToString();
            }

            private static void WriteTable(Table table, StringBuilder builder)
            {
                foreach (var row in table.Rows)
                {
                    // A null row is skipped without a line break, so it leaves no blank line.
                    if (row is null) continue;
                    WriteRow(row, builder);
                    builder.AppendLine();
                }
            }

            private static void WriteRow(TableRow row, StringBuilder builder)
            {
                foreach (var item in row)
                {
                    WriteItem(item, builder);
                }
            }

            /// <summary>
            /// A key is preceded by the two-space indent and a value by a single space, so key
            /// "NAME" with value "X" becomes "  NAME X". An item with only a value becomes " X"
            /// with no indent, and a null item writes nothing.
            /// </summary>
            private static void WriteItem(TableRowItem item, StringBuilder builder)
            {
                if (item is null) return;

                if (item.Key != null)
                {
                    builder.Append(Indent);
                    WriteValue(item.Key, builder);
                }

                if (item.Value != null)
                {
                    builder.Append(KeyValueSeparator);
                    WriteValue(item.Value, builder);
                }
            }

            private static void WriteValue(Object item, StringBuilder builder)
            {
                if (item is null) return;

                switch(item)
                {
                    case String value:
                        builder.Append(value);
                        break;
                    // Doubles use the general format with a period. Unlike Coordinate, this does
                    // not cap the output at six decimals.
                    case Double value:
                        builder.Append(value.ToString(NumberFormat));
                        break;
                    case StorySpan value:
                        builder.Append(value.GetSpan());
                        break;
                    // A point is written by the Index that ValidatePointCoordinates gives it, not
                    // by its coordinates.
                    case PointRef value:
                        builder.Append(FormattingUtilities.AsQuote(value.Index));
                        break;
                    case Point3 value:
                        WritePoint(value, builder);
                        break;
                    case Story value:
                        WriteStory(value, builder);
                        break;
                    default:
                        // Any other type, enums included, is written through ToString.
                        builder.Append(item.ToString());
                        break;
                }
            }

            private static void WritePoint(Point3 point, StringBuilder builder)
            {
                builder.Append(Coordinate(point.X));
                builder.Append(KeyValueSeparator);
                builder.Append(Coordinate(point.Y));
                // Z is left out when it is exactly 0.0: (1, 2, 0) gives "1 2" and (1, 2, 3.5)
                // gives "1 2 3.5". ValidatePointCoordinates sets Z to 0 for points that lie on a
                // story elevation.
                if (point.Z != 0.0)
                {
                    builder.Append(KeyValueSeparator);
                    builder.Append(Coordinate(point.Z));
                }
            }

            private static void WriteStory(Story story, StringBuilder builder)
            {
                // A story without a name gets a quoted name from its index: index 0 becomes "Base"
                // and index 3 becomes "Story3". ValidateStories numbers the lowest story 0.
                if (String.IsNullOrEmpty(story.Name))
                {
                    builder.Append(("\"" + (story.Index == 0 ? "Base" : $"Story{story.Index}"))).Append('"');
                    return;
                }

                builder.Append(FormattingUtilities.AsQuote(story.Name));
            }
        }
    }
}
