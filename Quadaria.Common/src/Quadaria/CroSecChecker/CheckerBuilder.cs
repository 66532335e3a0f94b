/*
 * Defines the shared base for checker builders, which holds a load-case combination name, lists of
 * element ids and guids, an optional color, a uniform cross-section flag and a per-instance guid.
 * Subclasses decide through Accept which cross sections they take. GetObjectData writes this state
 * under string keys and the serialization constructor reads it back under the same keys. Equality
 * rests on the guid alone.
 */
namespace Quadaria.CroSecChecker {
  using Geometry;
  using CrossSections;
  using System;
  using System.Collections.Generic;
  using System.Runtime.Serialization;
  using Utilities;

  [Serializable()]
  [DataContract]
  public abstract class CheckerBuilder : CommonObject, ICloneable, ISerializable, IEquatable<CheckerBuilder> {
    [DataMember]
    private bool uniformCroSec;
    [DataMember]
    protected string lcCombiName_;
    [DataMember]
    protected System.Drawing.Color? Color;

    public abstract bool Accept(CroSec crosec);
    public bool UniformCroSec => uniformCroSec;
    public string LCCombiName => lcCombiName_;

    public virtual bool SupportsDirectOptimization => false;

    [DataMember]
    public List<string> ElementIds { get; protected set; } = new();
    [DataMember]
    public List<Guid> ElementGuids { get; protected set; } = new();

    [DataMember]
    protected Guid guid_ = Guid.NewGuid();

    /// <summary>
    /// Lists are stored as given, without copying, so callers share them with the builder.
    /// </summary>
    protected CheckerBuilder(string lcCombiName, List<string> elemIds, List<Guid> elemGuids, System.Drawing.Color? color,
        bool uniformCroSec = false) {
      lcCombiName_ = lcCombiName;
      ElementIds = elemIds;
      ElementGuids = elemGuids;
      Color = color;
      this.uniformCroSec = uniformCroSec;
    }

    protected CheckerBuilder(SerializationInfo info, StreamingContext context) {
      lcCombiName_ = info.GetString("LoadCaseCombinationName");
      // The guid is restored, so a deserialized builder still equals the original.
      guid_ = (Guid)info.GetValue("Guid", typeof(Guid));
      ElementIds = SerializationUtils.DeserializeList<string>(info, "ElementIds");
      ElementGuids = SerializationUtils.DeserializeList<Guid>(info, "ElementGuids");
      Color = (System.Drawing.Color?)info.GetValue("Color", typeof(System.Drawing.Color?));
      // SerializationInfo throws a SerializationException if any of these keys is missing from the
      // stored data.
      uniformCroSec = info.GetBoolean("UniformCroSec");
    }

    public Guid guid => guid_;

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
      info.AddValue("LoadCaseCombinationName", LCCombiName);
      info.AddValue("Guid", guid_);
      SerializationUtils.SerializeList(info, ElementIds, "ElementIds");
      SerializationUtils.SerializeList(info, ElementGuids, "ElementGuids");
      // The keys here must match the ones read by the serialization constructor.
      info.AddValue("Color", Color);
      info.AddValue("UniformCroSec", UniformCroSec);
    }

    public override bool Equals(object other) {
      CheckerBuilder checkerBuilder = other as CheckerBuilder;
      // The cast gives null for null or non-builder arguments, so those return false; the
      // reference check short-cuts before the guid comparison.
      return checkerBuilder != null && (this == other || Equals(checkerBuilder));
    }

    /// <summary>
    /// Identity is the guid only; other settings do not matter.
    /// </summary>
    public bool Equals(CheckerBuilder item) {
      if (item == null) return false;
      return guid == item.guid;
    }
  }
}
