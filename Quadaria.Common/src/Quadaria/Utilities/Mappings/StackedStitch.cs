/*
 * Follows the same flow as SimpleStitch: its mapping builds the prototype beam and adds the beam
 * sets as edges. Only the stitch object differs, created here as a native feb.StackedStitch.
 */
namespace Quadaria.Utilities.Mappings
{
    using Quadaria.Elements;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using fc = feb;
    using feb = global::feb;


    /// <summary>
    /// A stitch whose beams are stacked between the given beam sets.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class StackedStitch : SimpleStitch
    {
        public StackedStitch()
        { }

        public StackedStitch(int n_stitches, List<ElemSet> beam_sets, string prototype_id)
          : base(n_stitches, beam_sets, prototype_id)
        { }

        /// <summary>
        /// Builds a new instance from the same fields; the beam set list is shared with the
        /// original.
        /// </summary>
        public override object Clone() => new StackedStitch(_n_stitches, _beam_sets, _prototype_id);

        public override string toString()
        {
            string str = "StackedStitch: " + _n_stitches + "x; sets:";
            for (int index = 0; index < _beam_sets.Count - 1; ++index)
                str = str + _beam_sets[index].id + ",";
            // Expects at least one beam set, because the last id is appended outside the loop.
            return str + _beam_sets[_beam_sets.Count - 1].id + " ";
        }

        /// <summary>
        /// With swigCMemOwn false, disposing the wrapper does not delete the native stitch.
        /// </summary>
        protected override feb.Stitch getStitch(fc.ElementStraightLine elem) => new feb.StackedStitch(_n_stitches, elem)
        {
            swigCMemOwn = false
        };
    }
}
