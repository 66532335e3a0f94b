using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;


namespace Quadaria.Utilities
{
  /// <summary>
  ///   A wrapper for a <see cref="List{T}" />.
  ///   Extracting items whose indices go beyond the limit of the list in the <see cref="List{T}" /> object results in an
  ///  exception.
  ///   In the case of the current object, such errors never take place - instead of throwing an exception it returns
  ///   the last item from within the list. If the list happens to be empty, <see cref="TryGet" /> evaluates to
  ///   <c>false</c>.
  /// </summary>
  /// <typeparam name="T">
  ///   An element type of a list.
  /// </typeparam>
  /// <remarks>
  ///   Coordinating a list of load cases with lists of loads by means of this wrapped list is much easier and more
  /// elegant than
  ///   without it.
  /// </remarks>
  // NOTE class must be serializable for Rhino.Inside
  [Serializable]
  public class ExtendedList<T> : ISerializable
  {
    /// <summary>
    /// Both DataContract and ISerializable store the list under a fixed name, "Items". Renaming
    /// that key in GetObjectData or in the deserializing constructor breaks data that has already
    /// been stored.
    /// </summary>
    [DataMember]
    private List<T> _items;


    #region Constructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="ExtendedList{T}" /> class with no items present on the list.
    /// </summary>
    public ExtendedList(int capacity = 1)
    {
      _items = new List<T>(capacity);
    }

    public ExtendedList(T item, int capacity = 1)
    {
      _items = new List<T>(capacity) {item};
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="ExtendedList{T}" /> class with a copy of the
    ///   items present in the list provided to the constructor.
    /// </summary>
    /// <param name="items">
    ///   The list of elements on the basis of which the new instance of the <see cref="ExtendedList{T}" /> is created.
    /// </param>
    public ExtendedList(List<T> items)
    {
      // Copies the list, so later changes to the argument do not reach this instance. The items
      // themselves are shared, not cloned.
      _items = new List<T>(items.Count);
      _items.AddRange(items);
    }


    /// <summary>
    ///   Initializes a new instance of the <see cref="ExtendedList{T}" /> class from another instance of the
    ///  <see cref="ExtendedList{T}" /> class.
    /// </summary>
    /// <param name="other">
    ///   The instance of the <see cref="ExtendedList{T}" /> on the basis of which a new instance of that class is being
    ///   created.
    /// </param>
    public ExtendedList(ExtendedList<T> other)
    {
      // Shallow copy of the other instance's list, so the two lists can then change independently.
      _items = new List<T>(other._items);
    }


    protected ExtendedList(SerializationInfo info, StreamingContext context)
    {
      _items = (List<T>) info.GetValue("Items", typeof(List<T>));
    }

    #endregion


    /// <summary>
    ///   An object of the type <typeparamref name="T" /> of the default value.
    ///   <para>
    ///     The default item evaluates to the last element of the list of this object;
    ///      the list must not be empty.
    ///     </para>
    /// </summary>
    /// <remarks>
    ///   This item is useful in the contexts where <see cref="ExtendedList{T}" /> is being used. For example, if within a
    /// part
    ///   of a model one needs to consider a list bundling together load cases with different groups of lists of loads,
    ///   then if there is less items in the list of loads than present in the list of load cases, it becomes convenient
    ///  that the
    ///   <see cref="DefaultItem" /> value evaluates to the last item. The default item can be adjusted to that outermost
    ///  list if
    ///   it has to be changed. This in turn allows for an implicit linking of all those lists that internal to the
    ///   above mentioned part of th emodel.
    /// </remarks>
    [JsonIgnore]
    public T DefaultItem => _items[_items.Count - 1];


    /// <summary>
    /// The setter replaces the backing list without copying it, so the caller and this object share
    /// one list afterwards, and a null value breaks every indexer call.
    /// </summary>
    public List<T> Items
    {
      get => _items;
      set => _items = value;
    }


    /// <summary>
    ///   Retrieves the item at the given index from the underlying list within the instance of the current type.
    ///  <p />
    ///   If the index demanded goes beyond the list limit, the <see cref="DefaultItem" /> is evaluated instead.
    ///   <para>
    ///     Effectively, it is possible to be sure that the output will evaluate to some element of the underlying list
    ///    once the
    ///    underlying
    ///      list is known not to be empty. In the situation when it is uncertain whether the underlying list if empty,
    ///      it is better to use <see cref="TryGet" /> instead of accessing the item of with index larger than the ones
    ///      available in the underlying list.
    ///      Whenever the underlying list is empty it is still possible to add to that list a new item by means of
    ///       <see cref="Items" />.
    ///     </para>
    /// </summary>
    public T this[int ind]
    {
      // An index past the end reads the last item; with an empty list, DefaultItem throws
      // ArgumentOutOfRangeException. Negative indices are not remapped and throw. For example,
      // with items [a, b], index 5 reads b.
      get => ind >= _items.Count ? DefaultItem : _items[ind];
      set
      {
        // Writing past the end first pads the list with copies of the last item. With [a, b] and
        // index 4 the list becomes [a, b, b, b, value]. On an empty list, DefaultItem throws
        // before anything is added.
        if (ind >= _items.Count)
        {
          var lastItemInside = DefaultItem;
          for (var i = _items.Count; i <= ind; i++)
            _items.Add(lastItemInside);
        }
        _items[ind] = value;
      }
    }

    /// <summary>
    ///   This property evaluates to an actual index of an item retrieved by the method <see cref="TryGet" /> for the same
    ///  <paramref name="ind" />.
    ///   <para>
    ///     If none item is present in the underlying collection, <c>-1</c> is provided as the wrapped list's index,
    ///      meaning that the none item is retrieved.
    ///     </para>
    /// </summary>
    public int ItemIndex(int ind)
    {
      var itemsCount = _items.Count;
      // With an empty list this yields -1 for any non-negative index; negative indices are
      // returned unchanged.
      return ind >= itemsCount ? itemsCount - 1 : ind;
    }


    public bool TryGet(int ind, out T res)
    {
      // The empty check is needed because the indexer would throw on an empty list; negative
      // indices still throw.
      if (_items.Count == 0)
      {
        res = default;
        return false;
      }

      res = this[ind];
      return true;
    }

    /// <summary>
    ///   Implements the <see cref="ISerializable" /> interface and returns the data needed to serialize the target object.
    /// </summary>
    /// <param name="info">
    ///   The <see cref="SerializationInfo" /> to populate with data.
    /// </param>
    /// <param name="context">
    ///   The destination ( <see cref="StreamingContext" />) for this serialization.
    /// </param>
    /// <remarks>
    ///   Note that the serialization protocol is fixed.
    /// </remarks>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Items", _items);
    }
  }
}
