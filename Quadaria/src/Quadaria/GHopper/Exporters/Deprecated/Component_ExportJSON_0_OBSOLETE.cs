using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Exporters.Deprecated
{
    /// <summary>
    /// Every Grasshopper component has to inherit from <see cref="GH_Component"/>.
    /// </summary>
    public class Component_ExportJSON_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Default export is to directory. Hence <see cref="DefaultExportPath"/> will be used as default.
        /// </summary>
        private static readonly string DefaultExportPath = string.Empty;

        /// <summary>
        /// Holds the export path information.
        /// </summary>
        private string _exportPath = string.Empty;

        /// <summary>
        /// Initializes a new instance of the Quadaria_Export_Component class. This is the main entry point
        /// for the Grasshopper component.
        /// </summary>
        public Component_ExportJSON_0_OBSOLETE() : 
            base
            (
                "Export Model to JSON (Quadaria3D)",
                "ExToJSON",
                "Export model to JSON or BSON-file.",                 
                CategoryName.name(), 
                SubCategoryName.export()
            )
        {
        }

        /// <summary>
        /// This GUID keeps old definitions that use this component loadable.
        /// </summary>
        public override Guid ComponentGuid => new Guid("ebfe7008-31f5-4d39-8b8c-b602c6426762");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// The Icon for the component in the toolbar.
        /// </summary>
        protected override Bitmap Icon => Resources.JSON_Export;

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            if (reader.ItemExists("ExportPath"))
            {
                _exportPath = reader.GetString("ExportPath");
            }
            return base.Read(reader);
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            bool b = base.Write(writer);

            writer.SetString("ExportPath", _exportPath);

            return b;
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Models.Param_Model(), "Model", 
                                      "Model", "Model to be serialized.", 
                                      GH_ParamAccess.item);

            pManager.AddTextParameter("Path", "Path", "Path to file for export: use '*.bson' for exporting BSON-files, any other extension for exporting JSON-files.",
                                      GH_ParamAccess.item, _exportPath);

            this.Params.Input[1].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("JSON", "JSON", "JSON-Serialized model.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Model gh_model = null;
            DA.GetData(0, ref gh_model);

            // With no model connected the component returns without setting any output.
            if (gh_model == null)
                return;

            Model model = gh_model.Value;

            GH_String path = new GH_String(DefaultExportPath);
            DA.GetData(1, ref path);  _exportPath = path.Value;

            // The format is picked from the file extension, case-insensitive, with trailing spaces
            // ignored. For example " out.Bson " gives BSON. BSON always writes to the file and
            // only outputs a message, not the data.
            if (_exportPath.Trim().ToUpper().EndsWith("BSON"))
            {
                var stream = new StreamWriter(_exportPath);
                ModelSerializer.ToBson(model).WriteTo(stream.BaseStream);
                stream.Close();
                DA.SetData(0, new GH_String("BSON-File was written to file '" + _exportPath + "'."));
            }
            else
            {
                String serializedModel = ModelSerializer.ToJson(model);
                // JSON is written to a file only when a path is set, and the serialized text is
                // always output.
                if (_exportPath != string.Empty)
                {
                    StreamWriter streamWriter = new StreamWriter(_exportPath);
                    streamWriter.Write(serializedModel);
                    streamWriter.Close();
                }
                DA.SetData(0, new GH_String(serializedModel));
            }
        }


        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown iMenu)
        {
            Menu_AppendItem(iMenu, "Select file path for export", selectFilePath_Click, Resources.Quadaria_EXCEL, true, false);
        }

        private void selectFilePath_Click(object sender, EventArgs e)
        {
            // show the selectFile dialog
            SaveFileDialog selectFile = new SaveFileDialog();
            selectFile.Filter = "bson files (*.bson)|*.bson|json files (*.json)|*.json|All files (*.*)|*.*";
            selectFile.InitialDirectory = _exportPath;
            selectFile.Title = "Select a bson/json file for export";

            if (selectFile.ShowDialog() == DialogResult.OK)
            {
                GH_Path p = new GH_Path(0);
                var pathParam = (GH_PersistentParam<GH_String>)Params.Input[1];
                pathParam.PersistentData.Clear();
                pathParam.PersistentData.Append(new GH_String(selectFile.FileName), p);
                ExpirePreview(true);
                ExpireSolution(true);
            }
        }
    }
}
