using System;
using Rhino.Geometry;

namespace Quadaria.Utilities.GUI
{
  /// <summary>
  /// An endpoint tagged with its line, ordered by X and then by Y for the sweep.
  /// </summary>
  public class PrioPoint : IComparable<PrioPoint>
  {
    public Point3d vertex;
    public int line_index;
    public static double EPS = 1e-6;

    public PrioPoint(Point3d vtx, int line_index)
    {
      vertex = vtx;
      this.line_index = line_index;
    }

    public int CompareTo(PrioPoint pt)
    {
      // compares this to PrioPoint pt
      // returns a negative integer if this pt is less than pt
      // 0 if equal
      // positive if this is larger than pt
      double d = vertex.X - pt.vertex.X;
      // X values closer than EPS count as equal, and Y breaks the tie. Z is never compared.
      if (Math.Abs(d) < EPS)
      {
        if (vertex.Y < pt.vertex.Y)
          return -1;
        else if (vertex.Y > pt.vertex.Y)
          return 1;
      }
      else {
        if (vertex.X < pt.vertex.X)
          return -1;
        else if (vertex.X > pt.vertex.X)
          return 1;
      }
      return 0;
    }

  }
}
