using System.Collections.Generic;

namespace Quadaria.Utilities {
  /// <summary>
  /// Configuration values kept in the host's document; they take precedence over the ini values.
  /// </summary>
  public interface IDocConfigTable {
    SimpleIniFileEntry GetValueFromDoc(string key);
    IEnumerable<SimpleIniFileEntry> GetValuesFromDoc();
    bool SetValueToDoc(string key, SimpleIniFileEntry entry, bool overwrite = true);
    void DeleteValuesFromDoc();
  }
}
