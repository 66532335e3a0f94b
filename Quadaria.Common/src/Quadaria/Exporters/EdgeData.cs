using Quadaria.Geometry;

namespace Quadaria.Exporters
{
    /// <summary>
    /// Geometric information about model element (beam).
    /// </summary>
    public readonly struct EdgeData
    {
        /// <summary>
        /// All control points of a curve (not only start and end nodes).
        /// </summary>
        public readonly Point3[] ControlPoints;

        public readonly CurveSpanType CurveType;

        /// <summary>
        /// Individual beam element id.
        /// </summary>
        public readonly int Index;

        /// <summary>
        /// The edge index is kept as given; callers without an id use the other constructor.
        /// </summary>
        public EdgeData(Point3[] points, CurveSpanType curveSpanType, int edgeIndex)
        {
            CurveType = curveSpanType;
            Index = edgeIndex;
            ControlPoints = points;
        }

        public EdgeData(Point3[] points, CurveSpanType curveSpanType)
        {
            CurveType = curveSpanType;
            // -1 marks an edge that has no individual element id.
            Index = -1;
            ControlPoints = points;
        }
    }
}
