using Quadaria.Elements;
using Quadaria.FEBridge;
using Rhino.Geometry;
using System.Collections.Generic;

namespace Quadaria.Elements
{
    //-----------------------------------------------------------------
    public class ElementStates
    {
        /// <summary> points of k states of an FE element, given in the element coordinates</summary>
        public List<Point3d> base_points = new List<Point3d>();
        /// <summary> states of k states of an FE element</summary>
        public List<PointState> states = new List<PointState>();
        /// <summary> orthogonal local coordinate axes of k states of an FE element in world coordinates</summary>
        public List<Vector3d[]> coosys = new List<Vector3d[]>();

        /// <summary>
        /// Counts base_points only; the states and coosys lists are expected to have the same
        /// length.
        /// </summary>
        public int nStates()
        { return base_points.Count; }
    }
}
