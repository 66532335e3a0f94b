/*
 * Holds one structural node: its index, its undeformed position pos, its deformed position and a
 * visibility flag. The constructors start both positions at the same point, disp is their
 * difference, and Transform applies the same transform to both. Serialization runs through
 * ISerializable as well as data-contract attributes, and the serialization constructor and
 * GetObjectData share the same four keys. addTo hands the node to an FE model, and localToGlobal
 * turns a vector by that node's rotation in the FE model.
 */
using System;
using System.Runtime.Serialization;
using feb;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.Nodes
{
  [Serializable]
  [DataContract]
  public class Node : CommonObject, ISerializable
  {
    [DataMember]
    public int ind;
    /// <summary>
    /// global position
    /// </summary>
    [DataMember]
    public Point3 pos;
    /// <summary>
    /// Deformed position; it starts equal to pos in the constructors and is reached from outside
    /// only through the pos_disp property.
    /// </summary>
    [DataMember]
    private Point3 pos_disp_;
    [DataMember]
    public bool is_visible = true;

    public Node()
    {
    }

    public Node(int ID, Point3 p) : base() 
    {
      pos = p;
      pos_disp_ = p;
      ind = ID;
    }


    public Node(Node other)
    {
      pos = other.pos;
      pos_disp_ = other.pos_disp;
      ind = other.ind;
      is_visible = other.is_visible;
    }

    public Node(int ID, Support s, Point3 p)
    {
      pos = p;
      pos_disp_ = p;
      ind = ID;
    }

    /// <summary>
    /// Reads the same four keys that GetObjectData writes, so renaming a key on only one side
    /// breaks reading nodes back.
    /// </summary>
    protected Node(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      ind = (int)info.GetValue("Index", typeof(int));
      is_visible = (bool)info.GetValue("IsVisible", typeof(bool));
      pos = (Point3)info.GetValue("Pos", typeof(Point3));
      pos_disp = (Point3)info.GetValue("PosDisp", typeof(Point3));
    }

    /// <summary>Translation vector of the deformation of this node caused by the computation</summary>
    public Vector3 disp
    {
      get { return pos_disp - pos; }
    }

    /// <summary>Position of this node after deformation</summary>
    public Point3 pos_disp
    {
      get => pos_disp_;
      set { pos_disp_ = value; }
    }

    /// <summary>
    /// Indices 0 to 2 are translations and 3 to 5 are rotations about X, Y and Z; any other index,
    /// e.g. 7, comes back as its plain number text.
    /// </summary>
    public static string dofIndToString(int dofInd)
    {
      switch (dofInd)
      {
        case 0: return "Translation-X";
        case 1: return "Translation-Y";
        case 2: return "Translation-Z";
        case 3: return "Rotation-X";
        case 4: return "Rotation-Y";
        case 5: return "Rotation-Z";
        default: return dofInd.ToString();
      }
    }

    /// <summary>
    /// Builds the native node at the undeformed position, not the deformed one, and passes numLC
    /// through. Clearing swigCMemOwn stops the C# wrapper from freeing the native node when the
    /// wrapper is collected.
    /// </summary>
    public void addTo(feb.Model femodel, int numLC)
    {
      var febNode = new feb.Node(pos.X, pos.Y, pos.Z, numLC);
      febNode.swigCMemOwn = false;
      femodel.add(febNode);
    }

    public virtual Node Clone()
    {
      return new Node(this);
    }

    public override string ToString()
    {
      return "node-ind:" + ind.ToString() + ": (" + pos.X.ToString() + "/" + pos.Y.ToString() + "/" + pos.Z.ToString() + ")";
    }

    public void Transform(Transform3 xform)
    {
      pos.Transform(xform);
      pos_disp_.Transform(xform);
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("Index", ind);
      info.AddValue("IsVisible", is_visible);
      info.AddValue("Pos", pos);
      info.AddValue("PosDisp", pos_disp);
    }

    /// <summary>
    /// Returns vec unchanged unless the selector names a single FE load case. Otherwise it rotates
    /// the vector by the node's rotation for that load case, computed with the model's displacement
    /// scale.
    /// </summary>
    public static Vector3 localToGlobal(Quadaria.Models.Model model,IStateLoadCaseSelector stateLoadCaseSelector, int nodeIdx, Vector3 vec)
    {
      if (!stateLoadCaseSelector.uniqueLoadCaseFebIndex.HasValue) return vec;

      Quaternion quaternion = model.febmodel.node(nodeIdx).rotation(model.febmodel, stateLoadCaseSelector.uniqueLoadCaseFebIndex.Value, model.dp.basic.DisplacementScale);
      Vec3d vec3d = new Vec3d(vec.X, vec.Y, vec.Z);

      return ToSynoRo.Convert(quaternion.rotatedVector(vec3d));
    }
  }
}
