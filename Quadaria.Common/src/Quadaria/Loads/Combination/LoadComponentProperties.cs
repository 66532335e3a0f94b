/*
 * Holds the three enum-valued traits of a load component and merges two such sets field by field,
 * taking the larger underlying integer of each enum. Equality and hashing cover all three fields,
 * and serialization writes and reads them under fixed named keys.
 */
using System.Runtime.Serialization;
using System;


namespace Quadaria.Loads.Combination
{
    /// <summary>
    ///     Quadaria load-cases can have properties. This class defines them.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LoadComponentProperties : ISerializable, IEquatable<LoadComponentProperties>
    {
        [DataMember] public ActionType ActionType { get; set; }
        [DataMember] public LoadType LoadType { get; set; }
        [DataMember] public LoadDuration LoadDuration { get; set; }

        public LoadComponentProperties()
        {
        }

        /// <summary>
        ///     Take the worst properties of both load component properties.
        /// </summary>
        /// <param name="a">First load component properties</param>
        /// <param name="b">Second load component properties</param>
        /// <returns></returns>
        public static LoadComponentProperties Add(LoadComponentProperties a, LoadComponentProperties b)
        {
            // A null operand acts as the identity, so a merge started from null yields the other
            // argument itself rather than a new copy; two nulls yield null.
            if (a == null) return b;
            if (b == null) return a;

            // Each field is merged on its own. For example, durations with values 1 and 3 give 3,
            // so the result can take its action type from a and its duration from b.
            var actionType = (ActionType) Math.Max((int) a.ActionType, (int) b.ActionType);
            var loadType = (LoadType) Math.Max((int) a.LoadType, (int) b.LoadType);
            var loadDuration = (LoadDuration) Math.Max((int) a.LoadDuration, (int) b.LoadDuration);

            return new LoadComponentProperties
            {
                ActionType = actionType,
                LoadType = loadType,
                LoadDuration = loadDuration
            };
        }

        public LoadComponentProperties(ActionType actionType, LoadType loadType, LoadDuration loadDuration)
        {
            ActionType = actionType;
            LoadType = loadType;
            LoadDuration = loadDuration;
        }

        /// <summary>
        /// These keys must match the ones written in GetObjectData, or stored objects can no longer
        /// be read back.
        /// </summary>
        protected LoadComponentProperties(SerializationInfo info, StreamingContext context)
        {
            ActionType = (ActionType) info.GetValue("ActionType", typeof(ActionType));
            LoadType = (LoadType) info.GetValue("LoadType", typeof(LoadType));
            LoadDuration = (LoadDuration) info.GetValue("LoadDuration", typeof(LoadDuration));
        }

        /// <summary>
        ///     Serialize this object.
        /// </summary>
        /// <param name="info">Where to write.</param>
        /// <param name="context">Who am I?</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ActionType", ActionType);
            info.AddValue("LoadType", LoadType);
            info.AddValue("LoadDuration", LoadDuration);
        }

        /// <summary>
        /// Compares all three fields by value; a null argument gives false.
        /// </summary>
        public bool Equals(LoadComponentProperties other)
        {
            return other != null && ActionType.Equals(other.ActionType) && LoadType.Equals(other.LoadType) &&
                   LoadDuration.Equals(other.LoadDuration);
        }

        /// <summary>
        /// Sums the three enum integers, so equal objects always hash alike, while differing
        /// triples such as (1,0,0) and (0,1,0) collide.
        /// </summary>
        public override int GetHashCode()
        {
            return ((int) ActionType).GetHashCode() +
                   ((int) LoadType).GetHashCode() +
                   ((int) LoadDuration).GetHashCode();
        }
    }
}
