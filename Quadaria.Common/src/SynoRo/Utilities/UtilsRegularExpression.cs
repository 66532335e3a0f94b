/*
 * Extension methods that treat a trailing "$" or "*" in a key as a prefix wildcard. For example,
 * "beam*" gathers the values of every key starting with "beam". Any other key is looked up
 * exactly.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Utilities;

namespace SynoRo.Utilities
{
  public static class UtilsRegularExpression
  {
    public static bool TryGetValue<V>(
      this MultiMap <string, V> map, string key, out List<V> values)
    {
      if (key.EndsWith("$") || key.EndsWith("*"))
      {
        key = key.Remove(key.Length - 1);
        // Values from all matching keys are merged into one list. A lone "*" matches every key,
        // and the method returns false only when nothing matched.
        values = map.AsDictionary.Where(i => i.Key.StartsWith(key)).SelectMany(i => i.Value).ToList();
        return values.Count > 0;
      }

      return map.TryGetValue(key, out values);
    }

    public static IEnumerable<V> GetValue<V>(
      this MultiMap<string, V> map, string key)
    {
      if (key.EndsWith("$") || key.EndsWith("*"))
      {
        key = key.Remove(key.Length - 1);
        // The result is lazy. The filtering runs each time it is enumerated, against the map's
        // contents at that moment.
        return map.AsDictionary.Where(i => i.Key.StartsWith(key)).SelectMany(i => i.Value);
      }
      return map[key];
    }
  }
}
