/*
 * Mapping that turns a prototype beam and a list of beam sets into a native feb.Stitch. mapping
 * builds one straight-line element from the prototype, getStitch wraps it in a stitch of the
 * subclass's kind, and addEdgesToStitch adds every beam set of the model as an edge. ProxyStitch
 * and StackedStitch change only getStitch, Clone and toString.
 */
namespace Quadaria.Utilities.Mappings
{
    using Quadaria.Elements;
    using Quadaria.Models;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using feb = global::feb;

    /// <summary>
    /// Stitches a number of beams, built from a prototype element, between the given beam sets.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class SimpleStitch : Mapping
    {
        [DataMember] protected List<ElemSet> _beam_sets;

        [DataMember] protected int _n_stitches;

        [DataMember] protected string _prototype_id;

        public SimpleStitch()
        { }

        public SimpleStitch(int n_stitches, List<ElemSet> beam_sets, string prototype_id)
        {
            _n_stitches = n_stitches;
            _beam_sets = beam_sets;
            _prototype_id = prototype_id;
        }

        public override object Clone() => MemberwiseClone();

        public override feb.GeMapping mapping(Model model)
        {
            // A model without nodes yields null, which Mapper.mappedModel skips instead of adding.
            if (model.febmodel.numberOfNodes() == 0) return null;

            var prototypeElement = model.createFemBeam(_prototype_id);

            // Both ends of the prototype element are node 0, the only node sure to exist after the
            // check above.
            List<feb.Node> node_list = new List<feb.Node>() {model.febmodel.node(0), model.febmodel.node(0)};

            // The id passed is -id_num - 1; for example, id_num 4 gives -5, so the id is negative
            // for any non-negative id_num. The cast throws InvalidCastException if the prototype's
            // element is not a straight line.
            var elem = (feb.ElementStraightLine) prototypeElement.finite_element(model.febmodel, node_list,
                model.lcActivation.NumberOfLoadCases,
                -model.id_num(_prototype_id) - 1);

            feb.Stitch this_stitch = getStitch(elem);

            addEdgesToStitch(model, this_stitch);
            return this_stitch;
        }

        /// <summary>
        /// Gives one parameter per stitch and beam set; for example, 3 stitches on 2 sets give 6.
        /// </summary>
        public override int numberOfParameters() => _n_stitches * _beam_sets.Count;

        public override string toString()
        {
            string str = "SimpleStitch: " + _n_stitches + "x; sets:";
            for (int index = 0; index < _beam_sets.Count - 1; ++index)
                str = str + _beam_sets[index].id + ",";
            return str + _beam_sets[_beam_sets.Count - 1].id + " ";
        }

        protected virtual feb.Stitch getStitch(feb.ElementStraightLine elem) => new feb.Stitch(_n_stitches, elem)
        {
            swigCMemOwn = false
        };

        private void addEdgesToStitch(Model model, feb.Stitch stitch)
        {
            foreach (ElemSet beamSet in _beam_sets)
                stitch.addEdge(beamSet.fem_beam_set(model));
        }
    }
}
