using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;

namespace Quadaria.Results.ShellSection
{
    /// <summary>
    /// Why the march along one segment stopped.
    /// </summary>
    public enum MarchExitCodes
    {
        EndPointReached,
        NakedEdgeReached,
        EdgeSharedByMoreThen2FacesReached,
        InitialPositionOnMeshReached,
        MarchDirectionInverted,
    }

    /// <summary>
    /// The state of a march that the steps hand on: where the march started on the mesh, the edge
    /// and position it continues from, the face it is in, the point it came from, the projections
    /// of the current segment's end and whether it may report an inversion of its direction.
    /// </summary>
    public class MarchingBC
    {
        public int InitialFaceIndex { get; set; } = -1;
        public Point3 InitialPositionOnMesh { get; set; } = Point3.Unset;
        public int CurrentFaceIndex { get; set; } = -1;
        public Edge3ShellMesh StartingEdge { get; set; }
        public Point3 StartingPositionOnEdge { get; set; } = Point3.Unset;
        public Point3 PreviousPositionOnMesh { get; set; } = Point3.Unset;
        public RayMeshIntersection SegmentEndIntersections { get; set; }
        public bool IsSwitchActive { get; set; }
    }

    /// <summary>
    /// The points where a ray hits a mesh, one per hit face, keyed by the face index.
    /// </summary>
    public class RayMeshIntersection
    {
        private readonly Dictionary<int, Point3> _points = new Dictionary<int, Point3>();

        /// <summary>A face hit twice keeps its first point.</summary>
        public void Add(int faceIndex, Point3 point)
        {
            if (!_points.ContainsKey(faceIndex))
                _points.Add(faceIndex, point);
        }

        public int Count => _points.Count;

        public IEnumerable<int> FaceIndexes => _points.Keys;

        /// <summary>The hit point in a face; throws if the ray does not hit that face.</summary>
        public Point3 this[int faceIndex] => _points[faceIndex];

        public bool TryGetPoint(int faceIndex, out Point3 point) => _points.TryGetValue(faceIndex, out point);

        /// <summary>
        /// The hit nearest to a point, with its face. Of equally near hits the first added wins.
        /// Throws if there is no hit.
        /// </summary>
        public KeyValuePair<int, Point3> GetClosestIntersection(Point3 point)
        {
            if (_points.Count == 0)
                throw new InvalidOperationException("The ray hits no face of the mesh.");
            KeyValuePair<int, Point3> best = default;
            double bestDist = double.PositiveInfinity;
            foreach (var kv in _points)
            {
                double d = (kv.Value - point).Length;
                if (d < bestDist)
                {
                    bestDist = d;
                    best = kv;
                }
            }
            return best;
        }
    }

    /// <summary>
    /// A run of consecutive vertices FirstIndx..LastIndx of a polyline; indices are those of the
    /// whole polyline. The march on it starts at MarchStartingIndx.
    /// </summary>
    public class SubPolyline3
    {
        private readonly PolyLine3 _polyline;

        public SubPolyline3(PolyLine3 polyline, int firstIndx, int lastIndx)
        {
            _polyline = polyline;
            FirstIndx = firstIndx;
            LastIndx = lastIndx;
            MarchStartingIndx = firstIndx;
        }

        public PolyLine3 Polyline => _polyline;
        public int FirstIndx { get; set; }
        public int LastIndx { get; set; }
        public int MarchStartingIndx { get; set; }

        /// <summary>A vertex of the polyline, by its index in the whole polyline.</summary>
        public Point3 this[int index] => _polyline[index];

        public int Count => LastIndx - FirstIndx + 1;
        public Point3 FirstPoint => _polyline[FirstIndx];
        public Point3 LastPoint => _polyline[LastIndx];
        public Point3 MarchStartingPt => _polyline[MarchStartingIndx];

        public bool IsLastPointEqualPolylineEnd() => LastIndx >= _polyline.PointCount - 1;

        /// <summary>
        /// Becomes the rest of the polyline: from this run's last vertex to the polyline's end,
        /// marching from its first vertex.
        /// </summary>
        public void BecomesItsComplement()
        {
            FirstIndx = LastIndx;
            LastIndx = _polyline.PointCount - 1;
            MarchStartingIndx = FirstIndx;
        }
    }

    /// <summary>
    /// The projections on the mesh of the vertices of a sub-polyline, by vertex index of the whole
    /// polyline; a vertex without a projection has null.
    /// </summary>
    public class SubPolyVerticesIntersection
    {
        private readonly SubPolyline3 _subPolyline;
        private readonly Dictionary<int, RayMeshIntersection> _intersections = new Dictionary<int, RayMeshIntersection>();

        public SubPolyVerticesIntersection(SubPolyline3 subPolyline)
        {
            _subPolyline = subPolyline;
        }

        public void Add(int vertexIndex, RayMeshIntersection intersection) => _intersections[vertexIndex] = intersection;

        /// <summary>The projections of a vertex; null if it has none or was not projected.</summary>
        public RayMeshIntersection this[int vertexIndex] =>
            _intersections.TryGetValue(vertexIndex, out var r) ? r : null;

        /// <summary>True if no vertex has a projection.</summary>
        public bool IsEmpty() => _intersections.Values.All(r => r == null);

        /// <summary>
        /// Keeps only the projections of the sub-polyline's last vertex, which is the first vertex
        /// of the next sub-polyline.
        /// </summary>
        public void SaveLastAndInitialize()
        {
            RayMeshIntersection last = this[_subPolyline.LastIndx];
            _intersections.Clear();
            _intersections[_subPolyline.LastIndx] = last;
        }
    }

    /// <summary>
    /// The part of a section that a march found: its points on the mesh in order and the indices of
    /// the faces it crossed.
    /// </summary>
    public class CrossedSection
    {
        public CrossedSection()
        {
            Polyline = new PolyLine3();
            FaceIndexes = new List<int>();
        }

        public PolyLine3 Polyline { get; }
        public List<int> FaceIndexes { get; }
        public int PointCount => Polyline.PointCount;

        public void AddPoint(Point3 point) => Polyline.Points.Add(point);

        public void AddFaceIndx(int faceIndex) => FaceIndexes.Add(faceIndex);

        /// <summary>Appends the points and faces of another section.</summary>
        public void AddCrossedSection(CrossedSection other)
        {
            Polyline.Points.AddRange(other.Polyline.Points);
            FaceIndexes.AddRange(other.FaceIndexes);
        }

        /// <summary>Inserts the points and faces of another section at a position.</summary>
        public void AddCrossedSectionAt(int index, CrossedSection other)
        {
            Polyline.Points.InsertRange(index, other.Polyline.Points);
            FaceIndexes.InsertRange(index, other.FaceIndexes);
        }

        /// <summary>Reverses the order of the points and of the faces.</summary>
        public void Reverse()
        {
            Polyline.Points.Reverse();
            FaceIndexes.Reverse();
        }
    }
}
