namespace Quadaria.Utilities
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.Serialization;

  /// <summary>
  /// Supports one to many relationship between two objects. [ie class Student has many Courses].
  ///
  /// This implementation support DataContract and Serialization
  /// </summary>
  /// <typeparam name="K">Key type of the multimap.</typeparam>
  /// <typeparam name="V">Value type of the multimap.</typeparam>
  [Serializable]
  public partial class MultiMap<K, V> : ISerializable, ICollection<KeyValuePair<K, List<V>>>
  {
    /// <summary>
    /// Every key maps to a list that may be empty; keys added through Add(key) or AsList keep an
    /// empty list.
    /// </summary>
    [DataMember] private readonly Dictionary<K, List<V>> _dictionary;

    public MultiMap()
    {
      _dictionary = new Dictionary<K, List<V>>();
    }

    /// <summary>
    /// Values are copied into new lists, so later changes to the source do not affect this map.
    /// </summary>
    public MultiMap(in IDictionary<K, IEnumerable<V>> dic)
    {
      _dictionary = dic.ToDictionary(
        kv => kv.Key,
        kv => kv.Value.ToList());
    }

    public MultiMap(in IDictionary<K, List<V>> dic)
    {
      _dictionary = dic.ToDictionary(
        kv => kv.Key,
        kv => kv.Value.ToList());
    }

    /// <summary>
    /// A copy with value lists of its own.
    /// </summary>
    public MultiMap(MultiMap<K, V> other)
    {
      _dictionary = other._dictionary.ToDictionary(kv => kv.Key, kv => kv.Value.ToList());
    }

    public MultiMap(IEnumerable<KeyValuePair<K, V>> lookup)
    {
      // Groups pairs by key, keeping the values in their input order, duplicates included.
      _dictionary = lookup.GroupBy(kv => kv.Key,
          kv => kv.Value,
          (k, vs) => new KeyValuePair<K, List<V>>(k, vs.ToList()))
        .ToDictionary(
          kv => kv.Key,
          kv => kv.Value);
    }

    public MultiMap(ILookup<K, V> lookup) : this(
      lookup.SelectMany(g => g.Select(v => new KeyValuePair<K, V>(g.Key, v))))
    {
    }

    protected MultiMap(SerializationInfo info, StreamingContext context)
    {
      // Must read the same "Dict" name that GetObjectData writes.
      _dictionary = SerializationUtils.DeserializeDict<K, List<V>>(info, "Dict");
    }

    public bool IsReadOnly => false;

    public IReadOnlyDictionary<K, List<V>> AsDictionary => _dictionary;

    public int CountKeys => _dictionary.Count;

    /// <summary>
    /// Counts keys, not values, so ICollection callers see one item per key.
    /// </summary>
    public int Count => _dictionary.Count;

    public int CountValues => _dictionary.Aggregate(0,
      (acc, kv) => acc + kv.Value.Count);

    public IEnumerable<K> Keys => _dictionary.Keys;

    public IEnumerable<V> this[K key]
    {
      get
      {
        // A missing key yields a new empty list that is not stored; values added to it are lost.
        return _dictionary.TryGetValue(key, out var values)
          ? values
          : new List<V>();
      }
    }

    public List<V> AsList(K key)
    {
      // Unlike the indexer, a missing key is inserted with an empty list, and the returned list is
      // live.
      if (_dictionary.TryGetValue(key, out var values))
        return values;

      values = new List<V>();
      _dictionary[key] = values;
      return values;
    }

    public void Clear()
    {
      _dictionary.Clear();
    }

    public IEnumerator<KeyValuePair<K, List<V>>> GetEnumerator()
    {
      return _dictionary.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public void Add(KeyValuePair<K, List<V>> entry)
    {
      Add(entry.Key, entry.Value);
    }

    /// <summary>
    /// Adds a value for the specified key to the MultiMap.
    /// </summary>
    /// <param name="key">The key for which to add a value.</param>
    /// <param name="value">The value to add for this key.</param>
    public void Add(K key, V value)
    {
      if (_dictionary.TryGetValue(key, out var values))
      {
        values.Add(value);
      }
      else
      {
        values = new List<V> { value };
        _dictionary[key] = values;
      }
    }


    /// <summary>
    /// Adds a key to the MultiMap.
    /// </summary>
    /// <param name="key">The key to add.</param>
    public void Add(K key)
    {
      if (!_dictionary.ContainsKey(key))
      {
        _dictionary[key] = new List<V>();
      }
    }

    /// <summary>
    /// Adds a collection of values for the specified key to the MultiMap.
    /// </summary>
    /// <param name="key">The key for which to add the values.</param>
    /// <param name="values">The collection of values to add.</param>
    public void Add(K key, List<V> values)
    {
      if (_dictionary.TryGetValue(key, out var lst))
      {
        // Appends to an existing list, so repeated calls accumulate values and may add duplicates.
        lst.AddRange(values);
      }
      else
      {
        lst = new List<V>(values);
        _dictionary[key] = lst;
      }
    }

    /// <summary>
    /// Adds a unique value for the specified key to the MultiMap.
    /// If value already exist for the key, it is not added.
    /// </summary>
    /// <param name="key">The key for which to add the values.</param>
    /// <param name="value">The value to add.</param>
    public void AddUnique(K key, V value)
    {
      if (_dictionary.TryGetValue(key, out var values))
      {
        // Uses List.Contains, so equality follows V's Equals.
        if (!values.Contains(value))
        {
          values.Add(value);
        }
      }
      else
      {
        values = new List<V>() { value };
        _dictionary[key] = values;
      }
    }

    /// <summary>
    /// Determines if the given key exists in the MultiMap.
    /// </summary>
    /// <param name="key">The key to check.</param>
    public bool ContainsKey(K key)
    {
      return _dictionary.ContainsKey(key);
    }

    public List<K> KeysWithZeroItems()
    {
      return _dictionary
             .Where(kv => kv.Value.Count == 0)
             .Select(kv => kv.Key)
             .ToList();
    }

    /// <summary>
    /// Gets the value for the specified key.
    /// </summary>
    /// <param name="key">The key for which to get the value.</param>
    /// <param name="value">When this method returns, contains the value that was retrieved.</param>
    /// <returns> <c>true</c> if a value was retrieved, false otherwise.</returns>
    public bool TryGetValue(K key, out List<V> value)
    {
      return _dictionary.TryGetValue(key, out value);
    }

    /// <summary>
    /// Serialization code
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      if (info == null)
        throw new ArgumentNullException(nameof(info));

      SerializationUtils.SerializeDict<K, List<V>>(info, _dictionary, "Dict");
    }

    public bool Contains(KeyValuePair<K, List<V>> item)
    {
      // Only the key is compared; the list in item is ignored.
      return _dictionary.ContainsKey(item.Key);
    }

    public void CopyTo(KeyValuePair<K, List<V>>[] array, int arrayIndex)
    {
      ((ICollection<KeyValuePair<K, List<V>>>)_dictionary).CopyTo(array, arrayIndex);
    }

    public bool Remove(KeyValuePair<K, List<V>> item)
    {
      // Removes the key and all its values whatever list item carries.
      return _dictionary.Remove(item.Key);
    }

    public ILookup<K, V> ToLookup()
    {
      // Keys with empty lists produce no pairs and do not appear in the lookup.
      return
        _dictionary
          .SelectMany(e =>
            e.Value
             .Select(v => new KeyValuePair<K, V>(e.Key, v)))
          .ToLookup(r => r.Key, r => r.Value);
    }
  }

  public static class MultiMapRelatedExt
  {
    public static ILookup<K, V> ToLookup<K, V>(
      this IEnumerable<KeyValuePair<K, IEnumerable<V>>> inp)
    {
      // A null input returns null rather than an empty lookup.
      return inp?.SelectMany(e =>
                   e.Value
                    .Select(v => new KeyValuePair<K, V>(e.Key, v)))
                .ToLookup(r => r.Key, r => r.Value);
    }
  }
}
