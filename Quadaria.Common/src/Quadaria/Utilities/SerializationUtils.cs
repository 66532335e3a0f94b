using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace Quadaria.Utilities
{
  /// <summary>
  /// Stores collections in a SerializationInfo item by item, each under the collection's name and
  /// its index (a dictionary as the lists of its keys and values), and reads them back; a
  /// collection stored as null reads back empty. Items, not arrays: a deserializing constructor may
  /// run before the formatter has filled an array's items in (Mono's does), but it gets each item
  /// it reads by name.
  /// </summary>
  public static class SerializationUtils
  {
    public static void SerializeList<T>(this SerializationInfo info, IEnumerable<T> list, string name)
    {
      var items = list?.ToList() ?? new List<T>();
      info.AddValue(name + "Count", items.Count);
      for (int i = 0; i < items.Count; i++)
        info.AddValue(name + i, items[i], typeof(T));
    }

    public static List<T> DeserializeList<T>(this SerializationInfo info, string name)
    {
      return Enumerable.Range(0, info.GetInt32(name + "Count")).Select(i => (T)info.GetValue(name + i, typeof(T))).ToList();
    }

    public static void SerializeHashSet<T>(this SerializationInfo info, HashSet<T> set, string name)
    {
      info.SerializeList(set, name);
    }

    public static HashSet<T> DeserializeHashSet<T>(this SerializationInfo info, string name)
    {
      return new HashSet<T>(info.DeserializeList<T>(name));
    }

    public static void SerializeDict<K, V>(this SerializationInfo info, IDictionary<K, V> dict, string name)
    {
      info.SerializeList(dict?.Keys, name + "Keys");
      info.SerializeList(dict?.Values, name + "Values");
    }

    public static Dictionary<K, V> DeserializeDict<K, V>(this SerializationInfo info, string name)
    {
      var keys = info.DeserializeList<K>(name + "Keys");
      var values = info.DeserializeList<V>(name + "Values");
      var dict = new Dictionary<K, V>();
      for (int i = 0; i < keys.Count; i++)
        dict[keys[i]] = values[i];
      return dict;
    }

    public static int[] ColorsToArray(IEnumerable<Color> colors)
    {
      return colors?.Select(c => c.ToArgb()).ToArray() ?? new int[0];
    }

    public static List<Color> ColorsFromArray(int[] argbs)
    {
      return argbs?.Select(Color.FromArgb).ToList() ?? new List<Color>();
    }
  }
}
