/*
 * Loads semicolon-separated text files into memory. It keeps every data row in order with its
 * source line number and, when a key column is given, also stores the row in a dictionary keyed by
 * that column's text. One reader can read several files: rows accumulate, and keys must be unique
 * across all of them. Callers then look up a row with items and read typed cells with longValue
 * and doubleValue, whose parsing accepts either '.' or ',' as the decimal mark.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace Quadaria.Utilities
{
    public class CSVReader
    {
        /// <summary>
        /// _raw_table and _raw_table_linenumber grow together, so index i in one matches index i in
        /// the other.
        /// </summary>
        List<List<String>> _raw_table;
        List<int> _raw_table_linenumber;
        Dictionary<String, List<String>> _indexed_table;
        /// <summary>
        /// Lowercased paths that have already been read; used only to skip repeat reads.
        /// </summary>
        Dictionary<String, bool> _loaded_tables;

        public CSVReader()
        {
            // cleare all members
            _raw_table = new List<List<string>>();
            _raw_table_linenumber = new List<int>();
            _indexed_table = new Dictionary<string, List<string>>();
            _loaded_tables = new Dictionary<string, bool>();
        }

        public void read( string path, int FieldID, bool toUpper, bool removeBlanks )
        {
            // Lowercasing makes "A.csv" and "a.csv" one cache key, and the lowercased path is also
            // the one that is opened.
            path = path.ToLower();

            if (_loaded_tables.ContainsKey(path))
                return;

            // The path is marked before the file is opened, so a later call with the same path
            // returns at once even if this call threw.
            _loaded_tables[path] = true;

            // open the file
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader sr = new StreamReader(fs);
            string s;
            // l counts every physical line, blank and comment lines included, so the stored
            // numbers match the file's own line numbers.
            int l = 1;
            while ((s = sr.ReadLine()) != null)
            {
                if (s.Length == 0)
                {
                    l++;
                    continue;
                }
                // Quotes are stripped before the comment test, so a line starting with "# also
                // counts as a comment; semicolons inside quotes still split fields.
                s = s.Replace("\"", ""); // remove citation marks
                if (s[0].Equals('#'))
                {
                    l++;
                    continue; // skip comment lines
                }
                // split each line into field 
                List<string> fields = new List<string>(s.Split(';'));
                _raw_table.Add(fields);
                _raw_table_linenumber.Add(l);
                string lc;
                // With a negative FieldID, rows are stored only in the raw table.
                if (FieldID >= 0)
                {
                    try
                    {
                        lc = fields[FieldID];
                    }
                    catch
                    {
                        throw new CSVReaderException("column #" + FieldID +
                            " is out of range (" + fields.Count + ")");
                    }
                    // Duplicates are checked against the keys of every file read so far, not only
                    // this one.
                    if (_indexed_table.ContainsKey(lc))
                        throw new CSVReaderException("Table contains duplicate key '" + lc + "' in line " + l);
                    _indexed_table[lc] = fields;
                }
                l++;
            }
            sr.Close();
        }

        public List<List<String>> itemsTable
        { get { return _raw_table; } }

        /// <summary>
        /// index is a row position in itemsTable, not a line of the file.
        /// </summary>
        public int lineNumber(int index)
        {
            return _raw_table_linenumber[index];
        }

        // return row for the item in field 0
        public List<String> items(String index)
        {
            // find it in the dictionary 
            try
            {
                // A missing key raises KeyNotFoundException, which is rethrown as
                // CSVReaderException.
                return _indexed_table[index];
            }
            catch
            {
                throw new CSVReaderException("could not find column '" + index + "' in table (counting starts with 0).");
            }
        }

        public long longValue(List<String> line, int selection_id)
        {
            return Convert.ToInt64(line[selection_id]);
        }

        /// <summary>
        /// Returns the long as a double; any failure, such as a short row or non-numeric text,
        /// yields val.
        /// </summary>
        public double longValue(List<String> line, int id1, long val)
        {
            try
            { return longValue(line, id1); }
            catch { return val; }
        }

        public double doubleValue(List<String> line, int id1, double val)
        {
            try
            { return doubleValue(line, id1); }
            catch { return val; }
        }

        public double doubleValue(List<String> line, int selection_id)
        {
            String item = line[selection_id];
            double? val = ToDouble(item);
            if (item == null)
                throw new CSVReaderException("Could not find/convert item in column '" + selection_id + "' in table (counting starts with 0).");
            else
                return (val == null ? 0.0 : (double)val);
        }

        public static double? ToDouble(string s)
        {
            if (s.Trim() == "") return null;
            try
            {
                // Both marks become the current culture's decimal separator, so "2.5" and "2,5"
                // both parse as 2.5, but "1,000.5" ends up with two separators and gives null.
                s = s.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                s = s.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                return Convert.ToDouble(s);
            }
            catch { return null; }
        }

        public static long? ToLong(string s)
        {
            if (s.Trim() == "") return null;
            try
            {
                // After the same replacement, "3.0" no longer parses as an integer and yields
                // null.
                s = s.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                s = s.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                return Convert.ToInt64(s);
            }
            catch { return null; }
        }

    }
}
