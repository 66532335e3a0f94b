using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using Quadaria.Utilities;
using Quadaria.Nodes;
using Quadaria.Models;
using feb;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Color = System.Drawing.Color;

namespace Quadaria.Loads
{
    /// <summary>
    /// This class specifies a point mass. A point mass can be
    /// attached to a node or to a position in space.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class PointMass : Load
    {
        [DataMember]
        Point3d _position;
        [DataMember]
        double _mass;
        [DataMember]
        double _rho;
        [DataMember]
        bool _pos_set;
        [DataMember]
        bool _node_ind_set;
        /// <summary>
        /// Starts at -1, meaning no node is attached yet; setNodeInd rejects negative indices.
        /// </summary>
        [DataMember]
        int _node_ind = -1;

        /// <summary>
        /// Parameterless constructor used when the object is created without values, as during
        /// deserialization.
        /// </summary>
        public PointMass()
            : base(-1)
        {
        }

        /// <summary>
        /// The copy constructor.
        /// </summary>
        public PointMass(PointMass other)
            : base(-1)
        {
            _node_ind = other._node_ind;
            _position = other._position;
            _mass = other._mass;
            _rho = other._rho;
            _pos_set = other._pos_set;
            _node_ind_set = other._node_ind_set;
        }

        /// <summary>
        /// Construct a new 'PointMass.LoadPointmass()' object.
        /// </summary>
        /// <param name="ID">ID of an attached node</param>
        /// <param name="m">translational mass value</param>
        public PointMass(int ID, double m, double rho) : base(-1)
        {
            // Goes through the property so the node flag is set and the position flag cleared.
            node_ind = ID;
            _mass = m;
            _rho = rho;
        }

        /// <summary>
        /// Construct a new 'PointMass' object.
        /// </summary>
        /// <param name="pos">position of mass</param>
        /// <param name="m">mass value</param>
        public PointMass(Point3d pos, double m, double rho) : base(-1)
        {
            // Goes through the property so the position flag is set.
            position = pos;
            _mass = m;
            _rho = rho;
        }

        /// <summary>
        /// sets the index of the attached node
        /// If this point-mass represents a mesh-load, then
        /// the index points a vertex of the mesh.
        /// </summary>
        public int node_ind
        {
            get
            {
                return _node_ind;
            }
            // Setting an index clears the position flag, so setNodeInd will not search again once
            // a node is found.
            set
            {
                _node_ind = value;
                _pos_set = false;
                _node_ind_set = true;
            }
        }
        /// <summary>
        /// sets the real space position of this point LoadPointmass.
        /// If this point LoadPointmass represents a mesh-load, then
        /// the position is the centroide of the area around a vertex.
        /// </summary>
        public Point3d position
        {
            get { return _position; }
            // Setting a position clears the node flag, as setting an index clears the position flag.
            set
            {
                _position = value;
                _pos_set = true;
                _node_ind_set = false;
            }
        }
        /// <summary>
        /// is this mass object attached with a node?
        /// </summary>
        public bool indexSet
        {
            get { return _node_ind_set; }
        }
        /// <summary>
        /// is this mass object attached to a absolut position?
        /// </summary>
        public bool positionSet
        {
            get { return _pos_set; }
        }

        /// <summary>
        /// returns mass [kg]
        /// </summary>
        public double mass()
        {
            return _mass;
        }

        /// <summary>
        /// gives string with content or part of contents of point-mass object
        /// </summary>
        /// <returns>string</returns>
        public override string toString()
        {
            UnitsConversionFactory ucFactory = UnitsConversionFactories.Conv();
            UnitConversion ucMass = ucFactory.kg();
            string str;

            if (indexSet)
            {
                str = "Point-mass: PInd(" + node_ind + ") " + ucMass.toUnit(_mass) + ucMass.unitB;
            }
            else
            {
                str = "Point-mass: (" + position + ") " + ucMass.toUnit(_mass) + ucMass.unitB;
            }
            return str;
        }

        /// <summary>
        /// calculates a bounding box around this point LoadPointmass
        /// </summary>
        override public Rhino.Geometry.BoundingBox BoundingBox
        {
            // Fixed box that does not depend on the mass position.
            get { return new Rhino.Geometry.BoundingBox(0, 0, 0, 5, 5, 5); }
        }

        /// <summary>
        /// provides a preview mesh of this point LoadPointmass
        /// </summary>
        public void preview(IGH_PreviewArgs args, List<Node> vertex,
                            int lc, double force_scale,
                            bool with_numbers, string load_number_fmt,
                            Transform transform, int offset)
        {
            // Requires node_ind to be a valid vertex index, so setNodeInd must run first.
            Point3d cen = vertex[node_ind].pos_disp;
            // Radius of a sphere with volume mass/rho, from V = 4/3·pi·r³; for example mass 1000
            // and rho 1000 give r ≈ 0.62.
            double rad = Math.Pow(_mass / _rho * 3 / 4 / Math.PI, 1.0 / 3.0);
            Sphere sphere = new Sphere(cen, rad);
            args.Display.DrawSphere(sphere, charColor(), 1);
            if (with_numbers)
            {
                Utils.drawAnnotation(args, cen, transform, load_number_fmt, _mass, Color.DarkGreen, offset);
            }
        }

        /// <summary>
        /// returns absolut value of greates load.
        /// </summary>
        public override double maxAbsLoad()
        {
            // Constant so the display scaling of other loads does not depend on the mass value.
            return 1.0;
        }

        /// <summary>
        /// determines the index of the node this point-mass is attached to
        /// </summary>
        public PointMass setNodeInd(int i, NKDTree nodes_tree,
                                   List<Node> vertices,
                                   double limit_dist)
        {
            // Returns this instance unchanged when it already has a node index; a clone is made
            // only when the index has to be found.
            PointMass res = this;
            if (res.positionSet)
            { //search for index
                int ni = nodes_tree.snapIndex_isNear(
                                            res.position.X,
                                            res.position.Y,
                                            res.position.Z,
                                            limit_dist);
                if (ni != -1)
                {
                    // Changes go to a clone so the position-based original is left as it was and
                    // can be snapped again.
                    res = (PointMass)res.Clone();
                    res.node_ind = ni;
                }
                else
                {
                    string msg = "Point-mass: Could not find node at (" +
                                 res.position.X + "/" + res.position.Y + "/" + res.position.Z +
                                 ") where point-mass number " + i + " is attached.";
                    throw new Exception(msg);
                }
            }
            // Neither a position nor an index was given, so there is no node to attach to.
            if (!res.indexSet)
            {
                string msg = "Point-mass number " + i + " is not attached to any node.";
                throw new Exception(msg);
            }
            // An index given directly is not checked anywhere else, so it is checked here against
            // the vertex count.
            if (res.node_ind >= vertices.Count || res.node_ind < 0)
            {
                string msg = "Point-mass number " + i + ": node-index " + res.node_ind + " is out of permissible range.";
                throw new Exception(msg);
            }
            return res;
        }

        public override Color charColor()
        {
            return Color.DarkGreen;
        }

    }


}
