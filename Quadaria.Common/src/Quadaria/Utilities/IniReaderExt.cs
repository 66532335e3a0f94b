/*
 * Reads an entry's value as type T, returning the fallback when the entry is null.
 */
using static Quadaria.Utilities.SimpleIniFile;

namespace Quadaria.Utilities
{
  public static class IniReaderExt
  {
    public static T On<T>(this SimpleIniFileEntry item, T fallback = default(T))
    {
      if (item != null)
      {
        return item.ParseAs<T>(fallback);
      }
      return fallback;
    }
  }
}
