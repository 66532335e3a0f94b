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

namespace Quadaria.GHopper.Exporters
{


    /// <summary>
    /// Every Grasshopper component has to inherit from <see cref="GH_Component"/>.
    /// </summary>
    public class Component_ImportJSON : GH_Component
    {
        /// <summary>
        /// Default import is from file. Hence the path of <see cref="DefaultImportPath"/> will be used as default.
        /// </summary>
        private bool DefaultFromBSON = false;

        /// <summary>
        /// Path to file for import: use '*.bson' for importing BSON-files, any other extension for importing JSON-files.
        /// </summary>
        private string _importPath = string.Empty;

        /// <summary>
        /// Default path to file for import.
        /// </summary>
        private static readonly string DefaultImportPath = string.Empty;

        /// <summary>
        /// Initializes a new instance of the Quadaria_Import_Component class. This is the main entry point
        /// for the Grasshopper component.
        /// </summary>
        public Component_ImportJSON() : 
            base
            (
                Resources._ImportModelFromJSONOrBSON_Quadaria3D_, 
                Resources._ImpFrom_J_or_B_SON, 
                Resources._ImportModelFromJSON_minus_OrBSON_minus_FileOrString,
                CategoryName.name(), SubCategoryName.export()
            )
        {
        }

        public override Guid ComponentGuid => new Guid("0E2FB157-B182-4982-91FB-B609A432E973");

        public override GH_Exposure Exposure => GH_Exposure.secondary; 

        /// <summary>
        /// The Icon for the component in the toolbar.
        /// </summary>
        protected override Bitmap Icon => Resources.JSON_Import;

        /// <summary>
        /// The import path is stored in the document under "ImportPath", so a reopened definition
        /// keeps the last path. Write below must use the same key.
        /// </summary>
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
            pManager.AddTextParameter(Resources.__J_or_B_SON, 
                Resources.__J_or_B_SON,
                Resources._Json_minus_OrBson_minus_StringForDeserializingAModelAlternativelySetAPathToAFileToReadFrom, 
                GH_ParamAccess.item);

            // All three inputs are optional, so the component can run with only a string, only a
            // path, or nothing at all.
            this.Params.Input[0].Optional = true;

            pManager.AddTextParameter(Resources._Path, 
                Resources._Path, 
                Resources._PathToFileForImportUseBsonForImportingBSON_minus_FilesAnyOtherExtensionForImportingJSON_minus_Files,
                GH_ParamAccess.item, _importPath);

            this.Params.Input[1].Optional = true;

            pManager.AddBooleanParameter(Resources._ImportFromBSON_questionmark_, 
                Resources._BSON_questionmark_, 
                Resources._TrueIfImportShouldBeFromBSON,
                GH_ParamAccess.item, DefaultFromBSON);

            this.Params.Input[2].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new Models.Param_Model(),
                Resources._Model, 
                Resources._Model,
                Resources._DeserializedModel,
                GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // check if this instance is expired
            GHUtils.TestSupportExpiration(Name);

            // A connected string takes priority over the path, both for BSON and for JSON.
            String json = null;
            DA.GetData(0, ref json);

            Model model = null;

            GH_String importPath = new GH_String(DefaultImportPath);
            // The chosen path is remembered so that Write stores it and the file dialog can open
            // there.
            DA.GetData(1, ref importPath);  _importPath = importPath.Value;

            GH_Boolean isBSON = new GH_Boolean(DefaultFromBSON);
            DA.GetData(2, ref isBSON);

            if (isBSON.Value)
            {
                if (json != null)
                {
                    // BSON given as a string is expected in Base64. A string that is not Base64
                    // throws a FormatException here.
                    model = ModelSerializer.FromBson(new MemoryStream(Convert.FromBase64String(json)));
                }
                else if (_importPath != string.Empty)
                {
                    // This stream is never closed in the code shown, so the file handle stays open
                    // until it is collected.
                    model = ModelSerializer.FromBson(new StreamReader(_importPath).BaseStream);
                }
                else
                {
                    // With neither a string nor a path there is nothing to read, so the output is
                    // left empty and only a warning is shown.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "There is no data to deserialize.");
                    return;
                }
            }
            else
            {
                if (json != null)
                {
                    model = ModelSerializer.FromJson(json);
                }
                else if (_importPath != string.Empty)
                {
                    json = File.ReadAllText(_importPath);
                    model = ModelSerializer.FromJson(json);
                }
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "There is no data to deserialize.");
                    return;
                }
            }

            DA.SetData(0, model);

        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown iMenu)
        {
            Menu_AppendItem(iMenu, "Select file path for import", selectFilePath_Click, Resources.Quadaria_EXCEL, true, false);
        }

        private void selectFilePath_Click(object sender, EventArgs e)
        {
            // show the selectFile dialog
            OpenFileDialog selectFile = new OpenFileDialog();
            selectFile.Filter = "bson files (*.bson)|*.bson|json files (*.json)|*.json|All files (*.*)|*.*";
            selectFile.InitialDirectory = _importPath;
            selectFile.Title = "Select a bson/json file for import";

            if (selectFile.ShowDialog() == DialogResult.OK)
            {
                // The chosen file is put into the Path input as persistent data at path {0}, in
                // place of any earlier value. Expiring the solution then reruns the import with
                // it.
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
