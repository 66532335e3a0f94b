/*
 * Reads CSV rows into a map from a cross-section name, with its spaces removed, to that name's
 * list of alias strings. read lets the base reader append rows and then walks only the rows that
 * call appended. Column 1 is the key, and the cells from column 2 up to the first blank one are
 * the aliases. A later row with the same name replaces the earlier list.
 */
using Quadaria.Elements;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;

namespace Quadaria.CrossSections
{
  public class CroSecAliasNameTable : CSVReader
  {
    public Dictionary<string, List<string>> alias_names { get { return _alias_names; } }
    private Dictionary<string, List<string>> _alias_names = new Dictionary<string, List<string>>();

    public CroSecAliasNameTable() { }

    /// <summary>
    /// Returns a fresh empty list for an unknown name instead of throwing, so callers can iterate
    /// the result directly.
    /// </summary>
    public List<string> aliases(string name)
    {
      List<string> aliases;
      if (_alias_names.TryGetValue(name, out aliases))
        return aliases;
      return new List<string>();
    }

    public string read(string path) { return read(path, -1); }
    public string read(string path, int fieldID)
    {
      string err = "";
      // Rows already present from earlier read calls are skipped, so several files can be loaded
      // one after another.
      int iter = itemsTable.Count;
      read(path, fieldID, true, true);
      for (int i = iter; i < itemsTable.Count; i++)
      {
        List<string> crosj = itemsTable[i];
        string name = crosj[1].Replace(" ", String.Empty);
        List<string> aliases = new List<string>();
        for (int j = 2; j < crosj.Count; j++)
        {
          if (crosj[j].Trim() == "")
            break;
          aliases.Add(crosj[j]);
        }
        _alias_names[name] = aliases;
      }
      return err;
    }
  }
}
