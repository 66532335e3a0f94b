namespace Quadaria.Utilities.Mappings
{
    using System;
    using Quadaria.Geometry;
    using Quadaria.Models;

    using feb = global::feb;

    /// <summary>
    /// A Mapping is a collection of information that needs to be transformed into
    /// a (dependent) collection of information, a MappedShape
    /// </summary>
    [Serializable()]
    public class Mapping : ICloneable
    {
        /// <summary>
        /// Base mapping: it has no parameters and produces no native mapping, and Mapper skips the
        /// null it returns.
        /// </summary>
        public Mapping()
        { }

        public bool IsValid => true;

        /// <summary>
        /// A fixed box from (0,0,0) to (5,5,5), independent of any model.
        /// </summary>
        public BoundingBox3 BoundingBox => new BoundingBox3(0, 0, 0, 5, 5, 5);

        public virtual object Clone() => MemberwiseClone();

        public virtual feb.GeMapping mapping(Model model)
        {
            return null;
        }

        /// <summary>
        /// Returns the number of parameters to vary per application of this mapping.
        /// </summary>
        public virtual int numberOfParameters() => 0;

        public virtual string toString() => "Mapping";
    }
}
