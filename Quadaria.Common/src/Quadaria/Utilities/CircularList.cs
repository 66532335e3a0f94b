using System.Collections.Generic;

namespace Quadaria.Utilities {
  /// <summary>
  /// CircularList is a List with helpers to access, add and remove
  /// the first and the last item.
  /// </summary>
  public class CircularList<T> : List<T> {
    /// <summary>
    /// Last and First throw ArgumentOutOfRangeException on an empty list, as does the List indexer.
    /// </summary>
    public T Last
    {
      get
      {
        return this[Count - 1]; 
      }
      set
      {
        this[Count - 1] = value;
      }
    }

    public T First
    {
      get
      {
        return this[0];
      }
      set
      {
        this[0] = value;
      }
    }

    public void PushLast(T obj) { 
      Add(obj); 
    }

    /// <summary>
    /// Throws on an empty list.
    /// </summary>
    public T PopLast() { 
      var obj = this[Count - 1]; 
      RemoveAt(Count - 1); 
      return obj; 
    }

    public void PushFirst(T obj) { 
      // Inserting or removing at the front shifts every element, so each call costs O(n).
      Insert(0, obj);
    }

    public T PopFirst() { 
      var obj = this[0]; 
      RemoveAt(0); 
      return obj; 
    }
  }
}
