/*
 * Maps each key to a list of values, serializable by the binary formatter and, through its one
 * dictionary field, by DataContract. Add keeps duplicate values, while AddUnique skips a value
 * already in the key's list, using List.Contains equality. The indexer never throws on an unknown
 * key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quadaria.Utilities
{
    [Serializable]
    [DataContract]
    public class MultiMap<K, V>
    {
        [DataMember]
        Dictionary<K, List<V>> _dictionary = new Dictionary<K, List<V>>();

        public void Add(K key, V value)
        {
            List<V> bucket;
            if ( _dictionary.TryGetValue(key, out bucket) )
            {
                bucket.Add(value);
            }
            else
            {
                bucket = new List<V>();
                bucket.Add(value);
                // A key's list is created together with its first value, so every stored key
                // starts with one entry.
                _dictionary[key] = bucket;
            }
        }

        public void AddUnique(K key, V value)
        {
            List<V> bucket;
            if ( _dictionary.TryGetValue(key, out bucket) )
            {
                if ( bucket.Contains(value) == false)
                    bucket.Add(value);
            }
            else
            {
                bucket = new List<V>();
                bucket.Add(value);
                _dictionary[key] = bucket;
            }
        }

        public IEnumerable<K> Keys
        {
            // Returns the dictionary's own key collection.
            get { return _dictionary.Keys; }
        }

        public List<V> this[K key]
        {
            get
            {
                List<V> values;
                // An unknown key gives a new empty list that is not stored, so adding to it leaves
                // the map unchanged. A known key returns the stored list itself, so changes to it
                // do appear in the map.
                if (_dictionary.TryGetValue(key, out values)) return values;
                else return new List<V>();
            }
        }
    }
}
