// Replacement of the Speckle SDK core (Speckle.Core.*): the Base object with its dynamic members and the attributes the object classes carry.
using System;
using System.Collections.Generic;

namespace Speckle.Core.Models
{
    /// <summary>A Speckle object: typed properties plus dynamic members held by name.</summary>
    public class Base
    {
        readonly Dictionary<string, object> _dynamic = new Dictionary<string, object>();

        public string id { get; set; }
        public string applicationId { get; set; }
        public string speckle_type => GetType().FullName;

        public object this[string key]
        {
            get => _dynamic.TryGetValue(key, out object value) ? value : GetType().GetProperty(key)?.GetValue(this);
            set
            {
                var property = GetType().GetProperty(key);
                if (property != null && property.CanWrite) property.SetValue(this, value);
                else _dynamic[key] = value;
            }
        }

        public IEnumerable<string> GetDynamicMemberNames() => _dynamic.Keys;

        /// <summary>A dynamic member that is sent as an object of its own (its name starts with '@').</summary>
        public void SetDetachedProp(string key, object value) => this["@" + key] = value;

        public object GetDetachedProp(string key) => this["@" + key];
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DetachPropertyAttribute : Attribute
    {
        public DetachPropertyAttribute(bool detachable = true) { Detachable = detachable; }
        public bool Detachable { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ChunkableAttribute : Attribute
    {
        public ChunkableAttribute(int maxObjCountPerChunk = 1000) { MaxObjCountPerChunk = maxObjCountPerChunk; }
        public int MaxObjCountPerChunk { get; }
    }
}
