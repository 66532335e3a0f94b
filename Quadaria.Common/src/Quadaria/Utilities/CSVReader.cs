/*
 * Reads semicolon-separated text into a list of rows and keeps, for each row, the line number it
 * came from in the source. If a column number is given, it also indexes each row by that column's
 * value. Reading by path skips any path already read, compared case-insensitively, so several
 * files add up in the same tables. Helper methods then take typed values from a row: some return a
 * default when the column is missing or the text won't convert, and others throw
 * CSVReaderException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace Quadaria.Utilities {
  public class CSVReader {
    public CSVReader() {
      _raw_table = new List<List<string>>();
      _raw_table_linenumber = new List<int>();
      _indexed_table = new Dictionary<string, List<string>>();
      _loaded_tables = new Dictionary<string, bool>();
    }

    private readonly Dictionary<string, List<string>> _indexed_table;
    private readonly Dictionary<string, bool> _loaded_tables;
    private readonly List<List<string>> _raw_table;
    private readonly List<int> _raw_table_linenumber;

    public List<List<string>> itemsTable {
      get { return _raw_table; }
    }

    /// <summary>
    /// Blank or whitespace-only text gives null, and so does text that fails invariant-culture
    /// parsing. For example, "1.5" gives 1.5 whatever the machine's locale is.
    /// </summary>
    public static double? ToDouble(string s) {
      if (s.Trim() == string.Empty)
        return null;
      try {
        return double.Parse(s, CultureInfo.InvariantCulture);
      }
      catch {
        return null;
      }
    }

    public static long? ToLong(string s) {
      if (s.Trim() == string.Empty)
        return null;
      try {
        // Both '.' and ',' become the current culture's decimal separator before Convert.ToInt64
        // runs, and any conversion failure becomes null.
        s = s.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
        s = s.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
        return Convert.ToInt64(s);
      }
      catch {
        return null;
      }
    }

    public Color? colourValue(List<string> line, int selection_id, Color default_color) {
      if (selection_id < line.Count) {
        string name = line[selection_id];
        return Color.FromName(name);
      }

      return default_color;
    }

    /// <summary>
    /// Any failure from the throwing overload, including its CSVReaderException, gives val instead.
    /// </summary>
    public double doubleValue(List<string> line, int id1, double val) {
      try {
        return doubleValue(line, id1);
      }
      catch {
        return val;
      }
    }

    public double doubleValue(List<string> line, int selection_id) {
      try {
        return ToDouble(line[selection_id]) ?? 0.0;
      }
      catch {
        throw new CSVReaderException("Could not find/convert item in column '" + selection_id +
                                     "' in table (counting starts with 0).");
      }
    }

    /// <summary>
    /// The lookup key is a cell value from the indexing column chosen in read, not a column number,
    /// and a missing key becomes a CSVReaderException.
    /// </summary>
    public List<string> items(string index) {
      try {
        return _indexed_table[index];
      }
      catch {
        throw new CSVReaderException("could not find column '" + index + "' in table (counting starts with 0).");
      }
    }

    /// <summary>
    /// index is a row's position in itemsTable, and the result is that row's 1-based line in the
    /// source text.
    /// </summary>
    public int lineNumber(int index) {
      return _raw_table_linenumber[index];
    }

    public long longValue(List<string> line, int selection_id) {
      return Convert.ToInt64(line[selection_id]);
    }

    public double longValue(List<string> line, int id1, long val) {
      try {
        return longValue(line, id1);
      }
      catch {
        return val;
      }
    }

    public void read(string path, int FieldID, bool toUpper, bool removeBlanks) {
      {
        // The lowercased path is marked as loaded before the file is opened, so a later call with
        // the same path in any letter case returns at once.
        string key = path.ToLower();
        if ( _loaded_tables.ContainsKey(key)) return;
        _loaded_tables[key] = true;
      }
      // FileShare.ReadWrite lets the file be read while another process has it open for writing.
      StreamReader fs = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
      read(fs, FieldID, toUpper, removeBlanks);
      fs.Close();
    }

    public void read(TextReader reader, int FieldID = -1, bool toUpper = true, bool removeBlanks = true) {
      string line;
      int linenumber = 1;
      while ((line = reader.ReadLine()) != null) {
        // Empty lines are skipped but still counted, so stored line numbers match the source.
        if ( line.Length == 0 ) { linenumber++;  continue; }

        // All double quotes are removed before the comment check and the split, so quotes cannot
        // protect a semicolon inside a field.
        line = line.Replace("\"", string.Empty);
        if (line[0].Equals('#')) { linenumber++; continue; }

        // The split has no escaping, so "a;b;" gives three items and the last one is empty.
        var items = new List<string>(line.Split(';'));
        _raw_table.Add(items);
        _raw_table_linenumber.Add(linenumber);
        // A negative FieldID, which is the default, turns indexing off.
        if (FieldID >= 0) {
          string index;
          try {
            index = items[FieldID];
          }
          catch {
            throw new CSVReaderException("column #" + FieldID + " is out of range (" + items.Count + ")");
          }
          // Keys must be unique across every read into this instance, not just within one file.
          if (_indexed_table.ContainsKey(index)) {
            throw new CSVReaderException("Table contains duplicate key '" + index + "' in line " +
                                         (linenumber + 1));
          }
          _indexed_table[index] = items;
        }

        linenumber++;
      }
    }

    /// <summary>
    /// The default is used only when selection_id is past the end of the row.
    /// </summary>
    public string stringValue(List<string> line, int selection_id, string default_string) {
      return selection_id < line.Count ? line[selection_id] : default_string;
    }
  }
}
