using System.Collections.Generic;

namespace Quadaria.Utilities {
  /// <summary>
  /// Configuration entries stored with the host document; they take precedence over the ini values
  /// (see DocConfigType).
  /// </summary>
  public interface IDocConfigTable {
    SimpleIniFileEntry GetValueFromDoc(string key);
    IEnumerable<SimpleIniFileEntry> GetValuesFromDoc();
    bool SetValueToDoc(string key, SimpleIniFileEntry entry, bool overwrite);
    void DeleteValuesFromDoc();
  }
}
