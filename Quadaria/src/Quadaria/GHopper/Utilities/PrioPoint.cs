/*
 * Orders points by X, treating X values closer than EPS as equal and then ordering by Y;
 * line_index plays no part in the ordering.
 */
using Quadaria.Geometry;
using System;

namespace Quadaria.GHopper.Utilities
{

  // Represents a point that is sorted by its X- and then by its Y-coordinate.
  public class PrioPoint : IComparable<PrioPoint>
  {
    public static double EPS =1e-6;
    public Point3 vertex;
    public int line_index;

    public PrioPoint(Point3 vtx, int line_index)
    {
      vertex = vtx;
      this.line_index = line_index;
    }

    public int CompareTo(PrioPoint pt)
    {
      // Example: X values 2.0 and 2.0000005 differ by 5e-7, which is less than EPS, so Y decides;
      // Y itself is compared exactly, with no tolerance.
      if (Math.Abs(vertex.X - pt.vertex.X) < EPS)
      {
        if (vertex.Y < pt.vertex.Y)
          return -1;
        if (vertex.Y > pt.vertex.Y)
          return 1;
      }
      else
      {
        if (vertex.X < pt.vertex.X)
          return -1;
        if (vertex.X > pt.vertex.X)
          return 1;
      }
      return 0;
    }
  }
}
