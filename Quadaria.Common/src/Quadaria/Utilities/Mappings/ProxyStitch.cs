/*
 * A SimpleStitch variant that also carries a minimum and maximum offset. SimpleStitch.mapping
 * builds the prototype beam and calls getStitch, which here creates a native feb.ProxyStitch with
 * both offsets, and then adds the beam sets as edges.
 */
namespace Quadaria.Utilities.Mappings
{
    using Quadaria.Elements;
    using Quadaria.Models;
    using Quadaria.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using fc = feb;
    using feb = global::feb;

    /// <summary>
    /// Called ProxyStitch as it stitches the perceived thickness (proxy) from the reference model.
    /// So far, the only supported stitch for beam models.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class ProxyStitch : SimpleStitch
    {
        [DataMember] private readonly double _max_offset;

        [DataMember] private readonly double _min_offset;

        public ProxyStitch()
        { }

        public ProxyStitch(
          int n_stitches,
          List<ElemSet> beam_sets,
          string elem_id,
          double min_offset,
          double max_offset)
          : base(n_stitches, beam_sets, elem_id)
        {
            _min_offset = min_offset;
            _max_offset = max_offset;
        }

        /// <summary>
        /// Builds a new instance from the fields, which keeps the readonly offsets; the beam set
        /// list is shared, not copied.
        /// </summary>
        public override object Clone() => new ProxyStitch(_n_stitches, _beam_sets, _prototype_id, _min_offset, _max_offset);

        public override string toString()
        {
            // Needs at least one beam set, because the last id is read outside the loop. For
            // example, 2 stitches, sets a and b, and offsets 0.1 and 0.5 give "ProxyStitch: 2x;
            // sets:a,b min_offset: 0.1 max_offset: 0.5".
            string str = "ProxyStitch: " + _n_stitches + "x; sets:";
            for (int index = 0; index < _beam_sets.Count - 1; ++index)
                str = str + _beam_sets[index].id + ",";
            return str + _beam_sets[_beam_sets.Count - 1].id + " " +
                       "min_offset: " + _min_offset.ToString() + " " +
                       "max_offset: " + _max_offset.ToString();
        }

        /// <summary>
        /// The managed wrapper does not own the native stitch, so disposing the wrapper leaves that
        /// stitch alive.
        /// </summary>
        protected override feb.Stitch getStitch(fc.ElementStraightLine elem) => new feb.ProxyStitch(_n_stitches, elem, _min_offset, _max_offset)
        {
            swigCMemOwn = false
        };
    }
}
