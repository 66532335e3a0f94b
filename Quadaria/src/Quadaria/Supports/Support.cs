/*
 * Describes a restraint at one node of a structural model. It holds six restraint flags (x, y and
 * z translation, then x, y and z rotation), prescribed displacements, a load case and an optional
 * local coordinate system. A support is located either by node index or by position, and setting
 * node_ind clears the position flag. addTo turns each restrained DOF into a feb boundary condition
 * and records its index in fe_bc_ind, or -1 for a free DOF. The reaction methods read back through
 * those indices, so addTo must run on a model before any reactions are queried or drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Grasshopper.Kernel;
using Rhino.DocObjects;
using Rhino.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Supports
{
  [Serializable]
  [DataContract]
  public class Support : ICloneable
  {
    [DataMember]
    private Point3d _position;
    [DataMember]
    private bool _pos_set;
    [DataMember]
    private bool _node_ind_set;
    [DataMember]
    protected List<int> fe_bc_ind;
    [DataMember]
    public List<bool> _condition;
    [DataMember]
    private Plane _local_coosys;
    [DataMember]
    private bool _has_local_coosys;
    [DataMember]
    private int _node_ind = -1;
    [DataMember]
    private int _loadcase = -1;
    [DataMember]
    public double[] _displacement = new double[6];

    /// <summary>
    /// World XY plane at the origin. A local system equal to this plane is treated as no local
    /// system.
    /// </summary>
    [DataMember]
    public static Plane default_plane = new Plane(new Point3d(0.0, 0.0, 0.0), new Vector3d(0.0, 0.0, 1.0));

    public Support()
    {
    }

    /// <summary>
    /// Leaves all six DOFs free and copies the default plane, so hasLocalCoosys stays false.
    /// </summary>
    public Support(int ID)
    {
      node_ind = ID;
      _condition = new List<bool>();
      _local_coosys = new Plane(default_plane);
      for (int i = 0; i < 6; i++)
      {
        _condition.Add(false);
      }
    }

    public Support(int ID, List<bool> cond, Plane plane)
    {
      node_ind = ID;
      _condition = new List<bool>(cond);
      setLocalCordinateSystem(plane);
    }

    /// <summary>
    /// node_ind is not set here and stays -1. addTo, preview and drawReactionForces index nodes by
    /// node_ind, so an index must be assigned before any of them is called.
    /// </summary>
    public Support(Point3d pos, List<bool> cond, Plane plane)
    {
      position = pos;
      _condition = new List<bool>(cond);
      setLocalCordinateSystem(plane);
    }

    public virtual object Clone()
    {
      return MemberwiseClone();
    }

    private void setLocalCordinateSystem(Plane local_coosys)
    {
      _local_coosys = local_coosys;
      // Only a plane that differs from default_plane is recorded as a local coordinate system.
      _has_local_coosys = !_local_coosys.Equals(default_plane);
    }

    public bool hasLocalCoosys
    {
      get { return _has_local_coosys; }
    }

    /// <summary>
    /// Returns rotations in degrees, in the order X, Y, Z. X is the elevation of the local Y axis
    /// above the world XY plane, Z is the azimuth of the local X axis, and Y is the elevation of
    /// the local X axis. For example, a local X axis of (0,1,0) gives rotZ = 90 and rotY = 0.
    /// Without a local system the result is the zero vector.
    /// </summary>
    public Vector3d alpha()
    {
      if (!hasLocalCoosys)
      {
        return new Vector3d(0.0, 0.0, 0.0);
      }
      Vector3d xAxis = _local_coosys.XAxis;
      Vector3d yAxis = _local_coosys.YAxis;
      double x1 = xAxis.X;
      double x2 = xAxis.Y;
      double x3 = xAxis.Z;
      double y1 = yAxis.X;
      double y2 = yAxis.Y;
      double y3 = yAxis.Z;
      double rotX = Math.Atan2(y3, Math.Sqrt(y1 * y1 + y2 * y2)) * 180.0 / Math.PI;
      double rotZ = Math.Atan2(x2, x1) * 180.0 / Math.PI;
      double rotY = Math.Atan2(x3, Math.Sqrt(x1 * x1 + x2 * x2)) * 180.0 / Math.PI;
      return new Vector3d(rotX, rotY, rotZ);
    }

    /// <summary>
    /// The origin is the stored position only when the support was placed by coordinates, and
    /// otherwise the world origin. The axes are the local ones when present, and otherwise world X
    /// and Y.
    /// </summary>
    public Plane plane()
    {
      Point3d origin = new Point3d(0.0, 0.0, 0.0);
      Vector3d xAxis = new Vector3d(1.0, 0.0, 0.0);
      Vector3d yAxis = new Vector3d(0.0, 1.0, 0.0);
      if (positionSet)
      {
        origin = position;
      }
      if (hasLocalCoosys)
      {
        xAxis = _local_coosys.XAxis;
        yAxis = _local_coosys.YAxis;
      }
      return new Plane(origin, xAxis, yAxis);
    }

    public int node_ind
    {
      get { return _node_ind; }
      // Marks the index as set and turns positionSet off. The old position value is kept but is no
      // longer reported as set.
      set
      {
        _node_ind = value;
        _node_ind_set = true;
        _pos_set = false;
      }
    }

    public Point3d position
    {
      get { return _position; }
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

    public int loadcase
    {
      get { return _loadcase; }
      set { _loadcase = value; }
    }

    public void setCondition(uint tt, bool value)
    {
      // tt is unsigned, so only indices of 6 or more need rejecting, and those are ignored without
      // any error.
      if (tt >= 6u) return;
      _condition[(int)tt] = value;
    }

    public bool conditionSet
    {
      get { return _condition.Count == 6; }
    }

    /// <summary>
    /// Adds one feb boundary condition per restrained DOF, carrying its prescribed displacement and
    /// load case. If a local system exists, it is then assigned to the fe node.
    /// </summary>
    public void addTo(Quadaria.Models.Model model, feb.Model fe_model)
    {
      feb.Node.DOF[] dofs = new feb.Node.DOF[]
      {
        feb.Node.DOF.x_t,
        feb.Node.DOF.y_t,
        feb.Node.DOF.z_t,
        feb.Node.DOF.x_r,
        feb.Node.DOF.y_r,
        feb.Node.DOF.z_r
      };
      fe_bc_ind = new List<int>();
      for (int i = 0; i < 6; i++)
      {
        if (_condition[i])
        {
          feb.BoundaryCondition bc = new feb.BoundaryCondition(node_ind, dofs[i], feb.BoundaryCondition.BCType.disp, _displacement[i], loadcase);
          // With ownership switched off, releasing the managed wrapper does not delete the native
          // object once it has been added to the model.
          bc.swigCMemOwn = false;
          // add returns the condition's index in the fe model, and reactForce uses that index to
          // find the condition again.
          fe_bc_ind.Add((int)fe_model.add(bc));
        }
        else
        {
          fe_bc_ind.Add(-1);
        }
      }
      if (_has_local_coosys)
      {
        Vector3d xAxis = _local_coosys.XAxis;
        Vector3d yAxis = _local_coosys.YAxis;
        feb.Vec3d xVec = new feb.Vec3d(xAxis.X, xAxis.Y, xAxis.Z);
        feb.Vec3d yVec = new feb.Vec3d(yAxis.X, yAxis.Y, yAxis.Z);
        feb.CooSys coosys = new feb.CooSys(xVec, yVec);
        coosys.swigCMemOwn = false;
        fe_model.node((uint)node_ind).coosys(coosys);
      }
    }

    /// <summary>
    /// Example output for a support at node 3 with only z translation fixed: "Support:3 DOF(False
    /// False True False False False) LC[ALL] DISP(- - 0 - - - )". Rotation displacements are shown
    /// in degrees.
    /// </summary>
    public string toString()
    {
      string result;
      if (positionSet)
      {
        result = "Support:" + position;
      }
      else
      {
        result = "Support:" + node_ind;
      }
      result += " DOF(";
      for (int i = 0; i < 6; i++)
      {
        result += _condition[i];
        result += i < 5 ? " " : "";
      }
      result += ")";
      if (loadcase == -1)
      {
        result += " LC[ALL]";
      }
      else
      {
        result += " LC[" + loadcase + "] ";
      }
      result += " DISP(";
      for (int i = 0; i < 6; i++)
      {
        if (_condition[i])
        {
          if (i < 3)
          {
            result += _displacement[i];
          }
          else
          {
            result += _displacement[i] * 180.0 / Math.PI;
          }
          result += i < 5 ? " " : "";
        }
        else
        {
          result += "- ";
        }
      }
      result += ")";
      return result;
    }

    public bool IsValid
    {
      get { return _condition != null; }
    }

    /// <summary>
    /// Skips nodes that are hidden and draws the symbol at the node's displaced position, oriented
    /// by the local axes.
    /// </summary>
    public void preview(IGH_PreviewArgs args, List<Quadaria.Nodes.Node> vertex, double SupportScale, int lc)
    {
      if (!vertex[node_ind].is_visible) return;
      Point3d pos = vertex[node_ind].pos_disp;
      Color[] colors = new Color[] { Color.Green, Color.Purple };
      Vector3d[] axes = new Vector3d[3];
      axes[0] = _local_coosys.XAxis;
      axes[1] = _local_coosys.YAxis;
      axes[2] = _local_coosys.ZAxis;
      Utils.drawSupportSymbols(args, SupportScale, colors, _condition, pos, axes);
    }

    public Vector3d transReactForce(Quadaria.Models.Model model, int lc_num)
    {
      return scaledReactForce(model, lc_num, 0);
    }

    public Vector3d rotReactForce(Quadaria.Models.Model model, int lc_num)
    {
      return scaledReactForce(model, lc_num, 3);
    }

    /// <summary>
    /// ind selects the translational triple (0) or the rotational triple (3). A negative lc_num
    /// superposes all load cases using the model's factors and skips zero factors. For example,
    /// factors [1.0, 0.5] with z reactions 10 and 4 give 10 + 2 = 12.
    /// </summary>
    protected Vector3d scaledReactForce(Quadaria.Models.Model model, int lc_num, int ind)
    {
      Vector3d force = new Vector3d(0.0, 0.0, 0.0);
      if (lc_num < 0)
      {
        for (int lc = 0; lc < model.numLC; lc++)
        {
          if (model.superimpFacsStates[lc] != 0.0)
          {
            force += model.superimpFacsStates[lc] * reactForce(model, lc, ind);
          }
        }
      }
      else
      {
        force = reactForce(model, lc_num, ind);
      }
      return force;
    }

    /// <summary>
    /// A component stays zero when its DOF is free or its boundary condition is inactive. Each
    /// non-zero component is the reaction for load case lc_num.
    /// </summary>
    protected Vector3d reactForce(Quadaria.Models.Model model, int lc_num, int ind)
    {
      Vector3d force = new Vector3d(0.0, 0.0, 0.0);
      for (int i = 0; i < 3; i++)
      {
        if (fe_bc_ind[ind + i] >= 0)
        {
          feb.BoundaryCondition bc = model.febmodel.boundaryCondition((uint)fe_bc_ind[ind + i]);
          if (bc.isActive())
          {
            force[i] = bc.reaction((uint)lc_num);
          }
        }
      }
      return force;
    }

    /// <summary>
    /// Each non-zero reaction component becomes an arrow that ends at the node and starts
    /// force_scale times the component back along the matching local axis. Translational reactions
    /// are dark green and rotational ones purple. If requested, the value is printed 20 pixels
    /// below the arrow's start in screen coordinates.
    /// </summary>
    public void drawReactionForces(IGH_PreviewArgs args, int lc_num, double force_scale, Quadaria.Models.Model model, bool with_numbers, string crosec_number_fmt)
    {
      Point3d nodePos = model.nodes[node_ind].pos_disp;
      Transform toScreen = default(Transform);
      if (with_numbers)
      {
        toScreen = args.Viewport.GetTransform(CoordinateSystem.World, CoordinateSystem.Screen);
      }
      Vector3d[] forces = new Vector3d[2];
      forces[0] = transReactForce(model, lc_num);
      forces[1] = rotReactForce(model, lc_num);
      Color[] colors = new Color[] { Color.DarkGreen, Color.Purple };
      Vector3d[] axes = new Vector3d[3];
      axes[0] = _local_coosys.XAxis;
      axes[1] = _local_coosys.YAxis;
      axes[2] = _local_coosys.ZAxis;
      for (int f = 0; f < 2; f++)
      {
        for (int g = 0; g < 3; g++)
        {
          if (forces[f][g] == 0.0) continue;
          Point3d start = new Point3d(nodePos);
          start -= forces[f][g] * force_scale * axes[g];
          Line arrow = new Line(start, nodePos);
          args.Display.DrawArrow(arrow, colors[f]);
          if (with_numbers)
          {
            Point3d screenPos = new Point3d(start);
            screenPos.Transform(toScreen);
            int offset = 20;
            string text = string.Format(crosec_number_fmt, forces[f][g]);
            args.Display.Draw2dText(text, colors[f], new Point2d(screenPos.X, screenPos.Y + offset), true, 20);
          }
        }
      }
    }
  }
}
