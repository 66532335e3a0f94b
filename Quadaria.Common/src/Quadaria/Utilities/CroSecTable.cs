/*
 * Reads cross sections into a list, choosing the reader by file extension. ".dat" files are
 * deserialized with a BinaryFormatter whose binder limits the types it may create. ".bin" files go
 * through CroSecReaderWriter. Any other file, or a TextReader, is parsed as a table by the
 * CSVReader base, which fills itemsTable. readTableRows then turns each row into a CroSecTableRow
 * and hands it to buildCroSecFromTableRow, which picks the concrete class from the shape code.
 * Messages are collected as text and returned, not thrown, except for an unknown shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using Quadaria.Materials;
using Quadaria.CrossSections;
using System.IO;

namespace Quadaria.Utilities
{
    public class CroSecTable : CSVReader
    {
        /// <summary>
        /// The binary reads replace this list, while the table reads append to whatever it already
        /// holds.
        /// </summary>
        private List<CroSec> _crosecs = new List<CroSec>();

        //***** constructor

        public CroSecTable() : base() { }

        //****** accessors

        public List<CroSec> crosecs
        {
            // Returns the list itself, so changes made by a caller change the table's contents.
            get { return _crosecs; }
        }

        //****** methods

        public CroSec buildCroSecFromTableRow(CroSecTableRow tr, ref string msg)
        {
            CroSec crosec;
            FemMaterial mat = null;
            // Colour and material stay null here for every shape; readFromTableRow gets the row
            // afterwards.
            Color? render_color = default(Color?);

            // Trimming and upper-casing let " poly" or "Poly" match "POLY".
            switch (tr.shape.Trim().ToUpper())
            {
                case "S":
                    crosec = new CroSec_Spring();
                    break;
                case "H":
                    crosec = new CroSec_H(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                case "I":
                    crosec = new CroSec_I(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                case "T":
                    crosec = new CroSec_T(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                case "C":
                    crosec = new CroSec_C(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                case "L":
                    crosec = new CroSec_L(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                case "[]":
                    crosec = new CroSec_Box(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                case "V":
                    crosec = new CroSec_Trapezoid(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                case "O":
                    crosec = new CroSec_Circle(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                case "POLY":
                    crosec = new CroSec_Polygon(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                case "POINTS":
                    crosec = new CroSec_Points(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                case "THINWALLED":
                    crosec = new CroSec_ThinWalled(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                case "COMP":
                    crosec = new CroSec_Composite(tr.family, tr.name, tr.country, render_color, mat);
                    break;
                default:
                    // This exception is not caught in readTableRows, so one bad shape ends the
                    // whole read. Rows already added stay in the list.
                    throw new Exception("Unknown cross section shape '" + tr.shape + "'.");
            }

            crosec.Obsolete = tr.obsolete;
            // msg is passed by ref, so text from every row builds up in the caller's string.
            msg += crosec.readFromTableRow(tr);
            crosec.AddElemId(string.Empty);
            return crosec;
        }


        public string read(string path)
        {
            // The extension is lower-cased first, so ".DAT" and ".Bin" also match.
            string extension = Path.GetExtension(path).ToLower();

            switch (extension)
            {
                case ".dat":
                {
                    // The binder rejects any type outside the program's stored data before it is
                    // created.
                    BinaryFormatter bf = new BinaryFormatter { Binder = new StoredDataBinder() };
                    using (FileStream fs = File.OpenRead(path))
                    {
                        this._crosecs = (List<CroSec>)bf.Deserialize(fs);
                        return string.Empty;
                    }
                }
                case ".bin":
                {
                    using (FileStream fs = File.OpenRead(path))
                    {
                        var br = new BinaryReader(fs);
                        this._crosecs = CroSecReaderWriter.read(br);
                        return string.Empty;
                    }
                }
                default:
                {
                    // Text tables are read without choosing a field: fieldID is -1.
                    return read(path, fieldID: -1);
                }
            }
        }


        public string read(string path, int fieldID)
        {
            string totalMsg = string.Empty;
            base.read(path, fieldID, true, true);
            return this.readTableRows();
        }

        public string read(TextReader reader, int fieldID = -1)
        {
            string totalMsg = string.Empty;
            base.read(reader, fieldID, true, true);
            return this.readTableRows();
        }

        //***** validation

        protected string readTableRows()
        {
            string totalMsg = string.Empty;
            int startCount = 0;

            // A single row object is reused for all rows of the table.
            CroSecTableRow tr = new CroSecTableRow();

            for (int i = startCount; i < base.itemsTable.Count; i++)
            {
                // A row that cannot be read is skipped with a message, and reading goes on with
                // the next row.
                if (tr.readFromTable(base.itemsTable[i]))
                {
                    CroSec crosec = this.buildCroSecFromTableRow(tr, ref totalMsg);
                    this._crosecs.Add(crosec);
                }
                else
                {
                    // The message uses lineNumber(i) rather than the table index i.
                    totalMsg += "Could not read data from row " + this.lineNumber(i) + ".\n";
                }
            }

            return totalMsg;
        }
    }
}
