/*
 * Puts a table of settings held by a document on top of an INI configuration. Lookups prefer the
 * document's entry and fall back to the INI entry. When DocTable is null, every document operation
 * does nothing and yields the INI value, an empty sequence or false. The copy methods push the
 * current INI entries for the given keys into the document; the initial-value form never
 * overwrites, and each returns true if any key was stored.
 */
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Utilities {
  public class DocConfigType : IniConfigType {

    public IDocConfigTable DocTable { get; set; }

    public override SimpleIniFileEntry this[string k] {
      get {
        var iniValue = base[k];
        return DocTable == null ? iniValue : GetValueFromDoc(k) ?? iniValue;
      }
    }

    private SimpleIniFileEntry GetValueFromDoc(string key) => DocTable?.GetValueFromDoc(key);

    private IEnumerable<SimpleIniFileEntry> GetValuesFromDoc() =>
      DocTable == null ? Enumerable.Empty<SimpleIniFileEntry>() : DocTable.GetValuesFromDoc();

    public string DocValuesAsText(
      bool everything = true,
      bool woComments = false,
      bool wNotes = false,
      bool alsoHidden = true,
      HashSet<string> ignore = null) =>
      SimpleIniFile.ItemsAsText(GetValuesFromDoc(), everything, woComments, wNotes, alsoHidden, ignore);

    private bool SetValueToDoc(string key, SimpleIniFileEntry entry, bool overwrite = true) =>
      DocTable != null && DocTable.SetValueToDoc(key, entry, overwrite);

    /// <summary>
    /// The non-short-circuit | writes every key even after one has already succeeded.
    /// </summary>
    public bool CopyValueToDoc(params string[] keys) =>
      keys.Aggregate(false, (some, key) => some | SetValueToDoc(key, base[key]));

    public bool InitialValueToDoc(params string[] keys) =>
      keys.Aggregate(false, (some, key) => some | SetValueToDoc(key, base[key], overwrite: false));

    public void DeleteValuesFromDoc() => DocTable?.DeleteValuesFromDoc();

    /// <summary>
    /// Only when alsoAbove is set is the updated INI entry also written through to the document.
    /// </summary>
    public override void SetValue(string akey, object value, bool alsoAbove = false) {
      base.SetValue(akey, value, alsoAbove);
      if (alsoAbove) SetValueToDoc(akey, base[akey]);
    }
  }
}
