using Quadaria.Geometry;

namespace Quadaria.Results.ShellSection
{
    /// <summary>
    /// The parameters of the marching algorithm: the shell mesh, the polyline that is projected on
    /// it, the projection direction, the length tolerance and the smallest step (as a fraction of a
    /// segment) with which a segment is sampled for a first hit on the mesh.
    /// </summary>
    public class MarchingInfo : IIntersectionRetrieverInfo
    {
        public MarchingInfo(ShellSectionGeometry shellSectionGeometry, PolyLine3 inputPolyline, Vector3 projectionVector,
            double tolerance, double delta)
        {
            ShellSectionGeometry = shellSectionGeometry;
            InputPolyline = inputPolyline;
            ProjectionVector = projectionVector;
            Tolerance = tolerance;
            Delta = delta;
        }

        public ShellSectionGeometry ShellSectionGeometry { get; }
        public PolyLine3 InputPolyline { get; }
        public Vector3 ProjectionVector { get; }
        public double Tolerance { get; }
        public double Delta { get; }

        public feb.ShellMesh MeshGroup => ShellSectionGeometry?.MeshGroup;
        public feb.AABBTree AabbTree => ShellSectionGeometry?.AabbTree;

        /// <summary>
        /// A march needs a mesh with its tree, a polyline of two or more points, a projection
        /// direction of non-zero length and positive tolerance and step.
        /// </summary>
        public bool IsValid =>
            ShellSectionGeometry != null && MeshGroup != null && AabbTree != null
            && InputPolyline != null && InputPolyline.PointCount >= 2
            && ProjectionVector.Length > 0 && !double.IsNaN(ProjectionVector.Length)
            && Tolerance > 0 && Delta > 0;
    }
}
