using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Rhino.Geometry;
using Grasshopper.Kernel.Types;

using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Nodes;
using Quadaria.Materials;
using Quadaria.CrossSections;

using feb;




namespace Quadaria.Elements
{
    /// <summary>
    /// Base class for all straight line based elements (beam, truss, spring)
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class GrassElementStraightLine : GrassElement
    {
        [DataMember]
        private Vector3d _x_ori;

        [DataMember]
        private bool _x_ori_given;

        [DataMember]
        private double _alpha;

        [DataMember]
        private double _zg;

        /// <summary>
        /// A value of -1 or any other non-positive value means no buckling length is given;
        /// ToString prints "-" for it.
        /// </summary>
        [DataMember]
        private double _buckling_length_y = -1;

        [DataMember]
        private double _buckling_length_z = -1;

        [DataMember]
        private double _buckling_length_lt = -1;

        //##--- Functions

        #region ## Functions

        /// <summary>
        /// Default constructor.
        /// </summary>
        public GrassElementStraightLine()
        {}

        /// <summary>
        /// Constructor based on two vertices
        /// </summary>
        /// <param name="vtx1"></param>
        /// <param name="vtx2"></param>
        public GrassElementStraightLine(int vtx1, int vtx2)
        {
            _node_inds = new List<int>();
            _node_inds.Add(vtx1);
            _node_inds.Add(vtx2);
        }

        /// <summary>
        /// Constructor based on two points
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public GrassElementStraightLine(Point3d p1, Point3d p2)
        {
            _points = new List<Point3d>();
            _points.Add(p1);
            _points.Add(p2);
        }

        /// <summary>
        /// Just copy data from <paramref name="other"/> to this element.
        /// </summary>
        /// <param name="other">The element 
        /// whose data is copied.</param>
        public void Copy(GrassElementStraightLine other)
        {
            // Copying onto itself is skipped, so nothing is read from fields while they are being
            // overwritten.
            if (this == other)
                return;

            // The base copy runs first so the bar's own fields below are set last; buckling
            // lengths and zg are not copied here.
            base.Copy(other);
            _alpha = other._alpha;
            _x_ori = other._x_ori;
            _x_ori_given = other._x_ori_given;
        }

        #endregion


        //##--- Properties

        #region ## Properties

        public override bool accepts(
            CroSec crosec)
        {
            // Shell cross-sections cannot be carried by a bar, so every other cross-section type
            // is accepted.
            if (crosec is CroSec_Shell)
                return false;
            return true;
        }

        public override bool is_active
        {
            get
            {
                // A bar counts as active only if the base flag is set and its two ends differ,
                // whether they are given as node indices or as points.
                bool act = base.is_active;
                if (act)
                {
                    // Only the first two entries are compared, so this needs at least two entries
                    // whenever the list is not empty.
                    if (nodeInds != null && nodeInds.Count != 0)
                        act = act && (nodeInds[0] != nodeInds[1]);
                    if (points != null && points.Count != 0)
                        act = act && (points[0] != points[1]);
                }
                return act;
            }
            set
            {
                base.is_active = value;
            }
        }

        /// <summary>
        /// This x-orientation of the finite element is
        /// used for stiffness matrix generation and solving.
        /// It usually is a vector pointing into the direction of the bar between
        /// the element's two points perpendicular to which the plane
        /// of the crossection-coordiantes is.
        /// </summary>
        public virtual Vector3d x_ori
        {
            get
            {
                return _x_ori;
            }
            // Setting the orientation also marks it as given, after which x_direction always
            // returns it instead of the bar direction.
            set
            {
                _x_ori = value;
                _x_ori_given = true;
            }
        }

        public bool x_ori_given
        {
            get
            {
                return _x_ori_given;
            }
        }

        /// <summary>
        /// Return the bar's direction vector
        /// (which points into the positive x-direction of the bar's cross-section)
        /// </summary>
        /// <param name="node1">The first point of the bar</param>
        /// <param name="node2">The second point of the bar</param>
        /// <returns></returns>
        public Vector3d x_direction(Point3d node1, Point3d node2)
        {
            // An orientation the user gave wins over the geometry, even if it is not parallel to
            // the bar.
            if (x_ori_given)
                return _x_ori;
            else
            {
                // With coincident ends there is no direction, so the global x-axis is used and no
                // zero vector is returned.
                if (node2.Equals(node1))
                    return new Vector3d(1, 0, 0);
                else
                    return node2 - node1;
            }
        }

        /// <summary>
        /// angle from crosec y-axis to principal axis
        /// in radians.
        /// </summary>
        public virtual double alpha
        {
            get
            {
                return _alpha;
            }
            set
            {
                _alpha = value;
            }
        }


        // some torsional-flexural eigenvalue-stuff

        public virtual double buckling_length_y
        {
            get
            {
                return _buckling_length_y;
            }
            set
            {
                _buckling_length_y = value;
            }
        }

        public virtual double buckling_length_z
        {
            get
            {
                return _buckling_length_z;
            }
            set
            {
                _buckling_length_z = value;
            }
        }

        /// <summary>
        /// buckling length about the longitudinal axis
        /// associated with lateral torsional buckling
        /// </summary>
        public virtual double buckling_length_lt
        {
            get
            {
                return _buckling_length_lt;
            }
            set
            {
                _buckling_length_lt = value;
            }
        }

        public virtual double zg
        {
            get
            {
                return _zg;
            }
            set
            {
                _zg = value;
            }
        }

        #endregion


        //##--- Interface implementations

        #region ## Interface implementations

        //##--- interface IGH_Goo

        #region ## IGH_GOO

        protected void snapNodes(NKDTree kdtree)
        {

            // Elements built from points get their node indices here: each point maps to the
            // nearest tree node, and the point list is then emptied so only the indices remain.
            if (_node_inds == null)
            {
                _node_inds = new List<int>(points.Count);

                // snap beam nodes to point coordinates
                foreach (Point3d pt in points)
                    _node_inds.Add(kdtree.snapIndex_nearest(pt.X, pt.Y, pt.Z));

                _points = new List<Point3d>();
            }
            else
            {
                List<int> snapped_node_inds = new List<int>(_node_inds.Count);
                foreach (int ind in _node_inds)
                {
                    // An index equal to numberOfPoints passes this test; only larger indices
                    // throw.
                    if (ind > kdtree.numberOfPoints())
                    {
                        string msg = "node-index " + ind + " is out of permissible range.";
                        throw new Exception(msg);
                    }
                    // Indices given directly are mapped through the tree so duplicate nodes fold
                    // into one index.
                    snapped_node_inds.Add(kdtree.snapIndex(ind));
                }
                _node_inds = snapped_node_inds;
            }
        }
        #endregion

        #endregion


        #region ## implements GrassElement

        public override bool snapElement(List<Node> nodes, NKDTree kdtree, out string msg)
        {
            msg = "";

            // --- snapping node-indices in order to avoid duplicate nodes
            snapNodes(kdtree);

            // The test reads nodeInds, but the message counts _node_inds.
            if (nodeInds.Count < 2)
            {
                string _msg = "has only " + _node_inds.Count + " node.";
                throw new Exception(_msg);
            }

            // --- clearing element if its base node indexes are equal
            // for active model elements
            if (nodeInds[0] == nodeInds[1])
            {
                // The base setter is used to write the flag directly, since the override here only
                // forwards to it.
                base.is_active = false;
                return true;
            }

            return false;
        }

        #endregion
    }
}
