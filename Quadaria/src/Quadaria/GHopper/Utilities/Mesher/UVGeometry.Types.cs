/*
 * Enums for the mesh input geometry kind (points, or points with curves) and the UV projection
 * method.
 */
namespace Quadaria.GHopper.Utilities.Mesher;

public static partial class UVGeometry
{
    public enum MeshInputGeometryType
    {
        Points,
        PointsAndCurves
    }

    public enum UVProjectionMethod
    {
        Project = 1,
        Reconstruct
    }
}
