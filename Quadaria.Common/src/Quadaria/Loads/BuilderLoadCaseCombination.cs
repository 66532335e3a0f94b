/*
 * Wraps a list of textual combination rules and a set of load cases as a pseudo-load, so
 * combination definitions pass through the load visitor and serialization like ordinary loads.
 * Only the rules are serialized, under "Rules"; the load-case set has no data member and must be
 * supplied through Add before Expand. Expand builds a LoadCaseCombinationCollection from both and
 * yields each ordered combination as text. ToString calls Expand and turns any exception into
 * message text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using LoadCase = Quadaria.Loads.Combination.LoadCase;

namespace Quadaria.Loads
{
    [Serializable]
    [DataContract]
    public class BuilderLoadCaseCombination : Load
    {
        [DataMember] public List<string> rules;

        private HashSet<LoadCase> loadCases_ = new HashSet<LoadCase>();

        public BuilderLoadCaseCombination()
        {
        }

        public BuilderLoadCaseCombination(List<string> rules_)
        {
            rules = rules_;
        }

        protected BuilderLoadCaseCombination(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            rules = (List<string>)info.GetValue("Rules", typeof(List<string>));
        }

        public override bool IsValid => true;

        public override BoundingBox3 BoundingBox => new BoundingBox3(0, 0, 0, 5, 5, 5);

        public override System.Drawing.Color CharColor => System.Drawing.Color.FromName("DarkKhaki");

        public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg)
        {
            v.VisitLoadCaseCombination(this, factor, arg);
        }

        /// <summary>
        /// Replaces the current set rather than merging into it, and keeps a reference to the
        /// caller's set.
        /// </summary>
        public void Add(HashSet<LoadCase> loadCases)
        {
            loadCases_ = loadCases;
        }

        public override double MaxAbsLoad()
        {
            return 0; // no min/max-values for combinations
        }

        /// <summary>
        /// The collection is built immediately from the current rules and load cases, but the
        /// strings are only produced as the result is enumerated.
        /// </summary>
        public IEnumerable<string> Expand()
        {
            var lc_combs = new LoadCaseCombinationCollection(loadCases_, rules);
            return lc_combs.OrderedLoadCaseCombinations.Select(i => i.ToString());
        }

        public override string ToString()
        {
            var message = "Load-Case Combinations:\n";
            // string.Join enumerates Expand inside the try. Any exception from building or
            // enumerating the combinations therefore becomes part of the returned text instead of
            // escaping ToString.
            try
            {
                message += string.Join("\n", Expand());
            }
            catch (Exception e)
            {
                message += e.Message;
            }

            return message;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Rules", rules);
        }
    }
}
