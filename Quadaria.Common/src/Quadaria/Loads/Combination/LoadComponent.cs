using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Quadaria.Utilities;

namespace Quadaria.Loads.Combination
{
    /// <summary>
    ///     Basic component of a load.
    /// </summary>
    /// <remarks>
    ///     Load components are combinable trough Add and Or.
    /// </remarks>
    [Serializable]
    [DataContract]
    public abstract class LoadComponent : ISerializable, IComparable<LoadComponent>, IEquatable<LoadComponent>
    {
        /// <summary>
        ///     The name of this load component.
        /// </summary>
        [DataMember] public string Name { get; set; }

        /// <summary>
        ///     Store Data about the load like duration and load-type.
        /// </summary>
        [DataMember] public LoadComponentProperties Properties { get; set; }

        protected LoadComponent(string name, LoadComponentProperties properties)
        {
            Name = name;
            Properties = properties;
        }

        protected LoadComponent(SerializationInfo info, StreamingContext context)
        {
            Name = (string) info.GetValue("Name", typeof(string));
            Properties = (LoadComponentProperties)info.GetValue("Properties", typeof(LoadComponentProperties));
        }

        /// <summary>
        ///     Whether this is load leaf.
        /// </summary>
        /// <returns></returns>
        public abstract bool IsLeaf();

        /// <summary>
        ///     Whether this load component is empty.
        /// </summary>
        /// <returns></returns>
        public abstract bool IsEmpty();

        /// <summary>
        ///     A list of contributions of leaf load-components to this current one by using a factor.
        /// </summary>
        /// <returns></returns>
        public abstract List<Tuple<LoadComponent, double>> GetLoadLeafContributions(double factor=1.0);

        public abstract bool isLoadComponent();

        public override bool Equals(object obj)
        {
            return Equals(obj as LoadComponent);
        }

        public virtual bool Equals(LoadComponent other)
        {
            // This requires a non-null Name, and properties must match by value.
            return other != null &&
                   Name.Equals(other.Name) &&
                   Properties.Equals(other.Properties);
        }

        public override int GetHashCode()
        {
            // The hash agrees with Equals because it is built from the same two members.
            return Name.GetHashCode() + Properties.GetHashCode();
        }

        public virtual int CompareTo(LoadComponent other)
        {
            // This compares by name only, using culture-sensitive string comparison.
            return string.Compare(Name, other.Name);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
          Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("Properties", Properties);
        }
    }
}
