/*
 * Reads an IFC property set into typed element data, converting lengths, angles and spring
 * stiffnesses to base units with factors taken from the import builder. Decode walks every
 * property once and matches single-value ones by name, so properties with other names or kinds are
 * ignored. A value that fails to parse leaves its field at its default. ParseVector turns a
 * space-separated triple into a scaled vector.
 */
using System;
using System.Globalization;
using Quadaria.Geometry;
using Xbim.Common;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.Kernel;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.ProductExtension;

namespace Quadaria.Exporters.Ifc
{
    /// <summary>
    /// Reader for the <c>Quadaria_Element</c> Pset: element identifier,
    /// cross-section GUID + family, local + global eccentricities,
    /// cross-section eccentricity, local orientation angle, and per-element
    /// spring constants.
    /// </summary>
    internal sealed class QuadariaElementPset
    {
        public const string PsetName = "Quadaria_Element";

        /// <summary>
        /// Order matters: indexes 0 to 2 are scaled by ForceLenToBase and indexes 3 to 5 by
        /// MomentRadToBase.
        /// </summary>
        private static readonly string[] SpringNames =
        {
            "SpringCx", "SpringCy", "SpringCz", "SpringCrx", "SpringCry", "SpringCrz"
        };

        public string Identifier { get; private set; } = string.Empty;
        public Guid? CroSecGuid { get; private set; }
        public string CroSecFamily { get; private set; }
        public Vector3? EccentricityLocal { get; private set; }
        public Vector3? EccentricityGlobal { get; private set; }
        public Vector3? CroSecEccentricityLocal { get; private set; }
        public double? OrientationAngle { get; private set; }
        /// <summary>
        /// Null when the set has no parsable spring property; otherwise it holds six entries, and
        /// any spring not given stays 0.
        /// </summary>
        public double[] SpringConstants { get; private set; }

        public static QuadariaElementPset Decode(IIfcPropertySet pset, IfcImportBuilder builder)
        {
            var result = new QuadariaElementPset();
            foreach (IIfcProperty property in pset.HasProperties)
            {
                // Skips non-single-value properties and empty values; a repeated name overwrites
                // the earlier value.
                if (!(property is IIfcPropertySingleValue single) || single.NominalValue == null)
                    continue;

                switch ((string)single.Name)
                {
                    case "Identifier":
                        result.Identifier = single.NominalValue.ToString();
                        break;
                    case "CroSecGuid":
                        // An unparsable GUID leaves CroSecGuid null instead of failing the decode.
                        if (Guid.TryParse(single.NominalValue.ToString(), out var guid))
                            result.CroSecGuid = guid;
                        break;
                    case "CroSecFamily":
                        result.CroSecFamily = single.NominalValue.ToString();
                        break;
                    case "EccentricityLocal":
                        result.EccentricityLocal = ParseVector(single.NominalValue.ToString(), builder.LengthToBase);
                        break;
                    case "EccentricityGlobal":
                        result.EccentricityGlobal = ParseVector(single.NominalValue.ToString(), builder.LengthToBase);
                        break;
                    case "CroSecEccentricityLocal":
                        result.CroSecEccentricityLocal = ParseVector(single.NominalValue.ToString(), builder.LengthToBase);
                        break;
                    case "OrientationAngle":
                        // For example, with AngleToRadian = π/180, a value of 90 is stored as
                        // about 1.5708.
                        if (Conversions.TryToDouble(single.NominalValue, out var angle))
                            result.OrientationAngle = angle * builder.AngleToRadian;
                        break;
                    default:
                    {
                        // A name missing from SpringNames gives -1 and is ignored.
                        var idx = Array.IndexOf(SpringNames, (string)single.Name);
                        if (idx >= 0 && Conversions.TryToDouble(single.NominalValue, out var spring))
                        {
                            // Created on the first spring found, so later springs fill the same
                            // array.
                            result.SpringConstants ??= new double[6];
                            result.SpringConstants[idx] = spring *
                                                          (idx < 3 ? builder.ForceLenToBase : builder.MomentRadToBase);
                        }

                        break;
                    }
                }
            }

            return result;
        }

        internal static Vector3? ParseVector(string text, double toBase)
        {
            // Splitting on single spaces means doubled spaces yield empty parts, which fail the
            // parse and return null.
            var parts = text.Split(' ');
            if (parts.Length != 3 ||
                !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) ||
                !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y) ||
                !double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var z))
                return null;
            // For example, "100 0 -50" with toBase 0.001 gives (0.1, 0, -0.05).
            return new Vector3(x * toBase, y * toBase, z * toBase);
        }
    }
}
