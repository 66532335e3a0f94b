namespace Quadaria.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Maps names of objects to their indices. 
    /// Special structures in the name can be used to inquire several objects, e.g. *, lists by "," or sequences "-".
    /// </summary>
    [Serializable]
    [DataContract]
    public class IdMapper
    {
        [DataMember] 
        private readonly MultiMap<string, int> _map = new MultiMap<string, int>();

        public IdMapper() { }

        public IdMapper(IdMapper old)
        {
            // The copy goes through the MultiMap copy constructor, so how deep it goes depends on
            // that type.
            _map = new MultiMap<string, int>(old._map);
        }

        /// <summary>
        /// Expand a key by names of attached substructures.
        /// </summary>
        /// <param name="key">Existing name in the map.</param>
        /// <returns>all names to the respective attached substructure </returns>
        private IEnumerable<string> expandKey(string key)
        {
            // Keys joined with '|' are expanded one by one. Each part also registers all of its
            // dot prefixes. For example, "a.b.c|d" gives "a", "a.b", "a.b.c", "d".
            foreach (var keys in key.Split('|'))
            {
                // split the identifier name at '.'
                var tks = keys.Split('.');
                // Split always returns at least one element, so First cannot throw, even for an
                // empty key.
                var res = tks.First();
                yield return res;
                foreach (var i in tks.Skip(1))
                {
                    res = res + '.' + i;
                    yield return res;
                }
            }
        }

        private IEnumerable<string> expandKey(IEnumerable<string> keys)
        {
            return keys.SelectMany(k => expandKey(k));
        }

        /// <summary>
        /// Enlists the a given key and list of inds.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="inds">The list of inds.</param>
        public void Enlist(string key, List<int> inds)
        {
            // Every prefix gets all of the indices, so selecting a parent name returns the indices
            // of all its children.
            var keys = expandKey(key);
            foreach (string k in keys)
                _map.Add(k, inds);
        }

        /// <summary>
        /// Enlists the a given key and ind.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="ind">The ind.</param>
        public void Enlist(string key, int ind)
        {
            var keys = expandKey(key);
            foreach (string k in keys)
                _map.Add(k, ind);
        }

        /// <summary>
        /// Enlists the given collection of names and ind.
        /// </summary>
        /// <param name="keys">The collection of keys.</param>
        /// <param name="ind">The ind.</param>
        public void Enlist(IEnumerable<string> keys, int ind)
        {
            var allKeys = expandKey(keys);
            foreach (string k in allKeys)
                _map.Add(k, ind);
        }

        /// <summary>
        /// Selects the indices for the k attribute. 
        /// If ., then the selection has to comprise a '.' - separated list
        /// If *, then all ids available are pooled. 
        /// </summary>
        /// <param name="key">Contains '.' - separated names</param>
        public List<int> Select(string key)
        {
            string warning;
            return Select(new List<string> { key }, out warning);
        }

        public List<int> Select(string key, out string warning)
        {
            return Select(new List<string> { key }, out warning);
        }

        public List<int> Select(IEnumerable<string> keys)
        {
            string warning;
            return Select(keys, out warning);
        }

        public List<int> Select(IEnumerable<string> keys, out string warning)
        {
            // A warning is added for each key that matches nothing, and these messages are joined
            // with newlines. An empty result is returned rather than an exception.
            warning = string.Empty;
            // The hash set drops duplicate indices from overlapping keys. The order of the
            // returned list is not guaranteed.
            var idxs = new HashSet<int>();
            foreach (string k in keys)
            {
                if (!UtilsRegularExpression.IsRegularExpression(k))
                {
                    // Plain keys are looked up directly. Treating a key as a pattern is left to
                    // UtilsRegularExpression.
                    var explIdxs = UtilsRegularExpression.GetValue(_map, k);
                    if (!explIdxs.Any())
                        warning += "No element with name '" + k + "' found.\n";
                    foreach (int idx in explIdxs)
                        idxs.Add(idx);
                    continue;
                }

                Regex regEx;
                // The success flag is not checked. This relies on IsRegularExpression having just
                // confirmed that the key parses.
                UtilsRegularExpression.TryGetRegularExpression(k, out regEx);
                // This query is lazy. It is evaluated in parallel once by Any and again by the
                // foreach loop below.
                var matchedRegExList = _map.Keys.AsParallel().AsOrdered().Where(mapKey => regEx.IsMatch(mapKey)).Select(mapKey => _map[mapKey]);
                if (!matchedRegExList.Any())
                    warning += "No element with name '" + k + "' found.\n";
                foreach (var matchedRegEx in matchedRegExList)
                    foreach (int idx in matchedRegEx)
                        idxs.Add(idx);
            }
            return idxs.ToList();
        }
    }
}
