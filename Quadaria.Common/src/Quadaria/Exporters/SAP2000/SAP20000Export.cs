/*
 * Holds six joint key labels and a struct grouping a membrane's centroid, keyed joint name/value
 * lists, cross-section name and perimeter.
 */
using System.Collections.Generic;
using Quadaria.Geometry;

namespace Quadaria.Exporters.SAP2000
{

    internal static class Format
    {
        public static readonly IReadOnlyList<string> JointKeys = new System.String[]
            { "P", "V2", "V3", "T", "M2", "M3" };
    }

    struct MembraneProperties
    {
        public Point3 Centroid { get; set; }
        public Dictionary<int, List<(string, object)>> Joints { get; set; }
        public string CroSecName { get; set; }
        public double Perimeter { get; set; }
        /// <summary>
        /// True only for two or more keys; a default struct leaves Joints null, so this throws.
        /// </summary>
        public bool IsMutliOrder => Joints.Keys.Count > 1;
    }
}
