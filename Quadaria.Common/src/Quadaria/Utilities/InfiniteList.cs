namespace Quadaria.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;


    /// <summary>
    /// A list, whose 
    /// getter and setter are defined for all non-negative indices
    /// and return the DefaultItem if the index is greater than the 
    /// largest index.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    [DataContract]
    public class InfiniteList<T>: ISerializable where T : ICloneable
    {
        [DataMember]
        private readonly List<T> _items;

        /// <summary>
        /// returned as item when index exceeds list range
        /// </summary>
        [DataMember]
        private T _defaultItem;

        public InfiniteList(T item, int capacity = 1)
        {
            _items = new List<T>(capacity);
            _items.Add(item);
            _defaultItem = item;  
        }

        public InfiniteList(List<T> items)
        {
            // The list is copied, so the caller's list is not aliased. The items themselves are
            // shared.
            _items = items.ToList();
            // An empty list throws here, so at least one item is required. The last item becomes
            // the value for indices past the end.
            _defaultItem = _items[_items.Count - 1];
        }

        public InfiniteList(InfiniteList<T> other)
        {
            _items = other._items.ToList();
            // Only the default item is cloned. The list items are shared with the other instance.
            _defaultItem = (T)other._defaultItem.Clone();
        }
        
        protected InfiniteList(SerializationInfo info, StreamingContext context)
        {
            _items = (List<T>) info.GetValue("Items", typeof(List<T>));
            _defaultItem = (T)info.GetValue("DefaultItem", typeof(T));
        }


        public List<T> Items
        {
            get { return _items; }
        }

        public T DefaultItem
        {
            get { return _defaultItem; }
            set { _defaultItem = value; }
        }

        /// <summary>
        /// Gets the first value of this instance.
        /// </summary>
        public T First()
        {
            if(_items.Count > 0)
                return _items[0];

            return DefaultItem;

        }

        /// <summary>
        /// Gets or sets the <see cref="T"/> at the specified ind.
        /// </summary>
        public T this[int ind]
        {
            get 
            {
                // A negative index is not caught here and reaches the List indexer, which throws.
                if (ind >= _items.Count)
                    return DefaultItem;

                return _items[ind];
            }
            set
            {
                if (ind >= _items.Count)
                {
                    // The gap is filled with one shared default reference. For reference types,
                    // changing one filled slot changes them all.
                    T new_def_val = DefaultItem;

                    // For example, with 2 items and ind 5, indices 2, 3 and 4 are filled with the
                    // default and then index 5 is set.
                    for (int i = _items.Count; i <= ind; ++i)
                        _items.Add(new_def_val);
                }

                _items[ind] = value;
                
            }
        }

        /// <summary>
        /// Gets the index of the item including the information if this index already
        /// exists or not. The return value is a strange mixture of both possibilities.
        /// If the passed index is greater than the internal list items, the returned index
        /// is List.Count - 1. If the requested index is lower than List.Count, the 
        /// requested index is returned
        /// </summary>
        /// <param name="ind">The index of the called item.</param>
        /// <returns>Index of retrieved item [described above]</returns>
        public int ItemIndex(int ind)
        {
            // For an empty list this returns -1.
            return (ind < _items.Count) ? ind : _items.Count - 1;
        }

        /// <summary>
        /// Serializes the object.
        /// </summary>
        /// <param name="info">
        /// Required for the serialization
        /// </param>
        /// <param name="context">
        /// Required for the serialization
        /// </param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("Items", _items);
            info.AddValue("DefaultItem", _defaultItem);
        }
    }
}
