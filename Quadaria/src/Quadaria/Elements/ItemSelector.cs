using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Elements
{
    /// <summary>
    /// Regular-expression based access to itenms within GH-components in order to
    /// facilitate the configuration of loads and supports.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ItemSelector
    {
        // maps detail descriptions to their locations in lists.
        [DataMember] MultiMap<string, int> _map =
        new MultiMap<string, int>();

        /// <summary>
        /// adds entries (key , ind) for all elements in inds
        /// </summary>
        public void enlist(string key, List<int> inds)
        {
            // Duplicate (key, index) pairs are kept in the map. select later removes repeated
            // indices from its result.
            foreach (int i in inds)
                enlist(key, i);
        }

	/// <summary>
        /// attach the key 'key' to the index 'ind'
        /// </summary>		
	public void enlist(string key, int ind)
	{ _map.Add(key, ind); }

        /// <summary>
        /// attach all keys in 'keys' to 'ind'
        /// </summary>		
        public void enlist(List<string> keys, int ind)
        {
            foreach(string key in keys)
                _map.Add(key, ind);
        }

	/// <summary>
	/// find the indices containing the reg expression 'key'
	/// </summary>
	public List<int> select(string key)
	{
            List<string> keys = new List<string>();
            // A null key yields an empty key list, so the result is an empty list and no exception
            // is thrown.
            if (key != null)
                keys.Add(key);
            return select(keys);
        }

        /// <summary>
        /// find all indices containing one of the reg expressions in 'keys'
        /// </summary>
        public List<int> select(List<string> keys)
        {
            List<int> l = new List<int>();
            foreach (string key in keys)
            {
                // Plain keys are looked up exactly. Keys starting with '&' are matched as regular
                // expressions against every stored key.
                if (!key.StartsWith("&"))
                    l.AddRange(_map[key]);
                else
                {
                    string expr = key.Substring(1, key.Length - 1);
                    System.Text.RegularExpressions.Regex rex;
                    try { rex = new System.Text.RegularExpressions.Regex(expr); }
                    catch (System.Exception e)
                    {
                        string msg = "Error in regular expression '" + expr + "':\n" + e.Message;
                        throw new Quadaria.Models.ModelException(msg);
                    }
                    // One index can be reached through several matching keys, so the list may hold
                    // duplicates at this point.
                    foreach(string mapkey in _map.Keys)
                        if (rex.IsMatch(mapkey))
                            l.AddRange(_map[mapkey]);

                }
            }
            // Sorting first puts equal indices next to each other, so one pass over neighbours
            // removes all duplicates. Example: {3,1,3,2} becomes {1,2,3,3}, then {1,2,3}.
            l.Sort();
            // remove duplicates
            for (int i = 0; i < l.Count - 1; )
                if (l[i] == l[i + 1])
                    l.RemoveAt(i);
                else
                    i++;

            return l;
        }
    }
}
