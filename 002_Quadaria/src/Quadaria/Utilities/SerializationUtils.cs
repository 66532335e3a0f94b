using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace Quadaria.Utilities
{
  /// <summary>
  /// Stores collections in a SerializationInfo as arrays under a name and reads them back.
  /// </summary>
  public static class SerializationUtils
  {
    public static void SerializeList<T>(SerializationInfo info, IEnumerable<T> list, string name)
    {
      info.AddValue(name, list?.ToArray(), typeof(T[]));
    }

    /// <summary>
    /// A missing or null entry gives an empty list.
    /// </summary>
    public static List<T> DeserializeList<T>(SerializationInfo info, string name)
    {
      return new List<T>(Get<T[]>(info, name) ?? new T[0]);
    }

    public static void SerializeHashSet<T>(SerializationInfo info, HashSet<T> set, string name)
    {
      SerializeList(info, set, name);
    }

    public static HashSet<T> DeserializeHashSet<T>(SerializationInfo info, string name)
    {
      return new HashSet<T>(DeserializeList<T>(info, name));
    }

    /// <summary>
    /// Keys and values go into two arrays, "name.Keys" and "name.Values", in the same order.
    /// </summary>
    public static void SerializeDict<K, V>(SerializationInfo info, IDictionary<K, V> dict, string name)
    {
      SerializeList(info, dict?.Keys, name + ".Keys");
      SerializeList(info, dict?.Values, name + ".Values");
    }

    public static Dictionary<K, V> DeserializeDict<K, V>(SerializationInfo info, string name)
    {
      var keys = DeserializeList<K>(info, name + ".Keys");
      var values = DeserializeList<V>(info, name + ".Values");
      var dict = new Dictionary<K, V>(keys.Count);
      for (int i = 0; i < keys.Count && i < values.Count; i++)
        dict[keys[i]] = values[i];
      return dict;
    }

    public static int[] ColorsToArray(IEnumerable<Color> colors)
    {
      return colors.Select(c => c.ToArgb()).ToArray();
    }

    public static List<Color> ColorsFromArray(int[] argb)
    {
      return (argb ?? new int[0]).Select(Color.FromArgb).ToList();
    }

    private static T Get<T>(SerializationInfo info, string name) where T : class
    {
      foreach (SerializationEntry entry in info)
        if (entry.Name == name)
          return entry.Value as T;
      return null;
    }
  }
}
