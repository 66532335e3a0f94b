/*
 * Stores and reads settings entries in a Grasshopper document's value table, putting every key
 * under the "K3DSettings." prefix so only those entries are touched. Reads turn the stored raw
 * string back into a SimpleIniFileEntry tagged with the "#doc" filename. Writes flatten an entry
 * into its values followed by its direct comment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Quadaria.GHopper.Geometry;
using Rhino.Geometry;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Utilities
{
  public class DocConfigTable : IDocConfigTable
  {
    /// <summary>
    /// Value table of the document given to the constructor; every read, write and delete goes
    /// through it.
    /// </summary>
    GH_SettingsServer tbl;
    const string keyGrp = "K3DSettings.";

    public DocConfigTable(GH_Document document)
    {
      if (document == null) { throw new ArgumentNullException("document"); }
      tbl = document.ValueTable;
    }

    public SimpleIniFileEntry GetValueFromDoc(string key)
    {
      string getKey = keyGrp + key;

      // A missing key gives null rather than a parsed empty entry.
      if (!tbl.ConstainsEntry(getKey)) { return null; }

      string value = tbl.GetValue(getKey, String.Empty);

      SimpleIniFileEntry entry = SimpleIniFileEntry.FromRawString(ref value, ref key);
      if ((entry != null)) { entry.Filename = "#doc"; }
      return entry;
    }

    public IEnumerable<SimpleIniFileEntry> GetValuesFromDoc()
    {
      foreach (string k in tbl.EntryNames())
      {
        string key = k;
        if (!key.StartsWith(keyGrp)) { continue; }
        string value = tbl.GetValue(key, String.Empty);
        // Callers see keys without the prefix, so "K3DSettings.x" comes back as "x".
        string stripKey = key.Replace(keyGrp, string.Empty);
        SimpleIniFileEntry entry = SimpleIniFileEntry.FromRawString(ref value, ref stripKey);
        if ((entry != null)) { entry.Filename = "#doc"; }
        // A null parse result is still yielded, so consumers must allow null items in the
        // sequence.
        yield return entry;
      }
    }

    public bool SetValueToDoc(string key, SimpleIniFileEntry entry, bool overwrite = true)
    {
      if (key == null) { throw new ArgumentNullException("key"); }

      string setKey = keyGrp + key;

      // A null entry means delete; a failure while deleting returns false instead of throwing.
      if (entry == null)
      {
        try
        {
          tbl.DeleteValue(setKey);
        }
        catch
        {
          return false;
        }
        return true;
      }

      // With overwrite off, an existing key is left as it is and false reports the refusal.
      if (!overwrite && tbl.ConstainsEntry(setKey)) { return false; }

      string comment = entry.DirectComment ?? String.Empty;
      string value = entry.ValuesToString() + comment;

      try
      {
        tbl.SetValue(setKey, value);
      }
      catch
      {
        return false;
      }

      return true;
    }

    public void DeleteValuesFromDoc()
    {
      foreach (string key in tbl.EntryNames().Where(key => key.StartsWith(keyGrp)))
      {
        tbl.DeleteValue(key);
      }
    }
  }
}
