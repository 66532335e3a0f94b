using System;

#nullable enable

namespace Quadaria.Geometry.Intersection;

public static class Intersections
{
    /// <summary>
    /// Returns true with the hit parameter along the ray and the point; parameter can be negative,
    /// so hits behind the origin are reported too.
    /// </summary>
    public static bool RayTriangle(Ray3 ray, Triangle3 triangle, double tolerance, out double parameter, out Point3 intersectionPoint)
    {
        intersectionPoint = Point3.Unset;
        parameter = 0;
        Vector3 edgeA = triangle.EdgeA;
        Vector3 edgeB = triangle.EdgeB;
        Vector3 edgeC = triangle.EdgeC;

        // Normal and the length of the normal
        Vector3 normal = Vector3.CrossProduct(edgeA, edgeC * -1.0);
        // The normal length is twice the triangle area and also scales the edge tests below.
        double nLength = normal.Length;

        // Face is degenerated
        if (nLength < 1e-12)
            return false;

        // Check if the ray is parallel to the triangle's plane
        double nd = Vector3.DotProduct(normal, ray.Direction);
        // A ray in or parallel to the plane gives no single hit and is rejected rather than
        // dividing by nearly zero.
        if (Math.Abs(nd) < 1e-12)
            return false;

        // Check intersection between the ray and the infinite plane of the triangle
        Vector3 w0 = triangle.A - ray.Origin;
        parameter = Vector3.DotProduct(normal, w0) / nd;

        // Intersection point
        Point3 intersection = ray.Origin + parameter * ray.Direction;
        Vector3 w0A = intersection - triangle.A;
        Vector3 w0B = intersection - triangle.B;
        Vector3 w0C = intersection - triangle.C;

        // Projected face angle measurements w.r.t. each edge.
        Vector3 uA = Vector3.CrossProduct(edgeA, w0A);
        Vector3 uB = Vector3.CrossProduct(edgeB, w0B);
        Vector3 uC = Vector3.CrossProduct(edgeC, w0C);

        // Each test checks the point lies on the inner side of one edge; the tolerance is scaled
        // by normal and edge length so it acts as a distance, letting points within it outside the
        // edge still count.
        if (Vector3.DotProduct(normal, uA) < -tolerance * nLength * edgeA.Length)
            return false;
        if (Vector3.DotProduct(normal, uB) < -tolerance * nLength * edgeB.Length)
            return false;
        if (Vector3.DotProduct(normal, uC) < -tolerance * nLength * edgeC.Length)
            return false;

        intersectionPoint = intersection;
        return true;
    }
}
