/*
 * Planar loop with line segments, a 2D bounding box, a line intersection test and ProjectBack.
 */
using System.Collections.Generic;

namespace Quadaria.Geometry {
  public interface ILoop2 {
    IEnumerable<Line2> Segments();
    AxisAlignedBoundingBox2 GetBoundingBox2();
    /// <summary>
    /// pointIntersect is a ref parameter, so the caller must assign it before the call.
    /// </summary>
    bool Intersects(Line2 line, ref Point2 pointIntersect);
    Point2 ProjectBack(Line2 line);
  }
}
