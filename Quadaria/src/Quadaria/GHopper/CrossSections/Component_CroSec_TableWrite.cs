/*
 * Turns a list of cross sections into text table lines for a Grasshopper output, and a
 * context-menu item saves the last solved list to a file. SolveInstance converts the input, stores
 * it in the crosecs field and passes it to ToCsv, which the save handler also calls for text
 * files. The table path is kept in _tablePath, which is written to and read back from the
 * document, seeds the save dialog, and is replaced by the file the user picks. Saving uses
 * whatever crosecs holds from the most recent solution, so it is empty until input has been read
 * once.
 */
using Grasshopper.Kernel;
using GH_IO.Serialization;
using Quadaria.CrossSections;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using Quadaria.Properties;
using Rhino.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quadaria.GHopper.CrossSections
{

    public class Component_CroSec_TableWrite : GH_Component
    {
        #region members
        /// <summary>
        /// Starts at the standard cross-section values file location; Read may replace it with a
        /// saved value, and the save dialog replaces it with the chosen file.
        /// </summary>
        private string _tablePath = PathUtil.CrossSectionValuesFile(PathUtil.BaseBy.standard);
        /// <summary>
        /// Holds the converted input of the last solution so the menu save handler can write it
        /// outside SolveInstance.
        /// </summary>
        protected List<CroSec> crosecs = new List<CroSec>();
        #endregion

        public Component_CroSec_TableWrite()
          : base(Resources.GenerateCST_name, Resources.GenCST, Resources.GenerateCST_description,
               CategoryName.name(), SubCategoryName.crosec())
        { Hidden = true; }
        #region Methods
        public override Guid ComponentGuid => new Guid("{77A208AE-855D-41FE-946B-7B0F2F070AD0}");

        public override GH_Exposure Exposure => GH_Exposure.tertiary;

        protected override System.Drawing.Bitmap Icon => Resources.GenerateCrossSectionTable;
        #endregion

        #region (de)serialization
        public override bool Read(GH_IReader reader)
        {
            // Checking for the item first leaves the default path in place for documents saved
            // without it.
            if (reader.ItemExists("TablePath"))
            {
                _tablePath = reader.GetString("TablePath");
            }
            return base.Read(reader);
        }

        public override bool Write(GH_IWriter writer)
        {
            bool written = base.Write(writer);
            writer.SetString("TablePath", _tablePath);
            return written;
        }
        #endregion (de)serialization

        #region Params
        protected override void RegisterInputParams(
          GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_CrossSection(), Resources.crosecs, Resources.crosec,
              Resources.croseclist,
              GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(
          GH_OutputParamManager pManager)
        {
            pManager.Register_StringParam(Resources.table, Resources.table2,
              Resources.table2_description);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // inputs
            var crosecs_ = new List<GH_CrossSection>();
            // If the list cannot be read, crosecs keeps its previous contents and no output is
            // set.
            if (!DA.GetDataList(0, crosecs_))
                return;
            crosecs = FromGH.Values(crosecs_);

            // calculation
            MessageLogger logger = new MessageLogger();
            var outp = ToCsv(crosecs, logger);
            // Any skipped cross section fails the whole solution: the logger's message is reported
            // as an error and the partial table is discarded.
            if (logger.HasMessage())
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, logger.message());
                return;
            }

            // setting output            
            DA.SetDataList(0, ToGH.Values(outp));
        }
        #endregion

        #region Grasshopper Methods
        /// <summary>
        /// Produces a heading line and a units line, followed by one line per cross section. A
        /// cross section with an empty family or name is skipped, and a message with its list index
        /// is logged. The loop keeps going, so every such item gets a message. For three inputs
        /// where the second has no name, the result has four lines and one message.
        /// </summary>
        protected List<string> ToCsv(List<CroSec> crosecs, MessageLogger logger)
        {
            var csv = new List<string>();
            // One row object is reused: each valid cross section writes itself into it, and the
            // row is turned into a string right away, before the next one fills it.
            var row = new CroSecTableRow();
            csv.Add(row.captionHeadings());
            csv.Add(row.captionUnits());
            for (int i = 0; i < crosecs.Count; i++)
            {
                CroSec crosec = crosecs[i];
                if (crosec.family == string.Empty)
                {
                    logger.Add("Cross section number " + i.ToString() + " has no family name.");
                    continue;
                }
                if (crosec.name == string.Empty)
                {
                    logger.Add("Cross section number " + i.ToString() + " has no name.");
                    continue;
                }

                crosec.writeToTableRow(row);
                csv.Add(row.ToString());
            }

            return csv;
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown iMenu)
        {
            GH_Component.Menu_AppendItem(
              iMenu, "Save cross section table to file", saveCroSecTable,
              Properties.Resources.GenerateCrossSectionTable,
              enabled: true, @checked: false);
        }

        private void saveCroSecTable(object sender, EventArgs e)
        {
            try
            {
                // Lower-casing lets a stored path such as table.CSV still select the matching
                // filter.
                string currExt = Path.GetExtension(_tablePath)?.ToLowerInvariant();

                // FilterIndex is one-based: 1 is bin, 2 dat, 3 csv, so any other or missing
                // extension starts on bin.
                int defaultType = 1;
                if (currExt == ".dat") defaultType = 2;
                else if (currExt == ".csv") defaultType = 3;

                var SFD = new SaveFileDialog()
                {
                    Filter = ("bin files (*.bin)|*.bin|" +
                                "dat files (*.dat)|*.dat|" +
                                "csv files (*.csv)|*.csv|" +
                                "All files (*.*)|*.*"),
                    InitialDirectory = Path.GetDirectoryName(_tablePath),
                    Title = "Save cross-section table",
                    FilterIndex = defaultType,
                    FileName = Path.GetFileName(_tablePath)
                };

                if (SFD.ShowDialog() == DialogResult.OK)
                {

                    // The path is stored before writing, so it is kept and appears in the error
                    // message even when the write fails.
                    _tablePath = SFD.FileName;

                    // The chosen extension picks the format; anything other than exactly .bin or
                    // .dat, including names picked under All files, is written as text lines.
                    if (Path.GetExtension(_tablePath) == ".bin")
                    {
                        using (FileStream fs = File.Create(_tablePath))
                        {
                            BinaryWriter bw = new BinaryWriter(fs);
                            CroSecReaderWriter.write(crosecs, bw);
                        }
                    }
                    else if (Path.GetExtension(_tablePath) == ".dat")
                    {
                        using (FileStream fs = File.Create(_tablePath))
                        {
                            var BF = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            BF.Serialize(fs, crosecs);
                        }
                    }
                    else // ASCII format
                    {
                        var logger = new MessageLogger();
                        var strs = ToCsv(crosecs, logger);

                        // When a family or name is missing, the messages are shown and the file is
                        // not created or overwritten.
                        if (logger.HasMessage())
                        {
                            MessageBox.Show(logger.message());
                        }
                        else
                        {
                            using (TextWriter tw = new StreamWriter(_tablePath))
                            {
                                foreach (var s in strs)
                                    tw.WriteLine(s);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure in the dialog or in writing ends up here, so the component itself is
                // not interrupted.
                MessageBox.Show("An exception occurred during saving the cross-section table to '"
                  + _tablePath + "': " + err.Message);
            }
        }
        #endregion Grasshopper Methods
    }
}
