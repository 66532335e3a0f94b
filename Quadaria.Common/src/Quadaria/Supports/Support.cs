/*
 * Models a nodal support with six degrees of freedom, ordered as three translations then three
 * rotations, where each one is fixed (optionally with a prescribed displacement), elastic
 * (positive stiffness) or free. A support refers either to a node index or to a position. addTo
 * converts it into feb boundary conditions and stores each condition's index in FeBcInd.
 * reactForce later reads reactions back through those stored indices, so addTo must run before any
 * reaction method. A local coordinate system counts as set only when its plane differs from
 * Plane3.Default, and addTo then passes it to the fe node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using System.Runtime.Serialization;
using feb;
using System.Security.AccessControl;
using LoadCase = Quadaria.Loads.Combination.LoadCase;

namespace Quadaria.Supports
{
  /// <summary>
  /// Class for all support definition.
  /// </summary>
  [Serializable]
  [DataContract]
  public class Support : CommonObject, ICloneable, ISerializable
  {
    /// <summary>
    /// Index of the fe boundary condition for each degree of freedom, or -1 where none was added;
    /// null until addTo first runs.
    /// </summary>
    [DataMember] protected List<int> FeBcInd;
    /// <summary>
    /// Load case that the prescribed displacements belong to; addTo looks it up through the load
    /// case activation.
    /// </summary>
    [DataMember] protected string LCName;
    /// <summary>
    /// Prescribed displacement for each degree of freedom, applied only where the matching
    /// condition is true.
    /// </summary>
    [DataMember] public double[] _displacement = new double[6];
    [DataMember] private bool _hasLocalCoosys;
    [DataMember] private Plane3 _localCoosys;
    [DataMember] private bool _nodeIndSet = false;
    [DataMember] private bool _posSet = false;
    [DataMember] private Point3 _position;
    /// <summary>
    /// True marks a fixed degree of freedom; a fixed one takes precedence over any stiffness value.
    /// </summary>
    [DataMember] protected bool[] _condition = new bool[6];
    /// <summary>
    /// Spring stiffness for each degree of freedom, used only where the condition is false and the
    /// value is above zero.
    /// </summary>
    [DataMember] protected double[] _stiffness = new double[6];

    /// <summary>
    /// -1 until a node index is assigned.
    /// </summary>
    [DataMember] private int _nodeInd = -1;
    public IReadOnlyList<double> Stiffness { get => _stiffness; }

    /// <summary>
    /// Locked is an alias with the same value as Rigid, so the two compare equal.
    /// </summary>
    public enum SupportType { Rigid, Free, Flexible, Locked = Rigid };

    public Support()
    {
    }

    /// <summary>
    /// Sets the default plane, so hasLocalCoosys stays false.
    /// </summary>
    public Support(int ID)
    {
      node_ind = ID;
      _localCoosys = Plane3.Default;
    }

    public Support(int ID,
      IReadOnlyList<bool> cond,
      Plane3 plane)
    {
      node_ind = ID;
      _condition = cond.ToArray();
      setLocalCordinateSystem(plane);
    }

    public Support(int ID,
      IReadOnlyList<bool> cond,
      Plane3 plane,
      Vector3 stiffnessTrans,
      Vector3 stiffnessRot)
    {
      node_ind = ID;
      _condition = cond.ToArray();
      setLocalCordinateSystem(plane);
      init_stiffness(stiffnessTrans, stiffnessRot);
    }

    public Support(Point3 pos,
      IReadOnlyList<bool> cond,
      Plane3 plane)
    {
      position = pos;
      _condition = cond.ToArray();
      setLocalCordinateSystem(plane);
    }

    public Support(Point3 pos,
      IReadOnlyList<bool> cond,
      Plane3 plane,
      Vector3 stiffnessTrans,
      Vector3 stiffnessRot)
    {
      position = pos;
      _condition = cond.ToArray();
      setLocalCordinateSystem(plane);
      init_stiffness(stiffnessTrans, stiffnessRot);
    }

    public Support(int ind,
      IReadOnlyList<bool> conds,
      Plane3 plane,
      Vector3 prescribedTrans,
      Vector3 prescribedRot,
      string loadCaseName)
    {
      node_ind = ind;
      _condition = conds.ToArray();
      setLocalCordinateSystem(plane);
      init_prescribed_disp(prescribedTrans, prescribedRot, loadCaseName);
    }

    public Support(Point3 pos,
      IReadOnlyList<bool> conds,
      Plane3 plane,
      Vector3 prescribedTrans,
      Vector3 prescribedRot,
      string loadCaseName)
    {
      position = pos;
      _condition = conds.ToArray();
      setLocalCordinateSystem(plane);
      init_prescribed_disp(prescribedTrans, prescribedRot, loadCaseName);
    }

    public Support(int ind,
      IReadOnlyList<bool> conds,
      Plane3 plane,
      Vector3 prescribedTrans,
      Vector3 prescribedRot,
      Vector3 stiffnessTrans,
      Vector3 stiffnessRot,
      string loadCaseName)
    {
      node_ind = ind;
      _condition = conds.ToArray();
      setLocalCordinateSystem(plane);
      init_prescribed_disp(prescribedTrans, prescribedRot, loadCaseName);
      init_stiffness(stiffnessTrans, stiffnessRot);
    }

    public Support(Point3 pos,
      IReadOnlyList<bool> conds,
      Plane3 plane,
      Vector3 prescribedTrans,
      Vector3 prescribedRot,
      Vector3 stiffnessTrans,
      Vector3 stiffnessRot,
      string loadCaseName)
    {
      position = pos;
      _condition = conds.ToArray();
      setLocalCordinateSystem(plane);
      init_prescribed_disp(prescribedTrans, prescribedRot, loadCaseName);
      init_stiffness(stiffnessTrans, stiffnessRot);
    }

    /// <summary>
    /// Sets neither a node nor a position; a derived class creates the node-bound supports itself.
    /// </summary>
    protected Support(IReadOnlyList<bool> conditions, 
      Plane3 plane, Vector3 stiffnessTrans, Vector3 stiffnessRot)
    {
      _condition = conditions.ToArray();
      setLocalCordinateSystem(plane);
      init_stiffness(stiffnessTrans, stiffnessRot);
    }

    #region properties
    public IReadOnlyList<bool> Condition { get => _condition; }
    public Plane3 local_coosys { get => _localCoosys; }
    public bool hasLocalCoosys { get => _hasLocalCoosys; }
    public bool indexSet { get => _nodeIndSet; }
    public bool positionSet { get => _posSet; }
    public string LcName { get => LCName; }
    /// <summary>
    /// False only when _condition is null, for example when the serialized Condition entry is not a
    /// bool array and the "as" cast yields null.
    /// </summary>
    public bool IsValid => _condition != null;

    /// <summary>
    /// Yields the indices of the fixed degrees of freedom, e.g. conditions
    /// {true,true,true,false,false,false} yield 0, 1, 2.
    /// </summary>
    public IEnumerable<int> DofIndexes
    {
      get
      { 
        for (var idx = 0; idx < _condition.Length; idx++)
          if (_condition[idx])
            yield return idx;
      }
    }
    /// <summary>
    /// Yields one type per degree of freedom; a condition of false with stiffness 0 gives Free, and
    /// stiffness 5 gives Flexible.
    /// </summary>
    public IEnumerable<SupportType> SupportTypes
    {
      get
      {
        for (var idx = 0; idx < _condition.Length; idx++)
          if (_condition[idx])
            yield return SupportType.Rigid;
          else if (_stiffness[idx] > 0)
            yield return SupportType.Flexible;
          else
            yield return SupportType.Free;
      }
    }
    #endregion properties

    #region IGH_Goo override methods    

    public int node_ind
    {
      get => _nodeInd;
      // Marks the index as set and clears the position flag; setting position does not clear the
      // index flag.
      set
      {
        _nodeInd = value;
        _nodeIndSet = true;
        _posSet = false;
      }
    }

    public Point3 position { get => _position
      ; 
      set
      {
        _position = value;
        _posSet = true;
      }
    }

    /// <summary>
    /// MemberwiseClone is shallow, so the clone shares its condition, stiffness and displacement
    /// arrays and the FeBcInd list with the original.
    /// </summary>
    public virtual Support Clone() { return (Support)this.MemberwiseClone(); }
    #endregion override methods

    //IFEBDataAdapter IImplementation
    //=================================   
    public void addTo(Quadaria.Models.Model model,
      LoadCaseActivation lcActivation,
      feb.Model fe_model)
    {
      // Reset on every call, so a repeated addTo leaves only the latest indices.
      FeBcInd = Enumerable.Repeat(-1, 6).ToList();
      // Pairs of fe load case index and factor for LcName; an empty list means the displacements
      // are not tied to any load case.
      List<Tuple<int, double>> lcIndFactors = lcActivation.ContributionsIndexFactor(LcName);

      // no caselinked load
      if (!lcIndFactors.Any())
      {
        // Fixed degrees of freedom get a displacement condition and are skipped for springs by the
        // continue; free ones with positive stiffness get a spring condition.
        for (int tt = 0; tt < _condition.Count(); tt++)
        {
          if (_condition[tt])
          {
            // With swigCMemOwn false, the SWIG wrapper does not free the native object, which the
            // fe model keeps after add.
            feb.BoundaryCondition feBcDisplacement = new feb.BoundaryCondition(node_ind,
              dofs[tt], feb.BoundaryCondition.BCType.disp, _displacement[tt]) { swigCMemOwn = false };
            FeBcInd[tt] = fe_model.add(feBcDisplacement);
            continue;
          }
          if (_stiffness[tt] > 0)
          {
            feb.BoundaryCondition feBcStiffness =
                new feb.BoundaryCondition(node_ind,
                dofs[tt], feb.BoundaryCondition.BCType.stiffness, _stiffness[tt]) { swigCMemOwn = false };
            FeBcInd[tt] = fe_model.add(feBcStiffness);
          }
        } // for
      }
      else
      {
        // Each fixed degree of freedom gets one displacement condition per contributing load case,
        // scaled by its factor; for example, 0.01 with factors 1.5 and 0.5 gives 0.015 and 0.005.
        // Only fixed degrees of freedom are handled in this branch.
        foreach (Tuple<int, double> lcIndFactor in lcIndFactors)
        {
          for (int tt = 0; tt < _condition.Count(); tt++)
          {
            if (!_condition[tt])
            {
              continue;
            }
            feb.BoundaryCondition feBcDisplacement = new feb.BoundaryCondition(node_ind,
              dofs[tt], feb.BoundaryCondition.BCType.disp, _displacement[tt] * lcIndFactor.Item2, lcIndFactor.Item1) { swigCMemOwn = false };
            // With several load cases, only the index of the last condition added per degree of
            // freedom is kept.
            FeBcInd[tt] = fe_model.add(feBcDisplacement);
          }
        }
      }

      // The node receives a coordinate system only when the plane differs from the default, built
      // from the plane's X and Y axes.
      if (!_hasLocalCoosys) return;
      var xAxis = new feb.Vec3d(_localCoosys.XAxis.X, _localCoosys.XAxis.Y, _localCoosys.XAxis.Z);
      var yAxis = new feb.Vec3d(_localCoosys.YAxis.X, _localCoosys.YAxis.Y, _localCoosys.YAxis.Z);
      var cCoosys = new CooSys(xAxis, yAxis) { swigCMemOwn = false };
      fe_model.node(node_ind).coosys(cCoosys);
    }

    public Vector3 euler_rotations()
    {
      // Zero rotations when no local system is set.
      return _hasLocalCoosys
        ? _localCoosys.eulerRotationsDeg()
        : new Vector3(0, 0, 0);
    }

    public Vector3 globalRotationsDeg()
    {
      return _hasLocalCoosys
        ? _localCoosys.globalRotationsDeg()
        : new Vector3(0, 0, 0);
    }

    /// <summary>
    /// The origin is the position when one is set, otherwise the world origin; the axes are the
    /// local ones when set, otherwise world X and Y.
    /// </summary>
    public Plane3 plane()
    {
      var p0 = new Point3(0, 0, 0);
      var wx = new Vector3(1, 0, 0);
      var wy = new Vector3(0, 1, 0);
      if(positionSet)
        p0 = position;
      if (!hasLocalCoosys) return new Plane3(p0, wx, wy);
      wx = _localCoosys.XAxis;
      wy = _localCoosys.YAxis;
      return new Plane3(p0, wx, wy);
    }

    public Vector3 rotReactForceLocal(Quadaria.Models.Model model, LoadCase lcSuperImp)
    {
      // Offset 3 selects the rotational degrees of freedom 3 to 5.
      return scaledReactForce(model,lcSuperImp, 3);
    }

    public void setCondition(int tt, bool value)
    {
      // Indices of 6 or more are ignored.
      if (tt >= 6) return;
      _condition[tt] = value;
    }
    

    /// <summary>
    /// Shows either the position with the base length unit or the node index, then the conditions,
    /// then the stiffnesses converted to the kN_m and kNm_rad units.
    /// </summary>
    public override string ToString()
    {
      string strB = "";
      UnitsConversionFactory convF = UnitsConversionFactory.Conv();
      UnitConversion uLenInp = convF.base_length;
      if (positionSet)
        strB =  "Support:(" + position + ")" + uLenInp.unitB + ";";
      else
        strB = "Support:" + node_ind + ";";
      strB += "DOF(" + String.Join(" ", _condition) + ")";

      UnitConversion uForce = convF.kN_m();
      UnitConversion uMoment = convF.kNm_rad();
      Vector3 stiffTrans =
        uForce.toUnit(
          new Vector3(_stiffness[0], _stiffness[1], _stiffness[2]));
      Vector3 stiffRot =
        uMoment.toUnit(
          new Vector3(_stiffness[3], _stiffness[4], _stiffness[5]));
      string[] vStr = new string[3];
      string[] mStr = new string[3];
      for (int i = 0; i < 3; i++)
      {
        // A fixed degree of freedom is shown as ∞ whatever its stiffness.
        vStr[i] = _condition[i] ? "∞" : stiffTrans[i].ToString();
        mStr[i] = _condition[i + 3] ? "∞" : stiffRot[i].ToString();
      }
      string sv = String.Join(",", vStr);
      string sm = String.Join(",", mStr);

      strB += "STIFF(" + sv + uForce.unitB + 
        " " + sm + uMoment.unitB + ");";
      strB += base.ToString();

      return strB;
    }

    public void Transform(Transform3 xform)
    {
      // Only the position moves; the local coordinate system is left unchanged.
      _position.Transform(xform);
    }

    public Vector3 transReactForceLocal(Quadaria.Models.Model model, LoadCase lcSuperImp)
    {
      return scaledReactForce(model, lcSuperImp, 0);
    }

    //ISerializable
    //====================================

    public override void GetObjectData(
      SerializationInfo info, StreamingContext context)
    {
      // Keys must match those read by the serialization constructor.
      base.GetObjectData(info, context);
      info.AddValue("Displacement", _displacement);
      info.AddValue("Stiffness", _stiffness);
      info.AddValue("Condition", _condition);
      info.AddValue("FeBcInd", FeBcInd);
      info.AddValue("LCName", LCName);
      info.AddValue("HasLocalCoosys", _hasLocalCoosys);
      info.AddValue("LocalCoosys", _localCoosys);
      info.AddValue("NodeInd", _nodeInd);
      info.AddValue("NodeIndSet", _nodeIndSet);
      info.AddValue("PosSet", _posSet);
      info.AddValue("Position", _position);
    }

    protected Support(SerializationInfo info, StreamingContext context) :base(info, context) 
    {
      // An entry of another type becomes null through the "as" cast.
      _displacement = info.GetValue("Displacement", typeof(double[])) as double[];
      _stiffness = info.GetValue("Stiffness", typeof(double[])) as double[];
      _condition = info.GetValue("Condition", typeof(bool[])) as bool[];
      FeBcInd = (List<int>)info.GetValue("FeBcInd", typeof(List<int>));
      LCName = info.GetString("LCName");
      _hasLocalCoosys = info.GetBoolean("HasLocalCoosys");
      _localCoosys = (Plane3)info.GetValue("LocalCoosys", typeof(Plane3));
      _nodeInd = info.GetInt32("NodeInd");
      _nodeIndSet = info.GetBoolean("NodeIndSet");
      _posSet = info.GetBoolean("PosSet");
      _position = (Point3)info.GetValue("Position", typeof(Point3));
    }

    //HELPER
    //============================================

    protected Vector3 reactForce(Quadaria.Models.Model model, int lcNum, int ind)
    {
      Vector3 reactForce = new Vector3(0, 0, 0);
      for (int i = 0; i < 3; i++)
      {
        if (FeBcInd[ind + i]  < 0)
          continue;
        feb.BoundaryCondition bc = model.febmodel.boundaryCondition(
          FeBcInd[ind + i]);
        if (!bc.isActive())
        {
          continue;
        }
        reactForce[i] = bc.reaction(lcNum);
      }
      return reactForce;
    }

    /// <summary>
    /// scales the reaction force of a load case according to the combination superimposition
    /// </summary>
    /// <param name="model"> Fem Model</param>
    /// <param name="lcSuperImp">LoadCase</param>
    /// <param name="ind">Rotation or Translation</param>
    /// <returns></returns>
    protected Vector3 scaledReactForce(Quadaria.Models.Model model, LoadCase lcSuperImp, int ind)
    {
      // Maps the load case to its fe load case index before reading the reactions.
      return reactForce(model, model.lcActivation.FebLoadCaseInd(lcSuperImp), ind);
    }

    /// <summary>
    /// Fills translations X, Y, Z into slots 0 to 2 and rotations into slots 3 to 5, matching the
    /// dofs order.
    /// </summary>
    void init_prescribed_disp(
      Vector3 prescribed_trans, Vector3 prescribed_rot,
      string load_case_name)
    {
      LCName = load_case_name;
      _displacement[0] = prescribed_trans.X;
      _displacement[1] = prescribed_trans.Y;
      _displacement[2] = prescribed_trans.Z;
      _displacement[3] = prescribed_rot.X;
      _displacement[4] = prescribed_rot.Y;
      _displacement[5] = prescribed_rot.Z;
    }

    void init_stiffness(Vector3 stiffnessTrans, Vector3 stiffnessRot)
    {
      _stiffness[0] = stiffnessTrans.X;
      _stiffness[1] = stiffnessTrans.Y;
      _stiffness[2] = stiffnessTrans.Z;
      _stiffness[3] = stiffnessRot.X;
      _stiffness[4] = stiffnessRot.Y;
      _stiffness[5] = stiffnessRot.Z;
    }

    void setLocalCordinateSystem(Plane3 local_coosys)
    {
      _localCoosys = local_coosys;
      // Any plane equal to Plane3.Default leaves the support without a local system.
      _hasLocalCoosys = !_localCoosys.Equals(Plane3.Default);
    }
    /// <summary>
    /// Maps array slots to fe degrees of freedom; the order must match _condition, _stiffness and
    /// _displacement.
    /// </summary>
    feb.Node.DOF[] dofs = new feb.Node.DOF[] {
      feb.Node.DOF.x_t, feb.Node.DOF.y_t, feb.Node.DOF.z_t,
      feb.Node.DOF.x_r, feb.Node.DOF.y_r, feb.Node.DOF.z_r,};
  }
}
