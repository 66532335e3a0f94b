/*
 * Gives each distinct string a dense integer starting at 0, in order of first sight, and keeps a
 * reverse multimap from each integer to its string plus any second names attached to it. Both maps
 * are data members, so the numbering survives serialization.
 */
using System;
using System.Collections.Generic;
using Quadaria.Utilities;
using System.Runtime.Serialization;

namespace Quadaria.Elements
{

    [Serializable]
    [DataContract]
    public class IdManager
    {
        [DataMember]
        Dictionary<string, int> _id2id_num = new Dictionary<string, int>();

        [DataMember]
        MultiMap<int, string> _id_num2id = new MultiMap<int, string>();

        public int id_num(string id)
        {
            int id_num;
            if (!_id2id_num.TryGetValue(id, out id_num))
            {
                // The new number equals the current count, so the first id gets 0 and the second
                // gets 1; nothing here removes entries.
                id_num = _id2id_num.Count;
                _id2id_num[id] = id_num;
                _id_num2id.Add(id_num, id);
            };
            return id_num;
        }

        public void add(string id)
        {
            id_num(id);
        }

        public void add(string first_name, string sure_name)
        {
            int id_num = this.id_num(first_name);            
            // The second name goes only into the reverse map under the first name's number, so
            // id_num(sure_name) would give it a number of its own.
            _id_num2id.AddUnique(id_num, sure_name);
        }

        public List<string> id(int id_num)
        {
            return _id_num2id[id_num];
        }
    }
}
