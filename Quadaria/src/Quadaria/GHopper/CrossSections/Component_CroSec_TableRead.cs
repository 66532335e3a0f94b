/*
 * Provides a Grasshopper component that loads a table of cross-sections from a file and outputs
 * them along with the reader's log text. The file path comes from the optional text input, or else
 * from `_tablePath`. `_tablePath` starts at the standard values file, is saved and restored with
 * the document, and is changed through a file dialog in the context menu. The dialog also pushes
 * the chosen path into the input and forces a new solution, so picking a file immediately re-reads
 * the table.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using Quadaria.CrossSections;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using Quadaria.Properties;
using Grasshopper.Kernel.Data;
using GH_IO.Serialization;

namespace Quadaria.GHopper.CrossSections
{

    public class Component_CroSec_TableRead : GH_Component
    {

        /// <summary>
        /// Fallback path used whenever the input is empty; kept across sessions through `Read` and
        /// `Write` under the key "TablePath".
        /// </summary>
        private string _tablePath = PathUtil.CrossSectionValuesFile(PathUtil.BaseBy.standard);

        public Component_CroSec_TableRead()
      : base(Resources.RCSTFF_name, Resources.RCST,
              Resources.RCSTFF_description, CategoryName.name(),
              SubCategoryName.crosec())
        { Hidden = true; }

        #region Methods
        public override Guid ComponentGuid => new Guid("A6A961D0-FB8D-4980-8070-767470EC8BB3");

        public override GH_Exposure Exposure => GH_Exposure.tertiary;

        protected override System.Drawing.Bitmap Icon => Resources.CrossSectionTableFromFile;
        #endregion

        #region (de)serialization
        public override bool Read(GH_IReader reader)
        {
            // Only overwrite the default when the key is present, so documents saved without it
            // keep the standard values file.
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
            pManager.AddTextParameter(Resources.tablepath,
              Resources.path,
              Resources.tablepath_description,
              GH_ParamAccess.item,
              string.Empty);
            // Optional with an empty default, so the component still solves with nothing connected
            // and falls back to `_tablePath`.
            Params.Input[0].Optional = true;
        }

        protected override void RegisterOutputParams(
          GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(),
               Resources.cscrosstable,
              Resources.cscrosstable_description,
              Resources.cscrosstable_info);

            pManager.Register_StringParam(Resources.openlog, Resources.info,
              Resources.openlog_description);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // inputs
            var fPath = new GH_String(_tablePath);
            DA.GetData(0, ref fPath);
            // An empty string, whether from the default or from a connected panel, means "use the
            // stored path" rather than an empty file name.
            if (fPath.Value == string.Empty)
            {
                fPath = new GH_String(_tablePath);
            }

            // calculation
            string logOfVerification;
            var readTable = new CroSecTable();
            List<GH_CrossSection> crosecs;
            try
            {
                // `read` returns the verification log text that goes to the second output; any
                // exception becomes an error message and the method returns before setting any
                // output.
                logOfVerification = readTable.read(fPath.Value);
            }
            catch (Exception e)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
                return;
            }
            // `Cast` requires every section in the table to be a `CroSec_Beam`; each one is
            // wrapped for Grasshopper in file order.
            crosecs = readTable.crosecs.Cast<CroSec_Beam>()
                                       .Select(crosec => new GH_CrossSection(crosec))
                                       .ToList();

            // output
            DA.SetDataList(0, crosecs);
            DA.SetData(1, new GH_String(logOfVerification));
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown iMenu)
        {
            GH_Component.Menu_AppendItem(
              iMenu, "Select file path to cross-section definitions",
              selectFilePath_Click, Resources.ModifyBeam,
              true, false);
        }

        private void selectFilePath_Click(object sender, EventArgs e)
        {
            // `FilterIndex` is 1-based and matches the order in `Filter`, so 1 is bin, 2 is dat
            // and 3 is csv. For example, "table.CSV" lowercases to ".csv" and selects 3, while any
            // other extension keeps bin.
            string currExt = Path.GetExtension(_tablePath)?.ToLowerInvariant();

            int defaultType = 1;
            if (currExt == ".dat") defaultType = 2;
            else if (currExt == ".csv") defaultType = 3;

            var OFD = new OpenFileDialog()
            {
                Filter = ("bin files (*.bin)|*.bin|" +
                            "dat files (*.dat)|*.dat|" +
                            "csv files (*.csv)|*.csv|" +
                            "All files (*.*)|*.*"),
                InitialDirectory = Path.GetDirectoryName(_tablePath),
                Title = "Select a csv file with definitions of cross-section properties",
                FilterIndex = defaultType,
                FileName = Path.GetFileName(_tablePath)
            };

            if (OFD.ShowDialog() == DialogResult.OK)
            {
                _tablePath = OFD.FileName;
                var path = new GH_Path(0);
                // Replace whatever the input currently holds with the chosen path at branch {0},
                // index 0, so the next solve reads that file.
                Params.Input[0].ClearData();
                Params.Input[0].AddVolatileData(path, 0, new GH_String(_tablePath));
                ExpirePreview(true);
                // Expiring with recompute set to true makes the new table load right away instead
                // of waiting for another change.
                ExpireSolution(true);
            }
        }
        #endregion Grasshopper Methods
    }
}
