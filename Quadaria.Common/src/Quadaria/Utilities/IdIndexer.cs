/*
 * Gives each new string id the next integer index, in the order ids are first seen. It also keeps
 * a reverse map from each index to every name stored under it.
 */
namespace Quadaria.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class IdIndexer
    {
        [DataMember]
        private readonly Dictionary<string, int> _id2Index = new Dictionary<string, int>();

        [DataMember] 
        private readonly MultiMap<int, string> _index2Id = new MultiMap<int, string>();

        public int Count => _id2Index.Count;

        public void Add(string id)
        {
            Index(id);
        }

        public void Add(string firstName, string sureName)
        {
            int ind = Index(firstName);
            _index2Id.AddUnique(ind, sureName);
        }

        public IEnumerable<string> Id(int index)
        {
            return _index2Id[index];
        }

        public int Index(string id)
        {
            int ind;
            if (_id2Index.TryGetValue(id, out ind))
                return ind;

            // The count before insertion becomes the new index, so ids get 0, 1, 2 in order of
            // first use; for example "a", "b", "a" yields 0, 1, 0.
            ind = _id2Index.Count;
            _id2Index[id] = ind;
            _index2Id.Add(ind, id);
            return ind;
        }
    }
}
