// Stand-in of the CAD program's RhinoCommon: point lists.
using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace Rhino.Collections
{
  [Serializable]
  public class RhinoList<T> : List<T>
  {
    public RhinoList() { }
    public RhinoList(int capacity) : base(capacity) { }
    public RhinoList(IEnumerable<T> collection) : base(collection) { }
    public T First => Count > 0 ? this[0] : default(T);
    public T Last => Count > 0 ? this[Count - 1] : default(T);
  }

  [Serializable]
  public class Point3dList : RhinoList<Point3d>
  {
    public Point3dList() { }
    public Point3dList(int capacity) : base(capacity) { }
    public Point3dList(IEnumerable<Point3d> collection) : base(collection) { }
    public Point3dList(params Point3d[] initialPoints) : base(initialPoints) { }
    public BoundingBox BoundingBox => new BoundingBox(this);
    public void Add(double x, double y, double z) => Add(new Point3d(x, y, z));
    public static int ClosestIndexInList(IList<Point3d> list, Point3d p)
    {
      int best = -1; double d = double.MaxValue;
      for (int i = 0; i < list.Count; i++)
      {
        double di = list[i].DistanceToSquared(p);
        if (di < d) { d = di; best = i; }
      }
      return best;
    }
    public void Transform(Transform xf) { for (int i = 0; i < Count; i++) this[i] = xf * this[i]; }
  }

  public class CurveList : RhinoList<Curve>
  {
    public CurveList() { }
    public CurveList(IEnumerable<Curve> collection) : base(collection) { }
    public void Add(Line line) => Add(new LineCurve(line));
  }
}
