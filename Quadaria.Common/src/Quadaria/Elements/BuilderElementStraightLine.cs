/*
 * Extends BuilderElement for elements that run straight between two end nodes. It adds a joint,
 * three buckling lengths and lg. The constructors set the position from node indexes or points and
 * apply the straight-line default orientation. Buckling lengths use copy-on-write, because a
 * shallow clone shares the list. A slot is null when unset, non-negative when set by the user, and
 * negative when it holds an estimate. snapElement resolves the position to node indexes, and
 * disassembleElement adds orientation, lg and buckling data to the base outputs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Models;
using Quadaria.Utilities;
using Plane = System.Numerics.Plane;
using Quadaria.CrossSections;
using feb;
using Joint = Quadaria.Joints.Joint;

namespace Quadaria.Elements
{
  /// <summary>
  /// A piece-wise straight line allowing bending moments
  ///  with 2 nodal lines  (6 dof). Has an orientation, a
  ///  cross section.
  /// </summary>
  [Serializable]
  public abstract class BuilderElementStraightLine : BuilderElement, ISerializable
  {
    #region properties

    /// <summary>
    /// The numeric values are the slot indexes into _bucklingLength.
    /// </summary>
    public enum BucklingDir
    {
      bklY = 0,
      bklZ = 1,
      bklLT = 2
    }

    /// <summary>
    /// A Joint instance
    /// </summary>
    public Joint joint;

    /// <summary>
    /// Three slots in BucklingDir order. Null means unset, a value of zero or more is a user value,
    /// and a negative value is an estimate stored as its negated magnitude.
    /// </summary>
    protected List<double?> _bucklingLength = new List<double?> {null, null, null};

    private double _lg;

    #endregion

    protected BuilderElementStraightLine(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      joint = (Joint) info.GetValue("Joint", typeof(Joint));
      _bucklingLength = (List<double?>) info.GetValue("BucklingLength", typeof(List<double?>));
      _lg = (double) info.GetValue("Lg", typeof(double));
    }

    protected BuilderElementStraightLine()
    {
      Initialize();
    }

    protected BuilderElementStraightLine(int vtx1, int vtx2)
    { 
      Initialize();
      _position = new BuilderElementPositionByIndexes(new List <int> {vtx1, vtx2});
    }

    protected BuilderElementStraightLine(Guid guid, int vtx1, int vtx2) : base (guid)
    {
      Initialize();
      _position = new BuilderElementPositionByIndexes(new List<int> { vtx1, vtx2 });
    }

    protected BuilderElementStraightLine(Point3 p1, Point3 p2)
    {
      Initialize();
      _position = new BuilderElementPositionByPoints(new List<Point3>{p1, p2});
    }

    protected BuilderElementStraightLine(Guid guid, Point3 p1, Point3 p2) : base(guid)
    {
      Initialize();
      _position = new BuilderElementPositionByPoints(new List<Point3> { p1, p2 });
    }

    private void Initialize()
    {
      _orientation = BuilderElementStraightLineOrientation.Default;
    }

    public override bool is_valid
    {
      get
      {
        // An element still at the default position has no geometry and is invalid.
        if (Pos == BuilderElementPosition.Default)
          return (false);

        // No indexes means the element is positioned by points. A spring section is then valid
        // even if its endpoints coincide.
        if (Pos.Indexes().Count == 0)
        {
          return crosec is CroSec_Spring || Pos.UniqueEndpoints();
        }
        return Pos.UniqueEndpoints();
      }
    }

    /// <summary>
    /// nodal distance between force input origins
    /// </summary>
    public virtual double lg
    {
      get => _lg;
      set => _lg = value;
    }

    public void CloneBucklingLength()
    {
      _bucklingLength = new List<double?>(_bucklingLength);
    }

    /// <summary>
    /// Accepts a cross section.
    /// </summary>
    public override bool accepts(Quadaria.CrossSections.CroSec crosec)
    {
      return   !(crosec is Quadaria.CrossSections.CroSec_Shell);
    }

    public virtual double BucklingLength(BucklingDir dir, double defaultValue = 0.0)
    {
      // Returns the stored value unchanged, so an estimate comes back negative. The default is
      // used only for an unset slot.
      return _bucklingLength[(int)dir] ?? defaultValue;
    }

    public bool BucklingLength_IsUserValue(BucklingDir dir)
    {
      return _bucklingLength[(int)dir] != null && _bucklingLength[(int) dir] >= 0.0;
    }

    /// <summary>
    /// A null value leaves the slot unchanged. Otherwise the list is copied before writing, so
    /// clones that shared it keep their values.
    /// </summary>
    public virtual void BucklingLength_Set(BucklingDir dir, double? value)
    {
      if (value == null)
        return;

      CloneBucklingLength();
      _bucklingLength[(int)dir] = value;
    }

    /// <summary>
    /// Overwrites all three slots, including user values, with the vector's components.
    /// </summary>
    public void BucklingLength_Set(Vector3 value)
    {
      CloneBucklingLength();
      for (int i = 0; i < 3; i++)
      {
        _bucklingLength[i] = value[i];
      }
    }

    public void BucklingLength_SetEstimate(BucklingDir dir, double value)
    {
      // An estimate never replaces a user value. For example, estimating 3.5 stores -3.5 unless
      // the slot already holds a non-negative value.
      if (!BucklingLength_IsUserValue(dir))
      {
        CloneBucklingLength();
        _bucklingLength[(int)dir] = -Math.Abs(value);
      }
    }

    public void BucklingLength_SetEstimate(Vector3 value)
    {
      // Copies the list once, then writes only the slots that do not hold user values.
      CloneBucklingLength();
      for (int i = 0; i < 3; i++)
      {
        if (!BucklingLength_IsUserValue((BucklingDir) i))
        {
          _bucklingLength[i] = -Math.Abs(value[i]) ;
        }
      }
    }

    public void Copy(BuilderElementStraightLine other)
    {
        if (this == other)
            return;

        base.Copy(other);
        joint = other.joint;
        // Unlike the shared fields in the base Copy, the buckling list is duplicated here, while
        // the joint is still shared.
        _bucklingLength = new List<double?>(other._bucklingLength);
        _lg = other._lg;
    }

    /// <summary>
    /// Disassembles the element.
    /// </summary>
    public override void disassembleElement(out IReadOnlyList<Point3> out_points,
      out Line3 out_axis, out CroSec out_crosec, out List<double> out_joint,
      out Materials.FemMaterial out_material,
      out Vector3 out_ecce_loc, out Vector3 out_ecce_glo,
      out Plane3 out_localPlane, out Vector3? out_x_ori, out Vector3? out_y_ori, out Vector3? out_z_ori,
      out double out_alpha, out double out_bklLenY, out double out_bklLenZ, out double out_bklLenLt,
      out double out_zg, out Vector3? out_nII, MessageLogger logger)
    {
      base.disassembleElement(out out_points, out out_axis, out out_crosec,
              out out_joint, out out_material, out out_ecce_loc, out out_ecce_glo, out out_localPlane,
              out out_x_ori, out out_y_ori, out out_z_ori, out out_alpha, out out_bklLenY, out out_bklLenZ, out out_bklLenLt, 
        out out_zg, out out_nII, logger);

      // Converts lg to the zg output with the cm conversion. The buckling lengths are passed
      // through unconverted, with 0 for unset slots and negative values for estimates.
      UnitConversion uf = UnitsConversionFactory.Conv().cm();

      out_x_ori = Ori.XOri;
      out_y_ori = Ori.YOri;
      out_z_ori = Ori.ZOri;
      out_alpha = Ori.Alpha;

      out_zg = uf.toUnit(this.lg);

      out_bklLenY = this.BucklingLength(BucklingDir.bklY, 0.0);
      out_bklLenZ = this.BucklingLength(BucklingDir.bklZ, 0.0);
      out_bklLenLt = this.BucklingLength(BucklingDir.bklLT, 0.0);
    }

    /// <summary>
    /// Implementation for IBuilderElement.  Convert node indexes to actual node coordinates.
    /// </summary>
    public override bool snapElement(List<Point3> nodes, NKDTreeDupli kdtree, MessageLogger logger)
    {
      // Resolves the position to node indexes through the k-d tree. The position is replaced by an
      // index-based one before the count is checked.
      var indexes = Pos.Indexes(kdtree, logger);

      Pos = new BuilderElementPositionByIndexes(indexes);

      if (indexes.Count < 2)
        throw new Exception ("has only " +indexes.Count.ToString() +" node.");

      // Note that very small elements cause trouble in the solver for some reason.
      if (indexes[0] == indexes[1])
      {
        is_active = false;
        return true;
      }
      return false;
    }

    #region ISerializable

    /// <summary>
    /// Overrides GetObjectData for the serializable interface.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Keys must match those read in the serialization constructor.
      base.GetObjectData(info, context);
      info.AddValue("Joint", this.joint);
      info.AddValue("BucklingLength", this._bucklingLength);
      info.AddValue("Lg", this._lg);
    }

    #endregion
  }
}
