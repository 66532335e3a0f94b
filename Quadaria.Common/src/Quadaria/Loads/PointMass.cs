using System;
using System.Drawing;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Loads.ModalLoads;
using Quadaria.Utilities;

namespace Quadaria.Loads
{
  /// <summary>
  /// The PointMass load class
  /// </summary>
  [DataContract]
  [Serializable]
  public class PointMass : Load, ISerializable
  {
    /// <summary>
    /// Parameterless constructor for serializers; node index stays -1 and neither the index flag
    /// nor the position flag is set.
    /// </summary>
    public PointMass() : base((string)null)
    {
    }

    /// <summary>
    /// Copies every field, including both "set" flags, so the copy keeps the same node-index or
    /// position mode as the original.
    /// </summary>
    public PointMass(PointMass other) : base((string)null)
    {
      _node_ind=other._node_ind;
      _position=other._position;
      _mass=other._mass;
      _massDirection=other._massDirection;
      _rho=other._rho;
      _pos_set=other._pos_set;
      _node_ind_set=other._node_ind_set;
    }

    /// <summary>
    /// Places the mass on a node by index. Without a direction the mass acts in all three axes,
    /// (1,1,1).
    /// </summary>
    public PointMass(int ID, double m, double rho,Vector3? massDirection = null) 
      : base((string)null)
    {
      // Goes through the property so the node-index flag is set and the position flag is cleared.
      node_ind=ID;
      _mass=m;
      _massDirection = massDirection ?? new Vector3(1,1,1);
      _rho=rho;
    }

    /// <summary>
    /// Places the mass at a coordinate instead of a node. Without a direction the mass acts in all
    /// three axes.
    /// </summary>
    public PointMass(Point3 pos, double m, double rho,Vector3? massDirection = null) 
      : base((string)null)
    {
      // Goes through the property so the position flag is set and the node-index flag is cleared.
      position=pos;
      _mass=m;
      _massDirection = massDirection ?? new Vector3(1,1,1);
      _rho=rho;
    }

    /// <summary>
    /// Reads back the keys written by GetObjectData; the key names must stay the same in both
    /// methods.
    /// </summary>
    protected PointMass(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      _mass=(double) info.GetValue("Mass", typeof(double));
      _massDirection=(Vector3) info.GetValue("MassDirection", typeof(Vector3));
      _rho=(double) info.GetValue("Rho", typeof(double));
      _node_ind_set=(bool) info.GetValue("NodeIndSet", typeof(bool));
      _node_ind=(int) info.GetValue("NodeInd", typeof(int));
      _pos_set=(bool) info.GetValue("PosSet", typeof(bool));
      _position=(Point3) info.GetValue("Position", typeof(Point3));
    }

    /// <summary>
    /// BoundingBox getter
    /// </summary>
    public override BoundingBox3 BoundingBox
      => new BoundingBox3(0.0, 0.0, 0.0, 5.0, 5.0, 5.0);

    /// <summary>
    /// CharColor getter
    /// </summary>
    public override Color CharColor
      => IniConfigData.IniConfig.LoadPointMass;

    /// <summary>
    /// returns true if the point-mass node index has been set.
    /// </summary>
    [Obsolete("Use IsSetByNodeIndex instead. Will be removed in version 4.0" )]
    public bool indexSet
      => IsSetByNodeIndex;

    /// <summary>
    /// returns true if the point-mass node index has been set.
    /// </summary>
    public bool IsSetByNodeIndex
      => _node_ind_set;

    /// <summary>
    /// returns true if the point mass position has been set.
    /// </summary>
    [Obsolete("Use IsSetByPosition instead. Will be removed in version 4.0" )]
    public bool positionSet
      => IsSetByPosition;

    /// <summary>
    /// True once a position has been assigned; assigning a node index clears it again.
    /// </summary>
    public bool IsSetByPosition
      => _pos_set;

    public Vector3 MassDirection
    {
      get { return _massDirection; }
    }

    /// <summary>
    /// Point mass node index
    /// </summary>
    public int node_ind
    {
      get { return _node_ind; }
      set
      {
        _node_ind=value;
        _pos_set=false;
        _node_ind_set=true;
      }
    }

    /// <summary>
    /// Point mass position
    /// </summary>
    public Point3 position
    {
      get { return _position; }
      set
      {
        _position=value;
        _pos_set=true;
        _node_ind_set=false;
      }
    }

    /// <summary>
    /// gets the density of the "beam element" when no beam element is attached
    /// </summary>
    public double Rho 
      => _rho;

    /// <summary>
    /// Accepts a visitor
    /// </summary>
    /// <param name="v">the visitor </param>
    public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg) 
      => v.VisitPointMassLoad(this, factor, arg);

    /// <summary>
    /// Writes the same keys that the serialization constructor reads, so a renamed key breaks
    /// loading of saved data.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("Mass", _mass);
      info.AddValue("MassDirection", _massDirection);
      info.AddValue("Rho", _rho);
      info.AddValue("NodeIndSet", _node_ind_set);
      info.AddValue("NodeInd", _node_ind);
      info.AddValue("PosSet", _pos_set);
      info.AddValue("Position", _position);
    }

    /// <summary>
    /// Point mass in units kg. (1000 kg equals 1 metric ton)
    /// </summary>
    [Obsolete("Use Mass instead. Will be removed in version 4.0")]
    public double mass()
      => Mass;

    /// <summary>
    /// Point mass in units kg. (1000 kg equals 1 metric ton)
    /// </summary>
    public double Mass => _mass;

    /// <summary>
    /// Point mass in units kg. (1000 kg equals 1 metric ton)
    /// </summary>
    [DataMember] public double Mass_AsProperty {get; private set;}

    /// <summary>
    /// Maximum absolute load
    /// </summary>
    /// <returns></returns>
    public override double MaxAbsLoad()
    {
      return 1.0;
    }

    /// <summary>
    /// Mass is shown in the current display unit; the text names the node index when one is set,
    /// otherwise the position.
    /// </summary>
    public override string ToString()
    {
      var conv=UnitsConversionFactory.Conv().kg();
      string s=base.ToString();
      if (indexSet)
        s+="Point-mass: PInd("+node_ind.ToString()+") "+conv.toUnit(_mass).ToString()+conv.unitB;
      else
        s+="Point-mass: ("+position.ToString()+") "+conv.toUnit(_mass).ToString()+conv.unitB;
      return s;
    }

    /// <summary>
    /// MemberwiseClone gives the copy its own Point3 field, so only the copy's position is
    /// transformed. A load placed by node index keeps its index unchanged.
    /// </summary>
    public override Load Transformed(Transform3 xform)
    {
      var transformed=(PointMass) MemberwiseClone();
      transformed._position.Transform(xform);
      return transformed;
    }

    //--- Data
    [DataMember]
    readonly double _mass;
    [DataMember]
    readonly Vector3 _massDirection;
    [DataMember]
    bool _node_ind_set;
    [DataMember]
    Point3 _position;
    [DataMember]
    bool _pos_set;
    [DataMember]
    readonly double _rho;
    [DataMember] 
    int _node_ind=-1;
  }
}
