/*
 * Defines three ways to give an element's position: an empty placeholder, a list of node indexes,
 * or a list of explicit points. Each class answers the same queries: raw indexes or points,
 * indexes resolved through a kd-tree, and points looked up in a node or point list. A class
 * returns an empty list for any query it has no data for. Index positions snap each index through
 * the kd-tree or read coordinates by index, while point positions find node indexes by snapping
 * each point through the kd-tree. Both data-carrying classes write their one list under a fixed
 * key, and the serialization constructor reads it back.
 */
using System.Collections.Generic;
using feb;
using Quadaria.Geometry;
using Quadaria.Nodes;
using Quadaria.Utilities;
using Node = Quadaria.Nodes.Node;

namespace Quadaria.Elements
{
    #region BuilderElementPosition
    /// <summary>
    /// Placeholder position with no endpoints, so every query returns a new empty list and ToString
    /// returns the "?" form.
    /// </summary>
    [System.Serializable]
    public sealed class BuilderElementPosition : IBuilderElementPosition
    {
        #region Constructor

        /// <summary>
        /// Private, so instances come only through Default.
        /// </summary>
        private BuilderElementPosition()
        {
        }

        #endregion

        #region Public methods

        /// <inheritdoc />
        public IBuilderElementPosition Clone()
        {
            // The class has no fields, so a shallow copy is complete, but the result is a new
            // object rather than Default itself.
            return (IBuilderElementPosition)MemberwiseClone();
        }

        /// <inheritdoc />
        public bool UniqueEndpoints()
        {
            return false;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return "from:(?) to:(?);";
        }

        /// <inheritdoc />
        public IReadOnlyList<int> Indexes()
        {
            return new List<int>();
        }

        /// <inheritdoc />
        public IReadOnlyList<int> Indexes(NKDTreeDupli kdtree, MessageLogger logger)
        {
            return new List<int>();
        }

        /// <inheritdoc />
        public IReadOnlyList<Point3> Points()
        {
            return new List<Point3>();
        }

        /// <inheritdoc />
        public IReadOnlyList<Point3> Points(IReadOnlyList<Node> nodes, MessageLogger logger)
        {
            return new List<Point3>();
        }

        /// <inheritdoc />
        public IReadOnlyList<Point3> Points(IReadOnlyList<Point3> points, MessageLogger logger)
        {
            return new List<Point3>();
        }
        #endregion

        #region Singleton

        /// <summary>
        /// Built on the first read and then reused.
        /// </summary>
        public static BuilderElementPosition Default => default_instance ?? (default_instance = new BuilderElementPosition());
        private static BuilderElementPosition default_instance;
        #endregion

    }
    #endregion

    #region BuilderElementPositionByIndexes
    /// <summary>
    /// The first index is the start node, the last is the end node, and any indexes in between are
    /// nodes along the way.
    /// </summary>
    [System.Serializable]
    public class BuilderElementPositionByIndexes : IBuilderElementPosition, System.Runtime.Serialization.ISerializable
    {
        #region Members

        /// <summary>
        /// Gets the indizes of the nodes.
        /// </summary>
        private readonly IReadOnlyList<int> indexes_;
        #endregion

        #region Constructors

        public BuilderElementPositionByIndexes(IReadOnlyList<int> Indexes)
        {
            // The caller's list is kept as is, not copied, so later changes to it show through
            // here; Clone makes an independent copy.
            indexes_ = Indexes;
        }
        #endregion

        #region Serialization

        protected BuilderElementPositionByIndexes(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The key must match the one written in GetObjectData.
            indexes_ = (IReadOnlyList<int>)info.GetValue("Indexes", typeof(IReadOnlyList<int>));
        }
        #endregion

        #region Public methods

        /// <inheritdoc />
        public IBuilderElementPosition Clone()
        {
            return new BuilderElementPositionByIndexes(new List<int>(indexes_));
        }

        /// <inheritdoc />
        public bool UniqueEndpoints()
        {
            // Needs at least two indexes with different ends; for example, [3,7] gives true, while
            // [3,7,3] and [3] give false.
            if (indexes_.Count > 1 && indexes_[0] != indexes_[indexes_.Count - 1])
                return true;
            return false;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            if (indexes_.Count == 0)
                return "from:(?) to:(?);";
            // For [4,9,2,6] this builds "from:(4) to:(6)" and then adds " via:(9,2)"; with one or
            // two indexes no via part is added.
            string from = $"from:({indexes_[0]}) to:({indexes_[indexes_.Count - 1]})";
            string via = string.Empty;
            if (indexes_.Count > 2)
                via = string.Join(",", System.Linq.Enumerable.Take(System.Linq.Enumerable.Skip(indexes_, 1), indexes_.Count - 2));

            if (via == string.Empty)
                return from;
            return from + " via:(" + via + ")";
        }

        /// <inheritdoc />
        public IReadOnlyList<int> Indexes()
        {
            // Returns the stored list itself, not a copy.
            return indexes_;
        }

        /// <inheritdoc />
        public IReadOnlyList<int> Indexes(NKDTreeDupli kdtree, MessageLogger logger)
        {
            var Indexes_ = new List<int>(indexes_.Count);
            foreach (var i in indexes_)
            {
                // Each index must lie in [0, numberOfPoints) before snapIndex maps it; the first
                // bad index throws, so no partial list is returned.
                if (i < kdtree.numberOfPoints() && i >= 0)
                {
                    Indexes_.Add(kdtree.snapIndex(i));
                }
                else
                {
                    throw new System.Exception("node-index " + i + " is out of permissible range.");
                }
            }
            return Indexes_;
        }

        /// <inheritdoc />
        public IReadOnlyList<Point3> Points()
        {
            return new List<Point3>();
        }

        /// <inheritdoc />
        public IReadOnlyList<Point3> Points(IReadOnlyList<Node> nodes, MessageLogger logger)
        {
            var Vertices = new List<Point3>(indexes_.Count);
            foreach (var i in indexes_)
            {
                if (i >= nodes.Count || i < 0)
                {
                    // Unlike the kd-tree overload, a bad index is only logged, and the whole
                    // result becomes empty rather than partial.
                    logger.Add("node-index " + i + " is out of permissible range.");
                    return new List<Point3>();
                }
                // Reads the pos of the node at that index.
                Vertices.Add(nodes[i].pos);
            }
            return Vertices;
        }

        /// <inheritdoc />
        public IReadOnlyList<Point3> Points(IReadOnlyList<Point3> points, MessageLogger logger)
        {
            var Vertices = new List<Point3>(indexes_.Count);
            foreach (var i in indexes_)
            {
                if (i >= points.Count || i < 0)
                {
                    // Same rule as the node overload: log the bad index and return an empty list.
                    logger.Add("node-index " + i + " is out of permissible range.");
                    return new List<Point3>();
                }
                Vertices.Add(points[i]);
            }
            return Vertices;
        }
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            // Serialized under "Indexes", the key the protected constructor reads.
            info.AddValue("Indexes", indexes_);
        }
        #endregion
    }
    #endregion

    #region BuilderElementPositionByPoints
    /// <summary>
    /// Position given by coordinates, which are matched to node indexes only when Indexes is called
    /// with a kd-tree.
    /// </summary>
    [System.Serializable]
    public class BuilderElementPositionByPoints : IBuilderElementPosition, System.Runtime.Serialization.ISerializable
    {
        #region Members

        /// <summary>
        /// Gets the vertex points.
        /// </summary>
        private readonly IReadOnlyList<Point3> points_;
        #endregion

        #region Constructors

        public BuilderElementPositionByPoints(IReadOnlyList<Point3> points)
        {
            // Stored without copying, as in the index variant.
            points_ = points;
        }
        #endregion

        #region Serialization

        protected BuilderElementPositionByPoints(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The key must match the one written in GetObjectData.
            points_ = (IReadOnlyList<Point3>)info.GetValue("Points", typeof(IReadOnlyList<Point3>));
        }
        #endregion

        #region  public methods

        /// <inheritdoc />
        public IBuilderElementPosition Clone()
        {
            return new BuilderElementPositionByPoints(new List<Point3>(points_));
        }

        /// <inheritdoc />
        public bool UniqueEndpoints()
        {
            // Compares the end points with Point3's != operator; for example, a closed loop whose
            // last point repeats its first gives false.
            if (points_.Count > 1 && points_[0] != points_[points_.Count - 1])
                return true;
            return false;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            if (points_.Count == 0)
                return "from:(?) to:(?);";
            // No parentheses are added here, so the brackets in the text come from Point3's
            // ToString.
            string from = $"from:{points_[0]} to:{points_[points_.Count - 1]}";
            string via = string.Empty;
            if (points_.Count > 2)
                via = string.Join(",", System.Linq.Enumerable.Take(System.Linq.Enumerable.Skip(points_, 1), points_.Count - 2));

            if (via == string.Empty)
                return from;
            return from + " via:(" + via + ")";
        }

        /// <inheritdoc />
        public IReadOnlyList<int> Indexes()
        {
            // Without a kd-tree these points have no known node indexes.
            return new List<int>();
        }

        /// <inheritdoc />
        public IReadOnlyList<int> Indexes(NKDTreeDupli kdtree, MessageLogger logger)
        {
            var Indexes_ = new List<int>(points_.Count);
            foreach (var pt in points_)
            {
                // A negative result, reported as meaning no nodes exist yet, logs the vertex and
                // empties the whole result.
                int i = kdtree.snapIndex_minConnect(pt.X, pt.Y, pt.Z);
                if (i < 0)
                {
                    logger.Add("Vertex (" + pt.X + "/" + pt.Y + "/" + pt.Z + ") is not part of the model because no nodes have been added yet.");
                    return new List<int>();
                }
                Indexes_.Add(i);
            }
            return Indexes_;
        }

        /// <inheritdoc />
        public IReadOnlyList<Point3> Points()
        {
            // The stored points are returned unchanged.
            return points_;
        }

        /// <inheritdoc />
        public IReadOnlyList<Point3> Points(IReadOnlyList<Node> nodes, MessageLogger logger)
        {
            // The node list and logger are ignored, because the points are already coordinates.
            return points_;
        }

        /// <inheritdoc />
        public IReadOnlyList<Point3> Points(IReadOnlyList<Point3> points, MessageLogger logger)
        {
            // The point list and logger are ignored, as in the node overload.
            return points_;
        }
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            // Serialized under "Points", the key the protected constructor reads.
            info.AddValue("Points", points_);
        }
        #endregion
    }
    #endregion
}
