/*
 * Node of an axis-aligned bounding-box tree. It stores a box by its lower (lx, ly, lz) and upper
 * (ux, uy, uz) corners, two child links and a list of triangles, and intersect tests a ray against
 * the box with the slab method. The constructor leaves both children null and starts with an empty
 * triangle list.
 */
using System.Collections.Generic;

namespace Quadaria.Utilities.AABBTrees
{
  public class AABBTreeNode
  {
    public double lx; public double ly; public double lz;
    public double ux; public double uy; public double uz;

    public AABBTreeNode left;
    public AABBTreeNode right;
    public List<Triangle> tris;

    public AABBTreeNode(double lx, double ly, double lz, 
      double ux, double uy, double uz)
    {
      this.lx = lx; this.ly = ly; this.lz = lz;
      this.ux = ux; this.uy = uy; this.uz = uz;
      tris = new List<Triangle>();
    }

    public bool intersect(Ray r)
    {
      // The ray counts as the segment origin + t*direction for t from 0 to 1, so boxes lying
      // beyond origin+direction are not hit.
      double tmin = 0.0;
      double tmax = 1.0;

      double tlx; double tux;
      // For a negative direction component the upper plane is met first, so the bounds swap to
      // keep the entry parameter below the exit parameter.
      if (r.direction.x>=0)
      {
        tlx = (lx - r.origin.x); tlx = tlx / r.direction.x;
        tux = (ux - r.origin.x); tux = tux / r.direction.x;
      }
      else
      {
        tlx = (ux - r.origin.x); tlx = tlx / r.direction.x;
        tux = (lx - r.origin.x); tux = tux / r.direction.x;
      }
      double tly; double tuy;
      if (r.direction.y >= 0)
      {
        tly = (ly - r.origin.y); tly = tly / r.direction.y;
        tuy = (uy - r.origin.y); tuy = tuy / r.direction.y;
      }
      else
      {
        tly = (uy - r.origin.y); tly = tly / r.direction.y;
        tuy = (ly - r.origin.y); tuy = tuy / r.direction.y;
      }
      // If the x and y parameter intervals do not overlap, the ray passes the box without entering
      // it.
      if (tlx > tuy || tly > tux) { return false; }
      else
      {
        if (tly > tlx) tlx = tly;
        if (tuy < tux) tux = tuy;
        double tlz; double tuz;
        if (r.direction.z >= 0)
        {
          tlz = (lz - r.origin.z); tlz = tlz / r.direction.z;
          tuz = (uz - r.origin.z); tuz = tuz / r.direction.z;
        }
        else
        {
          tlz = (uz - r.origin.z); tlz = tlz / r.direction.z;
          tuz = (lz - r.origin.z); tuz = tuz / r.direction.z;
        }
        if (tlx > tuz || tlz > tux) { return false; }
        else
        {
          if (tlz > tlx) tlx = tlz;
          if (tuz < tux) tux = tuz;
          // Example: origin (0,0,0), direction (2,2,2) and a box from (1,1,1) to (3,3,3) give
          // entry 0.5 and exit 1.5 on every axis. Since 0.5 < 1 and 1.5 > 0, the result is true.
          // Both comparisons are strict, so a box first reached exactly at t = 1 is missed.
          return tlx < tmax && tux > tmin;
        }
      }      
    }
  }
}
