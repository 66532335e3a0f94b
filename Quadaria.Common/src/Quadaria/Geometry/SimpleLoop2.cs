/*
 * Treats a vertex list as a closed 2D polygon. Segments walks consecutive vertex pairs and then
 * the closing edge, and Intersects, ProjectBack and GetBoundingBox2 all work from those vertices
 * or edges.
 */
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Geometry
{
    public class SimpleLoop2 : ILoop2
    {
        #region fields
        
        private readonly List<Point2> _vertices;
        
        #endregion
        
        #region constructors

        public SimpleLoop2(List<Point2> vertices)
        {
            // The list is kept by reference, so later changes made by the caller show up in the
            // loop.
            _vertices = vertices;
        }
        
        #endregion

        public IEnumerable<Line2> Segments()
        {
            int index = 0;
            while (index < _vertices.Count - 1)
            {
                yield return new Line2(_vertices[index], _vertices[index+1]);
                index++;
            }
            // Closing edge from the last vertex back to the first; with a single vertex it has
            // zero length.
            yield return new Line2(_vertices[_vertices.Count - 1], _vertices[0]);
        }
        
        public bool Intersects(Line2 line, ref Point2 pointIntersect)
        {
            // Returns at the first edge, in Segments order, that Line2.Intersect reports as hit.
            foreach (Line2 lineSegment in Segments())
                if (Line2.Intersect(lineSegment, line, out pointIntersect, false))
                    return true;
            return false;
        }

        public Point2 ProjectBack(Line2 line)
        {
            Point2 ptIntersect = new Point2();
            // With no hit, the line's end point is returned instead.
            if (!Intersects(line, ref ptIntersect))
                return line.End;
            return ptIntersect;
        }

        public AxisAlignedBoundingBox2 GetBoundingBox2()
        {
            // Needs at least one vertex, since Min and Max throw on an empty list.
            double minx = _vertices.Min(v => v.X);
            double miny = _vertices.Min(v => v.Y);
            double maxx = _vertices.Max(v => v.X);
            double maxy = _vertices.Max(v => v.Y);
            return new AxisAlignedBoundingBox2(new Point2(minx, miny), new Point2(maxx, maxy));
        }
    }
}
