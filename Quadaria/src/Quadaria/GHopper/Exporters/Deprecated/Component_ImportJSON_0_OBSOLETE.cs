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
    public class Component_ImportJSON_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Path to file for import: use '*.bson' for importing BSON-files, any other extension for importing JSON-files.
        /// </summary>
        private static readonly string DefaultImportPath = string.Empty;

        /// <summary>
        /// Path to file for import: use '*.bson' for importing BSON-files, any other extension for importing JSON-files.
        /// </summary>
        private string _importPath = string.Empty;

        /// <summary>
        /// Initializes a new instance of the Quadaria_Import_Component class. This is the main entry point
        /// for the Grasshopper component.
        /// </summary>
        public Component_ImportJSON_0_OBSOLETE() : 
            base
            (
                "Import Model from JSON (Quadaria3D)", 
                "ImpFromJSON", 
                "Import model from JSON-file.", 
                CategoryName.name(), SubCategoryName.export()
            )
        {
        }

        public override Guid ComponentGuid => new Guid("75afbcee-6f4d-4ec0-8393-496a2c7bb885");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// The Icon for the component in the toolbar.
        /// </summary>
        protected override Bitmap Icon => Resources.JSON_Import;

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            if (reader.ItemExists("ImportPath"))
            {
                _importPath = reader.GetString("ImportPath");
            }
            return base.Read(reader);
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            bool b = base.Write(writer);

            writer.SetString("ImportPath", _importPath);
            
            return b;
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("JSON", "JSON", "Json-string for deserializing a model. Alternatively set a path to a file to read from.", GH_ParamAccess.item);
            pManager.AddTextParameter("Path", "Path", "Path to file for import: use '*.bson' for importing BSON-files, any other extension for importing JSON-files.",
                                       GH_ParamAccess.item, _importPath);
            this.Params.Input[1].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Models.Param_Model(), "Model", 
                                      "Model", "Deserialized model.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            String json = null;
            DA.GetData(0, ref json);

            Model model = null;

            GH_String importPath = new GH_String(DefaultImportPath);
            DA.GetData(1, ref importPath);  _importPath = importPath.Value;

            // Here the path extension decides the format. BSON is always read from the file, even
            // when a JSON string is connected.
            if(_importPath.Trim().ToUpper().EndsWith("BSON"))
            {
                model = ModelSerializer.FromBson(new StreamReader(_importPath).BaseStream);
            }
            else
            {
                // A connected JSON string takes priority. Otherwise the file at the path is read,
                // and an empty path makes ReadAllText throw.
                if (json == null)
                {
                    json = File.ReadAllText(_importPath);
                }
                model = ModelSerializer.FromJson(json);
            }

            DA.SetData(0, model);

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
            selectFile.InitialDirectory = _importPath;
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
