/*
 * Abstract base for loads applied to model elements, which are referenced both by string ids and
 * by Guids. AddToElement resolves both lists to element indexes and registers the load on each
 * matched element. AddToFebElement then asks the load-case activation for this load case's indexes
 * and factors. It passes them, with the FE element and its length, to the subclass's
 * AddToFebElementInLC. Orientation and both id lists round-trip through "Orient", "ElemIDs" and
 * "ElemGuids".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Nodes;
using Quadaria.Elements;
using Quadaria.Loads.Combination;

using LC = Quadaria.Loads.Combination.LoadCase;
using feb;
using Node = Quadaria.Nodes.Node;

namespace Quadaria.Loads
{
    [Serializable]
    [DataContract]
    public abstract class ElementLoad : Load
    {

        [DataMember]
        public List<String> ElementIds { get; protected set; } = new List<string>();
        [DataMember]
        public List<Guid> ElementGuids { get; protected set; } = new List<Guid>();


        protected ElementLoad(SerializationInfo info, StreamingContext context) :
           base(info, context)
        {
            LoadOrientation = (LoadOrientation)info.GetValue("Orient", typeof(LoadOrientation));
            ElementIds = (List<String>)info.GetValue("ElemIDs", typeof(List<String>));
            ElementGuids = (List<Guid>)info.GetValue("ElemGuids", typeof(List<Guid>));
        }

        //abstract method overwritten within derived member variables causes NullReferenceException!!
        protected ElementLoad(List<string> elementIds, List<Guid> elementGuids, string lcName)
           : base(lcName)
        {
            // The lists are stored by reference, not copied.
            ElementIds = elementIds;
            ElementGuids = elementGuids;
        }

        //abstract method overwritten within derived member variables causes NullReferenceException!!
        protected ElementLoad(List<string> elementIds, string lcName)
           : base(lcName)
        {
            ElementIds = elementIds;
            ElementGuids = new List<Guid>();
        }

        //abstract method overwritten within derived member variables causes NullReferenceException!!
        protected ElementLoad(string elementId, string lcName)
           : base(lcName)
        {
            ElementIds = new List<string>() { elementId };
            ElementGuids = new List<Guid>();
        }

        protected ElementLoad(ElementLoad other)
           : base(other)
        {
            // The copy shares the same list instances with other, so a change to one list is seen
            // by both loads.
            ElementIds = other.ElementIds;
            ElementGuids = other.ElementGuids;
        }

        public override BoundingBox3 BoundingBox
        {
            get
            {
                return new BoundingBox3(0, 0, 0, 5, 5, 5);
            }
        }

        [DataMember]
        public LoadOrientation LoadOrientation { get; protected set; }
        /// <summary>
        /// Subclasses add their contribution to one FE element, weighting it per activated load
        /// case with the matching indexes and factors.
        /// </summary>
        protected abstract void AddToFebElementInLC(feb.Element fe_elem, double elementLength, VectIndexes lcInds, VectReal lcFactors);

        public virtual int AddToElement(List<ModelElement> elems, List<Node> nodes,
            IdMapper elem_id2ind, Dictionary<Guid, List<int>> elem_guid2ind, MessageLogger logger)
        {
            // Ids that are not found are collected in missingIds and only logged. A Guid missing
            // from elem_guid2ind makes the dictionary indexer throw KeyNotFoundException. An
            // element named both by id and by Guid appears twice in the sequence.
            IEnumerable<int> set = elem_id2ind.Select(ElementIds, out string missingIds)
                .Concat(ElementGuids.SelectMany(guid => elem_guid2ind[guid]));

            if (!string.IsNullOrEmpty(missingIds))
            {
                logger.Add($"Element Load: {missingIds}", ErrorLevel.Warning);
            }

            // Counts matched indexes including repeats, so the result can exceed the number of
            // distinct elements.
            int numAdded = 0;
            foreach (int j in set)
            {
                elems[j].add(this); 
                numAdded++;
            }
            return numAdded;
        }

        public virtual void AddToFebElement(feb.Element febElement, double febElementLength, LoadCaseActivation lcActivation)
        {
            // Item1 holds the load-case indexes and Item2 the factors for those indexes.
            Tuple<VectIndexes, VectReal> lcContribution = lcActivation.ContributionIndexesFactors(LcName);

            AddToFebElementInLC(febElement, febElementLength, lcContribution.Item1, lcContribution.Item2);
        }

        public bool MatchIds(IEnumerable<string> ids)
        {
            // Delegates to the Match extension on the id list; Guids are not considered.
            return ElementIds.Match(ids);
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Orient", LoadOrientation);
            info.AddValue("ElemIDs", ElementIds);
            info.AddValue("ElemGuids", ElementGuids);
        }
    }
}
