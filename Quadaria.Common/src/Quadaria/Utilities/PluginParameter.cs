/*
 * Holds named plug-in parameters, each with a value, nickname and description, in a collection
 * that looks them up by name and keeps the order in which they were added. PluginParameters stores
 * each parameter twice, in a name-keyed dictionary and in an ordered list, so every write must
 * update both. Because PluginParameter is a struct, changing Value on a fetched copy has no effect
 * until it is stored back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Utilities
{
    public struct PluginParameter
    {
        public object Value { get; set; }
        public string Name { get; private set; }
        public string NickName { get; private set; }
        public string Description { get; private set; }

        public PluginParameter(
            string name, string nickName, string description, Object value)
        {
            this.Name = name;
            this.Description = description;
            this.NickName = nickName;
            this.Value = value;
        }

        public PluginParameter(PluginParameter other)
        {
            this.Name = other.Name;
            this.Description = other.Description;
            this.NickName = other.NickName;
            this.Value = other.Value;
        }
    }

    public class PluginParameters
    {
        /// <summary>
        /// Yields the ordered list, so it reflects later Add and Set calls; each item is a struct
        /// copy whose changes do not reach the collection.
        /// </summary>
        public IEnumerable<PluginParameter> parameters { get { return parameters_; } }

        private readonly Dictionary<string, PluginParameter> _values = new Dictionary<string, PluginParameter>();
        /// <summary>
        /// Keeps insertion order for enumeration. Set updates the Value of matching entries here
        /// as well as in _values.
        /// </summary>
        private readonly List<PluginParameter> parameters_ = new List<PluginParameter>();

        public PluginParameters()
        {
        }

        public PluginParameters(IEnumerable<PluginParameter> parameters)
        {
            foreach(var p in parameters)
            {
                _values[p.Name] = p;
                parameters_.Add(p);
            }
        }

        /// <summary>
        /// Adding a name that already exists replaces the lookup entry but appends a second list
        /// entry, and Set later updates both list entries.
        /// </summary>
        public void AddParameter(string name, string nickName, string description, object defaultValue)
        {
            var p = new PluginParameter
                (name, nickName, description, defaultValue);
            _values[name] = p;
            parameters_.Add(p);
        }

        public void Set<T>(string key, T value)
        {
            // p is a copy of the stored struct, so the new value is written back to the dictionary
            // and to every list element with that name. An unknown key is ignored without an
            // error.
            if (_values.TryGetValue(key, out var p))
            {
                p.Value = value;
                _values[key] = p;
                for (int i = 0; i < parameters_.Count; i++)
                {
                    if (parameters_[i].Name != key) continue;
                    var q = parameters_[i];
                    q.Value = value;
                    parameters_[i] = q;
                }
            }
        }

        public T Get<T>(string key, T defaultValue = default)
        {
            // A found value of type T is returned, a found null or mistyped value throws, and a
            // missing key returns defaultValue.
            if ( _values.TryGetValue(key, out var p) )
            {
                // If the value is null, the pattern fails and the code falls through to the
                // wrong-type exception, which reports the value type as null.
                if (p.Value is T v)
                {
                    return v;
                }
            }
            else if ( !_values.ContainsKey(key) )
            {
                return defaultValue;
            }
            throw new ArgumentException(
                $"Parameter {key} is of wrong type: {p.Value?.GetType().ToString() ?? "null"} versus expected type {typeof(T)}."
            );
        }

        public bool TryGet<T>(string key, out T value)
        {
            if (_values.TryGetValue(key, out var p))
            {
                // Returns false, with value set to default, for a missing key, a null value or a
                // value of another type.
                if (p.Value is T v)
                {
                    value = v;
                    return true;
                }
            }
            value = default;
            return false;
        }

        public bool Contains(string key)
        {
            return _values.ContainsKey(key);
        }
    }

}
