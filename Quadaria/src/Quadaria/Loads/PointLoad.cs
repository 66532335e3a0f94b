/*
 * Represents a concentrated force and moment in one load case, attached either to a node index or
 * to a position. A position is turned into a node index by setNodeInd, which snaps it to a nearby
 * node. The node_ind setter sets _node_ind_set and clears _pos_set. The position setter only sets
 * _pos_set. Together these flags decide how the load is resolved, printed and checked. Once
 * attached, preview draws force and moment arrows ending at the node's displaced position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Grasshopper;
using Grasshopper.Kernel;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using Rhino.Display;
using Quadaria.Utilities;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Supports;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Results;
using Quadaria.Nodes;
using Quadaria.Models;
using Quadaria.Loads;
using GH_IO;
using drwtls = System.Drawing;

#region Namespace-Definition

namespace Quadaria.Loads
{
  [Serializable]
  [DataContract]
  public class PointLoad : Load
  {
    #region serialization

    /// <summary>
    /// -1 marks a load that has no node yet.
    /// </summary>
    [DataMember]
    private int _node_ind = -1;
    [DataMember]
    private Point3d _position;
    [DataMember]
    public Vector3d force;
    [DataMember]
    public Vector3d moment;

    /// <summary>
    /// Position-attached loads start with only _pos_set true. After snapping, the node_ind setter
    /// leaves only _node_ind_set true.
    /// </summary>
    [DataMember]
    private bool _pos_set;
    [DataMember]
    private bool _node_ind_set;
    [DataMember]
    private bool _local;




    public PointLoad()
      : base()
    {
    }

    /// <summary>
    /// Copies every field, including both attachment flags and the local flag.
    /// </summary>
    public PointLoad(PointLoad other)
      : base(other)
    {
      this._node_ind = other._node_ind;
      this._position = other._position;
      this.force = other.force;
      this.moment = other.moment;

      this._pos_set = other._pos_set;
      this._node_ind_set = other._node_ind_set;
      this._local = other._local;
    }

    // Stempel gemäß in load
    public PointLoad(int ID, Vector3d f, Vector3d m, bool local)
    {
      // Assigning through the node_ind property also sets the attachment flags.
      node_ind = ID;
      force = f;
      moment = m;
      _local = local;
    }

    public PointLoad(int ID, Vector3d f, Vector3d m, int loadCase, bool local)
      : base(loadCase)
    {
      node_ind = ID;
      force = f;
      moment = m;
      _local = local;
    }

    /// <summary>
    /// indexSet stays false here until setNodeInd snaps the position to a node.
    /// </summary>
    public PointLoad(Rhino.Geometry.Point3d pos, Vector3d f, Vector3d m, int loadCase, bool local)
      : base(loadCase)
    {
      position = pos;
      force = f;
      moment = m;
      _local = local;
    }

    #endregion Serialization

    #region properties

    /// <value>A value that tells whether the point load is given in the local coordinate system.</value> 
    /// <returns><b>true</b> if the point load is given in local coordinates. Otherwise it's <b>false</b></returns> 
    public bool local
    {
      get { return _local; }
    }

    public int node_ind
    {
      get { return _node_ind; }
      set
      {
        _node_ind = value;
        _pos_set = false;
        _node_ind_set = true;
      }
    }

    public Point3d position
    {
      get { return _position; }
      // Does not clear _node_ind_set, so a load can carry both a node index and a position.
      set
      {
        _position = value;
        _pos_set = true;
      }
    }

    public bool indexSet
    {
      get { return _node_ind_set; }
    }

    public bool positionSet
    {
      get { return _pos_set; }
    }

    #region geometric transformation of point loads

    /// <summary>
    /// Clones the load, then multiplies both vectors, so the receiver is untouched. For example,
    /// scale 2 turns force (1,0,0) into (2,0,0).
    /// </summary>
    public object scaledBy(double scale)
    {
      PointLoad result = (PointLoad)this.Clone();
      result.force = new Vector3d(this.force * scale);
      result.moment = new Vector3d(this.moment * scale);

      return result;
    }

    #endregion geometric transformation of point loads
    #endregion properties

    #region overriden object methods

    public override string toString()
    {
      UnitsConversionFactory factory = UnitsConversionFactories.Conv();

      String field = "Point-load:";

      // When a node index is set, it is printed instead of the position.
      if (this.indexSet)
      {
        field += "PInd(" + this.node_ind + ");";
      }
      else
      {
        UnitConversion m = factory.m();
        field += "Pos(" + m.toUnit(this.position) + ")" + m.unitB + ";";
      }

      UnitConversion kN = factory.kN();
      UnitConversion kNm = factory.kNm();
      field += "F(" + kN.toUnit(this.force) + ")" + kN.unitB + ";";
      field += "M(" + kNm.toUnit(this.moment) + ")" + kNm.unitB + ";";
      field += "LC[" + this.loadcase + "];";

      if (this.local)
        field += "local";
      else
        field += "global";

      return field;
    }
    #endregion object methods

    #region Geometric Methods

    /// <summary>
    /// PointLoads are always valid.
    /// </summary>
    public override bool IsValid { get { return true; } }
    /// <summary>
    /// The box is fixed at 0..5 on each axis and does not depend on where the load acts.
    /// </summary>
    public override BoundingBox BoundingBox { get { return new BoundingBox(0, 0, 0, 5, 5, 5); } }
    #endregion Geometric Methods

    public void preview(IGH_PreviewArgs args, List<Node> vertex, int lc,
      double force_scale, bool with_numbers, string load_number_fmt, Transform transform, int offset)
    {
      // node_ind must be a valid index into vertex, as setNodeInd checks.
      if (!vertex[this.node_ind].is_visible)
        return;

      // An lc of -1 shows every load, and a load with loadcase -1 shows in every case.
      if (lc == -1 || lc == this.loadcase || this.loadcase == -1)
      {
        Point3d loadPos = vertex[this.node_ind].pos_disp; // use position after displacement!

        if (this.force.Length > 0)
        {
          Vector3d moveVector = this.force * force_scale;

          // The tail lies at loadPos minus force*scale, so the arrowhead touches the node. For
          // example, force (0,0,-10) with scale 0.1 puts the tail 1 unit above.
          Point3d x1 = Point3d.Add(loadPos, -moveVector);
          Line line = new Line(x1, loadPos);
          Rhino.Display.DisplayPipeline dp = args.Display;

          dp.DrawArrow(line, this.charColor());

          if (with_numbers)
            Utils.drawAnnotation(args, x1, transform, load_number_fmt, this.force.Length, this.charColor(), offset);
        }

        if (this.moment.Length > 0)
        {
          Vector3d moveVector = this.moment * force_scale;

          Point3d x1 = Point3d.Add(loadPos, -moveVector);
          Line line = new Line(x1, loadPos);
          Rhino.Display.DisplayPipeline dp = args.Display;

          dp.DrawArrow(line, this.momentColor());

          // A second arrow whose head stops 10% short of the node gives the double head that marks
          // a moment.
          Vector3d halfVec = moveVector * 0.1;
          line = new Line(x1, loadPos - halfVec);
          dp.DrawArrow(line, this.momentColor());

          if (with_numbers)
            Utils.drawAnnotation(args, x1, transform, load_number_fmt, this.moment.Length, this.momentColor(), offset);
        }
      }
    }

    #region initialisation

    // Set the Index where the Load should be applied.
    // information for type of load: the i'th input that has to be processed.
    public PointLoad setNodeInd(int i, feb.NKDTree nodes_tree,
       List<Node> vertices, double limit_dist)
    {
      PointLoad res = this;

      // Snaps to the nearest node within limit_dist, or throws if none is found.
      if (res.positionSet) // this is a Point-Load with position, not number
      {
        int index = nodes_tree.snapIndex_isNear(position.X, position.Y, position.Z, limit_dist);
        if (index != -1)
        {    // set node-index of this loadif a matching node has been found.
          // The clone gets the node index, so the original keeps its position. Index-based loads
          // return this itself.
          res = (PointLoad)res.Clone();
          res.node_ind = index;
        }
        else
        {
          string msg = "Could not find node at (" + res.position.X + "/"
              + res.position.Y + "/" + res.position.Z + ") where point-load number " + i + " is attached.";
          throw new Exception(msg);
        }
      }


      if (!res.indexSet)
      {
        string msg = "Load number " + i + " is not attached to any node.";
        throw new Exception(msg);
      }

      // The valid range is 0 to vertices.Count-1. For example, with 10 vertices, index 10 throws.
      if (res.node_ind >= vertices.Count || res.node_ind < 0)
      {
        string msg = "Load number " + i + ": node-index " + res.node_ind + " is out of permissible range.";
        throw new Exception(msg);
      }

      return res;

    }

    public override drwtls.Color charColor()
    { return drwtls.Color.Red; }

    public drwtls.Color momentColor()
    { return drwtls.Color.DarkViolet; }

    #endregion initialisation

    public override double maxAbsLoad()
    {
      // Compares force and moment magnitudes directly. For example, a force of length 3 and a
      // moment of length 5 give 5.
      return Math.Max(force.Length, moment.Length);
    }
  }
}
#endregion Namespace-Definition
