/*
 * Loads CSV tables that map cross-section names to lists of alias names and answers lookups on
 * them. read hands the file to the base CSVReader, then turns only the rows it just added into
 * dictionary entries, which Alias and Aliases query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Utilities{
    public class CroSecAliasNameTable : CSVReader
    {
        readonly Dictionary<string, List<string>> _alias_names = new Dictionary<string, List<string>>();

        //***** constructor

        public CroSecAliasNameTable() : base() { }

        //****** accessors

        public Dictionary<string, List<string>> alias_names {
            get { return _alias_names; }
        }


        public string Alias(string name)
        {
            var aliases = Aliases(name);
            // If no alias is known, the name itself is returned.
            return aliases.Any() ? aliases.First() : name;
        }

        public List<string> Aliases(string name)
        {
            if (_alias_names.TryGetValue(name, out List<string> values))
                return values;
            return new List<string>();
        }

        //****** methods

        public string read(string path)
        {
            return read(path, -1);
        }


        public string read(string path, int fieldID)
        {
            string msg = string.Empty;
            // Rows read by earlier calls are skipped, so a repeated read only adds or overwrites
            // entries.
            int startCount = base.itemsTable.Count;

            // call the base CSVreader to read the csv table
            read(path, fieldID, true, true);

            // convert the csv-table into a Dictionary<string,List<string>>
            for (int i = startCount; i < base.itemsTable.Count; i++)
            {
                List<string> row = base.itemsTable[i];
                // Keys have their spaces removed, so lookups must pass names without spaces.
                string original_name = row[1].Replace(" ", string.Empty);
                List<string> presentName = new List<string>();
                for (int j = 2; j < row.Count; j++)
                {
                    // Aliases stop at the first blank cell. For the row "x, IPE 100, A, , B" the
                    // key is "IPE100" and the list holds only "A".
                    if (row[j].Trim() == string.Empty)
                        break;

                    presentName.Add(row[j]);
                }
                // A later row with the same key replaces the earlier list.
                _alias_names[original_name] = presentName;
            }

            return msg;
        }
    }
}
