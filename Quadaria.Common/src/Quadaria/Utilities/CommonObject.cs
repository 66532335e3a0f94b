/*
 * Base class that gives any subclass a string-keyed user-data dictionary, shallow cloning and
 * serialization of that dictionary. The serialization constructor and GetObjectData pair up
 * through the same "UserData" key, so renaming it on one side breaks the round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Quadaria.Utilities {
  /// <summary>
  /// CommonObject class. A cloneable, serializable base class that carries user data.
  /// </summary>
  public class CommonObject : ICloneable, ISerializable {
    private readonly Dictionary<string, object> _UserData = new Dictionary<string, object>();

    protected CommonObject() {
    }

    protected CommonObject(SerializationInfo info, StreamingContext context) {
      _UserData = SerializationUtils.DeserializeDict<string, object>(info, "UserData");
    }

    /// <summary>
    /// UserData to be associated to a generic object
    /// </summary>
    public Dictionary<string, object> UserData {
      get { return _UserData; }
    }

    public bool HasUserData() {
      return _UserData.Count != 0;
    }

    public virtual object Clone() {
      // MemberwiseClone copies the reference to _UserData, so a clone and its source share one
      // dictionary unless a subclass overrides this.
      return MemberwiseClone();
    }

    public override string ToString() {
      if (HasUserData()) {
        // Null values print as "null"; with no entries the result is an empty string.
        var data = _UserData.Values.Select(value => value?.ToString() ?? "null").ToList();
        return string.Join("; ", data);
      }

      return string.Empty;
    }

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
      if (info == null) throw new ArgumentNullException("info");
      SerializationUtils.SerializeDict(info, _UserData, "UserData");
    }
  }
}
