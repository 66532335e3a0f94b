using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace Quadaria.Utilities
{
  /// <summary>
  /// Stores collections in a SerializationInfo as arrays (a dictionary as arrays of its keys and
  /// values) and reads them back; a collection stored as null reads back empty.
  /// </summary>
  public static class SerializationUtils
  {
    public static void SerializeList<T>(this SerializationInfo info, IEnumerable<T> list, string name)
    {
      info.AddValue(name, list?.ToArray(), typeof(T[]));
    }

    public static List<T> DeserializeList<T>(this SerializationInfo info, string name)
    {
      return ((T[])info.GetValue(name, typeof(T[])))?.ToList() ?? new List<T>();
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
      info.AddValue(name + "Keys", dict?.Keys.ToArray(), typeof(K[]));
      info.AddValue(name + "Values", dict?.Values.ToArray(), typeof(V[]));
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
