namespace Quadaria.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Holds a list of ids and a list of guids.
    /// </summary>
    public class IdGuidList : IEquatable<IdGuidList>
    {
        public IdGuidList(List<string> ids, List<Guid> guids)
        {
            // The lists are stored by reference. Later changes by the caller change equality and
            // the hash code.
            Ids = ids;
            Guids = guids;
        }

        public List<string> Ids { get; }

        public List<Guid> Guids { get; }
    
        /// <summary>
        /// Compares the ids and guids of both objects.
        /// </summary>
        /// <param name="other">The other.</param>
        public override bool Equals(object other)
        {
            var o = other as IdGuidList;
            if (o == null) return false;
            // A reference match succeeds at once. Otherwise the element-wise comparison decides.
            return ReferenceEquals(this, other) || this.Equals(o);
        }
        
        
        /// <summary>
        /// Compares the ids and guids of both objects.
        /// </summary>
        /// <param name="item">The item.</param>
        public bool Equals(IdGuidList item)
        {
            if (item == null) return false;
            // Order matters. The same items in a different order compare unequal.
            return this.Ids.SequenceEqual(item.Ids) && this.Guids.SequenceEqual(item.Guids);
        }

        public override int GetHashCode()
        {
            // For example, with no ids and one guid g the hash is 19 * 31 + g.GetHashCode().
            // Overflow wraps because the project default is unchecked.
            int hash = 19;
            foreach (var str in Ids)
            {
                // A null id throws here.
                hash = hash * 31 + str.GetHashCode();
            }

            foreach (var guid in Guids)
            {
                hash = hash * 31 + guid.GetHashCode();
            }
            return hash;
        }
    }
}
