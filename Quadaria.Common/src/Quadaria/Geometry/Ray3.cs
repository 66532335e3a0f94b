/*
 * Holds a ray as a start point and a direction, both settable after construction.
 */
namespace Quadaria.Geometry;

public struct Ray3
{
    public Ray3(Point3 origin, Vector3 direction)
    {
        Origin = origin;
        Direction = direction;
    }

    public Point3 Origin { get; set; }

    public Vector3 Direction { get; set; }
}
